using System;
using System.Linq;
using Torveto.Lib.Windows.CCCR;

// Every compiled script imports System.Windows.Controls. In a WPF program PresentationFramework
// declares it; under Mono nothing does, and the compilers refuse to import a namespace that nothing
// declares, so this example, standing in for the WPF program, declares one empty type there.
namespace System.Windows.Controls
{
    public class ScriptImportAnchor { }
}

namespace Torveto.Example
{
    /// <summary>
    /// Runs a script the way a converter does: Example LANGUAGE CODE [VALUE...], LANGUAGE one of
    /// CS, CSLambda, FS, JS, VB; the values are In, and each item of Out is printed.
    /// </summary>
    static class Program
    {
        static int Main(string[] aArgs)
        {
            if (aArgs.Length < 2)
            {
                Console.Error.WriteLine("usage: Example CS|CSLambda|FS|JS|VB CODE [VALUE...]");
                return 2;
            }
            InvokerBetaBase<ContextConverter> tInvoker;
            switch (aArgs[0])
            {
                case "CS":       tInvoker = new InvokerBetaCS<ContextConverter>(aArgs[1]); break;
                case "CSLambda": tInvoker = new InvokerBetaCSLambda<ContextConverter>(aArgs[1]); break;
                case "FS":       tInvoker = new InvokerBetaFS<ContextConverter>(aArgs[1]); break;
                case "JS":       tInvoker = new InvokerBetaJS<ContextConverter>(aArgs[1]); break;
                case "VB":       tInvoker = new InvokerBetaVB<ContextConverter>(aArgs[1]); break;
                default:
                    Console.Error.WriteLine("unknown language: " + aArgs[0]);
                    return 2;
            }
            // As ConverterBase.Convert: the values in In, one empty slot in Out.
            tInvoker.Context.In = aArgs.Skip(2).ToArray<object>();
            tInvoker.Context.Out = new object[1];
            tInvoker.Invoke();
            if (tInvoker.LastException != null)
            {
                Console.Error.WriteLine(tInvoker.LastException.Message);
                return 1;
            }
            foreach (var o in tInvoker.Context.Out ?? new object[0])
                Console.WriteLine(o);
            return 0;
        }
    }
}
