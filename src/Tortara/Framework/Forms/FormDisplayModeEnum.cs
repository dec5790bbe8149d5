namespace Tortara.Framework.Forms
{
	/// <summary>
	/// How a document is being shown: in its own tab or window, docked in another screen's pane,
	/// or read only (viewing a record, signing, web forms). NotSpecified is the default.
	/// </summary>
	public enum FormDisplayModeEnum
	{
		NotSpecified,
		Dock,
		Window,
		WindowHideMode,
		LoadedInDocPane,
		SingleGridSelectModelessWindow,
		ReadOnly,
		VIEW_RECORD,
		Signing,
		WebFormsReadOnlyMode
	}
}
