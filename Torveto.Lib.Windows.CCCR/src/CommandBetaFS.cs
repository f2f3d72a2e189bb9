/*
 * Runs a command's Code as F# compiled by InvokerBetaFS against ContextCommand.
 */
using Torveto.Lib.Windows.CCCR;

namespace Torveto.Lib.Windows.CCCR
{
    public class CommandBetaFS : CommandBetaBase<InvokerBetaFS<ContextCommand>>
    {
        public CommandBetaFS(){}
        public CommandBetaFS(string sCode) { Code = sCode; }
    }
}
