/*
 * Ties a command to an InvokerBetaCS over ContextCommand; the string constructor sets Code.
 */
using Torveto.Lib.Windows.CCCR;

namespace Torveto.Lib.Windows.CCCR
{
    public class CommandBetaCS : CommandBetaBase<InvokerBetaCS<ContextCommand>>
    {
        public CommandBetaCS(){}
        public CommandBetaCS(string sCode) { Code = sCode; }
    }
}
