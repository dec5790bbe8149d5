// Stand-in for the Xceed.SmartUI library (no registry serves it), written from the project's
// callers: a button item (the code names it through a using alias); it raises Click like any item.
namespace Xceed.SmartUI.Controls.ButtonItems
{
    public class Button : SmartItem
    {
        public Button()
        {
        }
    }
}
