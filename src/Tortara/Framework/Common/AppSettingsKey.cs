namespace Tortara.Framework.Common
{
	/// <summary>
	/// Names of the appSettings keys of the client's configuration file.
	/// </summary>
	public static class AppSettingsKey
	{
		/// <summary>
		/// "1" turns on the identity server (IAM) log-on.
		/// </summary>
		public const string EnableIAM = "EnableIAM";
	}
}
