// Stand-in for the Xceed.SmartUI library (no registry serves it), written from the project's
// callers: a menu item, identified by its key, that raises Click.
namespace Xceed.SmartUI.Controls.MenuBar
{
    public class MenuItem : SmartItem
    {
        public MenuItem()
        {
        }
    }
}
