/*
 * Runs an action's Code as F# compiled by InvokerBetaFS against ContextAction.
 */
using Torveto.Lib.Windows.CCCR;

namespace Torveto.Lib.Windows.CCCR
{
    public class ActionBetaFS : ActionBetaBase<InvokerBetaFS<ContextAction>>
    {
        public ActionBetaFS(){}
        public ActionBetaFS(string sCode) { Code = sCode; }
    }
}
