/*
 * Wraps ReadCard.dll to run OCR on a business card image and write the result to a text file. The
 * constructor reserves two temporary file names, converts them for native use, and opens a
 * recognition handle from the given data file. ReadBizCardToFile reuses that handle and those
 * names on every call. The finalizer releases the handle when it is positive and deletes the temp
 * files, so the instance's lifetime decides when the native engine is shut down.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace ObteTo
{
    public class EDTCS_Bcr
    {
	    //////////////////////////////////////////////////////////////////////////
	    //  DLL Import functions
	    //////////////////////////////////////////////////////////////////////////
	    [DllImport ("ReadCard.dll")]
	    private static extern short InitOCRandFID (char[] FullPathToTB_INI);
	    [DllImport ("ReadCard.dll")]
	    private static extern short TerminateOCRandFID (short hOCRFid);
	    [DllImport ("ReadCard.dll")]
	    private static extern short ReadCardImageAToFile (short hOCRFid, 
									    char[] OutputTxtFile,
									    IntPtr	pCardImage,
									    short	BitsPerPixel,
									    short	Height,
									    short	Width,
									    short	dpiX,
									    short	dpiY,
									    short	AutoOrientFlag,
									    short	CountryCode,
									    short	UseUpperCase,
									    short	ShowProgFlag,
									    char[]	TempRofFile,
									    char[]	TempEifFile);
	    [DllImport ("ReadCard.dll")]
	    private static extern void Set_BCR_LicenseInfo (char[] LicenseStr);
	
	    //////////////////////////////////////////////////////////////////////////
	    //  OCR Functions
	    //////////////////////////////////////////////////////////////////////////
	    short AutoOrientFlag;
        /// <summary>
        /// Temp file paths, kept as strings so the finalizer can delete them and as converted char
        /// arrays for the native call.
        /// </summary>
        string sTmpFile1, sTmpFile2;
	    char[] TmpFile1, TmpFile2;
	    short hOcrFid;

	    public EDTCS_Bcr (string sDataFile)
	    {
		    // Set other default parameters
		    AutoOrientFlag = 1;

		    //  OCR and other Fuctions need two temp files.
		    //  Get tjhe names and clos the files. This leaves the file empty.
		    sTmpFile1 = Path.GetTempFileName();
		    // GetTempFileName creates a zero-byte file to reserve a unique name; deleting it right
		    // away keeps only the name, which the native reader later receives as scratch paths.
		    File.Delete(sTmpFile1);
		    sTmpFile2 = Path.GetTempFileName();
		    File.Delete(sTmpFile2);

		    TmpFile1 = EDTCS_Image.CreateSzArrayFromString (sTmpFile1);
		    TmpFile2 =EDTCS_Image.CreateSzArrayFromString (sTmpFile2);

		    char[] DataFile = EDTCS_Image.CreateSzArrayFromString (sDataFile);
		    hOcrFid = InitOCRandFID (DataFile);
		    // A handle of zero or less means initialization failed; this is only reported by a
		    // message box, and the object is still constructed.
		    if (hOcrFid <= 0)
		    {
			    MessageBox.Show ("OCR/FID Initialization Failed", "NORREMEX_Bcr");
		    }
	    }
	    ~EDTCS_Bcr ()
	    {
		    // File.Delete does not throw for a path that does not exist, so the temp files need
		    // not have been created by the native code.
		    if (hOcrFid > 0)
			    TerminateOCRandFID (hOcrFid);

		    File.Delete(sTmpFile1);
		    File.Delete(sTmpFile2);
	    }


	    /// <summary>
	    /// Passes the image with both horizontal and vertical dpi, the stored auto-orientation
	    /// flag, upper-case output off and progress display off, then returns the native result.
	    /// CountryCode takes the BcrVal CTR_ values.
	    /// </summary>
	    public short ReadBizCardToFile (ref EDTCS_Image Image, short CountryCode, string sOutputTxtFile)
	    {
		    char[] OutTextFile = EDTCS_Image.CreateSzArrayFromString (sOutputTxtFile);
		    return ReadCardImageAToFile (hOcrFid, 
				    OutTextFile,
				    Image.Img.ImgPtr,
				    Image.Img.BitsPerPixel,
				    (short) Image.Img.ImgHeight,
				    (short) Image.Img.ImgWidth,
				    (short) Image.Img.XDpi,
				    (short) Image.Img.YDpi,
				    AutoOrientFlag,
				    CountryCode,
				    0,
				    0,
				    TmpFile1,
				    TmpFile2);
	    }

	    public void SetLicense (string sLicenseStr)
	    {
		    Set_BCR_LicenseInfo (EDTCS_Image.CreateSzArrayFromString (sLicenseStr));
	    }
    } // EDTCS_Bcr class
}
