/*
 * Forwards an action's Code to its script invoker, so XAML element content or a string constructor
 * sets the source that invoker builds and runs.
 */
using Torveto.Lib.Windows.CCCR;
using System.Windows.Markup;

namespace Torveto.Lib.Windows.CCCR
{
    [ContentProperty("Code")]
    public abstract class ActionBetaBase<TInvoker>
                         : ActionBase<TInvoker>, ICCCRBeta
          where TInvoker : InvokerBetaBase<ContextAction>, new()
    {
        public ActionBetaBase() { }
        public ActionBetaBase(string sCode) { Code = sCode; }

        public string Code { get { return Invoker.Code; } set { Invoker.Code = value; } }
    }
}
