namespace Torveto.Lib.Windows.CCCR
{
    /// <summary>
    /// A converter, command, validation rule or trigger action: each carries the error handling
    /// of its invoker.
    /// </summary>
    public interface ICCCR : IExceptor
    {
    }
}
