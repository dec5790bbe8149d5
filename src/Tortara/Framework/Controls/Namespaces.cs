// The framework's sub-namespaces of Tortara.Framework.Controls that the screens import (using)
// without using a type of them; each holds one internal marker type so that it exists.
namespace Tortara.Framework.Controls.Collections { internal static class NamespaceMarker { } }
namespace Tortara.Framework.Controls.Common.UI { internal static class NamespaceMarker { } }
namespace Tortara.Framework.Controls.Controls { internal static class NamespaceMarker { } }
namespace Tortara.Framework.Controls.DataGridView { internal static class NamespaceMarker { } }
namespace Tortara.Framework.Controls.Enums { internal static class NamespaceMarker { } }
namespace Tortara.Framework.Controls.Fonts { internal static class NamespaceMarker { } }
namespace Tortara.Framework.Controls.Functionality { internal static class NamespaceMarker { } }
namespace Tortara.Framework.Controls.Grid { internal static class NamespaceMarker { } }
namespace Tortara.Framework.Controls.GridColumns { internal static class NamespaceMarker { } }
namespace Tortara.Framework.Controls.Interfaces { internal static class NamespaceMarker { } }
namespace Tortara.Framework.Controls.Keyboard { internal static class NamespaceMarker { } }
namespace Tortara.Framework.Controls.NBarcode { internal static class NamespaceMarker { } }
namespace Tortara.Framework.Controls.NImageSlider { internal static class NamespaceMarker { } }
namespace Tortara.Framework.Controls.NSmartNoteWidgets { internal static class NamespaceMarker { } }
namespace Tortara.Framework.Controls.SplitContainer { internal static class NamespaceMarker { } }
namespace Tortara.Framework.Controls.StandardControls { internal static class NamespaceMarker { } }
namespace Tortara.Framework.Controls.UIControls { internal static class NamespaceMarker { } }
namespace Tortara.Framework.Controls.UserControls.Grids { internal static class NamespaceMarker { } }
namespace Tortara.Framework.Controls.ViewUtilityControls { internal static class NamespaceMarker { } }
namespace Tortara.Framework.Controls.Xceed { internal static class NamespaceMarker { } }
