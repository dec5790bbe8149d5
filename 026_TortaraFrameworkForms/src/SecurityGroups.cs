namespace Tortara.Framework.Forms
{
	/// <summary>
	/// Security types the framework screens check their own rights under.
	/// </summary>
	public static class SecurityGroups
	{
		/// <summary>
		/// ReceptionistID: the screen's own rights (security type 1, screen), as NightlyProcess
		/// checks them for its run buttons.
		/// </summary>
		public enum SecurityGroupID : short
		{
			ReceptionistID = 1
		}
	}
}
