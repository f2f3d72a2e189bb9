/*
 * Base for invokers that compile GetPreCode's source into an in-memory assembly with a CodeDom
 * provider and create an instance of a named type from it; subclasses bind a method of that
 * instance as the invoke delegate. The imports list is filled here, and each subclass writes it
 * out in its own syntax. One provider serves each closed generic type and is made on the first
 * CreateInstance.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.CodeDom.Compiler;
using System.Windows;

namespace Torveto.Lib.Windows.CCCR
{
    public abstract class InvokerBetaCompiledBase<TContext, TCodeDomProvider>
                          : InvokerBetaBase<TContext>
                            where TContext : IContext, new()
                            where TCodeDomProvider : CodeDomProvider, new()
    {
        public InvokerBetaCompiledBase()
        {
            // Each instance gets its own list, so a subclass may append to it in its constructor,
            // as the VB invoker does.
            m_sListImports = new System.Collections.Generic.List<string>();
            m_sListImports.Add("Torveto.Lib.Windows.CCCR");
            m_sListImports.Add("System");
            m_sListImports.Add("System.Threading");
            m_sListImports.Add("System.Threading.Tasks");
            m_sListImports.Add("System.Text");
            m_sListImports.Add("System.Text.RegularExpressions");
            m_sListImports.Add("System.Windows");
            m_sListImports.Add("System.Windows.Controls");
            m_sListImports.Add("System.Collections");
            m_sListImports.Add("System.Collections.Generic");
            m_sListImports.Add("System.Linq");
            Code = "";
            NoExceptions = true;
        }
        public InvokerBetaCompiledBase(string sCode) : this() { Code = sCode; }

        protected List<string> m_sListImports;
        
        //HELPER
        private static TCodeDomProvider s_tCodeDomProvider;
        protected abstract string GetPreCode();
        /// <summary>
        /// The context type as the provider's language writes it, for GetPreCode, which runs once
        /// the provider is made; a runtime name such as Outer+Inner`1[System.Int32] is no
        /// language's syntax.
        /// </summary>
        protected string ContextTypeName
        {
            get { return s_tCodeDomProvider.GetTypeOutput(new System.CodeDom.CodeTypeReference(typeof(TContext))); }
        }
        protected object CreateInstance(string sType="torveto.script")
        {
            CompilerParameters compParms = new CompilerParameters();
            compParms.GenerateInMemory = true;
            // Every loaded assembly with a file on disk is referenced, so scripts can use any host
            // type. Dynamic assemblies are skipped before Location is read, since they have no
            // file.
            foreach (System.Reflection.Assembly tAssembly in AppDomain.CurrentDomain.GetAssemblies())
                if (!tAssembly.IsDynamic)
                {
                    if (System.IO.File.Exists(tAssembly.Location))
                        compParms.ReferencedAssemblies.Add(tAssembly.Location);
                }



            if (s_tCodeDomProvider == null)
                s_tCodeDomProvider = new TCodeDomProvider();
            var r = s_tCodeDomProvider.CompileAssemblyFromSource
                                      (compParms, GetPreCode());
            // Compile errors are joined one per line into a single exception message, which
            // _Invoke rethrows after caching a no-op.
            if (r.Errors.HasErrors)
            {
                var sb = new StringBuilder();
                for (int i = 0; i < r.Errors.Count; i++)
                    sb.AppendLine(r.Errors[i].ToString());
                throw new System.Exception(sb.ToString());
            }
            // The type name must match the namespace and class written by GetPreCode, which is
            // torveto.script in each subclass here.
            return Activator.CreateInstance(r.CompiledAssembly.GetType(sType));
        }
    }
}
