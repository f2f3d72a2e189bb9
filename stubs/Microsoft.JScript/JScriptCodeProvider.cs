// Stand-in for Microsoft.JScript.JScriptCodeProvider (JScript .NET), which Mono lacks and no
// registry serves: from the package, class and functions of a JScript source it makes a real class
// whose methods have the declared types and run their bodies in the JavaScript engine Jint.
using System;
using System.CodeDom.Compiler;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Text.RegularExpressions;
using Jint;

namespace Microsoft.JScript
{
    public class JScriptCodeProvider : CodeDomProvider
    {
        private static readonly Regex s_tImport = new Regex(@"\bimport\s+([\w.]+)\s*;");
        private static readonly Regex s_tPackage = new Regex(@"\bpackage\s+([\w.]+)\s*\{");
        private static readonly Regex s_tClass = new Regex(@"\bclass\s+(\w+)\s*\{");
        // "function name(a : T, b) : R {", the types optional.
        private static readonly Regex s_tFunction =
            new Regex(@"\bfunction\s+(\w+)\s*\(([^)]*)\)\s*(?::\s*([\w.]+)\s*)?\{");

        public override string FileExtension { get { return "js"; } }

        public override CompilerResults CompileAssemblyFromSource(CompilerParameters tOptions, params string[] aSources)
        {
            var tResults = new CompilerResults(tOptions.TempFiles);
            try
            {
                tResults.CompiledAssembly = Build(string.Join("\n", aSources));
            }
            catch (Exception e)
            {
                tResults.Errors.Add(new CompilerError { ErrorText = e.Message });
            }
            return tResults;
        }

        private static Assembly Build(string sSource)
        {
            var aImports = s_tImport.Matches(sSource).Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
            var tPackage = s_tPackage.Match(sSource);
            var tClass = s_tClass.Match(sSource);
            if (!tClass.Success)
                throw new Exception("JS1234: no class in the source");
            var sType = (tPackage.Success ? tPackage.Groups[1].Value + "." : "") + tClass.Groups[1].Value;

            var tAssembly = AppDomain.CurrentDomain.DefineDynamicAssembly(
                new AssemblyName("JScript" + Guid.NewGuid().ToString("N")), AssemblyBuilderAccess.Run);
            var tType = tAssembly.DefineDynamicModule("script").DefineType(sType, TypeAttributes.Public);
            tType.DefineDefaultConstructor(MethodAttributes.Public);

            foreach (Match m in s_tFunction.Matches(sSource))
            {
                var aParams = m.Groups[2].Value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                                               .Select(s => s.Split(':')).ToArray();
                var aNames = aParams.Select(a => a[0].Trim()).ToArray();
                var aTypes = aParams.Select(a => a.Length > 1 ? Resolve(a[1].Trim(), aImports) : typeof(object)).ToArray();
                var tReturn = !m.Groups[3].Success ? typeof(object)
                            : m.Groups[3].Value == "void" ? typeof(void) : Resolve(m.Groups[3].Value, aImports);

                // The method hands its arguments to Run: ldstr body, ldstr names, object[] args.
                var il = tType.DefineMethod(m.Groups[1].Value, MethodAttributes.Public, tReturn, aTypes).GetILGenerator();
                il.Emit(OpCodes.Ldstr, GetBody(sSource, m.Index + m.Length));
                il.Emit(OpCodes.Ldstr, string.Join(",", aNames));
                il.Emit(OpCodes.Ldc_I4, aTypes.Length);
                il.Emit(OpCodes.Newarr, typeof(object));
                for (int i = 0; i < aTypes.Length; i++)
                {
                    il.Emit(OpCodes.Dup);
                    il.Emit(OpCodes.Ldc_I4, i);
                    il.Emit(OpCodes.Ldarg, i + 1);
                    if (aTypes[i].IsValueType)
                        il.Emit(OpCodes.Box, aTypes[i]);
                    il.Emit(OpCodes.Stelem_Ref);
                }
                il.Emit(OpCodes.Call, typeof(JScriptCodeProvider).GetMethod("Run"));
                if (tReturn == typeof(void))
                    il.Emit(OpCodes.Pop);
                else
                    il.Emit(OpCodes.Unbox_Any, tReturn);
                il.Emit(OpCodes.Ret);
            }
            tType.CreateType();
            return tAssembly;
        }

        /// <summary>
        /// The text from nStart up to the brace that closes the one before it.
        /// </summary>
        private static string GetBody(string sSource, int nStart)
        {
            int nDepth = 1, i = nStart;
            for (; i < sSource.Length && nDepth > 0; i++)
                nDepth += sSource[i] == '{' ? 1 : sSource[i] == '}' ? -1 : 0;
            if (nDepth > 0)
                throw new Exception("JS1002: a function body is not closed");
            return sSource.Substring(nStart, i - 1 - nStart);
        }

        /// <summary>
        /// A type by its full name, or by its name in one of the imported namespaces.
        /// </summary>
        private static Type Resolve(string sName, string[] aImports)
        {
            var tType = AppDomain.CurrentDomain.GetAssemblies()
                .SelectMany(a => new[] { sName }.Concat(aImports.Select(s => s + "." + sName)).Select(s => a.GetType(s)))
                .FirstOrDefault(t => t != null);
            if (tType == null)
                throw new Exception("JS1135: type " + sName + " not found");
            return tType;
        }

        /// <summary>
        /// Runs a function body in Jint with the arguments bound to their names; .NET types are
        /// reached by their full names over the loaded assemblies. Called by the methods Build makes.
        /// </summary>
        public static object Run(string sBody, string sNames, object[] aArgs)
        {
            var aAssemblies = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).ToArray();
            var tEngine = new Engine(o => o.AllowClr(aAssemblies));
            var tFunction = tEngine.Evaluate("(function(" + sNames + ") {" + sBody + "\n})");
            return tEngine.Invoke(tFunction, aArgs).ToObject();
        }

#pragma warning disable 672 // the obsolete members that every CodeDomProvider must declare
        public override ICodeGenerator CreateGenerator() { return null; }
        public override ICodeCompiler CreateCompiler() { return null; }
#pragma warning restore 672
    }
}
