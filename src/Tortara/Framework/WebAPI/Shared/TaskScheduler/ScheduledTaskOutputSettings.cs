/*
 * Holds the output target of a scheduled task, which FromDataRow loads from a database row,
 * IsValid checks and Clone copies. IsValid casts OutputTypeID to the output types enum and
 * requires only the fields that matter for that type, so the same object serves linked documents,
 * email and file system output. FromDataRow fills every scalar field but no email list, so a
 * caller must assign SMTPEmailList before asking IsValid about an email output. Clone gives a copy
 * whose email list and email objects are separate from the original's.
 */
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Shared.Extensions;
using Tortara.Framework.WebAPI.Shared.UtilClasses;
using System;
using System.Data;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Shared.TaskScheduler
{
    /// <summary>
    /// Output target for a scheduled task. Which fields matter depends on OutputTypeID.
    /// </summary>
    public class ScheduledTaskOutputSettings:ICloneable
    {
        public int ID { get; set; }

        public int ScheduledTaskID { get; set; }

        /// <summary>
        /// IsValid casts this value to CommonEnumerators.ScheduledTaskOutputTypes to pick which
        /// other fields must be set.
        /// </summary>
        public int OutputTypeID { get; set; }

        /// <summary>
        /// Of the checks in IsValid, only the email output type reads this list, and it counts the
        /// entries without looking at them. Clone rebuilds it item by item.
        /// </summary>
        public List<ScheduledTaskOutputEmail> SMTPEmailList { get; set; }

        public bool DocumentSecure { get; set; }

        public bool DocumentExpires { get; set; }

        public string DocumentName { get; set; }

        public int DocumentAssociationTypeID { get; set; }

        public string FileExtension { get; set; }

        public int DocumentTypeID { get; set; }

        public int DocumentSubtypeID { get; set; }

        public DateTime DocumentExpiresOn { get; set; }

        public string DocumentDescription { get; set; }

        public string Password { get; set; }

        public string Directory { get; set; }

        public string FileName { get; set; }

        public bool AppendTimeStampToFilename { get; set; }

        public bool AppendGUIDToFilename { get; set; }

        /// <summary>
        /// JsonIgnore keeps this computed value out of serialized output, so it is recalculated
        /// from the stored fields on each read.
        /// </summary>
        [JsonIgnore]
        public bool IsValid
        {
            get
            {
                // An OutputTypeID with no matching enum value goes to the default case and returns
                // false.
                switch ((CommonEnumerators.ScheduledTaskOutputTypes)this.OutputTypeID)
                {
                    // All four document fields must be set; DocumentName and DocumentSubtypeID are
                    // not checked. For example, association type 2, description "Report",
                    // extension "pdf" and DocumentTypeID 0 returns false because DocumentTypeID is
                    // not above 0.
                    case CommonEnumerators.ScheduledTaskOutputTypes.enuLinkedDocument:
                        // The checks call Length on strings, so a null DocumentDescription or
                        // FileExtension throws rather than returning false. FromDataRow always
                        // sets these to non-null values.
                        if (this.DocumentAssociationTypeID > 0 && this.DocumentDescription.Length > 0 && this.DocumentTypeID > 0 && this.FileExtension.Length > 0 && this.OutputTypeID > 0)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    // Any list with one or more entries passes, even if the addresses in it are
                    // empty strings.
                    case CommonEnumerators.ScheduledTaskOutputTypes.enuSMTPEmail:
                        // Throws if SMTPEmailList is null. FromDataRow does not set the list.
                        if (this.SMTPEmailList.Count > 0)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    // Both strings must be non-empty. A row with a null directory column gives
                    // Directory "" from FromDataRow, so this returns false.
                    case CommonEnumerators.ScheduledTaskOutputTypes.enuFileSystem:
                        // enuFileSystem is 3, so the OutputTypeID > 1 check always passes here.
                        if (this.Directory.Length > 0 && this.FileName.Length > 0 && this.OutputTypeID > 1)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    default:
                        return false;
                }
            }
        }
        /// <summary>
        /// Every column except id maps DBNull to a default: 0, false, "" or DateTime.MinValue.
        /// SMTPEmailList is left null.
        /// </summary>
        public static ScheduledTaskOutputSettings FromDataRow(DataRow dr)
        {
            // The catch rethrows with a bare throw, so the caller gets the original exception and
            // stack trace unchanged.
            try
            {
                // Each named column must exist in the row's table, or the DataRow indexer throws.
                // The id column has no DBNull check, so a null id makes Convert.ToInt32 throw
                // instead of giving 0.
                var item = new ScheduledTaskOutputSettings()
                {
                    ID = Convert.ToInt32(dr["id"]),
                    DocumentAssociationTypeID = dr["doc_association_type_id"] != DBNull.Value ? Convert.ToInt32(dr["doc_association_type_id"]) : 0,
                    DocumentDescription = dr["document_description"] != DBNull.Value ? dr["document_description"].ToString() : "",
                    DocumentExpires = dr["document_expires"] != DBNull.Value ? Convert.ToBoolean(dr["document_expires"]) : false,
                    DocumentExpiresOn = dr["document_expires_on"] != DBNull.Value ? Convert.ToDateTime(dr["document_expires_on"]) : DateTime.MinValue,
                    DocumentName = dr["document_name"] != DBNull.Value ? dr["document_name"].ToString() : "",
                    DocumentSecure = dr["document_secure"] != DBNull.Value ? Convert.ToBoolean(dr["document_secure"]) : false,
                    DocumentSubtypeID = dr["document_subtype_id"] != DBNull.Value ? Convert.ToInt32(dr["document_subtype_id"]) : 0,
                    DocumentTypeID = dr["document_type_id"] != DBNull.Value ? Convert.ToInt32(dr["document_type_id"]) : 0,
                    FileExtension = dr["file_extension"] != DBNull.Value ? dr["file_extension"].ToString() : "",
                    OutputTypeID = dr["output_type_id"] != DBNull.Value ? Convert.ToInt32(dr["output_type_id"]) : 0,
                    ScheduledTaskID = dr["scheduled_task_id"] != DBNull.Value ? Convert.ToInt32(dr["scheduled_task_id"]) : 0,
                    Password = dr["password"] != DBNull.Value ? dr["password"].ToString() : "",
                    Directory = dr["directory"] != DBNull.Value ? dr["directory"].ToString() : "",
                    FileName = dr["file_name"] != DBNull.Value ? dr["file_name"].ToString() : "",
                    AppendTimeStampToFilename = dr["append_timestamp"] != DBNull.Value ? Convert.ToBoolean(dr["append_timestamp"]) : false,
                    AppendGUIDToFilename = dr["append_guid"] != DBNull.Value ? Convert.ToBoolean(dr["append_guid"]) : false
                };

                return item;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Deep copy. The email list and each email in it are new objects. Password is not copied,
        /// so the clone's Password is null. A null SMTPEmailList gives the clone an empty list.
        /// </summary>
        public object Clone()
        {
            try
            {
                // The new list is created here so the loop below can add to it. Strings are
                // immutable, so sharing their references with the original is harmless.
                var newSettings = new ScheduledTaskOutputSettings()
                {
                    DocumentAssociationTypeID = this.DocumentAssociationTypeID,
                    DocumentDescription = this.DocumentDescription,
                    DocumentExpires = this.DocumentExpires,
                    DocumentExpiresOn = this.DocumentExpiresOn,
                    DocumentName = this.DocumentName,
                    DocumentSecure = this.DocumentSecure,
                    DocumentSubtypeID = this.DocumentSubtypeID,
                    DocumentTypeID = this.DocumentTypeID,
                    FileExtension = this.FileExtension,
                    ID = this.ID,
                    OutputTypeID = this.OutputTypeID,
                    ScheduledTaskID = this.ScheduledTaskID,
                    Directory = this.Directory,
                    FileName = this.FileName,
                    AppendTimeStampToFilename = this.AppendTimeStampToFilename,
                    AppendGUIDToFilename = this.AppendGUIDToFilename,
                    SMTPEmailList = new List<ScheduledTaskOutputEmail>()
                };

                // The null-coalescing fallback lets a null list be copied as an empty one instead
                // of throwing.
                foreach (var email in this.SMTPEmailList ?? new List<ScheduledTaskOutputEmail>())
                {
                        // Each email is rebuilt from its five fields, so a change to an email in
                        // the clone does not reach the original.
                        newSettings.SMTPEmailList.Add(new ScheduledTaskOutputEmail()
                        {
                            EmailAddress = email.EmailAddress,
                            EmailTypeID = email.EmailTypeID,
                            ID = email.ID,
                            OwnerDisplayID = email.OwnerDisplayID,
                            OwnerID = email.OwnerID
                        });
                }

                // ICloneable returns object, so callers must cast the result back to
                // ScheduledTaskOutputSettings.
                return newSettings;
            }
            catch (Exception ex)
            {
                // Rethrows unchanged, as in FromDataRow.
                throw;
            }
        }

    }
}
