namespace Tortara.Framework.App.Resource
{
    using System;
    using System.Drawing;
    using System.Reflection;

    //*********************************************************************
    //
    // ResourceManagment Class
    //
    // The application's images and icons, asked for by name, from the same
    // embedded resource as ResourceManagement. Unlike that class it never
    // hands back null: a name the resource does not hold gives a blank
    // placeholder, and an icon asked for as an image (or the other way) is
    // converted.
    //
    //*********************************************************************
    public static class ResourceManagment
    {
        private static readonly System.Resources.ResourceManager resources =
            new System.Resources.ResourceManager("Tortara.Framework.Resource.AppResources", Assembly.GetExecutingAssembly());

        public static Image GetImage(string name)
        {
            object resource = Find(name);
            if (resource is Image image)
                return image;
            if (resource is Icon icon)
                return icon.ToBitmap();
            return new Bitmap(16, 16);
        }

        public static Icon GetIcon(string name)
        {
            object resource = Find(name);
            if (resource is Icon icon)
                return icon;
            using (Bitmap bitmap = resource is Image image ? new Bitmap(image) : new Bitmap(16, 16))
            {
                return (Icon)Icon.FromHandle(bitmap.GetHicon()).Clone();
            }
        }

        private static object Find(string name)
        {
            return string.IsNullOrEmpty(name) ? null : resources.GetObject(name);
        }
    }
}
