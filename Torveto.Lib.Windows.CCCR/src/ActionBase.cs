using System;
using System.Linq;
using System.Windows;
using System.Windows.Interactivity;

namespace Torveto.Lib.Windows.CCCR
{
    /// <summary>
    /// A simple base class for action objects.
    /// </summary>
    public abstract class ActionBase<TInvoker> : TriggerAction<DependencyObject>, ICCCR
        where TInvoker : InvokerBase<ContextAction>, new()
    {
        #region Constructor

        public ActionBase()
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
                // The initializer runs after the invoker constructor, so exceptions from the
                // function propagate out of the trigger action instead of being swallowed.
                if (this.m_tInvoker == null)
                    this.m_tInvoker = new TInvoker()
                    {
                        NoExceptions = false
                    };

                return this.m_tInvoker;
            }
        }

        /// <summary>
        /// Invokes, typically called from <see cref="Invoke(object)"/>.
        /// </summary>
        /// <returns>The output of <see cref="Invoker.Context.Out"/></returns>
        protected virtual object Invoke()
        {
            this.Invoker.Context.Source = this;
            // In and Parameter are not set here; Invoke(object) assigns them first. Out is reset
            // so a previous result is not returned.
            this.Invoker.Context.Out = null;

            this.Invoker.Invoke();

            return this.Invoker.Context.Out;
        }

        #endregion // Protected Members

        #region TriggerAction<DependencyObject> Member

        /// <summary>
        /// Invokes the action.
        /// </summary>
        /// <param name="tParameter">The parameter to the action. If the action does not require a parameter, the parameter may be set to a null reference.</param>
        protected override void Invoke(object tParameter)
        {
            // The trigger parameter is exposed both as In[0] and as Parameter; a null parameter
            // gives an array holding null.
            this.Invoker.Context.In = new[] { tParameter };
            this.Invoker.Context.Parameter = tParameter;

            // Calls the parameterless overload; the Out it returns is discarded.
            this.Invoke();
        }

        #endregion // TriggerAction<DependencyObject> Member

        #region ICCCR Members

        /// <summary>
        /// Gets or sets the value indicating whether exceptions occured while invoking
        /// will be throwed or not.
        /// Default value is <see langword="false"/> because <see cref="ICCCR{TContext}"/> funcions
        /// are designed to be invoked through <see cref="Binding"/> mechanism of WPF in the
        /// MVVM.
        /// When there is an exception, Binding framework does not work well.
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

        #endregion // ICCCR Members
    }
}
