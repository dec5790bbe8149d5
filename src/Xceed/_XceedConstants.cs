/*
 * Builds the version text as compile-time string constants. The base number is joined with a
 * shared build suffix, and the result feeds the full identity strings for the main and design
 * assemblies.
 */
using System;
using System.Security;
using System.Security.Permissions;
using System.Resources;

#region _XceedVersionInfo class
internal class _XceedVersionInfo
{
	public const String BaseVersion = "3.5";
	/// <summary>
	/// For example, "3.5" plus the suffix gives "3.5.10308.15040".
	/// </summary>
	public const String Version = BaseVersion + _XceedVersionInfoCommon.Build;
	public const String FullVersion = Version + ", Culture=neutral, PublicKeyToken=ba83ff368b7563c6";
	/// <summary>
	/// Uses the same culture and token text as FullVersion, so the two identities stay in step.
	/// </summary>
	public const String DesignFullName = "Xceed.SmartUI.Design, Version=" + Version + ", Culture=neutral, PublicKeyToken=ba83ff368b7563c6";
	public const Int32 ResourceFileRevisionNumber = 0;
}
#endregion

#region _XceedVersionInfoCommon class
internal static class _XceedVersionInfoCommon
{
	public const String Day = "10308";
	public const String BuildOfDay = "1504";
	/// <summary>
	/// Begins with a dot so it can be appended directly after BaseVersion.
	/// </summary>
	public const String Build = "." + _XceedVersionInfoCommon.Day + ".15040";
	public const String PublicKey = "002400000480000094000000060200000024000052534131000400000100010071E9D3E8FB4B521B04EA8F76D94C5FE657793FF51E88DD9DD1AD6D056525454770A74B63478A1B63ED2AD979E65BEE25DE44BA686242CE430F0C7DF1475C18BEB5467555F740961A969E5E411CA4567C73B471F32815041356C9A106309D46EF9F232CB4BB0B0746475B5DB8CE1D4FCF17D99A80A0F7205DFD03D43B109583C2";
}
#endregion
