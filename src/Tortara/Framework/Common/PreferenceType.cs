namespace Tortara.Framework.Common
{
    /// <summary>
    /// Ids of the preference rows the framework reads by id (active directory sign-in, document
    /// storage). No code of the project gives these rows' ids; these are the ids this client reads
    /// them under, so the preference store (and the stand-in server's seed) must hold the rows
    /// under the same ids.
    /// </summary>
    public enum PreferenceType
    {
        AD_ENABLED = 1001,
        AD_LDAP = 1002,
        Common_DefaultStorageMethod = 1003,
        FormManagement_StoredDocumentRootFolder = 1004,
        FormManagement_IncludeSignatureDocument = 1005
    }
}
