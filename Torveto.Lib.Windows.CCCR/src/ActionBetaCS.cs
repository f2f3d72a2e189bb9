/*
 * Ties an action to an InvokerBetaCS over ContextAction; the string constructor sets Code.
 */
using System.Windows;
using Torveto.Lib.Windows.CCCR;

namespace Torveto.Lib.Windows.CCCR
{
    public class ActionBetaCS : ActionBetaBase<InvokerBetaCS<ContextAction>>
    {
        public ActionBetaCS(){}
        public ActionBetaCS(string sCode) { Code = sCode; }
    }
}
