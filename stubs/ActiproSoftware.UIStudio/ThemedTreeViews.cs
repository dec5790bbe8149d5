// Stand-in for Actipro's UIStudio library, written from the project's callers: the client's
// MainForm (Solsalio.Client) imports the two themed tree view namespaces but uses no type of them, so each
// holds only its tree view, a plain WinForms TreeView.
namespace ActiproSoftware.UIStudio.ThemedTreeView
{
    public class ThemedTreeView : System.Windows.Forms.TreeView
    {
    }
}

namespace ActiproSoftware.UIStudio.ThemedTreeViewLite
{
    public class ThemedTreeViewLite : System.Windows.Forms.TreeView
    {
    }
}
