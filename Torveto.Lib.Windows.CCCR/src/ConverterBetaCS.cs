/*
 * Ties a converter to an InvokerBetaCS over ContextConverter; the string constructor sets Code.
 */
using Torveto.Lib.Windows.CCCR;

namespace Torveto.Lib.Windows.CCCR
{
    public class ConverterBetaCS : ConverterBetaBase<InvokerBetaCS<ContextConverter>>
    {
        public ConverterBetaCS(){}
        public ConverterBetaCS(string sCode) { Code = sCode; }
    }
}
