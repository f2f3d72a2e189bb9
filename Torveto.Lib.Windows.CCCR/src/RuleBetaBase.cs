/*
 * Forwards a rule's Code to its script invoker over ContextRule, so XAML element content or a
 * string constructor sets the source that invoker runs.
 */
using Torveto.Lib.Windows.CCCR;
using System.Windows.Markup;

namespace Torveto.Lib.Windows.CCCR
{
    [ContentProperty("Code")]
    public abstract class RuleBetaBase<TInvoker>
                         : RuleBase<TInvoker>, ICCCRBeta
          where TInvoker : InvokerBetaBase<ContextRule>, new()
    {
        public RuleBetaBase() { }
        public RuleBetaBase(string sCode) { Code = sCode; }

        public string Code { get { return Invoker.Code; } set { Invoker.Code = value; } }
    }
}
