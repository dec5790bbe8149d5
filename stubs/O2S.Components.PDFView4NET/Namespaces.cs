// Stand-in for the O2S PDFView4NET library: namespaces the project's files import without using
// a type from them (Solsalio.Client MainForm.ConstructorAndLogin, Orders.TitrateLayout.Designer). Each holds one internal marker so that it exists.
namespace O2S.Components.PDFView4NET.Win
{
    internal static class NamespaceMarker { }
}

namespace O2S.Components.PDFView4NET.Presentation
{
    internal static class NamespaceMarker { }
}
