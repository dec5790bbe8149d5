namespace Tortara.Framework.Forms
{
	/// <summary>
	/// Security type under which BaseEditForm checks its screen's add/edit/delete/print rights
	/// (security type 1, screen).
	/// </summary>
	public enum SecurityAccessGroups : byte
	{
		Surgery = 1
	}
}
