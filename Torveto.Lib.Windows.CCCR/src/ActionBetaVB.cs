/*
 * Runs an action's Code as a Visual Basic Sub body via InvokerBetaVB.
 */
using Torveto.Lib.Windows.CCCR;

namespace Torveto.Lib.Windows.CCCR
{
    public class ActionBetaVB : ActionBetaBase<InvokerBetaVB<ContextAction>>
    {
        public ActionBetaVB(){}
        public ActionBetaVB(string sCode) { Code = sCode; }
    }
}
