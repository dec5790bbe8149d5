// Stand-in for the Xceed.UI library (no registry serves it), written from the project's callers:
// the look a grid or bar is drawn with. The stand-ins keep the value; they draw in one plain style.
namespace Xceed.UI
{
    public enum UIStyle
    {
        Standard,
        System,
        Office2003,
        Office2007,
        Office2007Blue,
        Office2007Scenic,
        Office2013,
        Office2000,
        Office2K,
        MicrosoftOffice2000,
        MICROSOFT_OFFICE2K,
        WindowsXP,
        WindowsClassic,
        Window2010,
        VisualStudio2005,
        VisualStudio2005_Custom,
        VisualStudio2010,
        VS2008,
        Flat,
        UltraFlat,
        Theme,
        Standard2003,
        UseSystemSettings_UseXP,
        ExplorerBar,
    }
}
