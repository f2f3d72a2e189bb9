/*
 * Compiles Code as the body of F# member _sub on class torveto.script and binds it to the sub
 * delegate. Because F# reads indentation, every script line is shifted under the member header,
 * and a closing unit line is added at the script's own indentation.
 */
using System;
using System.Text;
using System.Windows;
using System.CodeDom.Compiler;

using System.Windows.Controls;

using System.Linq;

namespace Torveto.Lib.Windows.CCCR
{
    public class InvokerBetaFS<TContext> : InvokerBetaCompiledBase<TContext, Microsoft.FSharp.Compiler.CodeDom.FSharpCodeProvider>
                 where TContext : IContext, new()
    {
        public InvokerBetaFS() {}
        public InvokerBetaFS(string sCode) : base(sCode) {}

        private static string _GetPreCode(string sCode)
        {
            if (string.IsNullOrEmpty(sCode))
                return "";
            var sb = new StringBuilder();
            sb.AppendLine();
            // Empty lines vanish in the split. Whitespace-only lines before the first real line
            // are skipped, since _GetSpace returns null for them.
            var sLines = sCode.Split(new char[]{'\r','\n'}, StringSplitOptions.RemoveEmptyEntries);
            var sIndent = "                  ";
            string sScriptIndent = null;
            foreach(var s in sLines)
            {
                if (sScriptIndent == null) sScriptIndent = _GetSpace(s);
                if (sScriptIndent == null) continue;
                sb.AppendLine(sIndent + s);
            }
            // The trailing "()" makes the body end in a unit value even when the last line is a
            // let: "  let x = 1" yields that line plus "  ()", each after the fixed prefix.
            sb.AppendLine(sIndent + sScriptIndent + "()");
            return sb.ToString();
        }
        /// <summary>
        /// Returns the run of leading tabs and spaces, or null when the line has nothing else.
        /// </summary>
        private static string _GetSpace(string sLine)
        {
            var nCount = sLine.Length;
            var sSpace = new StringBuilder();
            int i;
            for(i=0; i < nCount; i++)
            {
                var c = sLine[i];
                if ("\t ".IndexOf(c) < 0)
                    break;
                sSpace.Append(c);
            }
            if (i == nCount) return null;
            return sSpace.ToString();
        }


        protected override sub CreateFunction()
        {
            var i = CreateInstance("torveto.script");
            return Delegate.CreateDelegate(typeof(sub), i, "_sub") as sub;
        }
        protected override string GetPreCode()
        {
            var sb = new StringBuilder();
            sb.AppendLine("#light");
            sb.AppendLine("namespace torveto");
            foreach(var s in m_sListImports)
                sb.AppendLine(string.Format("open {0}", s));
            sb.AppendLine(string.Format(@"
        type public script() =
          member public this._sub(Context : {0}) : unit =
        ", ContextTypeName));
            sb.AppendLine(_GetPreCode(Code));
            return sb.ToString();
        }
    }
}
