/*
 * Tests for the Beta invokers, commands and actions, which run script code written in C#, as a C#
 * lambda, in F#, in Visual Basic or in JScript against a context. Scripts read Context.In and
 * Context.Parameter and write Context.Out or Context.CanExecute. Compile, parse and run failures
 * are checked through LastException rather than as thrown exceptions. The one exception is the
 * JScript action, whose error must escape Fire. Several tests pass "" + LastException as the
 * assertion message so that a failure shows the stored error.
 */
using System;
using Torveto.Lib.Windows.CCCR;
using Xunit;

// Every compiled script imports System.Windows.Controls. In a WPF program PresentationFramework
// declares it; under Mono nothing does, and the compilers refuse to import a namespace that nothing
// declares, so this test assembly, standing in for the WPF program, declares one empty type there.
namespace System.Windows.Controls
{
    public class ScriptImportAnchor { }
}

namespace Torveto.Lib.Windows.CCCR.Tests
{
    public class BetaTests
    {
        [Fact]
        public void CSharpCommandReadsTheContext()
        {
            // For CanExecute the parameter array arrives as In: 2 + 3 == 5 gives true and 2 + 2
            // gives false.
            var tCommand = new CommandBetaCS("Context.CanExecute = (int)Context.In[0] + (int)Context.In[1] == 5;");
            Assert.True(tCommand.CanExecute(new object[] { 2, 3 }));
            Assert.False(tCommand.CanExecute(new object[] { 2, 2 }));
            Assert.Null(tCommand.LastException);
        }

        [Fact]
        public void CSharpLambdaTakesNamedArgumentsFromIn()
        {
            // The lambda's parameters are bound by position from In, a = "abc" and b = 2, so 3 * 2
            // = 6 becomes the single item of Out.
            var tInvoker = new InvokerBetaCSLambda<ContextConverter>("(a, b) => a.Length * b");
            tInvoker.Context.In = new object[] { "abc", 2 };
            tInvoker.Invoke();
            Assert.Null(tInvoker.LastException);
            Assert.Equal(new object[] { 6 }, tInvoker.Context.Out);
        }

        [Fact]
        public void CSharpLambdaNamingMoreArgumentsThanInFails()
        {
            // The lambda names two arguments but In has one; the invocation fails into
            // LastException and Out is never written, so it stays null.
            var tInvoker = new InvokerBetaCSLambda<ContextConverter>("(a, b) => a + b");
            tInvoker.Context.In = new object[] { 1 };
            tInvoker.Invoke();
            Assert.NotNull(tInvoker.LastException);
            Assert.Null(tInvoker.Context.Out);
        }

        // Nested and generic, so its runtime name (BetaTests+NestedContext`1[System.Int32]) is no
        // language's syntax.
        public class NestedContext<T> : ContextConverter { }

        [Fact]
        public void CompiledScriptsTakeANestedGenericContext()
        {
            // Each compiled language must write the context's type in its own syntax; the F#
            // provider turns BetaTests+NestedContext`1 with argument System.Int32 into
            // BetaTests.NestedContext<System.Int32>.
            foreach (var tInvoker in new InvokerBetaBase<NestedContext<int>>[] {
                         new InvokerBetaCS<NestedContext<int>>("Context.Out = Context.In;"),
                         new InvokerBetaVB<NestedContext<int>>("Context.Out = Context.In"),
                         new InvokerBetaFS<NestedContext<int>>("Context.Out <- Context.In") })
            {
                tInvoker.Context.In = new object[] { 7 };
                tInvoker.Invoke();
                Assert.Null(tInvoker.LastException);
                Assert.Equal(new object[] { 7 }, tInvoker.Context.Out);
            }
        }

        [Fact]
        public void FSharpCommandUsesFSharpCore()
        {
            // The list comprehension casts each item to int and sums it with FSharp.Core's
            // List.sum, so 1 + 2 + 3 = 6 gives true and 1 + 2 = 3 gives false.
            var tCommand = new CommandBetaFS(
                "let nSum = List.sum [ for o in Context.In -> o :?> int ]\n" +
                "Context.CanExecute <- (nSum = 6)");
            Assert.True(tCommand.CanExecute(new object[] { 1, 2, 3 }), "" + tCommand.LastException);
            Assert.False(tCommand.CanExecute(new object[] { 1, 2 }));
        }

        [Fact]
        public void VisualBasicCommandReadsTheContext()
        {
            // In Visual Basic the first = assigns and the second compares, and In(0) indexes with
            // parentheses.
            var tCommand = new CommandBetaVB("Context.CanExecute = CInt(Context.In(0)) + CInt(Context.In(1)) = 5");
            Assert.True(tCommand.CanExecute(new object[] { 2, 3 }), "" + tCommand.LastException);
            Assert.False(tCommand.CanExecute(new object[] { 2, 2 }));
        }

        [Fact]
        public void JScriptCommandReadsTheContext()
        {
            // The body runs in Jint, where the boxed ints add to 5 for {2, 3} and 4 for {2, 2}.
            var tCommand = new CommandBetaJS("Context.CanExecute = Context.In[0] + Context.In[1] == 5");
            Assert.True(tCommand.CanExecute(new object[] { 2, 3 }), "" + tCommand.LastException);
            Assert.False(tCommand.CanExecute(new object[] { 2, 2 }));
        }

        [Fact]
        public void JScriptActionSeesTheTriggerParameter()
        {
            // ThrowsAny accepts any derived type, so the test need not name the script engine's
            // exception type, only that its message carries the JavaScript error text.
            var tAction = new ActionBetaJS("if (Context.Parameter != 'go') throw new Error('not ' + Context.Parameter)");
            AlphaTests.Fire(tAction, "go");
            Assert.Contains("not stop", Assert.ThrowsAny<Exception>(() => AlphaTests.Fire(tAction, "stop")).Message);
        }

        [Fact]
        public void ScriptThatDoesNotCompileIsReportedOnceUntilCodeChanges()
        {
            // The undeclared identifier fails compilation; CanExecute answers false, and the
            // compiler's message names the identifier.
            var tCommand = new CommandBetaCS("Context.CanExecute = nosuchname;");
            Assert.False(tCommand.CanExecute(null));
            Assert.Contains("nosuchname", tCommand.LastException.Message);

            // The failed build is not tried again on the next call.
            tCommand.LastException = null;
            Assert.False(tCommand.CanExecute(null));
            Assert.Null(tCommand.LastException);

            // Assigning Code leads to a new build, and the corrected script answers true.
            tCommand.Code = "Context.CanExecute = true;";
            Assert.True(tCommand.CanExecute(null));
        }

        [Fact]
        public void VisualBasicScriptThatDoesNotCompileLeavesTheCompilerError()
        {
            // The expression is left incomplete; the check expects the Visual Basic compiler's own
            // error code in the message, not a generic failure.
            var tCommand = new CommandBetaVB("Context.CanExecute = 1 +");
            tCommand.CanExecute(null);
            Assert.Contains("BC30201", tCommand.LastException.Message);
        }

        [Fact]
        public void JScriptThatDoesNotParseLeavesItsError()
        {
            // The source does not parse, so CanExecute answers false and the parse error is
            // stored.
            var tCommand = new CommandBetaJS("Context.CanExecute = ;");
            Assert.False(tCommand.CanExecute(null));
            Assert.NotNull(tCommand.LastException);
        }
    }
}
