/*
 * Runs a rule's Code as a dynamic-LINQ lambda over ContextRule through InvokerBetaCSLambda.
 */
using Torveto.Lib.Windows.CCCR;

namespace Torveto.Lib.Windows.CCCR
{
    public class RuleBetaCSLambda : RuleBetaBase<InvokerBetaCSLambda<ContextRule>>
    {
        public RuleBetaCSLambda() { }
        public RuleBetaCSLambda(string sCode) { Code = sCode; }
    }
}
