/*
 * Runs a command's Code as a dynamic-LINQ lambda over ContextCommand through InvokerBetaCSLambda.
 */
using Torveto.Lib.Windows.CCCR;

namespace Torveto.Lib.Windows.CCCR
{
    public class CommandBetaCSLambda : CommandBetaBase<InvokerBetaCSLambda<ContextCommand>>
    {
        public CommandBetaCSLambda(){}
        public CommandBetaCSLambda(string sCode) { Code = sCode; }
    }
}
