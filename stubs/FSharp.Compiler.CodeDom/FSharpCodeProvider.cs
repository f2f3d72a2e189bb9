// Stand-in for Microsoft.FSharp.Compiler.CodeDom.FSharpCodeProvider, whose package is not served:
// compiles F# source with the command fsharpc found on PATH (stubs/fsharpc, the F# compiler of the
// served FSharp.Compiler.Tools) and loads the assembly it builds; names types in F# syntax.
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace Microsoft.FSharp.Compiler.CodeDom
{
    public class FSharpCodeProvider : CodeDomProvider
    {
        // "file(line,col): error FS0003: text", as the compiler writes each diagnostic.
        private static readonly Regex s_tDiagnostic =
            new Regex(@"^(.*)\((\d+),(\d+)\): (error|warning) (\w+): (.*)$");

        public override string FileExtension { get { return "fs"; } }

        public override CompilerResults CompileAssemblyFromSource(CompilerParameters tOptions, params string[] aSources)
        {
            var tResults = new CompilerResults(tOptions.TempFiles);
            // A folder of its own, since the compiler copies FSharp.Core beside what it builds.
            var sDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(sDir);
            var sOut = string.IsNullOrEmpty(tOptions.OutputAssembly)
                     ? Path.Combine(sDir, "script.dll") : tOptions.OutputAssembly;

            // Scripts are compiled against the FSharp.Core this program runs with, so they find it.
            var sCore = typeof(Microsoft.FSharp.Core.Unit).Assembly.Location;
            var aRefs = tOptions.ReferencedAssemblies.Cast<string>().Concat(new[] { sCore }).Distinct();
            var sArgs = string.Format("--nologo --noframework --target:{0} \"-o:{1}\"",
                                      tOptions.GenerateExecutable ? "exe" : "library", sOut);
            foreach (var s in aRefs)
                sArgs += string.Format(" \"-r:{0}\"", s);
            for (int i = 0; i < aSources.Length; i++)
            {
                var sFile = Path.Combine(sDir, "script" + i + ".fs");
                File.WriteAllText(sFile, aSources[i]);
                sArgs += string.Format(" \"{0}\"", sFile);
            }

            var tStart = new ProcessStartInfo("fsharpc", sArgs)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            string sOutput;
            using (var tProcess = Process.Start(tStart))
            {
                var tError = tProcess.StandardError.ReadToEndAsync();
                sOutput = tProcess.StandardOutput.ReadToEnd() + tError.Result;
                tProcess.WaitForExit();
                tResults.NativeCompilerReturnValue = tProcess.ExitCode;
            }

            foreach (var sLine in sOutput.Split('\r', '\n'))
            {
                tResults.Output.Add(sLine);
                var m = s_tDiagnostic.Match(sLine);
                if (m.Success)
                    tResults.Errors.Add(new CompilerError(m.Groups[1].Value,
                        int.Parse(m.Groups[2].Value), int.Parse(m.Groups[3].Value),
                        m.Groups[5].Value, m.Groups[6].Value) { IsWarning = m.Groups[4].Value == "warning" });
            }
            if (tResults.NativeCompilerReturnValue != 0 && !tResults.Errors.HasErrors)
                tResults.Errors.Add(new CompilerError { ErrorText = sOutput.Trim() });

            // Loaded from its bytes, so the folder can go; FSharp.Core is found beside the program.
            if (!tResults.Errors.HasErrors)
                tResults.CompiledAssembly = Assembly.Load(File.ReadAllBytes(sOut));
            Directory.Delete(sDir, true);
            return tResults;
        }

        // F# names a nested type Outer.Inner and writes type arguments in angle brackets.
        public override string GetTypeOutput(CodeTypeReference tType)
        {
            if (tType.ArrayRank > 0)
                return GetTypeOutput(tType.ArrayElementType) + "[" + new string(',', tType.ArrayRank - 1) + "]";
            var sName = Regex.Replace(tType.BaseType, @"`\d+", "").Replace('+', '.');
            if (tType.TypeArguments.Count == 0)
                return sName;
            return sName + "<" + string.Join(", ", tType.TypeArguments.Cast<CodeTypeReference>().Select(GetTypeOutput)) + ">";
        }

#pragma warning disable 672 // the obsolete members that every CodeDomProvider must declare
        public override ICodeGenerator CreateGenerator() { return null; }
        public override ICodeCompiler CreateCompiler() { return null; }
#pragma warning restore 672
    }
}
