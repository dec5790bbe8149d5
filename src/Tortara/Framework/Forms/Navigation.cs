namespace Tortara.Framework.Forms
{
	/// <summary>
	/// The navigation pane of the main window's side bar (SdiForm.nav).
	/// </summary>
	public class Navigation : System.Windows.Forms.UserControl
	{
	}
}
