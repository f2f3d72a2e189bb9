using System;

namespace Torveto.Lib.Windows.CCCR
{
    /// <summary>
    /// Invokes <see cref="ICCCR{TContext}"/>.
    /// </summary>
    public abstract class InvokerBase<TContext> : IInvoker<TContext>, IExceptor
        where TContext : IContext, new()
    {
        #region Constructor

        /// <summary>
        /// Every invocation shares one Context, so values left by a previous call stay visible to
        /// the next one unless the caller overwrites them.
        /// </summary>
        public InvokerBase()
        {
            // The field starts false, but this constructor sets it to true, so invokers swallow
            // exceptions by default. Rules and actions set it back to false in an object
            // initializer, which runs after this constructor.
            this.NoExceptions = true;
        }

        #endregion // Constructor

        #region Public Members

        /// <summary>
        /// Gets the <see cref="Context"/> which is part of the global invoking mechanism.
        /// </summary>
        public TContext Context
        {
            get
            {
                // Created on first read and kept for the invoker's lifetime; each invocation sees
                // this same instance.
                if (this.m_tContext == null)
                    this.m_tContext = new TContext();

                return this.m_tContext;
            }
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
            get { return this.m_bNoExceptions; }
            set { this.m_bNoExceptions = value; }
        }

        /// <summary>
        /// Gets or sets the last exception of invoking.
        /// </summary>
        public Exception LastException
        {
            get { return this.m_tLastException; }
            set { this.m_tLastException = value; }
        }

        /// <summary>
        /// Invokes the associated function.
        /// </summary>
        public void Invoke()
        {
            // A successful call does not clear LastException, so it holds the most recent failure
            // rather than the outcome of this call.
            try
            {
                this._Invoke();
            }
            catch (Exception e)
            {
                // Recorded before the rethrow decision, so it is set whether or not the exception
                // propagates.
                this.LastException = e;

                if (this.NoExceptions == false)
                    throw e;
            }
        }

        #endregion // Public Members

        #region Protected Members

        /// <summary>
        /// Invokes the associated function.
        /// </summary>
        protected abstract void _Invoke();

        #endregion // Protected Members

        #region Private Members

        private TContext m_tContext;

        private bool m_bNoExceptions = false;
        private Exception m_tLastException = null;

        #endregion // Private Members
    }



    /// <summary>
    /// Represents the concrete invoker which uses <see cref="Action"/> to encapsulate a method
    /// that has a parameter and does not return a value, i.e, the method does not have return values 
    /// in other words, it's a function that simply take parametes and alter something.
    /// </summary>
    /// <typeparam name="TContext">The type of data context</typeparam>
    public class InvokerAlpha<TContext> : InvokerBase<TContext>, ICCCRAlpha<TContext>
        where TContext : IContext, new()
    {
        #region Constructor

        public InvokerAlpha()
        {
            this.Function = null;
            this.NoExceptions = true;
        }

        public InvokerAlpha(Action<TContext> f)
        {
            this.Function = f;
            this.NoExceptions = true;
        }

        #endregion // Constructor

        #region Public Members

        /// <summary>
        /// Represents the method containing the instructions to be executed.
        /// </summary>
        public Action<TContext> Function
        {
            get { return this.m_action; }
            set { this.m_action = value; }
        }

        #endregion // Public Members

        #region Protected Members

        protected override void _Invoke()
        {
            // With no function assigned, invoking does nothing: no exception is raised and the
            // context stays as the caller prepared it.
            if (this.Function == null)
                return;

            this.Function(this.Context);
            return;
        }

        #endregion // Protected Members

        #region Private Members

        private Action<TContext> m_action = null;

        #endregion // Private Members
    }
}
