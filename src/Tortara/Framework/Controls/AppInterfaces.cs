/*
 * Declares the COM stream-persistence interface that WebBrowserHelper.LoadDocument casts an MSHTML
 * document to, so HTML can be loaded into it from a stream. It also declares two plain property
 * contracts for controls: one with width and height factors, fixed sizes and growth flags, the
 * other with a required flag and an associated Label.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Tortara.Framework.Controls
{
    #region IPersistStreamInit
    // Defino la Interface IPersistStreamInit porque la necesito para cargar el HTML en el documento.
    [Guid("7FD52380-4E07-101B-AE2D-08002B2EC713"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport, ComVisible(true)]
    public interface IPersistStreamInit
    {
        /// <summary>
        /// ComImport with InterfaceIsIUnknown maps members to COM vtable slots by declaration
        /// order, so these members must stay in this order.
        /// </summary>
        void GetClassID([In, Out] ref Guid pClassID);

        /// <summary>
        /// PreserveSig members such as Load return the raw HRESULT as an int. Members without it,
        /// like GetClassID, turn a failing HRESULT into an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: MarshalAs(UnmanagedType.I4)]
        int IsDirty();
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: MarshalAs(UnmanagedType.I4)]
        int Load([In] UCOMIStream pstm);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: MarshalAs(UnmanagedType.I4)]
        int Save([In] UCOMIStream pstm, [In, MarshalAs(UnmanagedType.Bool)] bool fClearDirty);
        void GetSizeMax([Out] out long pcbSize);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: MarshalAs(UnmanagedType.I4)]
        int InitNew();
    }
    #endregion

    #region "IResizeBase"
    public interface IResizeBase
    {
        double WidthFactor { get; set; }

        double HeightFactor { get; set; }

        double FixedWidth { get; set; }

        double FixedHeight { get; set; }

        bool CanGrowVertically { get; set; }

        bool CanGrowHorizontally { get; set; }
    }
    #endregion

    #region "ITortaraControlBase"
    public interface ITortaraControlBase
    {
        bool Required { get; set; }

        Label AssociatedLabel { get; set; }
    }
    #endregion
}
