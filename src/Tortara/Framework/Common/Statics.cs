namespace Tortara.Framework.Common
{
	/// <summary>
	/// Constants the framework's exception wrappers share.
	/// </summary>
	public static class Statics
	{
		/// <summary>
		/// The message given to a TortaraException that only wraps another exception.
		/// </summary>
		public const string EMPTY_STRING = "";
	}
}
