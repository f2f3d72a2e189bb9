/*
 * Tests for the Alpha command and action, each of which wraps one delegate that receives a
 * context. Fire plays the trigger's part by calling the action's non-public Invoke(object) through
 * reflection. It then unwraps the reflection layer so that the tests see the action's own
 * exception. The command test checks that CanExecute and Execute both reach the same function,
 * told apart by the context's GetCanExecute flag, and that AlwaysCanExecute skips the function.
 * The action test checks Parameter and In, and that a thrown exception both escapes and stays in
 * LastException.
 */
using System;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Torveto.Lib.Windows.CCCR;
using Xunit;

namespace Torveto.Lib.Windows.CCCR.Tests
{
    public class AlphaTests
    {
        /// <summary>
        /// Does a trigger's part: fires the action with its parameter.
        /// </summary>
        internal static void Fire(object tAction, object tParameter)
        {
            // Invoke is protected in TriggerAction, so NonPublic is required; the exact (object)
            // signature picks the override the trigger would call.
            var tInvoke = tAction.GetType().GetMethod("Invoke", BindingFlags.Instance | BindingFlags.NonPublic,
                                                      null, new[] { typeof(object) }, null);
            // MethodInfo.Invoke wraps whatever the action throws in TargetInvocationException;
            // rethrowing the inner exception through ExceptionDispatchInfo keeps its type,
            // instance and stack, which Assert.Throws needs.
            try { tInvoke.Invoke(tAction, new[] { tParameter }); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }

        [Fact]
        public void CommandAlphaAsksAndExecutesThroughOneFunction()
        {
            ContextCommand tSeen = null;
            object[] aIn = null;
            object tParameter = null;
            var nCalls = 0;
            // Each call is counted; a CanExecute call answers true only for the parameter "yes",
            // and an Execute call records In and Parameter.
            var tCommand = new CommandAlpha(c =>
            {
                nCalls++;
                tSeen = c;
                if (c.GetCanExecute) c.CanExecute = "yes".Equals(c.Parameter);
                else { aIn = c.In; tParameter = c.Parameter; }
            });

            Assert.True(tCommand.CanExecute("yes"));
            Assert.False(tCommand.CanExecute("no"));
            Assert.True(tSeen.GetCanExecute);

            // The parameter is an array holding one array; the assertions below show Parameter
            // keeping the outer array itself while In receives the inner {1, 2}.
            var aParameter = new object[] { new object[] { 1, 2 } };
            tCommand.Execute(aParameter);
            Assert.False(tSeen.GetCanExecute);
            Assert.Same(aParameter, tParameter);
            Assert.Equal(new object[] { 1, 2 }, aIn);
            // Two CanExecute calls plus one Execute call make 3.
            Assert.Equal(3, nCalls);

            // With AlwaysCanExecute set, CanExecute("no") answers true without calling the
            // function, so the count stays at 3.
            tCommand.AlwaysCanExecute = true;
            Assert.True(tCommand.CanExecute("no"));
            Assert.Equal(3, nCalls);
        }

        [Fact]
        public void ActionAlphaSeesTheTriggerParameterAndLetsItsExceptionOut()
        {
            object tSeen = null;
            object[] aIn = null;
            var tAction = new ActionAlpha(c => { tSeen = c.Parameter; aIn = c.In; });
            Fire(tAction, "clicked");
            Assert.Equal("clicked", tSeen);
            // The trigger parameter also arrives as the single item of In.
            Assert.Equal(new object[] { "clicked" }, aIn);

            var tError = new InvalidOperationException("broken");
            tAction.Function = c => { throw tError; };
            // Assert.Throws matches the exact type, and Same proves the very instance escaped,
            // unwrapped by Fire.
            Assert.Same(tError, Assert.Throws<InvalidOperationException>(() => Fire(tAction, null)));
            Assert.Same(tError, tAction.LastException);
        }
    }
}
