/*
 * Ties a rule to an InvokerBetaCS over ContextRule; the string constructor sets Code.
 */
using Torveto.Lib.Windows.CCCR;

namespace Torveto.Lib.Windows.CCCR
{
    public class RuleBetaCS : RuleBetaBase<InvokerBetaCS<ContextRule>>
    {
        public RuleBetaCS() { }
        public RuleBetaCS(string sCode) { Code = sCode; }
    }
}
