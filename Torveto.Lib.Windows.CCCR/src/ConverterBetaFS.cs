/*
 * Runs a converter's Code as F# compiled by InvokerBetaFS against ContextConverter.
 */
using Torveto.Lib.Windows.CCCR;

namespace Torveto.Lib.Windows.CCCR
{
    public class ConverterBetaFS : ConverterBetaBase<InvokerBetaFS<ContextConverter>>
    {
        public ConverterBetaFS(){}
        public ConverterBetaFS(string sCode) { Code = sCode; }
    }
}
