namespace Tortara.Framework.Forms
{
	/// <summary>
	/// Marks the framework's screens (SdiChildDoc and the documents built on it).
	/// </summary>
	public interface ITortaraForm
	{
	}
}
