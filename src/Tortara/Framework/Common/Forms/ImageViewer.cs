using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using Tortara.Framework.ExceptionManagement;
using Xceed.Grid;
using Tortara.Framework.Resource;
	
namespace Tortara.Framework.Common.Forms
{
	/// <summary>
	/// This class allows to display Priority/Flag/Status type images in a cell of the Xceed grid
	/// </summary>
	public class ImageViewer:ICellViewer
	{
		#region ClassLevelDeclarations
		//Object of ImageList class
		//This holds an imagelist of specific types depending on the context in whichthis class is being used
		ImageList imgCellViewer;
		
		//object of the Image class used to Draw the current Image
		Image m_image;
		//Private members declaration
        private string CLASS_NAME = "ImageViewer";

		#endregion

		#region ClassConstructors
		/// <summary>
		/// This is the constructor of the class
		/// </summary>
		/// <param name="Type">Integer type denoting the image list to be loaded</param>
		public ImageViewer(int Type)
		{
			// An unlisted Type leaves the image list null, so every cell then paints nothing and
			// PaintCellValue returns false.
			string MethodName = "ImageViewer";
			try
			{
				//Depending on the value of "Type" parameter of the class, the corresponding Image list is decided
				switch(Type)
				{
					case 0:
						//LLP Priority flags
						imgCellViewer = LoadImages(0);
						break;
					case 1:
						//Follow UP/Ignore Dates flags
						imgCellViewer = LoadImages(1);
						break;
					case 2:
						//Client Status flags
                        imgCellViewer = LoadImages(2);
						break;


					
				}
				
			}
			catch(TortaraException appException)
			{
				// Errors here are shown to the user instead of thrown, so construction still
				// completes, possibly with no image list.
				appException.CallStack.Push(CLASS_NAME, MethodName);
				Error.Show(appException);
			}
			catch(Microsoft.Data.SqlClient.SqlException Sqlerr)
			{
                Error.Show(new TortaraException("", CLASS_NAME, MethodName, Sqlerr));
				
			}
			catch(Exception err)
			{
                Error.Show(new TortaraException("", CLASS_NAME, MethodName, err));
			}
		}
		#endregion
		#region ClassCoreInterfaceImplementation
		#region ICellViewerMembers
		//Method needs to be implemented for the Interface
		int ICellViewer.GetFittedHeight(Cell cell, AutoHeightMode mode)
		{
			// The fitted height follows the last image painted, so it is 0 until a cell has drawn
			// once.
			if(m_image!=null)
				return m_image.Height;
			else
				return 0;
		}

		//Interface Core Method databound to the Grid
		int ICellViewer.GetFittedWidth(Cell cell)
		{
			// -1 is returned here to report no fitted width from this viewer.
			return -1;
		}

		/// <summary>
		/// Int32 values look up an image by key as text, Booleans use index 1 for true and 0 for
		/// false, and enums use their numeric value as an index. A cell whose value matches none
		/// of these cases paints no image.
		/// </summary>
		bool ICellViewer.PaintCellValue( GridPaintEventArgs e, Cell cell )
		{
			string MethodName = "ICellViewer.PaintCellValue";
			try
			{
				//Width of the image to be drawn
				int startPoint = 0;
				//Horizontal position where the image is drawn
				int endPoint = e.DisplayRectangle.X + cell.GetFittedWidth() / 2;
				//depending on the type of the image, it is selected from the imagelist collection
				if(imgCellViewer!=null && cell.Value is System.Int32)
					m_image = imgCellViewer.Images[cell.Value.ToString()];
				else if(imgCellViewer!=null && cell.Value is System.Boolean)
				{
					if(Convert.ToBoolean(cell.Value))
						m_image = imgCellViewer.Images[1];
					else
						m_image = imgCellViewer.Images[0];
				}
				else if(imgCellViewer!=null && cell.Value is System.Enum)
				{
                    // An enum value outside the list range makes the indexer throw, and that is
                    // rethrown as a TortaraException.
                    m_image = imgCellViewer.Images[Convert.ToInt32(cell.Value)];
				}
				else
					m_image = null;
				
				
				//If the resulting image is valid
				if(m_image!=null)
				{
					//compute the length of the image and drwa using graphics object
					startPoint = m_image.Width;
					// The image is drawn starting at half the fitted cell width from the cell's left
					// edge, at its own width and stretched to the row height; for a fitted width of
					// 80 and a 32 pixel image it spans 40 to 72 past that edge.
					e.Graphics.DrawImage( m_image, endPoint, e.DisplayRectangle.Y, startPoint, e.DisplayRectangle.Height );
					return true;
				}
				
				return false;
			}
			catch(TortaraException appException)
			{
				appException.CallStack.Push(CLASS_NAME, MethodName);
				throw appException;
			}
			catch(Microsoft.Data.SqlClient.SqlException Sqlerr)
			{
                throw new TortaraException("", CLASS_NAME, MethodName, Sqlerr);
				
			}
			catch(Exception err)
			{
                throw new TortaraException("", CLASS_NAME, MethodName, err);
			}
		}
		#endregion
		#endregion

		#region ClassPrivateFunctions
		//This method loads the image list based on the type being passded to it
		private ImageList LoadImages(int Type)
		{
			string MethodName = "LoadImages";
			try
			{
				ImageList m_lstImgSource = new ImageList();
				// Every icon is scaled to 32 by 32 when added, whatever its source size.
				m_lstImgSource.ImageSize = new System.Drawing.Size(32, 32);
				
				//Load the images into the image list depending on the type passed to it
				switch(Type)
				{
					case 0:
						//Load LLP priority images
						m_lstImgSource.Images.Add("389",ResourceManagement.GetIcon("High"));
						m_lstImgSource.Images.Add("390",ResourceManagement.GetIcon("Payments3"));
						m_lstImgSource.Images.Add("391",ResourceManagement.GetIcon("Medium"));
						m_lstImgSource.Images.Add("392",ResourceManagement.GetIcon("Low"));
					break;
					case 1:
						//Load Follow Up/Ignore Dates images
                        m_lstImgSource.Images.Add("168", ResourceManagement.GetIcon("flag"));
                        m_lstImgSource.Images.Add("169", ResourceManagement.GetIcon("flag"));
                        m_lstImgSource.Images.Add("170", ResourceManagement.GetIcon("flag"));
                        m_lstImgSource.Images.Add("171", ResourceManagement.GetIcon("flag"));
                        m_lstImgSource.Images.Add("172", ResourceManagement.GetIcon("flag"));
                        // Key "0" gives a zero value an icon of its own.
                        m_lstImgSource.Images.Add("0", ResourceManagement.GetIcon("Low"));
                    break;
					case 2:
						//Load Client Status images
						ResourceManagement.GetIcon("Person");
                        
						// Client status icons have no keys, so they are reached only by position:
						// 0 and 1, matching the Boolean and enum paths.
						m_lstImgSource.Images.Add(ResourceManagement.GetIcon("Person"));
						m_lstImgSource.Images.Add(ResourceManagement.GetIcon("_2persons"));
					break;

				}
				return m_lstImgSource;
			}
			catch (System.IO.FileNotFoundException)
			{
				// A missing resource file yields a null list, which leaves every cell without an
				// image instead of failing construction.
				return null;
			}
			catch(TortaraException appException)
			{
				appException.CallStack.Push(CLASS_NAME, MethodName);
				throw appException;
			}
			catch(Microsoft.Data.SqlClient.SqlException Sqlerr)
			{
                throw new TortaraException("", CLASS_NAME, MethodName, Sqlerr);
				
			}
			catch(Exception err)
			{
                throw new TortaraException("", CLASS_NAME, MethodName, err);
			}
		}

		#endregion
	}
}
