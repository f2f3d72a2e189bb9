/*
 * Runs a rule's Code as a Visual Basic Sub body via InvokerBetaVB over ContextRule.
 */
using Torveto.Lib.Windows.CCCR;

namespace Torveto.Lib.Windows.CCCR
{
    public class RuleBetaVB : RuleBetaBase<InvokerBetaVB<ContextRule>>
    {
        public RuleBetaVB() { }
        public RuleBetaVB(string sCode) { Code = sCode; }
    }
}
