/*
 * Runs a rule's Code through JScript eval in InvokerBetaJS, with ContextRule.
 */
using Torveto.Lib.Windows.CCCR;

namespace Torveto.Lib.Windows.CCCR
{
    public class RuleBetaJS : RuleBetaBase<InvokerBetaJS<ContextRule>>
    {
        public RuleBetaJS() { }
        public RuleBetaJS(string sCode) { Code = sCode; }
    }
}
