namespace Tortara.Framework.Forms
{
	/// <summary>
	/// What a scanned bar code identifies in BarcodeScanForm: a client or a user.
	/// </summary>
	public enum BarCodeScanTypes
	{
		enuClient,
		enuUser
	}
}
