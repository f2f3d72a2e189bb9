/*
 * Error-handling flag and last-error slot of an invoker; setting a beta invoker's Code clears
 * LastException.
 */
using System;

namespace Torveto.Lib.Windows.CCCR
{
    public interface IExceptor
    {
        bool       NoExceptions { get; set; }
        Exception LastException {get;set;}
}}
