namespace Tortara.Framework.Forms
{
	/// <summary>
	/// Security types the Preferences screen checks: GREY its own screen rights (security type 1,
	/// screen), PURPLE the rights on each preference row (security type 4, preference), as the
	/// security rows file them (Tortara.Framework.WebAPI.Core.Shared CommonEnumerators.SecurityType).
	/// </summary>
	public enum SECURITY_RESOURCE : short
	{
		GREY = 1,
		PURPLE = 4
	}
}
