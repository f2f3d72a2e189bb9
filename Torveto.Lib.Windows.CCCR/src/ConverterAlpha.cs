using System;
using System.Windows.Markup;

namespace Torveto.Lib.Windows.CCCR
{
    /// <summary>
    /// Converts the associated function.
    /// </summary>
    public class ConverterAlpha : ConverterBase<InvokerAlpha<ContextConverter>>, ICCCRAlpha<ContextConverter>
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ConverterAlpha"/> class.
        /// </summary>
        public ConverterAlpha() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConverterAlpha"/> class.
        /// </summary>
        /// <param name="f">The function.</param>
        public ConverterAlpha(Action<ContextConverter> f)
        {
            // Assigning Function creates the invoker on first use; the delegate is stored only
            // there.
            this.Function = f;
        }

        #endregion // Constructor

        #region Public Members

        /// <summary>
        /// Represents the method containing the instructions to be executed.
        /// </summary>
        public Action<ContextConverter> Function
        {
            // With no function, conversions return null because the output array stays unfilled.
            get { return this.Invoker.Function; }
            set { this.Invoker.Function = value; }
        }

        #endregion // Public Members
    }
}
