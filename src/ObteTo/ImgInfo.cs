using System;
using System.Runtime.InteropServices;

namespace ObteTo
{
	/// <summary>
	/// One image in native memory as the scanner and reader DLLs pass it: rows top down, each row
	/// BytesPerLine bytes (padded to 4), 1, 8 or 24 bits per pixel (24 = B, G, R).
	/// </summary>
	[StructLayout (LayoutKind.Sequential)]
	public struct ImgInfo
	{
		public IntPtr ImgPtr;
		public int ImgHeight;
		public int ImgWidth;
		public short BitsPerPixel;
		public short BytesPerLine;
		public int XDpi;
		public int YDpi;
	}

	/// <summary>
	/// Scan settings handed to BCR_ScanImage; EDTCS_Scan fills them from inches and dpi.
	/// </summary>
	[StructLayout (LayoutKind.Sequential)]
	public struct BCRScanParams
	{
		public short RequestedWidth;
		public short RequestedHeight;
		public byte BitsPerPixel;
		public short XRes_dpi;
		public short YRes_dpi;
		public byte Brightness;
		public byte Contrast;
		public short DoubleSideScanMode;
		public short TrimEdgeMode;
		public short FrontCardEject;
		public short DeskewImage;
	}

	/// <summary>
	/// OCR settings handed to OCR_Image: the image fields, the language and orientation flags, and
	/// the zone template (IntPtr.Zero reads the whole page).
	/// </summary>
	[StructLayout (LayoutKind.Sequential)]
	public struct Recog_Param
	{
		public IntPtr Img;
		public short Height;
		public short Width;
		public short BitsPerPixel;
		public short dpiX;
		public short dpiY;
		public short ImageType;
		public short AutoDetZoneFlag;
		public short AutoOrientFlag;
		public short Language;
		public IntPtr pZoneTempl;
	}
}
