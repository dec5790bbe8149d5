/*
 * Carries PDF bytes and their MIME type as public fields; the two-argument constructor stores the
 * array reference without copying it.
 */
namespace Tortara.Framework.WebAPI.Shared.DocumentManagement.DocumentManager
{
    public class GetPdfDocumentDataTransferObject
    {
        public byte[] Data;
        public string MimeType;

        public GetPdfDocumentDataTransferObject() { }

        public GetPdfDocumentDataTransferObject(byte[] data, string mimetype)
        {
            this.Data = data;
            this.MimeType = mimetype;
        }
    }
}
