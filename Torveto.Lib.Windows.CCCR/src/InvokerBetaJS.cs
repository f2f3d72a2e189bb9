/*
 * Evaluates Code with JScript eval inside one compiled host class whose _sub takes the context and
 * the code text. The host is compiled on the first CreateFunction for each TContext and shared by
 * every invoker of that type. Eval's result is dropped.
 */
using System;
using System.Text;
using System.Windows;

namespace Torveto.Lib.Windows.CCCR
{
    public class InvokerBetaJS<TContext> : InvokerBetaCompiledBase<TContext, Microsoft.JScript.JScriptCodeProvider>
                 where TContext : IContext, new()
    {
        public InvokerBetaJS() { }
        public InvokerBetaJS(string sCode) : base(sCode) {}

        /// <summary>
        /// Matches the JScript _sub signature: IContext and String in, Object out.
        /// </summary>
        delegate object _sub(IContext tContext, string sCode);
        static _sub s_tFun;

        protected override sub CreateFunction()
        {
            if (s_tFun == null)
            {
                object i  = CreateInstance("torveto.script");
                s_tFun = Delegate.CreateDelegate(typeof(_sub), i, "_sub") as _sub;
            }
            // Code is read at each call, so a new Code needs no recompiling of the shared host.
            sub sub = delegate(TContext c) { s_tFun(c, Code); };
            return sub;
        }
        protected override string GetPreCode()
        {
            var sb = new StringBuilder();
            foreach(var s in m_sListImports)
                sb.AppendLine(string.Format("import {0};", s));
            const string sCode
            = @"
        package torveto {
          class script {
            public function _sub(Context : IContext, Code : String) : Object {
              return eval(Code); } } }";
            sb.AppendLine(sCode);

            return sb.ToString();
        }
    }
}
