/*
 * Runs a command's Code through JScript eval in InvokerBetaJS, with ContextCommand.
 */
using Torveto.Lib.Windows.CCCR;

namespace Torveto.Lib.Windows.CCCR
{
    public class CommandBetaJS : CommandBetaBase<InvokerBetaJS<ContextCommand>>
    {
        public CommandBetaJS(){}
        public CommandBetaJS(string sCode) { Code = sCode; }
    }
}
