namespace Tortara.Framework.Forms
{
	/// <summary>
	/// Slots of the four document keys a search result passes to the screen it opens.
	/// </summary>
	public enum StandardDocKeys
	{
		KEY1,
		KEY2,
		KEY3,
		KEY4
	}
}
