/*
 * Runs a command's Code as a Visual Basic Sub body via InvokerBetaVB over ContextCommand.
 */
using Torveto.Lib.Windows.CCCR;

namespace Torveto.Lib.Windows.CCCR
{
    public class CommandBetaVB : CommandBetaBase<InvokerBetaVB<ContextCommand>>
    {
        public CommandBetaVB(){}
        public CommandBetaVB(string sCode) { Code = sCode; }
    }
}
