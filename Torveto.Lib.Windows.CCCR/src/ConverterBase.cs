/*
 * Adapts WPF single- and multi-value conversion in both directions onto one delegate invoker, so a
 * XAML converter can be declared inline and return itself as its markup value. Each Convert or
 * ConvertBack call sets IsBack, then the private Invoke loads Source, In, Out and Parameter into
 * the invoker's single shared context, runs the function, and reads the results back from Out.
 * Because the context is reused, values from the previous call remain until overwritten.
 */
using System;
using System.Linq;
using System.Windows.Markup;
using System.Windows.Data;
using System.Globalization;

namespace Torveto.Lib.Windows.CCCR
{
    /// <summary>
    /// Represents a converter to be associated with XAML markup extension tree.
    /// </summary>
    public abstract class ConverterBase<TInvoker> : MarkupExtension, IValueConverter, IMultiValueConverter, ICCCR
        where TInvoker : InvokerBase<ContextConverter>, new()
    {
        #region Constructor

        public ConverterBase()
        {
        }

        #endregion // Constructor

        #region Private Members

        /// <summary>
        /// Processes.
        /// </summary>
        /// <param name="aIN">The array of input data.</param>
        /// <param name="aOUT">The array of output data.</param>
        /// <param name="tParameter">The optional parameter of <paramref name="aIN"/>.</param>
        private object[] Invoke(object[] aIN, object[] aOUT, object tParameter)
        {
            this.Invoker.Context.Source = this;
            // A null input array becomes one null item, so the function can always read In[0].
            this.Invoker.Context.In = aIN ?? new object[1];
            // Out starts as a preset array sized to what the caller expects; the function may fill
            // it or replace it.
            this.Invoker.Context.Out = aOUT;
            this.Invoker.Context.Parameter = tParameter;

            this.Invoker.Invoke();

            // If the function set Out to another array, its items are copied into a new array
            // trimmed to the shorter of the two lengths; e.g. a three-item Out for a one-slot
            // single conversion yields just its first item.
            if (this.Invoker.Context.Out != null)
            {
                int nLength = Math.Min(this.Invoker.Context.Out.Length, aOUT.Length);

                aOUT = new object[nLength];

                for (int i = 0; i < nLength; i++)
                    aOUT[i] = this.Invoker.Context.Out[i];
            }

            this.Invoker.Context.Out = aOUT;

            return this.Invoker.Context.Out;
        }

        #endregion // Private Members

        #region Protected Members

        private TInvoker m_tInvoker = null;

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

        #region Public Members

        /// <summary>
        /// Required method override for XAML translator.
        /// </summary>
        public override object ProvideValue(IServiceProvider isp)
        {
            return this;
        }

        public bool NoExceptions
        {
            get { return this.Invoker.NoExceptions; }
            set { this.Invoker.NoExceptions = value; }
        }

        public Exception LastException
        {
            get { return this.Invoker.LastException; }
            set { this.Invoker.LastException = value; }
        }

        #endregion // Public Members

        #region IValueConverter Members

        public object Convert(object tIN, Type tOUT, object tParameter, CultureInfo tCulture)
        {
            this.Invoker.Context.IsBack = false;
            // The target type and culture are not passed on; the function sees only the value,
            // Parameter and IsBack.
            return this.Invoke(new[] { tIN }, new object[1], tParameter)[0];
        }

        public object ConvertBack(object tIN, Type tOUT, object tParameter, CultureInfo tCulture)
        {
            this.Invoker.Context.IsBack = true;
            return this.Invoke(new[] { tIN }, new object[1], tParameter)[0];
        }

        #endregion // IValueConverter Members

        #region IMultiValueConverter Members

        public object Convert(object[] aIN, Type tOUT, object tParameter, CultureInfo tCulture)
        {
            this.Invoker.Context.IsBack = false;
            return this.Invoke(aIN, new object[1], tParameter)[0];
        }

        public object[] ConvertBack(object tIN, Type[] aOUT, object tParameter, CultureInfo tCulture)
        {
            this.Invoker.Context.IsBack = true;
            // One output slot per target type, so the function can fill each.
            return this.Invoke(new[] { tIN }, new object[aOUT.Length], tParameter);
        }

        #endregion // IMultiValueConverter Members
    }
}
