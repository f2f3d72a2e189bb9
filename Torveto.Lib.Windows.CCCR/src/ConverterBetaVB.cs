/*
 * Runs a converter's Code as a Visual Basic Sub body via InvokerBetaVB over ContextConverter.
 */
using Torveto.Lib.Windows.CCCR;

namespace Torveto.Lib.Windows.CCCR
{
    public class ConverterBetaVB : ConverterBetaBase<InvokerBetaVB<ContextConverter>>
    {
        public ConverterBetaVB(){}
        public ConverterBetaVB(string sCode) { Code = sCode; }
    }
}
