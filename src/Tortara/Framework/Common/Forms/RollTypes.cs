namespace Tortara.Framework.Common.Forms
{
	/// <summary>
	/// Whose biometric record an identification looks up (CommonMethods.BioIdentify): a client's
	/// or a user's.
	/// </summary>
	public enum RollTypes
	{
		Client,
		User
	}
}
