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
        }

        /// <summary>
        /// Async Job types
        /// </summary>
        /// <summary>
        /// Security types by what they guard: FUNCTION a screen's functions (its SecurityObjectID),
        /// NOTE_TYPE the case note types (as SecurityType.CaseNotes).
        /// </summary>
        public enum AccessObjectType
        {
            FUNCTION = 1,
            NOTE_TYPE = 5
        }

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
