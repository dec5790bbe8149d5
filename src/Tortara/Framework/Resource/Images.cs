namespace Tortara.Framework.Resource
{
	using System;
	using System.Drawing;
	using System.Reflection;
	using System.Resources;

	//*********************************************************************
	//
	// Images Class
	//
	// This class manages all retrieval of image data from the application's 
	// embedded resources.
	// It stores images in arrays.  Images are loaded automatically from the resource.
	// Images are accesses through a numeric index or in the case of images stored in a horizontal strip,
	// images are accessed via enumerations.
	//
	//  All images must be placed in the appropriate folder in the Resource project.
	//  The Resource project is then compiled to produce a satellite .dll, which then
	//  is called to retrieve the embedded images from the assembly.  This method allows
	//  for the replacement of all images in the application simply by replacing the .dll
	//  and places no restriction on the manner in which images are indexed or accessed.
	//
	//*********************************************************************
	public class Images
	{
		// arrays hold image data.  Arrays are only loaded if needed.
		private Image[] imageArray16;
		private Image[] imageArray24;
		private Image[] imageArray;	

		private bool isImage16Empty = true;
		private bool isImage24Empty = true;
		private bool isImageArrayEmpty = true;
		private string imageArrayName;

		//*********************************************************************
		//
		// Images Constructor
		//
		//*********************************************************************
		public Images()
		{			
		}

		//*********************************************************************
		//
		// GetImage Method
		//
		// Gets 16x16 pixel image in 16-color Toolbar and Treeview strip.  
		// Images numbered left to right, up to down if strip has more than
		// 16 images.
		//
		// Returns an image that can be used directly.
		//
		// imageType is an enumeration defined in the class.  Caution:  enumeration value
		// assumes the order of the images in the Resource as follows:
		//  New, Open, Save, Cut, Copy, Paste, Delete, Select, Undo, Redo, 
		//  Preview, Print, Search, ReSearch, Help, ZoomIn, ZoomOut 
		//
		//*********************************************************************		
		public Image GetImage(Toolbar16 imageType)
		{
			try
			{
				if (isImage16Empty)
				{					
					LoadImageArray(ref imageArray16, "xp16");
					// The flag is set only after a successful load, so a failed load is tried
					// again on the next call.
					isImage16Empty = false;
				}
				return imageArray16[(int)imageType];
			}
			catch(Exception ex)
			{
				// The original exception, for example a bad cast or a missing strip, is kept as
				// InnerException.
				throw new Exception("Error retrieving Toolbar16 image.", ex);
			}
		}

		//*********************************************************************
		//
		// GetImage Method
		//
		// Gets the index image from the specified image strip.  
		// Images assumed to be arranged left to right, up to down.
		//
		// Returns an image that can be used directly.
		//
		// resourceName is the name of an embedded resource.  
		// imageIndex is a zero-based index into the image array.
		//*********************************************************************				
		public Image GetImage(string resourceName, int imageIndex)
		{
			try
			{
				// The array is reloaded whenever a call passes a different resourceName than the
				// strip currently held.
				if (isImageArrayEmpty || imageArrayName != resourceName)
				{					
					isImageArrayEmpty = true;
					LoadImageArray(ref imageArray, resourceName);
					imageArrayName = resourceName;
					isImageArrayEmpty = false;
				}
				// An index outside the strip throws IndexOutOfRangeException, which is wrapped
				// with the original as InnerException.
				return imageArray[imageIndex];
			}
			catch(Exception ex)
			{
				throw new Exception("Error retrieving resource image.", ex);
			}
		}

        //*********************************************************************
        //
        // GetImage Method
        //
        // Gets 24x24 pixel image in 16-color Toolbar and Treeview strip.  
        // Images numbered left to right, up to down if strip has more than
        // 16 images.
        //
        // Returns an image that can be used directly.
        //
        // imageType is an enumeration defined in the class.  Caution:  enumeration value
        // assumes the order of the images in the Resource as follows:
        //  New, Open, Save, Cut, Copy, Paste, Delete, Select, Undo, Redo, 
        //  Preview, Print, Search, ReSearch, Help, ZoomIn, ZoomOut 
        //
        //*********************************************************************		
        public Image GetImage(Toolbar24 imageType)
        {
            try
            {
                if (isImage24Empty)
                {
                    LoadImageArray(ref imageArray24, "xp24");
                    isImage24Empty = false;
                }
                return imageArray24[(int)imageType];
            }
            catch(Exception ex)
            {
                throw new Exception("Error retrieving Toolbar24 image.", ex);
            }
        }

		//*********************************************************************
		//
		// GetImage Method
		//
		// Gets a single image from an embedded resource by image name.  
		//
		// Returns an image that can be used directly.
		//
		// imageName is the name of an embedded resource.  
		//*********************************************************************				
		public Image GetImage(string imageName)
		{
			try
			{				
				return LoadImage(imageName);				
			}
			catch(Exception ex)
			{
				throw new Exception("Error retrieving named image.", ex);
			}			
		}

		//*********************************************************************
		//
		// LoadImageArray Method
		//
		// Internal method splits out an image strip
		//
		// imageArray is the array into which images are inserted
		// objectName corresponds to name of bitmap strip in the resource.
		// strip must be a horizontal strip of square images.
		//
		//*********************************************************************
		private void LoadImageArray(ref Image[] imageArray, string objectName)
		{
			try
			{
                ResourceManager rm = new ResourceManager("Tortara.Framework.Resource.AppResources", GetType().Assembly);
                // Copying into a new Bitmap means the tiles are cloned from a copy, not from the
                // object the ResourceManager returned.
                Bitmap theBitMap = new Bitmap((Image)(Bitmap)rm.GetObject(objectName));
				// Count of square tiles: the strip is cut into height-by-height squares, so a
				// 272x16 strip gives 272 / 16 = 17 images. Integer division drops any partial tile
				// at the right edge, and a zero height throws, which surfaces as the wrapped error
				// below.
				int width = theBitMap.Width / theBitMap.Height;
				imageArray = new Image[width];

				
				Rectangle rect = new Rectangle(0, 0, theBitMap.Height, theBitMap.Height);				

				for(int ii = 0; ii < width; ii++)
				{
					imageArray[ii] = theBitMap.Clone(rect, theBitMap.PixelFormat);
					// Moving one tile width to the right; tiles are read only from the top row,
					// left to right.
					rect.X += theBitMap.Height;					
				}											
			}
			catch(Exception ex)
			{
				throw new Exception("Error loading array from resource.", ex);
			}
		}	

		//*********************************************************************
		//
		// LoadImage Method
		//
		// Internal method loads a single image from resource.
		//
		// objectName corresponds to name of bitmap embedded in resource.
		//
		//*********************************************************************
		private Image LoadImage(string objectName)
		{
			try
			{
                ResourceManager rm = new ResourceManager("Tortara.Framework.Resource.AppResources", GetType().Assembly);
                // ResourceManager returns null for a missing key, so this returns null rather than
                // throwing.
                object image = rm.GetObject(objectName);
				return (Image)image;
			}
			catch(Exception ex)
			{
				throw new Exception("Error loading image from resource.", ex);
			}
		}
	}
	
	#region "Image Definition Enumerations"

    /// <summary>
    /// Each value is the zero-based tile position in the xp16 strip. Inserting or reordering
    /// members shifts every image after that point.
    /// </summary>
    public enum Toolbar16
    {
        New,
        Open,
        Save,
        Cut,
        Copy,
        Paste,
        Delete,
        Select,
        Undo,
        Redo,
        Preview,
        Print,
        Search,
        ReSearch,
        Help,
        ZoomIn,
        ZoomOut,
        Back,
        Forward,
        Favorites,
        AddToFavorites,
        Stop,
        Refresh,
        Home,
        Edit,
        Tools,
        Tiles,
        Icons,
        List,
        Details,
        Pane,
        Culture,
        Languages,
        History,
        Mail,
        Parent,
        FolderProperties,
        globehelp,
        faq
    }

    public enum Toolbar24
    {
        New,
        Open,
        Save,
        Cut,
        Copy,
        Paste,
        Delete,
        Select,
        Undo,
        Redo,
        Preview,
        Print,
        Search,
        ReSearch,
        Help,
        /// <summary>
        /// Back is pinned to 17 so that values 15 and 16 are skipped. Every later member then
        /// matches its tile position in the xp24 strip.
        /// </summary>
        Back = 17,
        Forward,
        Favorites,
        AddToFavorites,
        Stop,
        Refresh,
        Home,
        Edit,
        Tools,
        Tiles,
        Icons,
        List,
        Details,
        Pane,
        Culture,
        Languages,
        History,
        Mail,
        Parent,
        FolderProperties,
        faq,
        Message
    }

	#endregion
}
