// Stand-in for the PureComponents NicePanel library (no registry serves it), written from the
// project's callers: the enum values below are the ones the project's designer code names. How the
// panel paints each of them is decided in NicePanelPainter.cs.
namespace PureComponents.NicePanel
{
    /// <summary>How an area (the container or a header) is filled from its BackColor to its FadeColor.</summary>
    public enum FillStyle
    {
        Solid,
        Gradient,
        VerticalFading,
        DiagonalForward,
        Vertical,
        Horizontal,
        HorizontalFading,
        VerticalGradient,
        HorizontalGradient,
        Flat,
        None,
        LinearHorizontal,
        ForwardDiagonal,
        TwoColor,
        SemiSolid,
        RadialUp,
        PathGradient,
        GradientLeft,
        Gradient8,
        BackwardDiagonal,
        Vertical_Reflection,
        ThreeColor,
        Split,
        Shaded,
        ReverseGradient,
        ReverseCenter,
        Reflected,
        LinearDiagonalDown,
        Left,
        InverseVertical,
        Horizontal_Reflection,
        HorizontalUp,
        HorizontalLinearBlend,
        Gradient_Down,
        GradientVertical,
        GradientUp,
        GradientRight,
        GradientDown,
        Gradient32,
        GlassFade,
        FullPaint,
        ForwardDiagonalBrush,
        Diagonal,
        Centered,
        Center,
    }

    /// <summary>A picture the panel may show without an Image of its own (see NicePanelPainter.ClipArtIcon).</summary>
    public enum ImageClipArt
    {
        None,
        NoArt,
        fill,
        WindowClose,
        PalmTree,
        Notepad,
        NoClipArt,
        Info,
        Custom,
        preferences,
        World,
        Windows,
        Warning,
        VCRController,
        Update,
        UpArrow,
        Up,
        TwoArrows,
        Stripes5,
        Star,
        Settings,
        Ruby_Carousel,
        Row,
        Question,
        Pdox16,
        Nube,
        NotepadLarge,
        Navigate,
        NPanelManaged,
        MiCalendar,
        Medical,
        MagnifyingGlass,
        Link,
        InfoBarInformation,
        Info16,
        Identification32,
        Gear,
        FormLoader,
        Folder,
        EnterpriseSearch,
        Document_Txt,
        Document,
        Default,
        Crown,
        ControlPanel1,
        Cogwheel,
        Blank,
        Banana,
        ArrowDoubleDown,
        Application,
        AccessDB2000,
        Accept,
    }

    /// <summary>The height of a header or footer (see NicePanelPainter.HeaderHeight).</summary>
    public enum PanelHeaderSize
    {
        Small,
        Medium,
        Large,
        Normal,
        Thin,
        HeaderSmall,
        HeaderMedium,
        ExtraThin,
        ExtraSmall,
        Smaller,
        Size2,
        Size1,
        Percent200,
        Percent150,
        None,
        NonSizeable,
        Mini,
        MediumLarge,
        Largest,
        Header,
        Footer,
        ExtraLarge,
        Default,
        Auto,
    }

    /// <summary>How the container's border is drawn (see NicePanelPainter.DrawBorder).</summary>
    public enum BorderStyle
    {
        Solid,
        Flat,
        Double,
        Single,
        Raised,
        ThreeDBumpIn,
        Thin,
        SolidColor,
        Soft,
        RaisedThick,
        Normal,
        LowerAndRaised,
        Inset,
        GradientRaised,
        FourSided,
        FlatDot,
        FixedSingle,
        FactoryStyle,
        Etched,
        DashLarge,
        Custom,
        Curved,
        CurveAll,
        ClassicShaded,
        Class,
    }

    /// <summary>Where the header and footer captions sit.</summary>
    public enum CaptionAlign
    {
        Left,
        Center,
        Top,
        Default,
        None,
        Near,
        Middle,
    }

    /// <summary>The outline of the container (see NicePanelPainter.CreateOutline).</summary>
    public enum Shape
    {
        Rounded,
        Square,
        Rectangle,
        Rectangular,
        Squared,
        RoundedRectangle,
        Standard,
        SquareAngle,
        Soft,
        Sloped,
        Roundness,
        RoundedCorners,
        Rounded6,
        Rounded10,
        ObliqueLine,
        MediumRoundCorner,
        FourSided,
        Flat,
        FactoryTabOnly,
        Curve,
        Chamfer,
    }

    /// <summary>How large the container's picture is drawn (see NicePanelPainter.DrawContainerImage).</summary>
    public enum ContainerImageSize
    {
        Small,
        Normal,
        Actual,
        Default,
        Auto,
        Original,
        None,
        Stretched,
        Size1,
        Regular,
        Natural,
        MaximumSize,
        Maximum,
        FullSize,
        Full,
        Fit,
    }
}

namespace PureComponents.NicePanel.fw11
{
    // Only imported by the project (src/Solsalio/Client/RandomizeScheduledEvent.cs); no type of it is used.
    internal static class NamespaceImportedByCallers
    {
    }
}

namespace PureComponents.NiceGrid
{
    // A namespace of PureComponents' grid the project only imports (src/Solsalio/Client/PrepareDailyPour.BottlesAndValidation.cs) without
    // using a type of it; declared here, next to the panel, so that using line binds.
    internal static class NamespaceImportedByCallers
    {
    }
}
