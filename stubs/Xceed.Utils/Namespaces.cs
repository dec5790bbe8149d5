// Stand-in for the Xceed.Utils library, written from the project's callers: namespaces the code
// only imports (`using`); each holds one internal marker type so that the namespace exists.
// Xceed.Common and Xceed.Input are imported by one client file each and used for nothing; they are
// declared here, with the other shared Xceed namespaces.
namespace Xceed.Utils { internal static class NamespaceMarker { } }
namespace Xceed.Utils.LicenseProvider { internal static class NamespaceMarker { } }
namespace Xceed.Utils.Exceptions { internal static class NamespaceMarker { } }
namespace Xceed.Utils.Data { internal static class NamespaceMarker { } }
namespace Xceed.Utils.Data.Filter { internal static class NamespaceMarker { } }
namespace Xceed.Common { internal static class NamespaceMarker { } }
namespace Xceed.Input { internal static class NamespaceMarker { } }
