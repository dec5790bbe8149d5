namespace Tortara.Framework.Remote.Shared
{
	/// <summary>
	/// Security types the SecurityAccessCollection checks take first: Counseling guards the
	/// counseling screens by their SecurityObjectID (screen security, 1), Overrides the
	/// administrative functions (7).
	/// </summary>
	public static class SecuritySubSystems
	{
		public static class SubSystem
		{
			public const short Counseling = 1;
			public const short Overrides = 7;
		}
	}

	/// <summary>
	/// Administrative function ids (security type 7). 31 allows deleting signed items, as the
	/// document manager checks it.
	/// </summary>
	public enum PermissionCodes
	{
		DeleteSignedObjects = 31,
		AllowChangeRenderingProvider
	}
}
