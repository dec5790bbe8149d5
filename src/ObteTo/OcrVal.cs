/*
 * Groups the numeric codes used with EDTCS_Ocr: languages for SetLanguage (English is the
 * constructor default), text output formats for ReadImage, result status values, and zone types
 * for EDTCS_SetZoneData.
 */
namespace ObteTo
{
	// -------------------  OCR Constants -------------------------------------------
	public class OcrVal 
    {
		//  Language Selection Codes
		public static short LT_ENGLISH		= 0 ;
		public static short LT_SPANISH		= 1 ;
		public static short LT_ITALIAN		= 2 ;
		public static short LT_GERMAN		= 3 ;
		public static short LT_SWEDISH		= 4 ;
		public static short LT_DANISH		= 5 ;
		public static short LT_FINNISH		= 6 ;
		public static short LT_IRISH		= 7 ;
		public static short LT_FRENCH		= 8 ;
		public static short LT_UNKNOWN		= 99;

		//  Text Output File Format
		public static short FMT_ASC			= 1 ;
		public static short FMT_ASC_SR		= 2 ;
		public static short FMT_PSF			= 3 ;

		//  OCR result status
		public static short OCR_STAT_OK		= 0 ;
		public static short OCR_STAT_BLANKPG	= 1 ;
		public static short OCR_STAT_ROTATE	= 2 ;
		public static short OCR_STAT_ERROR	= 4 ;

		//  Zone Types
		public static short ZT_UNKNOWN		= 0 ;
		public static short ZT_GRAPHIC		= 1 ;
		public static short ZT_UPPALPH		= 2 ;
		public static short ZT_LOWALPH		= 4 ;
		public static short ZT_NUMERIC		= 8 ;
		public static short ZT_SYMBOLS		= 16;
		public static short ZT_USERSTR		= 32;
		/// <summary>
		/// Zone types are bit flags: the full set 30 equals 2 + 4 + 8 + 16, combining upper-case,
		/// lower-case, numeric and symbol zones without the graphic or user-string bits.
		/// </summary>
		public static short ZT_FULLSET		= 30;
	}
}
