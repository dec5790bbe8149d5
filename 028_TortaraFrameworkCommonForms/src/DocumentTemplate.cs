using System;
using System.IO;
using System.Threading.Tasks;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;

namespace Tortara.Framework.Common.Forms
{
    /// <summary>
    /// The blank form a Document is filled on. A template is itself a stored document, so Load reads
    /// its bytes by Id from the document store the same way Document.GetFromDatabase does.
    /// </summary>
    public class DocumentTemplate : IDisposable
    {
        private const string CLASS_NAME = "DocumentTemplate";

        private readonly string _server;

        public int Id { get; set; }

        public MemoryStream MemoryStream { get; private set; }

        public DocumentTemplate(string server, int id, string sqlInstanceName)
        {
            this._server = server;
            this.Id = id;
        }

        public void Load()
        {
            string methodName = "Load";
            try
            {
                byte[] data = Task.Run(() => DocumentManagementServiceWrapper.DownloadDocumentFromDB(_server, Id)).Result;
                this.MemoryStream = new MemoryStream(data);
            }
            catch (TortaraException TortaraException)
            {
                TortaraException.CallStack.Push(CLASS_NAME, methodName);
                throw TortaraException;
            }
            catch (Exception Exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, Exception);
            }
        }

        /// <summary>
        /// Returns a new stream over the template's bytes. The caller must dispose it.
        /// </summary>
        public MemoryStream Open()
        {
            return new MemoryStream(this.MemoryStream.ToArray());
        }

        public void Dispose()
        {
            if (this.MemoryStream != null)
                this.MemoryStream.Dispose();
        }
    }
}
