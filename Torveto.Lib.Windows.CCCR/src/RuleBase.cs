using System;
using System.Linq;
using System.Windows.Controls;
using System.Globalization;

namespace Torveto.Lib.Windows.CCCR
{
    /// <summary>
    /// Represents the base class of the validation. 
    /// </summary>
    public abstract class RuleBase<TInvoker> : ValidationRule, ICCCR
        where TInvoker : InvokerBase<ContextRule>, new() 
    {
        #region Constructor

        public RuleBase()
        {
        }

        #endregion // Constructor

        #region Protected Members

        private TInvoker m_tInvoker = null;

        /// <summary>
        /// Gets the invoker.
        /// </summary>
        protected TInvoker Invoker
        {
            get
            {
                if (this.m_tInvoker == null)
                {
                    // The initializer runs after the invoker constructor, overriding its true
                    // default, so a throwing function reaches the catch in Validate and yields an
                    // invalid result.
                    this.m_tInvoker = new TInvoker() 
                    { 
                        NoExceptions = false
                    };
                }
                return this.m_tInvoker;
            }
        }

        /// <summary>
        /// Invokes, typically called from <see cref="Validate"/>.
        /// </summary>
        /// <returns>The output of <see cref="Invoker.Context.Out"/></returns>
        protected virtual object Invoke()
        {
            // In is not set here; callers must assign it before calling, as Validate does.
            this.Invoker.Context.Source = this;
            this.Invoker.Context.Out = null;
            this.Invoker.Context.Parameter = null;
            
            this.Invoker.Invoke();

            return this.Invoker.Context.Out;
        }

        #endregion // Protected Members

        #region ValidationRule Members

        /// <summary>
        /// Validates the value by invoking the associated function. The value is invalid when
        /// the first item of Out is <see langword="false"/> or when an exception occurs.
        /// </summary>
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            try
            {
                this.Invoker.Context.In = new[] { value };

                object output = (this.Invoke() as object[] ?? new object[0]).FirstOrDefault();

                // Only false as the first item of Out fails validation. True, null, any non-bool
                // item and no item at all count as valid. The failure carries no error content.
                if (output is bool)
                    if (((bool)output) == false)
                        return new ValidationResult(false, null);
            }
            catch (Exception e)
            {
                // The exception message becomes the error content; the invoker has already stored
                // the exception in LastException.
                return new ValidationResult(false, e.Message);
            }

            return new ValidationResult(true, null);
        }

        #endregion ValidationRule Members

        #region ICCCR Members

        /// <summary>
        /// Gets or sets the value indicating whether exceptions occured while validating or invoking
        /// will be throwed or not.
        /// Default value is <see langword="false"/> because <see cref="ICCCR{TContext}"/> funcions
        /// are designed to be invoked through <see cref="Binding"/> mechanism of WPF in the
        /// MVVM.
        /// When there is an exception, Binding framework does not work well.
        /// </summary>
        public bool NoExceptions
        {
            // Setting this to true makes the invoker swallow exceptions, so a throwing function
            // then validates as valid unless it had already left false as the first item of Out.
            get { return this.Invoker.NoExceptions; }
            set { this.Invoker.NoExceptions = value; }
        }

        /// <summary>
        /// Gets or sets the last exception of validating or invoking.
        /// </summary>
        public Exception LastException
        {
            get { return this.Invoker.LastException; }
            set { this.Invoker.LastException = value; }
        }

        #endregion // ICCCR Members
    }
}
