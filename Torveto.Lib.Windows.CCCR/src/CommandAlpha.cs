using System;

namespace Torveto.Lib.Windows.CCCR
{
    /// <summary>
    /// Represents a command to be associated with XAML markup extension tree.
    /// </summary>
    public class CommandAlpha : CommandBase<InvokerAlpha<ContextCommand>>, ICCCRAlpha<ContextCommand>
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="CommandAlpha"/> class.
        /// </summary>
        public CommandAlpha() {}

        /// <summary>
        /// Initializes a new instance of the <see cref="CommandAlpha"/> class.
        /// </summary>
        /// <param name="f">The function.</param>
        public CommandAlpha(Action<ContextCommand> f)
        {
            // The delegate is stored on the invoker, which this assignment creates on first use.
            this.Function = f;
        }

        #endregion // Constructor

        #region Public Members

        /// <summary>
        /// Represents the method containing the instructions to be executed.
        /// </summary>
        public Action<ContextCommand> Function
        {
            // The same function serves both CanExecute and Execute; Context.GetCanExecute tells
            // them apart.
            get { return this.Invoker.Function; }
            set { this.Invoker.Function = value; }
        }

        #endregion // Public Members
    }
}
