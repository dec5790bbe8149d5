namespace Tortara.Framework.WebAPI.Billing.Shared
{
    /// <summary>
    /// Represents service type code used for prior authorization.
    /// </summary>
    public class PriorAuthorizationServiceTypeCode
    {
        /// <summary>
        /// Service type identifier.
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Service type export value.
        /// </summary>
        public string ExportValue { get; set; }
        /// <summary>
        /// Service type description.
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// Service type code display text.
        /// </summary>
        public string DisplayText { get; set; }
        /// <summary>
        /// Service type active indicator.
        /// </summary>
        public bool IsActive { get; set; }
        /// <summary>
        /// Service type system indicator.
        /// </summary>
        public bool IsSystem { get; set; }
    }
}
