/*
 * Runs a converter's Code as a dynamic-LINQ lambda over ContextConverter through
 * InvokerBetaCSLambda.
 */
using Torveto.Lib.Windows.CCCR;

namespace Torveto.Lib.Windows.CCCR
{
    public class ConverterBetaCSLambda : ConverterBetaBase<InvokerBetaCSLambda<ContextConverter>>
    {
        public ConverterBetaCSLambda(){}
        public ConverterBetaCSLambda(string sCode) { Code = sCode; }
    }
}
