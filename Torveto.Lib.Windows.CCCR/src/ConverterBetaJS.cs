/*
 * Runs a converter's Code through JScript eval in InvokerBetaJS, with ContextConverter.
 */
using Torveto.Lib.Windows.CCCR;

namespace Torveto.Lib.Windows.CCCR
{
    public class ConverterBetaJS : ConverterBetaBase<InvokerBetaJS<ContextConverter>>
    {
        public ConverterBetaJS(){}
        public ConverterBetaJS(string sCode) { Code = sCode; }
    }
}
