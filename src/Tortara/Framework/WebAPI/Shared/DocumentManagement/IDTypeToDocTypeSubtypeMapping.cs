/*
 * Maps an ID type to a document type and an optional subtype, built from one database row by
 * FromDataRow.
 */
using System;
using System.Data;

namespace Tortara.Framework.WebAPI.Shared.DocumentManagement
{
    /// <summary>
    /// Used for mapping id_type_id with document_type
    /// </summary>
    public class IDTypeToDocTypeSubtypeMapping
    {

        public IDTypeToDocTypeSubtypeMapping() { }

        /// <summary>
        /// ID
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// IDType
        /// </summary>
        public int IDType { get; set; }

        /// <summary>
        /// DocumentTypeID
        /// </summary>
        public int DocumentTypeID { get; set; }

        /// <summary>
        /// DocumentSubtypeID
        /// </summary>
        public int? DocumentSubtypeID { get; set; }


        /// <summary>
        /// Only document_subtype_id may be DBNull, which gives a null DocumentSubtypeID; a DBNull
        /// in id, id_type_id or document_type_id makes Convert throw InvalidCastException. For
        /// example a row with document_type_id 7 and a DBNull subtype yields DocumentTypeID 7 and
        /// DocumentSubtypeID null.
        /// </summary>
        public static IDTypeToDocTypeSubtypeMapping FromDataRow(DataRow r)
        {
            int? document_subtype_id = null;
            if (r["document_subtype_id"] != DBNull.Value)
            {
                document_subtype_id = Convert.ToInt32(r["document_subtype_id"]);
            }

            return new IDTypeToDocTypeSubtypeMapping
            {
                ID = Convert.ToInt32(r["id"]),
                IDType = Convert.ToInt32(r["id_type_id"]),
                DocumentTypeID = Convert.ToInt32(r["document_type_id"]),
                DocumentSubtypeID = document_subtype_id
            };
        }
    }
}
