/*
 * Compiles Code as the body of Sub _sub(Context) on VB class torveto.script and binds it to the
 * sub delegate; Option Explicit Off lets scripts use variables without declaring them.
 */
using System;
using System.Text;
using System.Windows;
using System.CodeDom.Compiler;

using System.Windows.Controls;

using System.Linq;

namespace Torveto.Lib.Windows.CCCR
{
    public class InvokerBetaVB<TContext> : InvokerBetaCompiledBase<TContext, Microsoft.VisualBasic.VBCodeProvider>
                 where TContext : IContext, new()
    {
        /// <summary>
        /// Chains to the string constructor so that both constructors add the Microsoft.VisualBasic
        /// import.
        /// </summary>
        public InvokerBetaVB() : this("") {}
        public InvokerBetaVB(string sCode) : base(sCode)
        {
            m_sListImports.Add("Microsoft.VisualBasic");
        }

        protected override sub CreateFunction()
        {
            var i = CreateInstance("torveto.script");
            return Delegate.CreateDelegate(typeof(sub), i, "_sub") as sub;
        }
        protected override string GetPreCode()
        {
            var sb = new StringBuilder();
            sb.AppendLine("Option Explicit Off");
            foreach (var s in m_sListImports)
                sb.AppendLine(string.Format("Imports {0}", s));
            sb.AppendLine(string.Format(@"
      Namespace torveto
        Class script
          Public Sub _sub(ByVal Context As {0})
      ", ContextTypeName));
            // Code goes in unchanged between the Sub header and End Sub, so it must be statements,
            // not type declarations.
            sb.AppendLine(Code);
            sb.Append(@"
          End Sub
        End Class
      End Namespace");
            return sb.ToString();
        }
    }
}
