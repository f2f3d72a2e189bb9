/*
 * Runs an action's Code as a dynamic-LINQ lambda over ContextAction through InvokerBetaCSLambda.
 */
using Torveto.Lib.Windows.CCCR;

namespace Torveto.Lib.Windows.CCCR
{
    public class ActionBetaCSLambda : ActionBetaBase<InvokerBetaCSLambda<ContextAction>>
    {
        public ActionBetaCSLambda(){}
        public ActionBetaCSLambda(string sCode) { Code = sCode; }
    }
}
