// Stand-in for the Topaz SigPlusNET signature pad control, written from the project's callers
// (Tortara.Framework.Forms SignatureCapture, Tortara.Framework.Common.Forms SigPadManagement, Solsalio.Client PumpDispense). A signature pad is a device:
// this plain stand-in finds no pad, so no pen point, key-pad hot spot or LCD ever reports
// anything (no points, an empty signature, an LCD of size 0) and the code's own paths for that
// run. Settings are kept as set; text sizes are measured for real.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Topaz
{
    public class SigPlusNET : Control
    {
        private readonly Dictionary<int, Rectangle> hotSpots = new Dictionary<int, Rectangle>();
        private int imageXSize = 500;
        private int imageYSize = 100;

        public int TabletState { get; private set; }

        /// <summary>1 starts taking pen points from the pad, 0 stops.</summary>
        public void SetTabletState(int state)
        {
            TabletState = state;
        }

        public void SetJustifyMode(int mode)
        {
        }

        public void SetSigCompressionMode(int mode)
        {
        }

        public void SetDisplayPenWidth(int width)
        {
        }

        public void SetImagePenWidth(int width)
        {
        }

        public void SetImageTimeStamp(bool timeStamp)
        {
        }

        public void SetImageFileFormat(int format)
        {
        }

        public void SetImageXSize(int size)
        {
            imageXSize = size;
        }

        public void SetImageYSize(int size)
        {
            imageYSize = size;
        }

        public void SetLCDCaptureMode(int mode)
        {
        }

        public void SetTabletLogicalXSize(int size)
        {
        }

        public void SetTabletLogicalYSize(int size)
        {
        }

        public void SetTabletXStart(int start)
        {
        }

        public void SetTabletXStop(int stop)
        {
        }

        public void SetTabletYStart(int start)
        {
        }

        public void SetTabletYStop(int stop)
        {
        }

        public void SetSigWindow(int coords, int xPos, int yPos, int xSize, int ySize)
        {
        }

        public void ClearSigWindow(int inside)
        {
        }

        public void ClearTablet()
        {
        }

        /// <summary>The pen points taken: none, with no pad.</summary>
        public int NumberOfTabletPoints()
        {
            return 0;
        }

        /// <summary>The signature's points as text: empty, with no pad.</summary>
        public string GetSigString()
        {
            return string.Empty;
        }

        /// <summary>The signature drawn at the image size set: blank, with no pad.</summary>
        public Image GetSigImage()
        {
            Bitmap image = new Bitmap(imageXSize, imageYSize);
            using (Graphics graphics = Graphics.FromImage(image))
                graphics.Clear(Color.White);
            return image;
        }

        public void KeyPadAddHotSpot(int keyCode, int coords, int xPos, int yPos, int xSize, int ySize)
        {
            hotSpots[keyCode] = new Rectangle(xPos, yPos, xSize, ySize);
        }

        public void KeyPadClearHotSpotList()
        {
            hotSpots.Clear();
        }

        /// <summary>How often the pen touched the hot spot: never, with no pad.</summary>
        public int KeyPadQueryHotSpot(int keyCode)
        {
            return 0;
        }

        /// <summary>The LCD's size (width in the low 16 bits, height in the high): 0, with no pad.</summary>
        public uint LCDGetLCDSize()
        {
            return 0;
        }

        public void LCDClear()
        {
        }

        public void LCDRefresh(int mode, int xPos, int yPos, int xSize, int ySize)
        {
        }

        public void LCDSetWindow(int xPos, int yPos, int xSize, int ySize)
        {
        }

        public void LCDSendGraphic(int dest, int mode, int xPos, int yPos, Bitmap bitmap)
        {
        }

        public void LCDWriteString(int dest, int mode, int xPos, int yPos, Font font, string text)
        {
        }

        /// <summary>The text's width in LCD pixels.</summary>
        public int LCDStringWidth(Font font, string text)
        {
            return Measure(font, text).Width;
        }

        /// <summary>The text's height in LCD pixels.</summary>
        public int LCDStringHeight(Font font, string text)
        {
            return Measure(font, text).Height;
        }

        private static Size Measure(Font font, string text)
        {
            using (Bitmap bitmap = new Bitmap(1, 1))
            using (Graphics graphics = Graphics.FromImage(bitmap))
                return Size.Ceiling(graphics.MeasureString(text ?? string.Empty, font));
        }

        public void Close()
        {
            TabletState = 0;
        }
    }
}
