/*
 * Defines shared short codes for image handling: compression selectors for TIFF, BMP, PDF and
 * JPEG, and three rotation selectors. The JPEG names carry a quality factor running from lossless
 * QF000 to maximum compression QF255. All values are public static fields rather than constants.
 */
namespace ObteTo
{
	//  Image Compression code values
	public class ImageVal
    {
		public static short TIF_UNCOMP		= 1 ;
		public static short TIF_PKBITS		= 2 ;
		public static short TIF_GP3HUF		= 4 ;
		public static short TIF_GP3FAX		= 5 ;
		public static short TIF_GP4			= 6 ;
		public static short BMP_UNCOMP		= 10;
		public static short PDF_RAS			= 13;
		public static short JPEG_QF000_LOSSLESS = 20;
		public static short JPEG_QF004		= 24;
		public static short JPEG_QF008		= 26;
		public static short JPEG_QF016		= 28;
		public static short JPEG_QF032		= 30;
		public static short JPEG_QF064		= 32;
		public static short JPEG_QF128		= 34;
		public static short JPEG_QF192		= 38;
		public static short JPEG_QF230		= 40;
		public static short JPEG_QF255_MAXCOMPRESS = 42;

		public static short ROTATE_180		= 3 ;
		public static short ROTATE_PLUS_90	= 2 ;
		public static short ROTATE_NEG_90	= 4 ;
	}
}
