/*
 * Wraps the Recogniz.dll OCR engine around a single Recog_Param record, held publicly in rp. That
 * record collects the language, orientation, zone and image settings and is passed by reference to
 * OCR_Image. The constructor sets defaults, fetches the engine's zone template pointer, reserves
 * two temp file names and opens a recognition handle. Zones are optional: callers set each zone's
 * coordinates and data with 1-based numbers, then call EnableZones, which points rp at the
 * template. ReadImage then fills in the image fields and runs recognition into a text file, and
 * the finalizer closes the handle and removes the temp files.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;


namespace ObteTo
{
	public class EDTCS_Ocr
	{
		//////////////////////////////////////////////////////////////////////////
		//  DLL Import functions
		//////////////////////////////////////////////////////////////////////////
		[DllImport ("Recogniz.dll")]
		private static extern IntPtr EDTCS_GetZoneTemplPtrInRecogniz ();
		[DllImport ("Recogniz.dll")]
		private static extern short EDTCS_SetZoneCoord (
							short ZoneNum,
							short LeftCol,
							short TopRow,
							short RightCol,
							short BotRow);
		[DllImport ("Recogniz.dll")]
		private static extern short EDTCS_SetZoneData (
							short ZoneNum,
							short ZoneType,
							char[] UserStr);
		[DllImport ("Recogniz.dll")]
		private static extern short EDTCS_SetNumOcrZones (short NumZones);
		[DllImport ("Recogniz.dll")]
		private static extern short InitRecogProcess (char[] DataFile);
		[DllImport ("Recogniz.dll")]
		private static extern short OCR_Page (short hOCR,
						   ref Recog_Param RecogParam,
						   char[] szFilenameRoff, 
						   char[] EifFile,
						   short DictHandle,
						   short ShowOCRProgFlag,
						   short ShowProgFlag);
		[DllImport ("Recogniz.dll")]
		private static extern void TerminateRecogProcess (short hOCR);
		[DllImport ("Recogniz.dll")]
		private static extern short OCR_Image (short			hOCR, 
							ref Recog_Param RecogParam, 
							short			DictHandle, 
							char[]			TextOutputFile, 
							short			TextOutputFormat,
							char[]			TempFileRoff, 
							char[]			TempFileEif, 
							short			ShowProgFlag);
		[DllImport ("Recogniz.dll")]
		private static extern void Set_OCR_LicenseInfo (char[] LicenseStr);

		//////////////////////////////////////////////////////////////////////////
		//  OCR Functions
		//////////////////////////////////////////////////////////////////////////
		// Exported fcn EDTCS_GetZoneTemplPtrInRecogniz() returns a pointer to zone 
		// template in Recogniz module. Read the containts of ZoneTemplInRecogniz[]
		// for 'pZoneTempl' using the function EDTCS_SetZoneCoord().
		private IntPtr ZoneTemplPtrInRecogniz;
        string sTmpFile1, sTmpFile2;
		char[] TmpFile1, TmpFile2;
		/// <summary>
		/// Dictionary handle passed to OCR_Image; it is always 0 here.
		/// </summary>
		const short hDict = 0;
		short hOCR;

		public Recog_Param rp;

		public EDTCS_Ocr (string sDataFile)
		{
			// Set other default parameters
			rp = new Recog_Param();
			rp.ImageType = 0;
			rp.AutoDetZoneFlag = 0;
			rp.AutoOrientFlag = 1;
			rp.Language = OcrVal.LT_ENGLISH;

			ZoneTemplPtrInRecogniz = EDTCS_GetZoneTemplPtrInRecogniz ();

			//  OCR and other Fuctions need two temp files.
			//  Get tjhe names and clos the files. This leaves the file empty.
			sTmpFile1 = Path.GetTempFileName();
			// As in the card reader, the reserved temp file is deleted at once so only its unique
			// name is passed to the native engine.
			File.Delete(sTmpFile1);
			sTmpFile2 = Path.GetTempFileName();
			File.Delete(sTmpFile2);

			TmpFile1 = EDTCS_Image.CreateSzArrayFromString (sTmpFile1);
			TmpFile2 =EDTCS_Image.CreateSzArrayFromString (sTmpFile2);

			char[] DataFile = EDTCS_Image.CreateSzArrayFromString (sDataFile);
			hOCR = InitRecogProcess (DataFile);
			// A non-positive handle is reported only by a message box; construction still
			// completes.
			if (hOCR <= 0)
			{
				MessageBox.Show ("OCR Initialization Failed", "EDTCS_OCR");
			}
		}

		~EDTCS_Ocr ()
		{
			// Closes the engine handle before deleting the temp files; File.Delete ignores paths
			// that do not exist.
			if (hOCR != 0)
				TerminateRecogProcess (hOCR);

			File.Delete(sTmpFile1);
			File.Delete(sTmpFile2);
		}

		// ------------------------------------------------------------------------------
		//  Caller selects the output method by specifying a zone number.
		//  Specify the coordinates of the zone with row/cols
		// Call this before ReadImage if invoker uses Zones
		public bool SetZoneCoord (short ZoneNum, short TopRow, short LeftCol, short BotRow, short RightCol)
		{
			if ( ZoneNum <= 0 )
			{
				MessageBox.Show ("Invalid Zone Number: Must be >= 1", "EDTCS_OCR");
				return (false);
			}

			// Native zones are 0-based, so zone 1 becomes index 0. The arguments are reordered to
			// left, top, right, bottom, and any nonzero native result counts as success.
			if (EDTCS_SetZoneCoord ((short)(ZoneNum-1), LeftCol, TopRow, RightCol, BotRow) != 0)
				return (true);
			return (false);
		}

		/// <summary>
		/// Shares its name with the extern method but takes a string, so the inner call with a char
		/// array binds to the native function instead of recursing. ZoneType takes OcrVal's ZT_
		/// values.
		/// </summary>
		public bool EDTCS_SetZoneData (short ZoneNum, short ZoneType, string sUserString)
		{
			if (ZoneNum <= 0)
			{
				MessageBox.Show ("Invalid Zone Number: Must be >= 1", "EDTCS_OCR");
				return (false);
			}
			char[] UserStr = EDTCS_Image.CreateSzArrayFromString (sUserString);

			if (EDTCS_SetZoneData ((short) (ZoneNum-1), ZoneType, UserStr) != 0)
				return (true);
			return (false);
		}

		// Caller must specify the number of zones that will have data.
		public bool EnableZones (short NumberOfZones)
		{
			// The native zone count is set only when NumberOfZones is positive; on any failure the
			// template pointer is cleared, so the next ReadImage runs without zones.
			if (NumberOfZones > 0 && EDTCS_SetNumOcrZones (NumberOfZones) != 0)
			{
				rp.pZoneTempl = ZoneTemplPtrInRecogniz;
				return (true);
			}
			rp.pZoneTempl = IntPtr.Zero;
			return (false);
		}

		public void DisableZones ()
		{
			rp.pZoneTempl = IntPtr.Zero;
		}


		// ------------------------------------------------------------------------------
		public void SetLanguage (short Language)
		{
			rp.Language = Language;
		}

		public void SetAutoOrientation (bool Enable)
		{
			if (Enable)
				rp.AutoOrientFlag = 1;
			else
				rp.AutoOrientFlag = 0;
		}

		/// <summary>
		/// Image fields are copied into rp on every call, so rp reflects the last image read, while
		/// earlier zone, language and orientation settings are kept. TextOutFormat takes OcrVal's
		/// FMT_ values, and progress display is off.
		/// </summary>
		public short ReadImage (ref EDTCS_Image Image, string sTextOutFile, short TextOutFormat)
		{
			//  Set up the Params structure
			rp.Img = Image.Img.ImgPtr;
			rp.Height = (short) Image.Img.ImgHeight;
			rp.Width = (short) Image.Img.ImgWidth;
			rp.BitsPerPixel	= Image.Img.BitsPerPixel;
			rp.dpiX = (short)Image.Img.XDpi;
			rp.dpiY = (short)Image.Img.YDpi;

			char[] OutTextFile = EDTCS_Image.CreateSzArrayFromString (sTextOutFile);

			return OCR_Image (hOCR, ref rp, hDict, 
						OutTextFile, TextOutFormat, TmpFile1, TmpFile2, 0);
		}

		public void SetLicense (string sLicenseStr)
		{
			Set_OCR_LicenseInfo (EDTCS_Image.CreateSzArrayFromString (sLicenseStr));
		}

	} // EDTCS_Ocr class
}
