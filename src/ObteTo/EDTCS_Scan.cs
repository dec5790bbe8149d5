/*
 * Drives a card scanner through BCRScanner.dll and returns scanned pages as EDTCS_Image objects.
 * The selected scanner name is copied into a fixed char buffer that every native call receives. A
 * single BCRScanParams record holds the scan settings checked by the setters. Each hardware
 * operation initializes the scanner and, once that succeeds, terminates it after its work, so no
 * connection stays open between calls. Invalid input is reported with a message box and a false or
 * zero result rather than an exception.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace ObteTo
{
	public class EDTCS_Scan
	{
		//////////////////////////////////////////////////////////////////////////
		//  DLL Import functions
		//////////////////////////////////////////////////////////////////////////
		[DllImport ("BCRScanner.dll")]
		private static extern short BCR_InitScanner (char[] ScannerCode);
		[DllImport ("BCRScanner.dll")]
		private static extern short BCR_CalibrateScanner (char[] ScannerCode);
		[DllImport ("BCRScanner.dll")]
		private static extern short BCR_CardOnADF (char[] ScannerCode);
		[DllImport ("BCRScanner.dll")]
		private static extern short BCR_WaitForCardOnADF (char[] ScannerCode);
		[DllImport ("BCRScanner.dll")]
		private static extern short BCR_IsScannerConnected (char[] ScannerCode);
		[DllImport ("BCRScanner.dll")]
		private static extern void BCR_TerminateScanner (char[] ScannerCode);
		[DllImport ("BCRScanner.dll")]
		private static extern short BCR_ScanImage (
                            char[] ScannerCode,
                            ref BCRScanParams ScanParams,
                            ref ImgInfo Img1,
                            ref ImgInfo Img2,
                            int ShowProg);


		//////////////////////////////////////////////////////////////////////////
		//  ScanDocument Functions
		//////////////////////////////////////////////////////////////////////////
		const string DPX1200 = "DPX1200";
		const string PSP960C = "PSP960C";

		public string BCR901 = "BCR901";
		public string DPX1210 = "DPX1210";

		/// <summary>
		/// Holds the selected name followed by a terminating '\0'; 32 chars leave room for any of
		/// the four accepted names.
		/// </summary>
		char[] ScannerCode = new char[32];
		BCRScanParams ScanParams;

		/// <summary>
		/// The inch sizes and dpi are stored so that changing either one can recompute the pixel
		/// size requested from the scanner.
		/// </summary>
		string sScannerCode;
		int ScanDpi;
		double ScanWidth_in;
		double ScanHeight_in;

		/// <summary>
		/// Defaults are applied before the scanner is selected; an unknown name only shows a
		/// message box and leaves ScannerCode unchanged.
		/// </summary>
		public EDTCS_Scan (string ScannerName)
		{
			SetDefaultScanParams ();
			SelectScanner (ScannerName);
		}

		public bool SelectScanner (string ScannerName)
		{
			if (ScannerName.Equals (BCR901) || 
					ScannerName.Equals (DPX1210) ||
					ScannerName.Equals (DPX1200) ||
					ScannerName.Equals (PSP960C))
			{
				sScannerCode = ScannerName;
				int i = ScannerName.Length;
				// Copies the name and ends it with '\0'; for example DPX1210 fills indices 0-6 and
				// puts '\0' at 7, which also cuts off any longer name left from an earlier
				// selection.
				ScannerName.CopyTo (0, ScannerCode, 0, i);
				ScannerCode[i] = '\0';
				return (true);
			}

			MessageBox.Show ("Unable to select scanner: " + ScannerName, "ObteTo");
			return (false);
		}

		/// <summary>
		/// Height and width are first converted with the dpi held before this call; SetScanParamDpi
		/// then recomputes both pixel sizes with the new dpi, so the final sizes match. Each setter
		/// validates on its own: one rejected value shows a message box but does not stop the
		/// others.
		/// </summary>
		public void SetScanParameters (double Height_inch, double Width_inch, int Dpi, int BitsPerPixel)
		{
			SetScanParamHeight (Height_inch);
			SetScanParamWidth (Width_inch);
			SetScanParamDpi (Dpi);
			SetScanParamBitsPerPixel (BitsPerPixel);
		}

		private bool SetScanParamHeight (double Height_inch)
		{
			double iVal = Height_inch;
			// The bounds are widened slightly so that 1.0 and 10.0 pass despite floating-point
			// error. The pixel height is dpi times inches truncated to short, e.g. 300 dpi × 2.2
			// in gives 660.
			if (iVal > 0.999 && iVal < 10.01)
			{
				ScanHeight_in = iVal;
				ScanParams.RequestedHeight = (short)(ScanDpi * ScanHeight_in);
				return (true);
			}
			MessageBox.Show ("Invalid Height [1.0 - 10.0 inch]", "ObteTo");
			return (false);
		}

		private bool SetScanParamWidth (double Width_inch)
		{
			double iVal = Width_inch;
			// Accepts about 1.0 to 4.0 inches; at 300 dpi a 3.6 inch width gives 1080 pixels.
			if (iVal > 0.999 && iVal < 4.01)
			{
				ScanWidth_in = iVal;
				ScanParams.RequestedWidth = (short) (ScanDpi * ScanWidth_in);
				return (true);
			}
			MessageBox.Show ("Invalid Width [1.0 - 4.0 inch]", "ObteTo");
			return (false);
		}

		private bool SetScanParamDpi (int DotsPerInch)
		{
			int iVal = DotsPerInch;
			// Sets both resolutions to the same value and recomputes the pixel sizes from the
			// stored inch values; 600 dpi with the default 3.6 × 2.2 in gives 2160 × 1320.
			if (iVal >= 50 && iVal <= 1200)
			{
				ScanDpi = iVal;
				ScanParams.XRes_dpi = (short)ScanDpi;
				ScanParams.YRes_dpi = (short)ScanDpi;
				ScanParams.RequestedWidth = (short)(ScanDpi * ScanWidth_in);
				ScanParams.RequestedHeight = (short)(ScanDpi * ScanHeight_in);
				return (true);
			}
			MessageBox.Show ("Invalid Scan Dpi [50 - 600/1200]", "ObteTo");
			return (false);
		}

		private bool SetScanParamBitsPerPixel (int BitsPerPixel)
		{
			int iVal = BitsPerPixel;
			// Only 1, 8 and 24 bits per pixel are accepted; any other value leaves the previous
			// setting in place.
			switch (iVal)
			{
				case 1:
				case 8:
				case 24:
					ScanParams.BitsPerPixel = (byte) iVal;
					return (true);
			}
			MessageBox.Show("Invalid BitsPerPixel [1, 8, 24]", "ObteTo");
			return (false);
		}

		/// <summary>
		/// Brightness and contrast both accept 0-100, are stored as bytes, and default to 50.
		/// </summary>
		public bool SetScanParamBrightness(int Value)
		{
			int iVal = Value;
			if (iVal >= 0 && iVal <= 100)
			{
				ScanParams.Brightness = (byte)iVal;
				return (true);
			}
			MessageBox.Show ("Invalid Brightness value [0-100]", "ObteTo");
			return (false);
		}
		public bool SetScanParamContrast(int Value)
		{
			int iVal = Value;
			if (iVal >= 0 && iVal <= 100)
			{
				ScanParams.Contrast = (byte)iVal;
				return (true);
			}
			MessageBox.Show ("Invalid Contrast value [0-100]", "ObteTo");
			return (false);
		}

		/// <summary>
		/// Accepts 0 to 3; the default set in SetDefaultScanParams is 0.
		/// </summary>
		public bool SetScanParamDblSideMode(int Value)
		{
			int iVal = Value;
			if (iVal >= 0 && iVal <= 3)
			{
				ScanParams.DoubleSideScanMode = (short) iVal;
				return (true);
			}
			MessageBox.Show ("Invalid DoubleSideMode value [0, 1, 2, 3]", "ObteTo");
			return (false);
		}

		/// <summary>
		/// Accepts 0 to 2; the default set in SetDefaultScanParams is 1.
		/// </summary>
		public bool SetScanParamTrimEdgeMode(int Value)
		{
			int iVal = Value;
			if (iVal >= 0 && iVal <= 2)
			{
				ScanParams.TrimEdgeMode = (short)iVal;
				return (true);
			}
			MessageBox.Show ("Invalid TrimEdgeMode [0, 1, 2]", "ObteTo");
			return (false);
		}

		/// <summary>
		/// Stores 1 or 0; this setter and SetScanParamDeskewImage cannot fail and always return
		/// true.
		/// </summary>
		public bool SetScanParamFrontEject(bool Enable)
		{
			int EnaInt = (Enable) ? 1 : 0;
			ScanParams.FrontCardEject = (short)EnaInt;
			return (true);
		}

		public bool SetScanParamDeskewImage(bool Enable)
		{
			int EnaInt = (Enable) ? 1 : 0;
			ScanParams.DeskewImage = (short)EnaInt;
			return (true);
		}

		/// <summary>
		/// Restores 300 dpi, a 3.6 × 2.2 inch area (1080 × 660 pixels), 24-bit colour, mid
		/// brightness and contrast, double-side mode 0, trim mode 1, no front eject and deskew on.
		/// The constructor calls this before a scanner is chosen.
		/// </summary>
		public void SetDefaultScanParams ()
		{
			ScanDpi = 300;
			ScanWidth_in = 3.6;
			ScanHeight_in = 2.2;

			ScanParams.RequestedWidth = (short)(ScanDpi * ScanWidth_in);
			ScanParams.RequestedHeight = (short)(ScanDpi * ScanHeight_in);
			ScanParams.BitsPerPixel = 24;
			ScanParams.XRes_dpi = (short)ScanDpi;
			ScanParams.YRes_dpi = (short)ScanDpi;
			ScanParams.Brightness = 50;
			ScanParams.Contrast = 50;
			ScanParams.DoubleSideScanMode = 0;
			ScanParams.TrimEdgeMode = 1;
			ScanParams.FrontCardEject = 0;
			ScanParams.DeskewImage = 1;
		}

		/// <summary>
		/// Checks the connection first, which opens and closes the scanner once, and then opens it
		/// again for calibration; a calibration result above 0 counts as success.
		/// </summary>
		public bool Calibrate (bool PromptCalbrationSheet)
        {
            if (!IsScannerConnected ())
            {
                MessageBox.Show ("Scanner not connected", "Scanner Calibration");
                return (false);
            }

            if (PromptCalbrationSheet)
            {
                MessageBox.Show ("Please place calibration sheet on scanner.\n\nThen click OK", "Scanner Calibration");
            }

            // Any init result other than 0 is treated as failure, and in that case the method
            // returns without calling BCR_TerminateScanner.
            if (BCR_InitScanner (ScannerCode) != 0)
            {
                MessageBox.Show ("Unable to initialize scanner: " + sScannerCode, "ObteTo");
                return (false);
            }
            bool CalOk = BCR_CalibrateScanner (ScannerCode) > 0;
            BCR_TerminateScanner (ScannerCode);
            return (CalOk);
        }
        /// <summary>
        /// A positive BCR_IsScannerConnected result means connected; after a successful init the
        /// scanner is terminated before returning, whatever the answer.
        /// </summary>
        public bool IsScannerConnected ()
        {
            bool ConnStatus;
            if (BCR_InitScanner (ScannerCode) != 0)
            {
                MessageBox.Show ("Unable to initialize scanner: " + sScannerCode, "ObteTo");
                return (false);
            }
            if (BCR_IsScannerConnected (ScannerCode) > 0)
                ConnStatus = true;
            else
                ConnStatus = false;
            BCR_TerminateScanner (ScannerCode);
            return (ConnStatus);
        }

        /// <summary>
        /// Follows the same init, query and terminate pattern as IsScannerConnected, using
        /// BCR_CardOnADF to test for a card in the feeder.
        /// </summary>
        public bool IsDocumentOnScanner ()
        {
            bool DocPresent;
            if (BCR_InitScanner (ScannerCode) != 0)
            {
                MessageBox.Show ("Unable to initialize scanner: " + sScannerCode, "ObteTo");
                return (false);
            }
            if (BCR_CardOnADF (ScannerCode) > 0)
                DocPresent = true;
            else
                DocPresent = false;
            BCR_TerminateScanner (ScannerCode);
            return (DocPresent);

        }

        // This function will scan for the first document to go through the scanner. It returns
        // when a document is scanned and the image is returned in EDTCS_Image object.
        public int ScanDocument (ref EDTCS_Image Image1, ref EDTCS_Image Image2)
        {
            // Returns 0 when nothing was scanned or an error occurred, 1 when only the first side
            // has an image, and 2 when both do. The native call fills two local ImgInfo records,
            // which are copied into the caller's images only on success.
            int retval;
            ImgInfo ImgInfo1;
            ImgInfo1 = new ImgInfo ();
            ImgInfo ImgInfo2;
            ImgInfo2 = new ImgInfo ();

            if (BCR_InitScanner (ScannerCode) != 0)
            {
                MessageBox.Show ("Unable to initialize scanner: " + sScannerCode, "ObteTo");
                return (0);
            }

            // ScanImage command returns only when a document has been scanned or the operator has aborted scan.
            if (BCR_WaitForCardOnADF (ScannerCode) == 0)
                retval = 0;
            else
            {
                // A nonzero scan result is treated as an error and mapped to 0 after a message
                // box.
                retval = BCR_ScanImage (
                        ScannerCode,
                        ref ScanParams,
                        ref ImgInfo1,
                        ref ImgInfo2,
                        0);
                if (retval != 0)
                {
                    MessageBox.Show ("Scan Aborted: Error during scanning", "ObteTo");
                    retval = 0;
                }
                else
                {
                    // Both images are released before assignment, so after a one-sided result
                    // Image2 no longer holds its previous image. When the first image pointer is
                    // zero, the caller's images are left untouched.
                    if (ImgInfo1.ImgPtr != IntPtr.Zero)
                    {
                        Image1.ReleaseImage ();
                        Image2.ReleaseImage ();
                        Image1.Img = ImgInfo1;
                        if (ImgInfo2.ImgPtr != IntPtr.Zero)
                        {
                            Image2.Img = ImgInfo2;
                            retval = 2; // Indicates both images are valid
                        }
                        else
                            retval = 1; // Indicatesd only one image available
                    }
                    else
                        retval = 0;
                }
            }

            // Reached on every path after a successful init, so the scanner is closed whether or
            // not a card was scanned.
            BCR_TerminateScanner (ScannerCode);
            return (retval);
        }
	} // EDTCS_Scan class
}
