namespace Tortara.Framework.WebAPI.Shared.DocumentManagement
{
    /// <summary>
    /// Summary description for DocumentSubtype.
    /// </summary>
    public class DocumentSubtype
    {
        #region Constructors
        /// <summary>
        /// Default constructor
        /// </summary>
        public DocumentSubtype()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public DocumentSubtype(int documentSubtypeId)
        {
            // Sets only the id; DocumentType and Description stay null until filled.
            this.Id = documentSubtypeId;
        }

        #endregion Constructors

        #region Properties
        /// <summary>
        /// DocumentSubtypeId
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// DocumentType
        /// </summary>
        public DocumentType DocumentType { get; set; }

        /// <summary>
        /// Description
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Active
        /// </summary>
        public bool Active { get; set; }

        /// <summary>
        /// ConstrainPdf
        /// </summary>
        public bool ConstrainPdf { get; set; }

        #endregion Properties

    }
}
