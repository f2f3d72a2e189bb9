/*
 * Helpers for the invokers: TrimCode strips spaces, tabs and line breaks from both ends of source,
 * with null counting as empty, and GetArray shapes script results for Context.Out.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Torveto.Lib.Windows.CCCR
{
    static class CCCRHelper
    {
        internal enum EArrayLevel {Level0=0, Level1=1}
        internal static string TrimCode(string sCode)
        {
            return (sCode??"").Trim(new char[] {' ', '\t', '\r', '\n'});
        }
        internal static object[] GetArray(object o, int nLevel=0)
        {
            // Null or a non-array value comes back wrapped, so 5 gives {5}.
            var r = new object[]{ o };
            if (o != null && o.GetType().IsArray)
            {
                IEnumerable a = o as IEnumerable;
                Debug.Assert(a != null);
                var b = new List<object>();
                foreach(var c in a) b.Add(c);
                // With nLevel above zero, a single-item array holding another array is unwrapped,
                // so {new[]{1,2}} at level 1 gives {1, 2}.
                if (nLevel > 0 && b.Count == 1 && (o = b[0]) != null
                    &&         o.GetType().IsArray)
                {
                    return GetArray(o, --nLevel);
                }
                r = b.ToArray();
            }
            return r;
        }
    }
}
