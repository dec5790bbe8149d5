namespace Tortara.Framework.WebAPI.Core.Shared
{
    /// <summary>
    /// Security type and object ids of the rights the discharge screen checks through
    /// SecurityAccessCollection.HasAccessPermission.
    /// </summary>
    public static class UserGroupSecurity
    {
        /// <summary>
        /// Security types checked.
        /// </summary>
        public enum SecuredActionEnum : short
        {
            /// <summary>
            /// The override rights (security type 7), under which the other screens check the
            /// edit-signing right (the document manager's (7, 52)).
            /// </summary>
            QUERY = 7
        }

        /// <summary>
        /// Security objects under QUERY.
        /// </summary>
        public enum SecurityAccessObjectType
        {
            /// <summary>
            /// Editing the signatures of a signed record: 52, as the document manager checks it.
            /// </summary>
            ADD_EDIT_SIGNING_SIGNATURES = 52,

            /// <summary>
            /// Setting a discharge date other than today on a new discharge. Value not given by
            /// the code.
            /// </summary>
            CAN_OVERRIDE_DISCHARGE_DATE = 58
        }
    }
}
