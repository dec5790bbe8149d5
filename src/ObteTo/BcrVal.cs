/*
 * Holds shared numeric codes. The country codes can be passed as the CountryCode argument of
 * EDTCS_Bcr.ReadBizCardToFile. The read status values use the same 0, 1, 2, 4 numbering as
 * OcrVal's OCR status codes.
 */
namespace ObteTo
{
    public class BcrVal
    {
		//  Country code values
		public static short CTR_UK			= 100	;
		public static short CTR_AUSTRALIA	= 101	;
		public static short CTR_ASEAN		= 102	;
		public static short CTR_JAPAN_ENG	= 106	;
		public static short CTR_USA			= 107	;
		public static short CTR_GERMANY		= 130	;
		public static short CTR_FRANCE		= 140	;
		public static short CTR_CANADA		= 141	;
		public static short CTR_UNKNOWN		= 255	;

		//  Read Status values
		public static short	BC_READ_STAT_OK		= 0	;
		public static short	BC_READ_STAT_BLANKPG= 1	;
		public static short	BC_READ_STAT_ROT	= 2	;
		public static short	BC_READ_STAT_ERROR	= 4	;
    }
}
