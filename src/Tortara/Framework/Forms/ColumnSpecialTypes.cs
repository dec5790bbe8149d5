namespace Tortara.Framework.Forms
{
	/// <summary>
	/// Values of Structures.ColumnInfo.columnSpecialType BaseEditForm acts on: ParameterDefault (1)
	/// columns take columnDefaultValue on new rows (2 is the soft-delete flag).
	/// </summary>
	public static class ColumnSpecialTypes
	{
		public const int ParameterDefault = 1;
	}
}
