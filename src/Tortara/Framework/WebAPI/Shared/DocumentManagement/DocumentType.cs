namespace Tortara.Framework.WebAPI.Shared.DocumentManagement
{
    /// <summary>
    /// Summary description for DocumentType.
    /// </summary>
    public class DocumentType
    {
        #region Constructors
        /// <summary>
        /// Default constructor
        /// </summary>
        public DocumentType()
        {
        }

        public DocumentType(int docTypeId)
        {
            // Sets only the id; the other fields stay at their defaults.
            this.Id = docTypeId;
        }
        #endregion Constructors

        #region Properties
        /// <summary>
        /// Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Description
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// System
        /// </summary>
        public bool System { get; set; }

        /// <summary>
        /// Active
        /// </summary>
        public bool Active { get; set; }
        #endregion Properties


    }
}
