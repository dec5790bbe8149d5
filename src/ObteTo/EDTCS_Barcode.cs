/*
 * Wraps the native Barcode.dll reader so an EDTCS_Image can be scanned for 1D, PDF417 and
 * driver-license barcodes, with output going either to a text file or to a byte array. Three
 * per-instance flags, set by the constructor and changed by SetReadOptions, are passed unchanged
 * to every read call. Each read method first checks ImageObj.ImageAvailable and returns 0 without
 * calling native code when no image is loaded. Otherwise it forwards the image pointer, height,
 * width, bit depth, line stride and horizontal dpi. Zone variants add a rectangle, and buffer
 * variants copy the native result out of a fixed scratch buffer.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;


namespace ObteTo
{
    public class EDTCS_Barcode
    {
	    //////////////////////////////////////////////////////////////////////////
	    //  DLL Import functions
	    //////////////////////////////////////////////////////////////////////////
	    [DllImport ("Barcode.dll")]
	    private static extern short ReadImageBarcodes(IntPtr ImgPtr, 
								    short ImgHt, 
								    short ImgWd, 
								    short BitsPerPixel, 
								    short BytesPerLine, 
								    short Dpi, 
								    short ReadDL_Code, 
								    int ReadPDF417, 
								    int Read1DBarcode, 
								    int CopyToClipboard, 
								    int CopyToDiskFile, 
								    char[] OutputDiskFile);
	    [DllImport ("Barcode.dll")]
	    private static extern short ReadImageBarcodesZone(IntPtr ImgPtr, 
								    short ImgHt, 
								    short ImgWd, 
								    short BitsPerPixel, 
								    short BytesPerLine, 
								    short Dpi, 
								    short ReadDL_Code, 
								    int ReadPDF417, 
								    int Read1DBarcode, 
								    char[] OutputDiskFile,
								    short TopRow,
						                    short LeftCol,
						                    short BotRow,
						                    short RightCol);
	    [DllImport ("Barcode.dll")]
	    private static extern short ReadImageBarcodesToBuff(IntPtr ImgPtr, 
								    short ImgHt, 
								    short ImgWd, 
								    short BitsPerPixel, 
								    short BytesPerLine, 
								    short Dpi, 
								    short ReadDL_Code, 
								    int ReadPDF417, 
								    int Read1DBarcode, 
								    byte[] TextBuf,
								    int TextBufSize);
	    [DllImport ("Barcode.dll")]
	    private static extern short ReadImageBarcodesZoneToBuff(IntPtr ImgPtr, 
								    short ImgHt, 
								    short ImgWd, 
								    short BitsPerPixel, 
								    short BytesPerLine, 
								    short Dpi, 
								    short ReadDL_Code, 
								    int ReadPDF417, 
								    int Read1DBarcode, 
								    short TopRow,
								    short LeftCol,
								    short BotRow,
								    short RightCol,
								    byte[] TextBuf,
								    int TextBufSize);
	    [DllImport ("Barcode.dll")]
	    private static extern void Set_BCD_LicenseInfo (char[] LicenseStr);
	
	    //////////////////////////////////////////////////////////////////////////
	    //  Barcode Functions
	    //////////////////////////////////////////////////////////////////////////
	    public static short DL_CODE_OFF	= 0;
	    public static short DL_CODE_STD_FIELDS	= 1;
	    public static short DL_CODE_AAMVA_TAGS	= 2;

	    /// <summary>
	    /// Kept as 0/1 shorts because the native functions take numeric switches; Read2DFlag is the
	    /// value passed as the ReadPDF417 argument.
	    /// </summary>
	    short Read1DFlag;
	    short Read2DFlag;
	    short ReadDLCode;

	    /// <summary>
	    /// Defaults enable 1D and PDF417 reading and set the driver-license mode to 1, which equals
	    /// DL_CODE_STD_FIELDS.
	    /// </summary>
	    public EDTCS_Barcode ()
	    {
		    Read1DFlag = 1;
		    Read2DFlag = 1;
		    ReadDLCode = 1;
	    }

	    /// <summary>
	    /// Writes decoded text to sOutTxtFile and returns the native result, or 0 when no image is
	    /// loaded. Height, width and XDpi are narrowed to short, and only the horizontal dpi
	    /// reaches the reader.
	    /// </summary>
	    public short ReadBarcode (ref EDTCS_Image ImageObj, 
						    string sOutTxtFile)
	    {
		    if (!ImageObj.ImageAvailable ())
			    return (0);
		    char[] TxtFile = EDTCS_Image.CreateSzArrayFromString (sOutTxtFile);
		    return ReadImageBarcodes (ImageObj.Img.ImgPtr, 
						    (short)ImageObj.Img.ImgHeight, 
						    (short)ImageObj.Img.ImgWidth, 
						    ImageObj.Img.BitsPerPixel, 
						    ImageObj.Img.BytesPerLine, 
						    (short)ImageObj.Img.XDpi, 
						    ReadDLCode, 
						    Read2DFlag, 
						    Read1DFlag, 
						    0, 			// CopyToClipboard
						    1, 			// CopyToFile
						    TxtFile);
	    }

	    public short ReadBarcodeToBuff (ref EDTCS_Image ImageObj, out byte[] ByteBuff)
	    {
		    short i, RetLen;
		    // Scratch buffer of 32000 bytes handed to the native reader together with its length
		    // as the capacity; it is allocated even when the method returns early.
		    byte[] TextBuf = new byte [32000];
		    if (!ImageObj.ImageAvailable ())
		    {
			    ByteBuff = new byte [0];
			    return (0);
		    }
		    RetLen = ReadImageBarcodesToBuff (ImageObj.Img.ImgPtr, 
					    (short)ImageObj.Img.ImgHeight, 
					    (short)ImageObj.Img.ImgWidth, 
					    ImageObj.Img.BitsPerPixel, 
					    ImageObj.Img.BytesPerLine, 
					    (short)ImageObj.Img.XDpi, 
					    ReadDLCode, 
					    Read2DFlag, 
					    Read1DFlag,
					    TextBuf, TextBuf.Length);

		    // The native return value is used as the number of bytes written, so only that prefix
		    // is copied; for example a result of 42 yields a 42-byte array holding TextBuf[0] to
		    // TextBuf[41].
		    ByteBuff = new byte [(int)RetLen];
		    for (i = 0; i < RetLen; i++)
			    ByteBuff [(int)i] = TextBuf [(int)i];
		    
		    return (RetLen);
        }

        /// <summary>
        /// Same as ReadBarcode but limited to the rectangle given by the four row/column bounds;
        /// the native call takes them after the file name, in top, left, bottom, right order, and
        /// has no clipboard or file switches.
        /// </summary>
        public short ReadBarcodeZone(ref EDTCS_Image ImageObj,
                        string sOutTxtFile, short TopRow, short LeftCol, short BotRow, short RightCol)
        {
            if (!ImageObj.ImageAvailable())
                return (0);
            char[] TxtFile = EDTCS_Image.CreateSzArrayFromString(sOutTxtFile);
            return ReadImageBarcodesZone(ImageObj.Img.ImgPtr,
                        (short)ImageObj.Img.ImgHeight,
                        (short)ImageObj.Img.ImgWidth,
                        ImageObj.Img.BitsPerPixel,
                        ImageObj.Img.BytesPerLine,
                        (short)ImageObj.Img.XDpi,
                        ReadDLCode,
                        Read2DFlag,
                        Read1DFlag,
                        TxtFile, TopRow, LeftCol, BotRow, RightCol);
        }

        public short ReadBarcodeZoneToBuff(ref EDTCS_Image ImageObj,
                out byte[] ByteBuff, short TopRow, short LeftCol, short BotRow, short RightCol)
        {
            short i, RetLen;
            byte[] TextBuf = new byte[32000];
            if (!ImageObj.ImageAvailable())
            {
                ByteBuff = new byte[0];
                return (0);
            }
            // In this native signature the zone bounds come before the text buffer and its size,
            // unlike the file variant, where the file name comes first.
            RetLen = ReadImageBarcodesZoneToBuff(ImageObj.Img.ImgPtr,
                        (short)ImageObj.Img.ImgHeight,
                        (short)ImageObj.Img.ImgWidth,
                        ImageObj.Img.BitsPerPixel,
                        ImageObj.Img.BytesPerLine,
                        (short)ImageObj.Img.XDpi,
                        ReadDLCode,
                        Read2DFlag,
                        Read1DFlag,
                        TopRow, LeftCol, BotRow, RightCol,
                        TextBuf, TextBuf.Length);

            ByteBuff = new byte[(int)RetLen];
            for (i = 0; i < RetLen; i++)
                ByteBuff[(int)i] = TextBuf[(int)i];

            return (RetLen);
        }

	    /// <summary>
	    /// Both enable flags are updated before the driver-license code is checked. An invalid code
	    /// therefore still changes the 1D/2D settings, but leaves ReadDLCode at its previous value
	    /// and shows a message box.
	    /// </summary>
	    public void SetReadOptions (bool Read1D_Enable, bool Read2D_Enable, short ReadDL_Code)
	    {
		    Read1DFlag = (Read1D_Enable) ? (short)1 : (short)0;
		    Read2DFlag = (Read2D_Enable) ? (short)1 : (short)0;
		    if ((ReadDL_Code == DL_CODE_OFF) ||
			    (ReadDL_Code == DL_CODE_STD_FIELDS) ||
			    (ReadDL_Code == DL_CODE_AAMVA_TAGS))
		    {
			    ReadDLCode = ReadDL_Code;
		    }
		    else
		    {
			    MessageBox.Show("Invalid ReadDL_Code value", "NORREMEX_Barcode");
		    }
	    }

	    /// <summary>
	    /// Converts the license string with EDTCS_Image.CreateSzArrayFromString and hands it to the
	    /// native barcode module; nothing is stored on this instance.
	    /// </summary>
	    public void SetLicense (string sLicenseStr)
	    {
		    Set_BCD_LicenseInfo (EDTCS_Image.CreateSzArrayFromString (sLicenseStr));
	    }
    }
}
