namespace Tortara.Framework.WebAPI.Billing.Shared
{
  /// <summary>
  /// IsSystem and IsActive are independent flags; ExportValue is the code sent out and DisplayText
  /// is shown to users.
  /// </summary>
  public class PriorAuthorizationCertificationType
  {
    public int Id { get; set; }
    public string ExportValue { get; set; }
    public string Description { get; set; }
    public string DisplayText { get; set; }
    public bool IsActive { get; set; }
    public bool IsSystem { get; set; }
  }
}
