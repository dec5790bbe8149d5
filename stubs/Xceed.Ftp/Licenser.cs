// Stand-in for the Xceed.Ftp library, written from the project's callers: the licence key the
// program hands the library. It is only stored.
namespace Xceed.Ftp
{
    public static class Licenser
    {
        public static string LicenseKey { get; set; }
    }

    // The states a transfer reports; callers compare a state kept as an int against them.
    public static class ConnectionStats
    {
        public const int Ready = 0;
    }
}
