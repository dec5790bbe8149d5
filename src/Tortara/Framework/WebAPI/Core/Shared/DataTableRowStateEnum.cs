namespace Tortara.Framework.WebAPI.Core.Shared
{
    /// <summary>
    /// an object that represents the condition/state of a DataTable object
    /// </summary>
    public enum DataTableRowStateEnum
    {
        /// <summary>
        /// Implicit values from 0, so a default value means enuNew.
        /// </summary>
        enuNew,
        enuModified,
        enuDeleted
    }
}
