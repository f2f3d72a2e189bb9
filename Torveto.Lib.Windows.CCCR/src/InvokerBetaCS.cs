/*
 * Compiles C# script text into a class torveto.script whose _sub method takes the context, then
 * binds that method as the cached delegate. GetPreCode wraps Code in the shared imports and the
 * method header, and CreateFunction compiles it through CreateInstance and binds _sub.
 */
using System;
using System.Text;
using System.Windows;

namespace Torveto.Lib.Windows.CCCR
{
    public class InvokerBetaCS<TContext> : InvokerBetaCompiledBase<TContext, Microsoft.CSharp.CSharpCodeProvider>
                 where TContext : IContext, new()
    {
        public InvokerBetaCS() { }
        public InvokerBetaCS(string sCode) : base(sCode) {}

        /// <summary>
        /// The generated method must be named _sub and match the sub signature, or CreateDelegate
        /// fails.
        /// </summary>
        protected override sub CreateFunction()
        {
            var i = CreateInstance("torveto.script");
            return Delegate.CreateDelegate(typeof(sub), i, "_sub") as sub;
        }
        protected override string GetPreCode()
        {
            var sb = new StringBuilder();
            foreach(var s in m_sListImports)
                sb.AppendLine(string.Format("using {0};", s));
            // Doubled braces are literal braces for string.Format, and {0} becomes the context
            // type name.
            sb.Append(string.Format(@"
        namespace torveto {{ class script {{
          public void _sub({0} Context) {{ 
        ", ContextTypeName));
            sb.AppendLine(Code);
            // The leading semicolon ends a last script statement written without one; otherwise it
            // is just an empty statement.
            sb.AppendLine("; } } }");
            return sb.ToString();
        }
    }
}
