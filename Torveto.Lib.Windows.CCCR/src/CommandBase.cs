using System;
using System.Windows.Markup;
using System.Windows.Input;

namespace Torveto.Lib.Windows.CCCR
{
    /// <summary>
    /// Represents a command to be associated with XAML markup extension tree.
    /// </summary>
    public abstract class CommandBase<TInvoker> : MarkupExtension, ICommand
        where TInvoker : InvokerBase<ContextCommand>, new()
    {
        #region Constructor

        public CommandBase()
        {
            // Defaults to false, so CanExecute runs the function unless this is switched on.
            this.AlwaysCanExecute = false;
        }

        #endregion // Constructor

        #region Public Members

        /// <summary>
        /// Gets or sets a value that indicates whether the command always can execute.
        /// </summary>
        public bool AlwaysCanExecute
        {
            get { return this.m_bAlwaysCanExecute; }
            set { this.m_bAlwaysCanExecute = value; }
        }

        private bool m_bAlwaysCanExecute = false;

        #endregion // Public Members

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
                    this.m_tInvoker = new TInvoker();

                return this.m_tInvoker;
            }
        }

        #endregion // Protected Members

        #region Private Members

        /// <summary>
        /// Processes.
        /// </summary>
        private object Invoke(object tParameter)
        {
            this.Invoker.Context.Source = this;
            this.Invoker.Context.In = CCCRHelper.GetArray(tParameter, (int)CCCRHelper.EArrayLevel.Level1);
            // Out is reset on every call so a result from a previous call is not read as this
            // call's output. Both callers ignore the returned value.
            this.Invoker.Context.Out = null;
            this.Invoker.Context.Parameter = tParameter;

            this.Invoker.Invoke();

            return this.Invoker.Context.Out;
        }

        #endregion // Private Members

        #region Public Members

        /// <summary>
        /// Required method override for XAML translator.
        /// </summary>
        public override object ProvideValue(IServiceProvider isp)
        {
            return this;
        }

        /// <summary>
        /// Gets or sets the value indicating whether exceptions occured while invoking
        /// will be throwed or not.
        /// Default value is <see langword="true"/> because <see cref="ICCCR{TContext}"/> funcions
        /// are designed to be invoked through <see cref="Binding"/> mechanism of WPF in the
        /// MVVM. When there is an exception, Binding framework does not work well.
        /// </summary>
        public bool NoExceptions
        {
            get { return this.Invoker.NoExceptions; }
            set { this.Invoker.NoExceptions = value; }
        }

        /// <summary>
        /// Gets or sets the last exception of invoking.
        /// </summary>
        public Exception LastException
        {
            get { return this.Invoker.LastException; }
            set { this.Invoker.LastException = value; }
        }

        #endregion // Public Members

        #region ICommand Members

        public event EventHandler CanExecuteChanged
        {
            // Forwards to CommandManager.RequerySuggested, so WPF re-queries CanExecute on its own
            // schedule and the function may run often with GetCanExecute set.
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object tParameter)
        {
            // Tells the shared function that this call is a query, answered through
            // Context.CanExecute.
            this.Invoker.Context.GetCanExecute = true;

            // When on, the function is skipped here and only Execute runs it. The true written
            // here stays in the shared context.
            if (this.AlwaysCanExecute)
                this.Invoker.Context.CanExecute = true;
            else
                this.Invoke(tParameter);

            // The context is reused, so if the function does not set CanExecute, or throws while
            // exceptions are suppressed, the value from the previous query is returned.
            return this.Invoker.Context.CanExecute;
        }

        public void Execute(object tParameter)
        {
            // Cleared so the same function can tell execution from a CanExecute query.
            this.Invoker.Context.GetCanExecute = false;
            this.Invoke(tParameter);
        }

        #endregion // ICommand Members
    }
}
