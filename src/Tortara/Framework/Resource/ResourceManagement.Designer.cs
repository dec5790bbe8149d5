namespace Tortara.Framework.Resource
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Text;
    using System.Reflection;
    using System.Collections.Generic;

    //*********************************************************************
    //
    // StringManager Class
    //
    // This class manages all retrieval of string data from an application's 
    // embedded resources.  
    // 
    // All strings must be included in resource files in the Resource project
    // in the appropriate folder.
    //
    //*********************************************************************
    [Obsolete]
    public class StringManager
    {
        public StringManager()
        {
        }
    }




    //*********************************************************************
    //
    // ResourceManagement Class
    //
    // This class manages all retrieval of image and string data from an application's 
    // embedded resources.  
    //
    // All images and strings must be included in resource files in the Resource 
    // project.
    //
    //*********************************************************************
    public class ResourceManagement
    {
        #region "String Management Methods"
        //*********************************************************************
        //
        // GetString Method
        //
        // Gets a string from embedded resource
        //
        // Returns ResourceString of embedded resource
        //
        // name is the key of the string in the embedded resource.  
        //*********************************************************************
        public static string GetString(string name)
        {
            System.Resources.ResourceManager rm = new System.Resources.ResourceManager("Tortara.Framework.Resource.AppResources", Assembly.GetExecutingAssembly());
            return rm.GetString(name);
        }

        #endregion

        #region "Image Management Methods"

        //*********************************************************************
        //
        // GetImage Method
        //
        // Gets a single image from the embedded resource.  
        //
        // Returns an image that can be used directly.
        //
        // name is the key of the image in the embedded resource.  
        //*********************************************************************
        public static Image GetImage(string name)
        {
            System.Resources.ResourceManager rm = new System.Resources.ResourceManager("Tortara.Framework.Resource.AppResources", Assembly.GetExecutingAssembly());
            return (Image)rm.GetObject(name);
        }

        public static Icon GetIcon(string name)
        {
            System.Resources.ResourceManager rm = new System.Resources.ResourceManager("Tortara.Framework.Resource.AppResources", Assembly.GetExecutingAssembly());
            return (Icon)rm.GetObject(name);
        }

        //*********************************************************************
        //
        // GetObject Method
        //
        // Gets an Object from the applicationEmbedded Resource
        //
        // Returns Object from Embedded Resource
        //
        // name is part of the name of the embedded resource.  
        //*********************************************************************
        public static object GetObject(string name)
        {
            System.Resources.ResourceManager Resources = new System.Resources.ResourceManager("Tortara.Framework.Resource.AppResources", Assembly.GetExecutingAssembly());
            return Resources.GetObject(name);
        }
        

        //*********************************************************************
        //
        // GetEmbeddedImageResourceContent Method
        //
        // Gets an image from a properly tagged embedded resource.  
        //
        // Returns an image that can be used directly.
        //
        // resourceName is the full manifest name when subfolder is given,
        // otherwise the name relative to the assembly name.
        //*********************************************************************
        public static Image GetEmbeddedImageResourceContent(string resourceName, string subfolder = null)
        {
            try
            {
                Assembly asm = Assembly.GetAssembly(typeof(ResourceManagement));

                if (!String.IsNullOrEmpty(subfolder))
                {
                    using (Stream stream = asm.GetManifestResourceStream(resourceName))
                    {
                        if (stream == null)
                        {
                            throw new Exception("Embedded resource " + resourceName + " doesn't exists");
                        }
                        byte[] result = new byte[stream.Length];
                        stream.Position = 0;
                        stream.Read(result, 0, (int)stream.Length);
                        return Image.FromStream(new MemoryStream(result));
                    }
                }
                else
                {
                    using (Stream stream = asm.GetManifestResourceStream(asm.GetName().Name + "." + resourceName))
                    {
                        if (stream == null)
                        {
                            throw new Exception("Embedded resource " + resourceName + " doesn't exists");
                        }
                        byte[] result = new byte[stream.Length];
                        stream.Position = 0;
                        stream.Read(result, 0, (int)stream.Length);
                        return Image.FromStream(new MemoryStream(result));
                    }
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }
        #endregion

        /// <summary>
        /// This method expects the subfolder where the resources are located
        /// </summary>
        /// <param name="subfolder">i.e. 'Reports'</param>
        /// <returns>Returns the resource names</returns>
        public static List<string> GetEmbeddedResources(string subfolder = null)
        {
            List<string> _returnList = new List<string>();
            var assembly = Assembly.GetAssembly(typeof(ResourceManagement));
            string[] resources = assembly.GetManifestResourceNames();
            foreach (string resource in resources)
            {
                if (subfolder == null || resource.ToUpper().Contains("." + subfolder.ToUpper() + "."))
                {
                    _returnList.Add(resource);
                }
            }
            return _returnList;
        }
    }

}
