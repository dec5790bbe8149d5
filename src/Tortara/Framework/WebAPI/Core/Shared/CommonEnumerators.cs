using System;

namespace Tortara.Framework.WebAPI.Core.Shared
{
    public static class CommonEnumerators
    {
        /// <summary>
        ///   Specifies the security levels for the Security management screen for users and Groups
        /// </summary>
        public enum Permission
        {
            /// <summary>
            /// Values are implicit, starting at 0.
            /// </summary>
            enuFalse,
            enuUser,
            enuGroup,
            enuExclude
        }

        /// <summary>
        ///   Specifies whether the security to enable is screen based or preference based or report based or code table based
        /// </summary>
        public enum SecurityType
        {
            /// <summary>
            /// Values are explicit and start at 1, so 0 is not a defined security type.
            /// </summary>
            Screen = 1,
            Report = 2,
            CodeTable = 3,
            Preference = 4,
            CaseNotes = 5,
            Assessment = 6
        }

        /// <summary>
        /// Security types of the code-table lists whose items are secured one by one (the
        /// bottle reconciliation actions are 12, the data export sources 14); the order methods
        /// list is 13.
        /// </summary>
        public enum FieldSecurityObjectType
        {
            OrdersMethods = 13
        }

        /// <summary>
        /// Specifies the grouping of a user into System user and group or User and  user
        /// </summary>
        public enum GroupLevelType
        {
            /// <summary>
            /// Enum for Group
            /// </summary>
            enuGroup = 1,

            /// <summary>
            /// enum for user
            /// </summary>
            enuUser = 2,

            /// <summary>
            /// The level the code table screen looks a user's own rights up at (with the user's id):
            /// the user level.
            /// </summary>
            Model = enuUser,
        }

        /// <summary>
        /// Security type ids of the base security object categories: CommonModel, the code
        /// tables (SecurityType.CodeTable).
        /// </summary>
        public enum BaseSecurityObjectsCatagory
        {
            CommonModel = (int)SecurityType.CodeTable
        }

        /// <summary>
        /// Values of Structures.ColumnInfo.columnSpecialType the code table screen gives its
        /// check-box columns: ctBoolean (1), a column that takes its columnDefaultValue on a new
        /// row.
        /// </summary>
        public static class ColumnType
        {
            public const int ctBoolean = 1;
        }

        /// <summary>
        /// Security types by what they guard: FUNCTION a screen's functions (its SecurityObjectID),
        /// NOTE_TYPE the case note types (as SecurityType.CaseNotes).
        /// </summary>
        public enum AccessObjectType
        {
            FUNCTION = 1,
            NOTE_TYPE = 5
        }

        /// <summary>
        /// Async Job types
        /// </summary>
        public enum AsyncJobTypes
        {
            /// <summary>
            /// Service Background Job Type
            /// </summary>
            enuChart = 0,

            /// <summary>
            /// Data Export Background Service Job Type
            /// </summary>
            enuDataExport = 1,

            /// <summary>
            /// Billing Export Background Service Job Type
            /// </summary>
            enuBillingExport = 2
        }
    }
}
