using System;

namespace Torveto.Lib.Windows.CCCR
{
    /// <summary>
    /// Represents a validation rule that invokes the associated function.
    /// </summary>
    public class RuleAlpha : RuleBase<InvokerAlpha<ContextRule>>, ICCCRAlpha<ContextRule>
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="RuleAlpha"/> class.
        /// </summary>
        public RuleAlpha() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="RuleAlpha"/> class, instantiated 
        /// with the delegating function.
        /// </summary>
        /// <param name="f">The function.</param>
        public RuleAlpha(Action<ContextRule> f)
        {
            // The delegate is stored on the invoker, created here on first use with exceptions
            // enabled.
            this.Function = f;
        }

        #endregion // Constructor

        #region Public Members

        /// <summary>
        /// Represents the method containing the instructions to be executed.
        /// </summary>
        public Action<ContextRule> Function
        {
            // The function finds the value in In[0] and rejects it by leaving false as the first
            // item of Out.
            get { return this.Invoker.Function; }
            set { this.Invoker.Function = value; }
        }

        #endregion // Public Members
    }
}
