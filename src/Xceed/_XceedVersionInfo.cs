/// <summary>
/// Version strings held as compile-time constants; Version is BaseVersion followed by Build, so
/// "3.8" plus ".10308.15040".
/// </summary>
internal class _XceedVersionInfo
{
  public const string BaseVersion = "3.8";
  public const string Version = "3.8.10308.15040";
}

internal static class _XceedVersionInfoCommon
{
  public const string Build = ".10308.15040";
}
