namespace Tortara.Framework.Forms
{
	/// <summary>
	/// Messages the framework forms give their TortaraExceptions.
	/// </summary>
	internal static class Strings
	{
		internal static string TortaraException_GeneralError
		{
			get { return "An error occurred while processing the e-mail."; }
		}
	}
}
