/*
 * Drives a Topaz SigPlusNET signature pad. It lays out the LCD with prompt text, button graphics
 * and hot spots, sets the tablet and signature windows, watches the OK and Clear hot spots, and
 * reads the captured signature as a string and an image. Prompt lines, pad type and justify mode
 * are held on the instance and must be set, through the five-argument constructor or the
 * properties, before an Init or Initialize method draws with them. The methods fit together as an
 * Init or Initialize call that lays out the pad, SigPadTimerTick to check the buttons (Clear
 * reruns the layout), and ProcessSignature to read the result. Each method but ClearTablet adds
 * its names to a TortaraException's call stack, or wraps any other exception in a new
 * TortaraException.
 */
using Tortara.Framework.ExceptionManagement;
using System;
using System.Drawing;
using Topaz;

namespace Tortara.Framework.Common.Forms
{
    /// <summary>
    /// Holds no pad reference of its own: each method receives the SigPlusNET control to act on, so
    /// one instance can lay out and read whichever pad the caller passes.
    /// </summary>
    public class SigPadManagement
    {
        /// <summary>
        /// What SigPadTimerTick and ProcessSignature return: 0 when the pad's OK was pressed, and
        /// 0 when a signature was read.
        /// </summary>
        public enum SigPadStatus
        {
            Connected = 0,
            Success = 0
        }

        /// <summary>
        /// Button bitmaps loaded by PrepareLCDImages and kept after being sent to the pad; each
        /// Clear press that runs InitLCDForm loads them again.
        /// </summary>
        private Bitmap ok;
        private Bitmap clear;
        private Bitmap sign;
        /// <summary>
        /// Set by ProcessSignature; stays null until a signature with at least one point has been
        /// read.
        /// </summary>
        private Image mSignatureImage;
        private string msLine1;
        private string msLine2;
        private string msLine3;
        private string msSignatureLine;
        /// <summary>
        /// Compared with 2 in SigPadTimerTick and with 3 in ProcessSignature; any other value takes
        /// the LCD form on Clear and the uncropped image.
        /// </summary>
        private int miSigPadType;
        /// <summary>
        /// Passed to SetJustifyMode by Initialize1x5LCDBSBPad and InitLCDForm; it is 0 unless
        /// CaptureJustifyMode is set before those calls.
        /// </summary>
        private int miCaptureJustifyMode;
        /// <summary>
        /// WriteDebug writes only while this is non-null.
        /// </summary>
        private DebugLogWriter debugWriter;

        private string CLASS_NAME = "SigPadManagement";

        //font for signature
        private Font fFont = new Font("Calibri", 10, FontStyle.Regular);

        /// <summary>
        /// Starts empty, so Signature reads as an empty string until ProcessSignature stores a
        /// captured one.
        /// </summary>
        private string msSignature = "";
        public SigPadManagement()
        {
            //Nothing
        }

        /// <summary>
        /// Sets the three prompt lines and signature line that PrepareLCDText draws, and the pad
        /// type that picks the Clear and image paths. The parameterless constructor leaves these
        /// null, and Initialize1x5LCDBSBPad then fails when it splits a null first line.
        /// </summary>
        public SigPadManagement(string sLine1, string sLine2, string sLine3, string sSignatureLine, int iSigPadType)
        {
            msLine1 = sLine1;
            msLine2 = sLine2;
            msLine3 = sLine3;
            msSignatureLine = sSignatureLine;
            miSigPadType = iSigPadType;
        }
        #region getters and setters
        public string Signature
        {
            get { return msSignature; }
            set { msSignature = value; }
        }

        public Image SignatureImage
        {
            get { return mSignatureImage; }
            set { mSignatureImage = value; }
        }

        public string SLine1
        {
            get { return msLine1; }
            set { msLine1 = value; }
        }
        public string SLine2
        {
            get { return msLine2; }
            set { msLine2 = value; }
        }
        public string SLine3
        {
            get { return msLine3; }
            set { msLine3 = value; }
        }
        public string SignatureLine
        {
            get { return msSignatureLine; }
            set { msSignatureLine = value; }
        }

        public int SigPadType
        {
            get { return miSigPadType; }
            set { miSigPadType = value; }
        }

        public int CaptureJustifyMode
        {
            get { return miCaptureJustifyMode; }
            set { miCaptureJustifyMode = value; }
        }
        #endregion

        /// <summary>
        /// Sets the tablet's sensing area to 500..2650 across and 400..2100 down, whose spans, 2150
        /// and 1700, equal the logical sizes set next. It then shrinks the LCD and signature
        /// windows to a 1 by 1 box at the origin, refreshes the full 240 by 128 area and turns the
        /// tablet on.
        /// </summary>
        public void InitializeLCDSignaturePad(SigPlusNET sigPlusNet)
        {
            string METHOD_NAME = "InitializeLCDSignaturePad";
            try
            {
                WriteDebug("In InitializeLCDSignaturePad", true);
                WriteDebug("InitializeLCDSignaturePad-----SigPlusNET.SetTabletXStart(500);", true);
                sigPlusNet.SetTabletXStart(500);

                WriteDebug("InitializeLCDSignaturePad-----SigPlusNET.SetTabletXStop(2650);", true);
                sigPlusNet.SetTabletXStop(2650);

                WriteDebug("InitializeLCDSignaturePad-----SigPlusNET.SetTabletYStart(400);", true);
                sigPlusNet.SetTabletYStart(400);

                WriteDebug("InitializeLCDSignaturePad-----SigPlusNET.SetTabletYStop(2100);", true);
                sigPlusNet.SetTabletYStop(2100);

                WriteDebug("InitializeLCDSignaturePad-----SigPlusNET.SetTabletLogicalXSize(2150);", true);
                sigPlusNet.SetTabletLogicalXSize(2150);

                WriteDebug("InitializeLCDSignaturePad-----SigPlusNET.SetTabletLogicalYSize(1700);", true);
                sigPlusNet.SetTabletLogicalYSize(1700);

                WriteDebug("InitializeLCDSignaturePad-----SigPlusNET.LCDSetWindow(0, 0, 1, 1);", true);
                sigPlusNet.LCDSetWindow(0, 0, 1, 1);

                WriteDebug("InitializeLCDSignaturePad-----SigPlusNET.SetSigWindow(1, 0, 0, 1, 1);", true);
                sigPlusNet.SetSigWindow(1, 0, 0, 1, 1);

                WriteDebug("InitializeLCDSignaturePad-----SigPlusNET.LCDRefresh(0, 0, 0, 240, 128);", true);
                sigPlusNet.LCDRefresh(0, 0, 0, 240, 128);

                WriteDebug("InitializeLCDSignaturePad-----SigPlusNET.SetTabletState(1);", true);
                sigPlusNet.SetTabletState(1);
                WriteDebug("Leaving InitializeLCDSignaturePad", true);

            }
            catch (TortaraException nex)
            {
                // A TortaraException from deeper code gets this class and method pushed on its
                // call stack and is rethrown, so the stack records the path; any other exception
                // is wrapped with an empty message.
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Lays out a pad whose prompt is only msLine1: the text is wrapped and drawn across the
        /// top, and the LCD and signature windows start below the last text line and run to the
        /// bottom. Example: if wrapping writes two full lines of height 15 and leaves a remainder,
        /// the remainder is drawn at y 30 and both windows start at 45, with height minus 45 rows.
        /// </summary>
        public void Initialize1x5LCDBSBPad(SigPlusNET sigPlusNET)
        {
            string METHOD_NAME = "Initialize1x5LCDBSBPad";
            try
            {
                sigPlusNET.SetTabletState(1);
                int width, height;

                GetLCDSize(sigPlusNET, out width, out height);

                string writeData = msLine1;
                string textToWrite;
                int yPos;
                int xPos;

                //gets the y height to set the location of the sigpad window(yPos) and the text to write to the pad(textToWrite)
                GetPositionAndDataForSigPadTextWrite(sigPlusNET, writeData, out textToWrite, out yPos,out xPos);
                // Keeps the y where the remaining text goes, because yPos is about to become the
                // top of the signature area.
                int textYPos = yPos;

                // No full line was written, so the whole prompt fits on one line and its height
                // becomes the top of the signature area.
                if (yPos == 0)
                {
                    yPos = sigPlusNET.LCDStringHeight(fFont, writeData);
                }

                if (textToWrite != "")
                {
                    // After wrapped lines the remainder sits at textYPos, so the area starts one
                    // line height below it; with no wrapped lines, yPos already holds the one-line
                    // height from above.
                    if (textYPos > 0)
                    {
                        yPos = textYPos + sigPlusNET.LCDStringHeight(fFont, textToWrite);
                    }
                    // xPos centres the remainder across the LCD.
                    sigPlusNET.LCDWriteString(0, 2, xPos, textYPos, fFont, textToWrite);
                    sigPlusNET.LCDSetWindow(0, (short)yPos, (short)width, (short)(height - yPos));
                    sigPlusNET.SetSigWindow(1, 0, (short)yPos, (short)width, (short)(height - yPos));
                }
                else //when the text is to big and goes off of the screen
                {
                    // Reached when the final word alone was wider than the LCD and was drawn on
                    // its own line, leaving no remainder; the LCD window then covers the whole
                    // screen and the signature window spans the top yPos+1 rows.
                    sigPlusNET.LCDSetWindow(0, 0, width, height);
                    sigPlusNET.SetSigWindow(1, 0, 0, (short)width, (short)(yPos+1));                    
                }

                WriteDebug("InitializeLCDSignaturePad----- SigPlusNET.SetLCDCaptureMode(2);", true);
                sigPlusNET.SetLCDCaptureMode(2);

                WriteDebug("InitializeLCDSignaturePad----- SigPlusNET.SetDisplayPenWidth(1);", true);
                sigPlusNET.SetDisplayPenWidth(1);

                WriteDebug("InitializeLCDSignaturePad----- SigPlusNET.SetSigCompressionMode(1);", true);
                sigPlusNET.SetSigCompressionMode(1);

                WriteDebug("InitializeLCDSignaturePad----- SigPlusNET.SetJustifyMode(5);", true);
                sigPlusNET.SetJustifyMode(miCaptureJustifyMode);

                sigPlusNET.SetTabletState(1);
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Word-wraps txtToWrite to the LCD width and draws every full line at x 0 straight onto
        /// the pad, returning only what is left: writeData is the last partial line, yPos the total
        /// height of the lines already drawn, and xPos the x that centres the remainder. A word
        /// that overflows the current line makes the loop write that line and step i back, so the
        /// same word starts the next line.
        /// </summary>
        private void GetPositionAndDataForSigPadTextWrite(SigPlusNET sigPlusNET, string txtToWrite, out string writeData, out int yPos,out int xPos)
        {
            string METHOD_NAME = "GetPositionAndDataForSigPadTextWrite";
            try
            {
                int width, height;
                GetLCDSize(sigPlusNET, out width, out height);
                // Splitting on single spaces means a run of spaces yields empty words, each of
                // which adds one more space to the line being built.
                string[] words = txtToWrite.Split(' ');
                string strToTest = "";
                writeData = "";
                yPos = 0;
                int strYPos;

                for (int i = 0; i < words.Length; i++)
                {
                    strToTest += words[i];
                    // The trial line fits, so it is kept, first without and then, if it still
                    // fits, with a trailing space ready for the next word.
                    if (sigPlusNET.LCDStringWidth(fFont, strToTest) < width)
                    {
                        writeData = strToTest;
                        strToTest += " ";
                        //Don't want to have an extra space on the end just cuts it off for some reason so
                        //I do it in a check here.
                        
                        if (sigPlusNET.LCDStringWidth(fFont, strToTest) < width)
                        {
                            writeData = strToTest;
                        }
                    }
                    else
                    {
                        // A single word wider than the LCD is drawn on its own line and not retried.
                        if (writeData == "")
                        {
                            writeData = strToTest;
                            i++;
                        }
                        // The height is measured on strToTest, which includes the word that
                        // overflowed, while writeData, the part that fit, is what gets drawn.
                        strYPos = sigPlusNET.LCDStringHeight(fFont, strToTest);
                        sigPlusNET.LCDWriteString(0, 2, 0, yPos, fFont, writeData);
                        
                        strToTest = "";
                        writeData = "";
                        yPos = yPos + (short)strYPos;
                        // Cancels the loop's i++ so the overflowing word is tried again on the
                        // fresh line; after the single-word case above, its i++ and this i--
                        // cancel out and the loop moves past that word.
                        i--;
                    }
                }
                // Example: with width 240 and a remainder measuring 100, xPos is (240 - 100) / 2 =
                // 70. The remainder only ever holds text that measured under width, so xPos stays
                // positive; an empty remainder gives width / 2.
                xPos= ((width) - sigPlusNET.LCDStringWidth(fFont, writeData))/2;
            }
            catch(TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME,METHOD_NAME);
                throw nex;
            }
            catch(Exception ex)
            {
                throw new TortaraException("", CLASS_NAME,METHOD_NAME,ex);
            }
        }

        /// <summary>
        /// LCDGetLCDSize packs both dimensions into one uint, width in the low 16 bits and height
        /// in the high 16. Example: 0x008000F0 gives lcdX 0xF0 = 240 and lcdY 0x80 = 128.
        /// </summary>
        public void GetLCDSize(SigPlusNET sigPlusNET, out int lcdX, out int lcdY)
        {
            string METHOD_NAME = "GetLCDSize";
            try
            {
                uint iSize = sigPlusNET.LCDGetLCDSize();
                lcdX = ((int)iSize & 0xffff);
                lcdY = (int)((iSize >> 16) & 0xffff);
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Lays out the LCD form: it clears the tablet, refreshes the 240 by 45 band from y 65,
        /// draws the OK, Clear and sign graphics with their hot spots and the four text lines, then
        /// opens the capture windows. Text lines sit at y 17, 32 and 47 with the signature line at
        /// 110, so the capture area sits between line three and the signature line.
        /// </summary>
        public void InitLCDForm(SigPlusNET sigPlusNet)
        {
            string METHOD_NAME = "InitLCDForm";
            try
            {
                WriteDebug("In InitLCDForm", true);

                sigPlusNet.ClearTablet();

                WriteDebug("InitializeLCDSignaturePad----- SigPlusNET.SetTabletState(1);", true);
                
                WriteDebug("InitializeLCDSignaturePad----- SigPlusNET.LCDRefresh(2, 0, 65, 240, 45);", true);
                sigPlusNet.LCDRefresh(2, 0, 65, 240, 45);//grays out the bottom ok and clear button

                PrepareLCDImages(sigPlusNet);

                PrepareLCDText(sigPlusNet, msLine1, msLine2, msLine3, msSignatureLine);

                WriteDebug("InitializeLCDSignaturePad----- SigPlusNET.LCDSetWindow(6, 68, 225, 35);", true);
                // The LCD window spans x 6 to 163 and y 68 to 108 of the 240 by 128 screen; the
                // signature window spans x 8 to 158 and y 63 to 101.
                sigPlusNet.LCDSetWindow(6, 68, 157, 40);// Width: 240 Height: 128  
                WriteDebug("InitializeLCDSignaturePad----- SigPlusNET.SetSigWindow(1, 8, 63, 218, 34);", true);
                sigPlusNet.SetSigWindow(1, 8, 63, 150, 38);

                WriteDebug("InitializeLCDSignaturePad----- SigPlusNET.SetLCDCaptureMode(2);", true);
                sigPlusNet.SetLCDCaptureMode(2);

                WriteDebug("InitializeLCDSignaturePad----- SigPlusNET.SetDisplayPenWidth(1);", true);
                sigPlusNet.SetDisplayPenWidth(1);

                WriteDebug("InitializeLCDSignaturePad----- SigPlusNET.SetSigCompressionMode(1);", true);
                sigPlusNet.SetSigCompressionMode(1);

                WriteDebug("InitializeLCDSignaturePad----- SigPlusNET.SetJustifyMode(5);", true);
                sigPlusNet.SetJustifyMode(miCaptureJustifyMode);

                WriteDebug("InitializeLCDSignaturePad-----Timer.Enabled = true;", true);
                WriteDebug("InitializeLCDSignaturePad-----lblSignal.BackColor = Color.Firebrick;", true);
                WriteDebug("Leaving InitLCDForm", true);

            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Used on Clear for pad type 2: it only clears signature window 0 and sets justify mode 0,
        /// making no LCD or hot spot calls.
        /// </summary>
        public void InitBasicPadForm(SigPlusNET sigPlusNet)
        {
            string METHOD_NAME = "InitBasicPadForm";
            try
            {
                WriteDebug("In InitBasicPadForm", true);
            
                sigPlusNet.ClearSigWindow(0);
            
                WriteDebug("InitializeLCDSignaturePad----- SigPlusNET.SetJustifyMode(0);", true);
                sigPlusNet.SetJustifyMode(0);
                WriteDebug("Leaving InitBasicPadForm", true);
                
            
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Only turns the tablet on; unlike the LCD variants it sets no windows, text or hot spots.
        /// </summary>
        public void InitializeBasicSigPad(SigPlusNET sigPlusNet)
        {
            string METHOD_NAME = "InitializeBasicSigPad";
            try
            {
                WriteDebug("In InitializeBasicSigPad", true);
                
                WriteDebug("InitializeBasicSigPad-----SigPlusNET.SetTabletState(1);", true);
                sigPlusNet.SetTabletState(1);
                WriteDebug("Leaving InitializeLCDSignaturePad", true);
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Loads the button bitmaps from the Images folder next to the executable, so a missing
        /// file fails here and surfaces as a TortaraException. Hot spot IDs 0 and 1 must match the
        /// IDs that SigPadTimerTick queries: 0 for OK, 1 for Clear.
        /// </summary>
        private void PrepareLCDImages(SigPlusNET sigPlusNet)
        {
            string METHOD_NAME = "PrepareLCDImages";
            try
            {
                WriteDebug("InitializeLCDSignaturePad-----ok = new System.Drawing.Bitmap(Application.StartupPath + \\Images\\OK.bmp);", true);
                ok = new System.Drawing.Bitmap(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Images", "OK.bmp"));//Text = 140, 1, 35, 17 on LCD 
                
                WriteDebug("InitializeLCDSignaturePad-----clear = new System.Drawing.Bitmap(Application.StartupPath + \\Images\\CLEAR.bmp);", true);
                clear = new System.Drawing.Bitmap(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Images", "CLEAR.bmp"));//Text = 85, 0, 55, 17 on LCD
                
                WriteDebug("InitializeLCDSignaturePad-----sign = new System.Drawing.Bitmap(Application.StartupPath + \\Images\\SIGN.bmp);", true);
                // The sign field is loaded from SIGNShort.bmp and drawn at x 0, y 65, the top edge
                // of the band InitLCDForm refreshes first.
                sign = new System.Drawing.Bitmap(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Images", "SIGNShort.bmp"));//Text = 1, 145, 25, 17 on LCD
                
                WriteDebug("InitializeLCDSignaturePad----- SigPlusNET.ClearTablet();", true);
                WriteDebug("InitializeLCDSignaturePad----- SigPlusNET.LCDSendGraphic(0, 2, 150, 4, ok);", true);
                sigPlusNet.LCDSendGraphic(0, 2, 150, 4, ok);//sets the ok button
                WriteDebug("InitializeLCDSignaturePad----- SigPlusNET.LCDSendGraphic(0, 2, 55, 4, clear);", true);
                sigPlusNet.LCDSendGraphic(0, 2, 55, 4, clear);//sets the clear button
                WriteDebug("InitializeLCDSignaturePad----- SigPlusNET.KeyPadAddHotSpot(0, 1, 140, 1, 35, 17);", true);
                // The OK hot spot covers x 140 to 175 and y 1 to 18, enclosing the OK graphic
                // placed at x 150.
                sigPlusNet.KeyPadAddHotSpot(0, 1, 140, 1, 35, 17);// Hot Spot for OK Button
                
                WriteDebug("InitializeLCDSignaturePad-----SigPlusNET.KeyPadAddHotSpot(1, 1, 85, 0, 55, 17); ", true);
                // The Clear hot spot covers x 45 to 100 and y 0 to 17, around the Clear graphic
                // placed at x 55.
                sigPlusNet.KeyPadAddHotSpot(1, 1, 45, 0, 55, 17);// Hot Spot for CLEAR Button
                
            
                WriteDebug("InitializeLCDSignaturePad-----SigPlusNET.LCDSendGraphic(1, 2, 0, 65, sign);", true);
                sigPlusNet.LCDSendGraphic(0, 2, 0, 65, sign);// shows the initial sig button
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        private void PrepareLCDText(SigPlusNET sigPlusNet, string sLine1, string sLine2, string sLine3, string sSignatureLine)
        {
            // Each line is drawn at x 0 as one string, without measuring or wrapping it, unlike
            // msLine1 in Initialize1x5LCDBSBPad.
            string METHOD_NAME = "PrepairLCDText";
            try
            {
                WriteDebug("InitializeLCDSignaturePad----- SigPlusNET.LCDWriteString(0, 2, 0, 17, fFont, sLine1);", true);
                sigPlusNet.LCDWriteString(0, 2, 0, 17, fFont, sLine1);
                WriteDebug("InitializeLCDSignaturePad----- SigPlusNET.LCDWriteString(0, 2, 0, 32, fFont, sLine2);", true);
                sigPlusNet.LCDWriteString(0, 2, 0, 32, fFont, sLine2);
                WriteDebug("InitializeLCDSignaturePad----- SigPlusNET.LCDWriteString(0, 2, 0, 47, fFont, sLine3);", true);
                sigPlusNet.LCDWriteString(0, 2, 0, 47, fFont, sLine3);
                WriteDebug("InitializeLCDSignaturePad----- SigPlusNET.LCDWriteString(0, 2, 0, 110, fFont, sSignatureLine);", true);
                sigPlusNet.LCDWriteString(0, 2, 0, 110, fFont, sSignatureLine);
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

       

        /// <summary>
        /// Returns 0 after storing the signature string and image when the tablet holds any points.
        /// It returns 1 when the tablet holds none, leaving Signature and SignatureImage unchanged.
        /// Both branches set the same 167 by 50 image and turn the tablet off before reading; pad
        /// type 3 also crops one pixel from the top and left, giving a 166 by 49 image.
        /// </summary>
        public int ProcessSignature(SigPlusNET sigPlusNet)
        {
            string METHOD_NAME = "ProcessSignature";
            try
            {
                WriteDebug("In ProcessSignature", true);
                if (sigPlusNet.NumberOfTabletPoints() > 0)
                {
                    if (SigPadType == 3)
                    {
                        sigPlusNet.SetImageXSize(167);
                        sigPlusNet.SetImageYSize(50);
                        sigPlusNet.SetSigCompressionMode(1);
                        sigPlusNet.SetTabletState(0);
                        sigPlusNet.SetJustifyMode(3);
                        sigPlusNet.SetImageFileFormat(4);
                        sigPlusNet.SetImagePenWidth(1);
                        sigPlusNet.SetImageTimeStamp(false);
                        msSignature = sigPlusNet.GetSigString();

                        mSignatureImage = cropAtRect(sigPlusNet.GetSigImage(), 1, 1);
                    }
                    else
                    {
                        sigPlusNet.SetImageXSize(167);
                        sigPlusNet.SetImageYSize(50);
                        sigPlusNet.SetSigCompressionMode(1);
                        sigPlusNet.SetTabletState(0);
                        sigPlusNet.SetJustifyMode(3);
                        sigPlusNet.SetImageFileFormat(4);
                        sigPlusNet.SetImagePenWidth(1);
                        sigPlusNet.SetImageTimeStamp(false);
                        msSignature = sigPlusNet.GetSigString();

                        mSignatureImage = sigPlusNet.GetSigImage();
                    }
                    return 0;
                }
                return 1;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Method to remove (crop) extra white space at (0,0)
        /// </summary>
        private Image cropAtRect(Image b, int cropX, int cropY)
        {
            string METHOD_NAME = "cropAtRect";
            try
            {
                // Keeps everything from (cropX, cropY) to the bottom-right corner; a crop as wide
                // or tall as the image gives a zero-size Bitmap, which throws and is wrapped
                // below.
                Rectangle r = new Rectangle(cropX, cropY, b.Width - cropX, b.Height - cropY);

                Bitmap nb = new Bitmap(r.Width, r.Height);
                Graphics g = Graphics.FromImage(nb);

                // Drawing at the negative offset moves source pixel (cropX, cropY) to (0, 0) of
                // the new bitmap, and the strip left of or above it falls outside and is dropped.
                g.DrawImage(b, -r.X, -r.Y);

                return nb;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Checks the pad's buttons once per call and returns 0 for OK, 1 for Clear and 2 when
        /// neither hot spot reports a press; OK is checked first, so it wins if both report. OK
        /// returns 0 whether or not ink was captured, and only with points present does it also
        /// reset justify mode, clear the LCD and shrink its window, so ProcessSignature's result is
        /// what tells whether a signature was taken.
        /// </summary>
        public int SigPadTimerTick(SigPlusNET sigPlusNet)
        {
            string METHOD_NAME = "SigTimerTick";
            try
            {
                if (sigPlusNet.KeyPadQueryHotSpot(0) > 0)// OK Button Clicked
                {
                    sigPlusNet.ClearSigWindow(1);// Clear screen of writing (if any)
                    sigPlusNet.LCDRefresh(1, 145, 1, 25, 17);// gray out OK button BMP
                    sigPlusNet.LCDRefresh(1, 145, 1, 25, 17);// gray out OK button BMP
                    if (sigPlusNet.NumberOfTabletPoints() > 0)
                    {
                        sigPlusNet.SetJustifyMode(3);// optional (auto justify)
                        sigPlusNet.ClearSigWindow(1);// Clear screen of signature
                        sigPlusNet.LCDRefresh(0, 0, 0, 240, 128);// Clear LCD Writing
                        sigPlusNet.LCDSetWindow(0, 0, 1, 1);// Reset signature area of LCD (for next time)
                    }
                    return 0;
                }
                else if (sigPlusNet.KeyPadQueryHotSpot(1) > 0)// CLEAR Button Clicked
                {
                    // Clear redoes the layout for the pad's type: type 2 gets InitBasicPadForm,
                    // and every other type gets the full InitLCDForm, which reloads the button
                    // bitmaps and adds the hot spots again.
                    if (miSigPadType == 2)
                    {
                        InitBasicPadForm(sigPlusNet);
                    }
                    else
                    {
                        InitLCDForm(sigPlusNet);// Initialize LCD Writing   
                    }
                       
                    return 1;
                }
                return 2;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Releases the pad: clears ink, turns the tablet off, drops the hot spots and blanks the
        /// LCD. It has no try block, so its failures reach the caller as the original exceptions,
        /// not as TortaraException.
        /// </summary>
        public void ClearTablet(SigPlusNET sigPlusNet)
        {
            sigPlusNet.ClearTablet();
            sigPlusNet.SetTabletState(0);
            sigPlusNet.KeyPadClearHotSpotList();
            sigPlusNet.LCDClear();
        }
		
        /// <summary>
        /// Logs only while ClientSettings.WriteDebugValues is on and a writer is set, prefixing
        /// each entry with SIGNATURECAPTURE-- and passing appendMemUsage through unchanged.
        /// </summary>
        private void WriteDebug(string DebugText, bool appendMemUsage)
        {
            string METHOD_NAME = "WriteDebug";
            try
            {
                if (ClientSettings.WriteDebugValues && debugWriter != null)
                {
                    debugWriter.WriteLogEntry("SIGNATURECAPTURE-- " + DebugText, appendMemUsage, "Tortara.Framework.Forms");
                }
            }
            catch (TortaraException nex) // catches the USER defined enetion and rethrows
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (Exception ex) //catches everything else that isn't tortara exception
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }
    }
}
