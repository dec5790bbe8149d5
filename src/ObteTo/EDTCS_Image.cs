using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.InteropServices;

namespace ObteTo
{
	/// <summary>
	/// Holds one image in native memory (Img) for the scanner, barcode, OCR and card readers, and
	/// moves it to and from files. The memory is released by ReleaseImage, by the next image
	/// loaded, or by the finalizer.
	/// </summary>
	public class EDTCS_Image
	{
		public ImgInfo Img;

		public EDTCS_Image ()
		{
			Img = new ImgInfo ();
		}

		~EDTCS_Image ()
		{
			ReleaseImage ();
		}

		//  Managed strings go to the DLLs as NUL-terminated char arrays.
		public static char[] CreateSzArrayFromString (string sString)
		{
			char[] SzArray = new char[sString.Length + 1];
			sString.CopyTo (0, SzArray, 0, sString.Length);
			SzArray[sString.Length] = '\0';
			return (SzArray);
		}

		public bool ImageAvailable ()
		{
			return (Img.ImgPtr != IntPtr.Zero);
		}

		public void ReleaseImage ()
		{
			if (Img.ImgPtr != IntPtr.Zero)
				Marshal.FreeHGlobal (Img.ImgPtr);
			Img = new ImgInfo ();
		}

		public bool GetImageFromFile (string sFileName)
		{
			using (Bitmap Bmp = new Bitmap (sFileName))
				SetImage (Bmp);
			return (true);
		}

		/// <summary>
		/// The compression code picks the file type: TIF_* a TIFF, BMP_UNCOMP a bitmap, JPEG_* a
		/// JPEG whose quality falls as the QF number rises (QF000 lossless = quality 100).
		/// </summary>
		public bool SaveImageToFile (string sFileName, short Compression)
		{
			if (!ImageAvailable ())
				return (false);
			using (Bitmap Bmp = GetBitmap ())
			{
				if (Compression >= ImageVal.JPEG_QF000_LOSSLESS && Compression <= ImageVal.JPEG_QF255_MAXCOMPRESS)
				{
					ImageCodecInfo Jpeg = ImageCodecInfo.GetImageEncoders ().First (c => c.FormatID == ImageFormat.Jpeg.Guid);
					EncoderParameters Params = new EncoderParameters (1);
					long Quality = 100 - (Compression - ImageVal.JPEG_QF000_LOSSLESS) * 100 / (ImageVal.JPEG_QF255_MAXCOMPRESS - ImageVal.JPEG_QF000_LOSSLESS + 2);
					Params.Param[0] = new EncoderParameter (Encoder.Quality, Quality);
					Bmp.Save (sFileName, Jpeg, Params);
				}
				else if (Compression == ImageVal.BMP_UNCOMP)
					Bmp.Save (sFileName, ImageFormat.Bmp);
				else
					Bmp.Save (sFileName, ImageFormat.Tiff);
			}
			return (true);
		}

		/// <summary>
		/// Straightens a card scanned at a slant: the angle (within ±5°) at which the dark pixels
		/// fall into the sharpest rows is taken as the skew, and the image is turned back by it.
		/// </summary>
		public bool DeskewImage ()
		{
			if (!ImageAvailable ())
				return (false);
			using (Bitmap Bmp = GetBitmap ())
			{
				var Dark = new System.Collections.Generic.List<Point> ();
				for (int y = 0; y < Bmp.Height; y += 2)
					for (int x = 0; x < Bmp.Width; x += 2)
						if (Bmp.GetPixel (x, y).GetBrightness () < 0.5f)
							Dark.Add (new Point (x, y));
				double BestAngle = 0, BestScore = -1;
				for (double Angle = -5; Angle <= 5; Angle += 0.5)
				{
					double Rad = Angle * Math.PI / 180;
					double[] Rows = new double[Bmp.Height * 2 + Bmp.Width];
					foreach (Point P in Dark)
						Rows[(int)(P.Y * Math.Cos (Rad) - P.X * Math.Sin (Rad)) + Bmp.Width]++;
					double Score = Rows.Sum (r => r * r);
					if (Score > BestScore || (Score == BestScore && Math.Abs (Angle) < Math.Abs (BestAngle)))
					{
						BestScore = Score;
						BestAngle = Angle;
					}
				}
				if (BestAngle == 0)
					return (true);
				using (Bitmap Turned = new Bitmap (Bmp.Width, Bmp.Height, PixelFormat.Format24bppRgb))
				{
					Turned.SetResolution (Bmp.HorizontalResolution, Bmp.VerticalResolution);
					using (Graphics G = Graphics.FromImage (Turned))
					{
						G.Clear (Color.White);
						G.InterpolationMode = InterpolationMode.HighQualityBicubic;
						G.TranslateTransform (Bmp.Width / 2f, Bmp.Height / 2f);
						G.RotateTransform (-(float)BestAngle);
						G.TranslateTransform (-Bmp.Width / 2f, -Bmp.Height / 2f);
						G.DrawImage (Bmp, 0, 0, Bmp.Width, Bmp.Height);
					}
					SetImage (Turned);
				}
			}
			return (true);
		}

		//  Copies a picture into new native memory as 24 bits per pixel, replacing the held image.
		private void SetImage (Bitmap Source)
		{
			using (Bitmap Bmp = new Bitmap (Source.Width, Source.Height, PixelFormat.Format24bppRgb))
			{
				using (Graphics G = Graphics.FromImage (Bmp))
					G.DrawImage (Source, 0, 0, Source.Width, Source.Height);
				ImgInfo Info = new ImgInfo ();
				Info.ImgWidth = Bmp.Width;
				Info.ImgHeight = Bmp.Height;
				Info.BitsPerPixel = 24;
				Info.BytesPerLine = (short)((Bmp.Width * 3 + 3) / 4 * 4);
				Info.XDpi = (int)Source.HorizontalResolution;
				Info.YDpi = (int)Source.VerticalResolution;
				Info.ImgPtr = Marshal.AllocHGlobal (Info.BytesPerLine * Info.ImgHeight);
				BitmapData Data = Bmp.LockBits (new Rectangle (0, 0, Bmp.Width, Bmp.Height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
				byte[] Row = new byte[Info.BytesPerLine];
				for (int y = 0; y < Info.ImgHeight; y++)
				{
					Marshal.Copy (Data.Scan0 + y * Data.Stride, Row, 0, Math.Min (Row.Length, Math.Abs (Data.Stride)));
					Marshal.Copy (Row, 0, Info.ImgPtr + y * Info.BytesPerLine, Row.Length);
				}
				Bmp.UnlockBits (Data);
				ReleaseImage ();
				Img = Info;
			}
		}

		//  A picture of the held image, for 1, 8 and 24 bits per pixel.
		private Bitmap GetBitmap ()
		{
			PixelFormat Format = Img.BitsPerPixel == 1 ? PixelFormat.Format1bppIndexed
				: Img.BitsPerPixel == 8 ? PixelFormat.Format8bppIndexed : PixelFormat.Format24bppRgb;
			Bitmap Bmp = new Bitmap (Img.ImgWidth, Img.ImgHeight, Format);
			if (Img.XDpi > 0 && Img.YDpi > 0)
				Bmp.SetResolution (Img.XDpi, Img.YDpi);
			if (Format == PixelFormat.Format8bppIndexed)
			{
				ColorPalette Gray = Bmp.Palette;
				for (int i = 0; i < 256; i++)
					Gray.Entries[i] = Color.FromArgb (i, i, i);
				Bmp.Palette = Gray;
			}
			BitmapData Data = Bmp.LockBits (new Rectangle (0, 0, Img.ImgWidth, Img.ImgHeight), ImageLockMode.WriteOnly, Format);
			byte[] Row = new byte[Img.BytesPerLine];
			for (int y = 0; y < Img.ImgHeight; y++)
			{
				Marshal.Copy (Img.ImgPtr + y * Img.BytesPerLine, Row, 0, Row.Length);
				Marshal.Copy (Row, 0, Data.Scan0 + y * Data.Stride, Math.Min (Row.Length, Math.Abs (Data.Stride)));
			}
			Bmp.UnlockBits (Data);
			return (Bmp);
		}
	}
}
