/*
 * A WPF test window exposes three lazily created static commands that show the command parameter,
 * or a fallback text, in a message box. The application object reports unhandled dispatcher
 * exceptions in a message box and marks them handled, so the program keeps running.
 */
namespace Torveto.Test.Lib.Windows.CCCR
{
    using Torveto.Lib.Windows.CCCR;
    using System;
    using System.Windows;
    using System.Windows.Controls;

#region Implementation

public partial class WinMain : Window
{
private static CommandAlpha m_tCommandAlpha1;
private static CommandAlpha m_tCommandAlpha2;
private static CommandBetaJS m_tCommandBetaJS1;

	public object CloseWindow()
	{ Close(); return null; }

	public WinMain() : base()
	{ InitializeComponent(); }

#region Alpha

	public static CommandAlpha CommandAlpha1
	{
		get
		{
			// Built on first get and cached in the static field. In the check pass, the delegate
			// sets CanExecute to true. Otherwise it shows the parameter, or the fallback text when
			// the parameter is null.
			return m_tCommandAlpha1 ?? (m_tCommandAlpha1 =
					new CommandAlpha(Context =>
						{ if(Context.GetCanExecute) Context.CanExecute = true; else
							MessageBox.Show((Context.Parameter ?? "Alpha1-(NO PARAMs)").ToString()); }));
		}
	}

	public static CommandAlpha CommandAlpha2
	{
		get
		{
			// Setting AlwaysCanExecute replaces the check-pass branch. A null, empty or
			// whitespace-only parameter falls back to the default text.
			return m_tCommandAlpha2 ?? (m_tCommandAlpha2 =
					new CommandAlpha(Context =>
						MessageBox.Show(!String.IsNullOrWhiteSpace((Context.Parameter ?? "").ToString()) ? 
						Context.Parameter.ToString() : "Alpha2-(NO PARAMs)")) { AlwaysCanExecute = true });
		}
	}
#endregion
#region Beta

	public static CommandBetaJS CommandBetaJS1
	{
		get
		{
			// The command body is passed as source text rather than as a delegate. The doubled
			// quotes become plain quotes inside the verbatim string.
			return m_tCommandBetaJS1 ?? (m_tCommandBetaJS1 =
					new CommandBetaJS(
@"MessageBox.Show(!String.IsNullOrWhiteSpace(Context.Parameter) ?
            Context.Parameter : ""Beta1-(NO PARAMs)"")") { AlwaysCanExecute = true });
		}
	}
#endregion
#endregion
}

/// <summary>
/// App
/// </summary>
public partial class App : System.Windows.Application
{
	public App() : base() { DispatcherUnhandledException += OnDispatcherUnhandledException; }

private void OnDispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
{ MessageBox.Show("Exception: \n" + e.Exception.ToString()); e.Handled = true; }
}
}
