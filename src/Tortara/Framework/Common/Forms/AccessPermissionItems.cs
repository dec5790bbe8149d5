namespace Tortara.Framework.Common.Forms
{
	/// <summary>
	/// Security type under which the user's rights on each home site are filed (SiteList keeps
	/// only the sites with access).
	/// </summary>
	public enum AccessPermissionItems : short
	{
		SITE_ELEMENT = 7
	}
}
