namespace Tortara.Framework.Resource
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Text;
    using System.Resources;

    /// <summary>
    /// Manages various tasks related to images
    /// </summary>
    /// <history>
    ///         [Get Image]    06/18/2008   Created
    /// </history>
    [Obsolete]
    public class ImageManager
    {
        /// <summary>
        /// Gets an image from the applications resource 
        /// </summary>
        /// <param name="name">name is the key that identifies an image in the standard images resource</param>
        /// <remarks>Used commonly to reference images that are embedded in the application</remarks>
        public static Image GetImage(string name)
        {
            System.Resources.ResourceManager rm = new System.Resources.ResourceManager("Tortara.Framework.Resource.FAppResources", Assembly.GetExecutingAssembly());
            return (Image)rm.GetObject(name);
        }

        public static Icon GetIcon(string name)
        {
            System.Resources.ResourceManager rm = new System.Resources.ResourceManager("Tortara.Framework.Resource.FAppResources", Assembly.GetExecutingAssembly());
            return (Icon)rm.GetObject(name);
        }

        public static string GetEmbeddedResourceContent(string resourceName)
        {
            try
            {
                Assembly asm = Assembly.GetAssembly(typeof(ImageManager));
                using (Stream stream = asm.GetManifestResourceStream(asm.GetName().Name + "." + resourceName))
                {
                    if (stream == null)
                    {
                        throw new Exception("Embedded resource " + resourceName + " doesn't exists");
                    }
                    byte[] result = new byte[stream.Length];
                    stream.Position = 0;
                    stream.Read(result, 0, (int)stream.Length);
                    using (StreamReader reader = new StreamReader(new MemoryStream(result), Encoding.UTF8, true))
                    {
                        return reader.ReadToEnd();
                    }
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }
    }
}
