/*
 * Runs Code as a System.Linq.Dynamic lambda whose first parameter is Context and whose other
 * parameters are the names written before "=>". CreateFunction parses and compiles it once, typing
 * each named parameter from the matching Context.In value at that moment. Each Invoke then passes
 * Context and the leading In values, and stores the result in Out as an array.
 */
using System;
using System.Windows;
using System.CodeDom.Compiler;
using System.Collections.Generic;

using System.Windows.Controls;

using System.Linq;
using System.Linq.Expressions;

namespace Torveto.Lib.Windows.CCCR
{
    public class InvokerBetaCSLambda<TContext> : InvokerBetaBase<TContext>
                 where TContext : IContext, new()
    {
        public InvokerBetaCSLambda() {}
        public InvokerBetaCSLambda(string sCode) : base(sCode) {}

        protected static Delegate CreateDelegate(TContext tContext, object[] aIN, Type[] aOUT, string sCode)
        {
            var sArgs  = "";
            // Only the first "=>" splits the text: "(a, b) => a + b" gives the argument list "(a,
            // b)" and the body " a + b". Code without "=>" is all body, with Context as the only
            // parameter.
            var nIndex = sCode.IndexOf("=>");
            if (nIndex >= 0)
            {
                sArgs = CCCRHelper.TrimCode(sCode.Substring(0, nIndex));
                sCode = sCode.Substring(nIndex + 2);
            }
            var nCount = sArgs.Length;
            // Parentheses are removed only when both are present, and "()" becomes empty, so "()
            // => 1" takes no arguments.
            if (nCount > 1 && sArgs[0] == '(' && sArgs[nCount-1] == ')')
                sArgs  = CCCRHelper.TrimCode(sArgs.Substring(1, nCount - 2));
            string[] aArg = new string[0];
            if (sArgs != "")
                aArg = sArgs.Split(',');
            List<ParameterExpression> ParamsType
                 = new List<ParameterExpression>();
            List<object> ParamsValue  = new List<object>();

            ParamsType.Add(System.Linq.Expressions.Expression
                                 .Parameter(typeof(TContext), "Context"));
            ParamsValue.Add(tContext);

            int nArgCount = aArg.Length;
            if (nArgCount != 0)
                for(var i=0; i < nArgCount; i++)
                {
                    var tValue = aIN[i];
                    ParamsValue.Add(tValue);
                    // A parameter's type is the runtime type of its In value at build time, or
                    // object when that value is null. In must hold at least as many items as there
                    // are names.
                    var tType = (tValue ?? new object()).GetType();
                    ParamsType.Add(System.Linq.Expressions.Expression
                                         .Parameter(tType, CCCRHelper.TrimCode(aArg[i])));
                }
            Type t = aOUT[0];
            int nOUTCount = aOUT.Length;
            // Several result types collapse to object[]; CreateFunction asks for a single object
            // result.
            if (nOUTCount > 1)
                t = new object[nOUTCount].GetType();
            var L = System.Linq.Dynamic.DynamicExpression
                          .ParseLambda(ParamsType.ToArray(),
                                       t,
                                             sCode, ParamsValue.ToArray());
            return L.Compile();
        }
        private static object[] GetValues(TContext tContext, object[] a, Delegate f)
        {
            if (a == null) a = new object[0];
            var aParams = f.Method.GetParameters();
            // The named-argument count is the compiled method's parameter count less two. Fewer In
            // values than that raises ArgumentOutOfRangeException, and extra ones are ignored.
            var nCount = aParams.Length - 2;
            var nInCount = 0;
            if (a != null) nInCount = a.Length;
            if (nInCount < nCount) throw new ArgumentOutOfRangeException();
            var r = new List<object>();
            r.Add(tContext);
            for(var i=0; i < nCount; i++)
                r.Add(a[i]);
            return r.ToArray();
        }

        protected override sub CreateFunction()
        {
            var sCode = CCCRHelper.TrimCode(Code);
            if (string.IsNullOrEmpty(sCode)) return null;

            var f = CreateDelegate(Context,
                                   Context.In, new Type[]{ typeof(object) }, sCode);
            if (f == null)
                return null;

            Context.Out = null;

            sub sub = delegate(TContext c)
                      {
                          // Arguments are read from this invoker's Context.In, which is the same
                          // object as c when the base's Invoke calls the delegate.
                          var w = GetValues(c, Context.In, f);
                          object r = f.DynamicInvoke(w);

                          c.Out = CCCRHelper.GetArray(r);
                      };
            return sub;
        }
    }
}
