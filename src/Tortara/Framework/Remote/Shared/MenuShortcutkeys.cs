namespace Tortara.Framework.Remote.Shared.Enumerators
{
	/// <summary>
	/// The menu rows' shortcut_key_id: 0 for none, then Ctrl+A to Ctrl+Z (Tortara.Framework.Common.Forms MenuItem maps
	/// these onto Windows Forms shortcuts).
	/// </summary>
	public enum MenuShortcutkeys
	{
		None,
		Ctrl_A, Ctrl_B, Ctrl_C, Ctrl_D, Ctrl_E, Ctrl_F, Ctrl_G, Ctrl_H, Ctrl_I, Ctrl_J, Ctrl_K, Ctrl_L, Ctrl_M,
		Ctrl_N, Ctrl_O, Ctrl_P, Ctrl_Q, Ctrl_R, Ctrl_S, Ctrl_T, Ctrl_U, Ctrl_V, Ctrl_W, Ctrl_X, Ctrl_Y, Ctrl_Z
	}
}
