namespace Tortara.Framework.WebAPI.Billing.Shared
{
    /// <summary>
    /// Represents principal diagnosis code used for prior authorization.
    /// </summary>
    public class PriorAuthorizationPrincipalDiagnosisCode
    {
        /// <summary>
        /// Principal diagnosis identifier.
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Principal diagnosis ICD version.
        /// </summary>
        public int ICDVersion { get; set; }
        /// <summary>
        /// Principal diagnosis export value.
        /// </summary>
        public string ExportValue { get; set; }
        /// <summary>
        /// Formatted principal diagnosis code.
        /// </summary>
        public string CodeFormatted { get; set; }
        /// <summary>
        /// Principal diagnosis description.
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// Principal diagnosis code display text.
        /// </summary>
        public string DisplayText { get; set; }
        /// <summary>
        /// Principal diagnosis active indicator.
        /// </summary>
        public bool IsActive { get; set; }
    }
}
