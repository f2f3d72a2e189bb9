using System;

namespace Torveto.Lib.Windows.CCCR
{
    /// <summary>
    /// Trigger action that runs a delegate. Exceptions from the delegate propagate unless
    /// NoExceptions is set to true.
    /// </summary>
    public class ActionAlpha : ActionBase<InvokerAlpha<ContextAction>>, ICCCRAlpha<ContextAction>
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ActionAlpha"/> class.
        /// </summary>
        public ActionAlpha() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ActionAlpha"/> class.
        /// </summary>
        /// <param name="f">The function.</param>
        public ActionAlpha(Action<ContextAction> f)
        {
            // The delegate is stored on the invoker, created on first use.
            this.Function = f;
        }

        #endregion // Constructor

        #region Public Members

        /// <summary>
        /// Represents the method containing the instructions to be executed.
        /// </summary>
        public Action<ContextAction> Function
        {
            // Reads and writes go straight to the invoker.
            get { return this.Invoker.Function; }
            set { this.Invoker.Function = value; }
        }

        #endregion // Public Members
    }
}
