/*
 * Runs an action's Code through JScript eval in InvokerBetaJS, with ContextAction.
 */
using Torveto.Lib.Windows.CCCR;

namespace Torveto.Lib.Windows.CCCR
{
    public class ActionBetaJS : ActionBetaBase<InvokerBetaJS<ContextAction>>
    {
        public ActionBetaJS(){}
        public ActionBetaJS(string sCode) { Code = sCode; }
    }
}
