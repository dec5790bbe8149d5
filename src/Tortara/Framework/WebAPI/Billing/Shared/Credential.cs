namespace Tortara.Framework.WebAPI.Billing.Shared
{
    /// <summary>
    /// A credential held by a referring or rendering provider.
    /// </summary>
    public class Credential
    {
    }
}
