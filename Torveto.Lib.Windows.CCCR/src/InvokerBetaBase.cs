/*
 * Base for invokers that run script text held in Code. The first Invoke on non-blank code has the
 * subclass's CreateFunction build a delegate, then caches it and calls it with Context. Later
 * Invokes reuse that delegate until Code changes.
 */
using System.Windows;


namespace Torveto.Lib.Windows.CCCR
{
    public abstract class InvokerBetaBase<TContext>
                          : InvokerBase<TContext>, ICCCRBeta
                            where TContext : IContext, new()
    {
        protected delegate void sub(TContext tContext);


        public InvokerBetaBase()  { Code = ""; NoExceptions = true; }
        public InvokerBetaBase(string sCode) : this() { Code = sCode; }

        private string m_sCode;
        private sub  m_tFunction;

        public string Code
        {
            get { return m_sCode; }
            set
            {
                // Only a changed value drops the cached delegate; reassigning the same text keeps
                // it, though LastException is still cleared.
                if (m_sCode != value)
                    m_tFunction = null;
                m_sCode = value;
                LastException = null;
            }
        }


        protected abstract sub CreateFunction();

        protected sealed override void _Invoke()
        {
            sub SubZero = delegate {};

            try
            {
                if (string.IsNullOrWhiteSpace(CCCRHelper.TrimCode(Code)))
                    return;

                if (m_tFunction != null)
                {
                    m_tFunction(Context);
                    return;
                }
                m_tFunction = CreateFunction();
                if (m_tFunction != null)
                {
                    m_tFunction(Context);
                    return;
                }
                // A null from CreateFunction caches a no-op, so later Invokes skip building until
                // Code changes.
                m_tFunction = SubZero;
            }
            catch
            {
                // A throw during the build also caches the no-op before rethrowing, while a throw
                // from an already cached delegate leaves that delegate in place.
                if (m_tFunction == null)
                    m_tFunction = SubZero;
                throw;
            }
        }
    }
}
