/*
 * Runs a rule's Code as F# compiled by InvokerBetaFS against ContextRule.
 */
using Torveto.Lib.Windows.CCCR;

namespace Torveto.Lib.Windows.CCCR
{
    public class RuleBetaFS : RuleBetaBase<InvokerBetaFS<ContextRule>>
    {
        public RuleBetaFS() { }
        public RuleBetaFS(string sCode) { Code = sCode; }
    }
}
