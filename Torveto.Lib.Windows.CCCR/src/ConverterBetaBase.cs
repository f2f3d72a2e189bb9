/*
 * Forwards a converter's Code to its script invoker over ContextConverter, so XAML element content
 * or a string constructor sets the source that invoker runs.
 */
using Torveto.Lib.Windows.CCCR;
using System.Windows.Markup;

namespace Torveto.Lib.Windows.CCCR
{
    [ContentProperty("Code")]
    public abstract class ConverterBetaBase<TInvoker>
                         : ConverterBase<TInvoker>, ICCCRBeta
          where TInvoker : InvokerBetaBase<ContextConverter>, new()
    {
        public ConverterBetaBase() { }
        public ConverterBetaBase(string sCode) { Code = sCode; }

        public string Code { get { return Invoker.Code; } set { Invoker.Code = value; } }
    }
}
