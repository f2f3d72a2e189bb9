/*
 * Forwards a command's Code to its script invoker over ContextCommand, so XAML element content or
 * a string constructor sets the source that invoker builds and runs.
 */
using Torveto.Lib.Windows.CCCR;
using System.Windows.Markup;

namespace Torveto.Lib.Windows.CCCR
{
    [ContentProperty("Code")]
    public abstract class CommandBetaBase<TInvoker>
                         : CommandBase<TInvoker>, ICCCRBeta
          where TInvoker : InvokerBetaBase<ContextCommand>, new()
    {
        public CommandBetaBase() { }
        public CommandBetaBase(string sCode) { Code = sCode; }

        public string Code
        {
            get { return Invoker.Code; }
            set { Invoker.Code = value; }
        }
    }
}
