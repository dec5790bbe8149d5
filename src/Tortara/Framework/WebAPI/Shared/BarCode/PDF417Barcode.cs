/*
 * Turns a string into a PDF417 barcode image with ZXing. The parameterized constructor stores the
 * text, the row and column bounds and the rotation flag, and maps an integer to an
 * error-correction level. GetImage then encodes with those settings and passes the module matrix
 * to BitMatrixToBitmap, which paints the pixels. Finally it optionally rotates the result. With
 * the parameterless constructor the fields keep their language defaults (null text, zero bounds),
 * so the other constructor is the one that prepares GetImage.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ZXing;
using ZXing.Common;
using ZXing.PDF417;
using ZXing.PDF417.Internal;


namespace Tortara.Framework.WebAPI.Shared.BarCode
{
    public class PDF417Barcode
    {
        public Image BarcodeImage { get; set; }

        private string _data;
        private int _maxRows;
        private int _minRows;
        private int _maxCols;
        private int _minCols;
        private bool _rotateImage;
        private PDF417ErrorCorrectionLevel _errorCorrection;

        //Constructor
        public PDF417Barcode()
        {

        }
        public PDF417Barcode(string data, int minRows, int maxRows, int minCols, int maxCols, int errorCorrectionLevel, bool rotateImage)
        {
            try
            {
                _data = data;
                _minRows = minRows;
                _maxRows = maxRows;
                _minCols = minCols;
                _maxCols = maxCols;
                this._rotateImage = rotateImage;
                this.SetErrorCorrectionLevel(errorCorrectionLevel);
            }
            catch (Exception exp)
            {
                throw exp;
            }
           
        }
        public Image GetImage()
        {
            try
            {
                PDF417Writer wr = new PDF417Writer();
                Dictionary<EncodeHintType, object> options;
                // ZXing's Dimensions takes the column bounds first and then the row bounds, which
                // is why the columns come before the rows here.
                var dimensions = new Dimensions(_minCols, _maxCols, _minRows, _maxRows);

                // A margin of 0 stops the writer from adding a quiet zone around the symbol.
                options = new Dictionary<EncodeHintType, object>
                {
                    {EncodeHintType.ERROR_CORRECTION, this._errorCorrection },
                    {EncodeHintType.MARGIN, 0 },
                    {EncodeHintType.PDF417_DIMENSIONS, dimensions }

                };
                // The matrix is widened three times horizontally only, and its height stays the
                // matrix height, so a matrix 100 modules wide and 30 high becomes a 300 by 30
                // bitmap.
                Image retImg = BitMatrixToBitmap(wr.encode(_data, BarcodeFormat.PDF_417, 300, 300, options), 3);

                // Rotating by 270 degrees swaps width and height, so the wide strip becomes a
                // vertical one.
                if (this._rotateImage) { retImg.RotateFlip(RotateFlipType.Rotate270FlipNone); }
                return retImg;
            } 
            catch (Exception exp)
            {
                throw exp;
            }
        }
        /// <summary>
        /// Each matrix column becomes a band of pixels about widthMultiplier wide, and each row
        /// stays one pixel high. The multiplier must be positive, since 0 gives a bitmap width of
        /// 0.
        /// </summary>
        private static Bitmap BitMatrixToBitmap(BitMatrix bitMatrix, double widthMultiplier = 0)
        {
            var width = bitMatrix.Width;
            var height = bitMatrix.Height;
            var bitmap = new Bitmap((int)(width * widthMultiplier), height);
            for (var x = 0; x < width; x++)
            {
                // Truncating both ends keeps the bands touching, with no gaps or overlap. With
                // 1.5, column 0 covers pixel 0 and column 1 covers pixels 1 and 2; with 3, column
                // 2 covers pixels 6 to 8.
                var startX = (int)(x * widthMultiplier);
                var endX = (int)((x + 1) * widthMultiplier);

                for (var xIndex = startX; xIndex < endX; xIndex++)
                {
                    for (var y = 0; y < height; y++)
                    {
                        // A set module is drawn black and a clear one white.
                        bitmap.SetPixel(xIndex, y, bitMatrix[x, y] ? Color.Black : Color.White);
                    }
                }
            }

            return bitmap;
        }
        private void SetErrorCorrectionLevel(int errorCorrectionLevel)
        {
            try
            {
                // Values 0 through 8 select L0 through L8; any other value, such as 9 or -1, falls
                // back to L0.
                switch (errorCorrectionLevel)
                {
                    case 0:
                        this._errorCorrection = PDF417ErrorCorrectionLevel.L0;
                        break;
                    case 1:
                        this._errorCorrection = PDF417ErrorCorrectionLevel.L1;
                        break;
                    case 2:
                        this._errorCorrection = PDF417ErrorCorrectionLevel.L2;
                        break;
                    case 3:
                        this._errorCorrection = PDF417ErrorCorrectionLevel.L3;
                        break;
                    case 4:
                        this._errorCorrection = PDF417ErrorCorrectionLevel.L4;
                        break;
                    case 5:
                        this._errorCorrection = PDF417ErrorCorrectionLevel.L5;
                        break;
                    case 6:
                        this._errorCorrection = PDF417ErrorCorrectionLevel.L6;
                        break;
                    case 7:
                        this._errorCorrection = PDF417ErrorCorrectionLevel.L7;
                        break;
                    case 8:
                        this._errorCorrection = PDF417ErrorCorrectionLevel.L8;
                        break;
                    default:
                        this._errorCorrection = PDF417ErrorCorrectionLevel.L0;
                        break;
                }
            }
            catch(Exception exp)
            {
                throw exp;
            }
            
        }
    }
}
