// Stand-in for System.Windows.Interactivity.TriggerAction<T> (Blend SDK), whose packages are not
// served: only the member that the library's actions override. A trigger would call Invoke(object)
// when it fires.
namespace System.Windows.Interactivity
{
    public abstract class TriggerAction<T> where T : DependencyObject
    {
        /// <summary>
        /// Runs the action; the parameter is the trigger's, or null.
        /// </summary>
        protected abstract void Invoke(object parameter);
    }
}
