/*
 * Property bags that invokers hand to script code as Context; the lambda invoker takes its
 * arguments from In and stores each result, as an array, in Out.
 */
namespace Torveto.Lib.Windows.CCCR
{
    /// <summary>
    /// ContextConverter and ContextCommand add flags on top of the IContext members. Each class
    /// keeps its implicit public parameterless constructor, which the new() constraints of IInvoker
    /// and InvokerBetaBase require.
    /// </summary>
    public class ContextConverter : IContext
    {
        public bool IsBack { get; set; }
        public object   Source   { get; set; }
        public object[] In       { get; set; }
        public object[] Out      { get; set; }
        public object   Parameter     { get; set; }
    }
    public class ContextCommand : IContext
    {
        public bool GetCanExecute   { get; set; }
        public bool CanExecute   { get; set; }
        public object   Source    { get; set; }
        public object[] In       { get; set; }
        public object[] Out      { get; set; }
        public object   Parameter     { get; set; }
    }
    public class ContextRule : IContext
    {
        public object   Source    { get; set; }
        public object[] In       { get; set; }
        public object[] Out      { get; set; }
        public object   Parameter     { get; set; }
    }
    public class ContextAction : IContext
    {
        public object   Source    { get; set; }
        public object[] In       { get; set; }
        public object[] Out      { get; set; }
        public object   Parameter     { get; set; }
    }
}
