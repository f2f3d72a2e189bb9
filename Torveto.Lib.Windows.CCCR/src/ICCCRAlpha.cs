/*
 * Contract for components whose behaviour is a settable delegate over their context type.
 */
using System;

namespace Torveto.Lib.Windows.CCCR
{
    public interface ICCCRAlpha<TContext> : ICCCR
    {
        Action<TContext> Function { get; set; }
    }
}
