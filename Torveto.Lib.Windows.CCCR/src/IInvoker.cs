/*
 * Invoker contract: a context of type TContext, which must have a parameterless constructor, and
 * Invoke to run it.
 */
namespace Torveto.Lib.Windows.CCCR
{
    public interface IInvoker<out TContext> : IExceptor where TContext : IContext, new()
    {
        TContext Context { get; }
        void Invoke();
    }
}
