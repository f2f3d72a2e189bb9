/*
 * Shape shared by the context classes; the JScript host's _sub receives contexts typed as this
 * interface.
 */
namespace Torveto.Lib.Windows.CCCR
{
    public interface IContext
    {
        object   Source   { get; set; }
        object[] In       { get; set; }
        object[] Out      { get; set; }
        object   Parameter     { get; set; }
}}
