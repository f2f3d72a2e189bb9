using System.Linq.Expressions;
using System.Reflection.Emit;

namespace System.Linq.Dynamic {
    /// <summary>
    /// Parses expression text into lambdas; the work is handed on to System.Linq.Dynamic.Core.
    /// </summary>
    public static class DynamicExpression {
        /// <summary>
        /// Parses sExpression as the body of a lambda over aParameters returning tResultType;
        /// aValues are reachable in the text as @0, @1, ...
        /// </summary>
        public static LambdaExpression ParseLambda(ParameterExpression[] aParameters, Type tResultType, string sExpression, params object[] aValues) {
            return System.Linq.Dynamic.Core.DynamicExpressionParser.ParseLambda(aParameters, tResultType, sExpression, aValues);
        }
    }
}
