namespace Tortara.Framework.Forms
{
	/// <summary>
	/// Security types the framework screens check their own rights under.
	/// </summary>
	public static class SecurityGroups
	{
		/// <summary>
		/// The patient information rights (the intake information tab's), under the screens'
		/// security type 1. Value not given by the code.
		/// </summary>
		public const short PatientInformation = 1;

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
