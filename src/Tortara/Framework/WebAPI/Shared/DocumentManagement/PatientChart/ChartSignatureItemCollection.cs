/*
 * Keeps chart signature items in a generic list, adding no methods beyond a constructor.
 */
namespace Tortara.Framework.WebAPI.Shared.DocumentManagement.PatientChart
{
    /// <summary>
    /// Summary description for ChartSignatureItemCollection.
    /// </summary>
    public class ChartSignatureItemCollection : System.Collections.Generic.List<ChartSignatureItem>
    {
        private string CLASS_NAME = "ChartSignatureItemCollection";

        public ChartSignatureItemCollection() { }
    }
}
