/*
 * Writes an exception report that arrives already built as an XmlDocument to a single file. The
 * path comes from the fileName setting, or from a fixed path when no settings collection is
 * passed.
 */
namespace Tortara.Framework.ExceptionManagement
{


	/// <summary>
	/// Summary description for ExceptionXMLPublisher.
	/// </summary>
	public class ExceptionXMLPublisher: IExceptionXmlPublisher
	{
        void IExceptionXmlPublisher.Publish(System.Xml.XmlDocument ExceptionInfo, System.Collections.Specialized.NameValueCollection ConfigSettings)
        {
            string fileName;

            if (ConfigSettings != null)
            {
                fileName = ConfigSettings["fileName"];
            }
            else
            {
                fileName = @"C:\ErrorLog.xml";
            }


            // FileMode.Create truncates any existing file, so each call replaces the previous
            // report instead of appending to it.
            using (System.IO.FileStream fs = System.IO.File.Open(fileName, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite))
            {
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(fs))
                {
                    sw.Write(ExceptionInfo.OuterXml);
                }
            }
        }

    }
}
