/*
 * Contract for components whose behaviour is script source text held in Code.
 */
namespace Torveto.Lib.Windows.CCCR
{
    public interface ICCCRBeta : ICCCR
    {
        string Code { get; set; }
    }
}
