using System;
using System.Drawing;
using System.Data;
using System.IO;
using System.Drawing.Imaging;
using Tortara.Framework.Remote.Shared.Enumerators;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.ExceptionManagement;
using Microsoft.Data.SqlClient;
using Tortara.Framework.WebAPI.Client;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using ImageFormat = Tortara.Framework.Remote.Shared.Enumerators.ImageFormat;

namespace Tortara.Framework.Common
{
	/// <summary>
	/// Provides commonly used image related functions like picture load, save, encoding and cropping
	/// </summary>
	public class Imaging
	{
		private static string CLASS_NAME = "Imaging";
		/// <summary>
		/// Load a picture from the local file system folder or from the remote server database
		/// argument keyId
		/// argument format
		/// argument DirectoryPath
		/// <returns> </returns>
		/// </summary>
		public static Image LoadImage(string keyId, ImageFormat format, ImageTypes type, string remoteServer, string DirectoryPath,
			bool overrideLocalFolderPreference, string clientID, string instanceID)
		{
			string METHOD_NAME = "LoadImage";
			try
			{
                // The cache cutoff is one year before now, so a cached file written within the
                // last twelve months is used instead of the database copy.
                return LoadImage(keyId, format, type, remoteServer, DirectoryPath, overrideLocalFolderPreference, DateTime.Now.AddMonths(-12), clientID, instanceID);
			
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}
			catch (SqlException ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		/// <summary>
		/// Load a picture from the local file system folder or from the remote server database
		/// argument keyId
		/// argument format
		/// argument DirectoryPath
		/// <returns> </returns>
		/// </summary>
		public static Image LoadImage(string keyId, ImageFormat format, ImageTypes type, string remoteServer, string DirectoryPath,
			bool overrideLocalFolderPreference, DateTime dteLastModified, string clientID, string instanceID)
		{
			string METHOD_NAME = "LoadImage";
			try
			{

                
				Image img = null;
				string DirectoryName = "";
				string sourcePictureFullPath = "";
				DirectoryName = DirectoryPath;
				// The cache file name is DirectoryPath +
				// clientID_instanceID_typeNumber_keyId.format, with nothing added between folder
				// and name, so DirectoryPath must end with a separator. For example "C:\pics\" +
				// "7_2_1_55.Jpeg".
				sourcePictureFullPath = DirectoryName + clientID + "_" + instanceID + "_" + ((int)type).ToString() + "_" + keyId.ToString() + "." + format.ToString(); 

				// With the override set, the database is always read and LoadImageFromDB does not
				// write the cache file.
				if(overrideLocalFolderPreference)
				{
                    img = LoadImageFromDB(keyId, format, type, remoteServer, DirectoryPath, overrideLocalFolderPreference, dteLastModified, sourcePictureFullPath);
				}
				else
				{
					if(Directory.Exists(DirectoryPath))
					{
                        // The file is refetched when its last write time is more than zero seconds
                        // away from dteLastModified in the direction DateDiff measures; a missing
                        // file's write time is the library's placeholder date.
                        if (Tortara.Framework.Common.CommonMethods.DateDiff(File.GetLastWriteTime(sourcePictureFullPath), dteLastModified,"s") > 0)
						{
                            img = LoadImageFromDB(keyId, format, type, remoteServer, DirectoryPath, overrideLocalFolderPreference, dteLastModified, sourcePictureFullPath);
						}
						else
						{
							// Make a FileStream object for the file
							FileStream fs = File.Open(sourcePictureFullPath, FileMode.Open, FileAccess.Read);

							// Read the file data into an array
							byte[] imageFile = new byte[fs.Length];

							// The file is copied into memory before it is closed; the image keeps
							// that in-memory copy open for its lifetime.
							MemoryStream strmFile = new MemoryStream();
							fs.CopyTo(strmFile);
							strmFile.Position = 0;
							img = Image.FromStream(strmFile);

							// close file reader
							fs.Close();
						}
					}
					else
					{
						// DirectoryName equals DirectoryPath here, so this check always passes and
						// the folder is created before the database copy is saved into it.
						if (!Directory.Exists(DirectoryName))
						{
							Directory.CreateDirectory(DirectoryName);
						} 

                        img = LoadImageFromDB(keyId, format, type, remoteServer, DirectoryPath, overrideLocalFolderPreference, dteLastModified, sourcePictureFullPath);
					}
				}

				return img;
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}
			catch (SqlException ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		public static Image LoadImageFromDB(string keyId, ImageFormat format, ImageTypes type, string remoteServer, string DirectoryPath,
			bool overrideLocalFolderPreference, DateTime dteLastModified, string pictureFullPath)
		{

			//executes stored procedure 'common_retrieve_image_p' that will retrieve the picture from the database

			string METHOD_NAME = "LoadImageFromDB";
			try
			{
				Image img;

				DataSet ds = new DataSet();
				// The remote call is run on a pool thread and waited on with Result, which blocks
				// the caller until the service answers.
				ds = System.Threading.Tasks.Task.Run(() => { return RemoteDataAccessServiceWrapper.GetData("common_retrieve_image_p",false,keyId,(int)type,(int)format); }).Result;

				// An empty result gives a null image; callers must handle null rather than expect
				// an exception.
				if(ds.Tables[0].Rows.Count == 0)
				{
					img = null;
				}
				else
				{
					// The image bytes are taken from the first column of the first row only.
					byte[] bytes = (byte[])ds.Tables[0].Rows[0][0];
					MemoryStream strmImage = new System.IO.MemoryStream(bytes);

					img = Image.FromStream(strmImage);  

					if(!overrideLocalFolderPreference)
					{
						// The decoded image is written to the cache path so the next load within
						// the cutoff can read it from disk.
						img.Save(pictureFullPath);
					}
				}

				return img;
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}
			catch (SqlException ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

        public static Image LoadImageFromByteArray(byte[] imageArray)
        {
            string METHOD_NAME = "LoadImageFromByteArray";
            try
            {
                // The image is decoded from a stream that stays open, because the returned Image
                // depends on that stream's data.
                MemoryStream strmImage = new System.IO.MemoryStream(imageArray);
                Image img = Image.FromStream(strmImage);

                return img;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

		public static bool SaveImage(Image image, string keyId, ImageFormat format, ImageTypes type, string remoteServer, 
			string DirectoryPath, Size imageSize, bool alsoSaveLocal, string clientID, string instanceID,
			out int imageID)
		{
			string METHOD_NAME = "SaveImage";
			bool returnStatus = true;
			try
			{
				imageID = 0;
				string directoryName = "";
				string sourcePictureFullPath = "";
				//create the source picture url and also target picture url
				directoryName = DirectoryPath;
				// Same cache naming rule as LoadImage: folder +
				// clientID_instanceID_typeNumber_keyId.format.
				sourcePictureFullPath = directoryName + clientID + "_" + instanceID + "_" + 
					((int)type).ToString() + "_" + keyId.ToString() + "." + format.ToString();

				//make sure the source folder exsit.

				if(DirectoryPath == null)
				{
					directoryName = "";
					alsoSaveLocal = false;
				}

				// Without local saving the upload goes ahead even if the folder is missing; with
				// local saving a missing folder makes the method return false with nothing
				// uploaded.
				if(Directory.Exists(directoryName) || alsoSaveLocal == false)
				{
					Bitmap btmap = new Bitmap(image);

					//Create a delegate to the callback method.
					Image.GetThumbnailImageAbort myCallback = new Image.GetThumbnailImageAbort(fakeCallBack);
				
					//need to resize it.

					Image thumbImage;

					// Small, Normal and any unlisted type are resized to imageSize; only Original
					// keeps the image as given.
					switch(type)
					{
						case ImageTypes.Small:
						case ImageTypes.Normal: //resize it to passed in image size
							thumbImage = btmap.GetThumbnailImage(imageSize.Width, imageSize.Height, myCallback, IntPtr.Zero);
							break;
						case ImageTypes.Original: //do not resize it. use the same image
							thumbImage = image;
							break;
						default:
							thumbImage = btmap.GetThumbnailImage(imageSize.Width, imageSize.Height, myCallback, IntPtr.Zero);
							break;
					}

					MemoryStream strmImage;

					strmImage = new System.IO.MemoryStream();

					System.Drawing.Imaging.ImageFormat imgFormat;
					//  Jpeg, Gif, Tiff, Bmp, Png
					//default to JPEG file
					imgFormat = System.Drawing.Imaging.ImageFormat.Jpeg;

					// Any format value not listed keeps the JPEG default set above.
					switch(format)
					{
						case ImageFormat.Jpeg:
							imgFormat = System.Drawing.Imaging.ImageFormat.Jpeg;
							break;
						case ImageFormat.Gif:
							imgFormat = System.Drawing.Imaging.ImageFormat.Gif;
							break;
						case ImageFormat.Tiff:
							imgFormat = System.Drawing.Imaging.ImageFormat.Tiff;
							break;
						case ImageFormat.Bmp:
							imgFormat = System.Drawing.Imaging.ImageFormat.Bmp;
							break;
						case ImageFormat.Png:
							imgFormat = System.Drawing.Imaging.ImageFormat.Png;
							break;
					}

					thumbImage.Save(strmImage, imgFormat);

					if (alsoSaveLocal)
					{
						//save the sub-image
						thumbImage.Save(sourcePictureFullPath, imgFormat);
					}

					//convert the image to bytestream so that it could be saved in Database
					byte[] arrayImage;
					// ToArray returns only the bytes written, and imageFileSize is their count.
					arrayImage = strmImage.ToArray();
					long imageFileSize = arrayImage.Length;

					int idValue = 0;

                    var _outputParameterValues = System.Threading.Tasks.Task.Run(() => { return RemoteDataAccessServiceWrapper.GetOutputParameterValues("common_save_image_p", keyId, (int)type, (int)format, imageFileSize, arrayImage, idValue); }).Result;
					// The new row's id is read back from the procedure's @imageID output
					// parameter.
					imageID = Convert.ToInt32(_outputParameterValues["@imageID"].Value);
				}
				else
				{
					returnStatus = false;
				}

				return returnStatus;
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}
			catch (SqlException ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		public static bool SaveImage(Image image, string keyId, ImageFormat format, ImageTypes type, string remoteServer, 
			string DirectoryPath, Size imageSize, bool alsoSaveLocal, string clientID, string instanceID)
		{
			/*
		bool alsoSaveLocal -- if set to true then this method will save the image on disk, 
		as well as to the database which means that all sub images are saved on disk, with file extension format and name
		clientID_instanceID_imageType_keyID.format
			 **/

			string METHOD_NAME = "SaveImage";
			try
			{
				bool returnStatus = true;
				string directoryName = "";
				string sourcePictureFullPath = "";
				//create the source picture url and also target picture url
				directoryName = DirectoryPath;
				sourcePictureFullPath = directoryName + clientID + "_" + instanceID + "_" + 
					((int)type).ToString() + "_" + keyId.ToString() + "." + format.ToString();

				//make sure the source folder exsit.

				if(DirectoryPath == null)
				{
					directoryName = "";
					alsoSaveLocal = false;
				}

				if(Directory.Exists(directoryName) || alsoSaveLocal == false)
				{
					Bitmap btmap = new Bitmap(image);

					//Create a delegate to the callback method.
					Image.GetThumbnailImageAbort myCallback = new Image.GetThumbnailImageAbort(fakeCallBack);
				
					//need to resize it.

					Image thumbImage;

					switch(type)
					{
						case ImageTypes.Small:
						case ImageTypes.Normal: //resize it to passed in image size
							thumbImage = btmap.GetThumbnailImage(imageSize.Width, imageSize.Height, myCallback, IntPtr.Zero);
							break;
						// Unlike the overload with imageID, this one also leaves Large images at
						// full size.
						case ImageTypes.Large:
						case ImageTypes.Original: //do not resize it. use the same image
							thumbImage = image;
							break;
						default:
							thumbImage = btmap.GetThumbnailImage(imageSize.Width, imageSize.Height, myCallback, IntPtr.Zero);
							break;
					}

					MemoryStream strmImage;

					strmImage = new System.IO.MemoryStream();

					System.Drawing.Imaging.ImageFormat imgFormat;
					//  Jpeg, Gif, Tiff, Bmp, Png
					//default to JPEG file
					imgFormat = System.Drawing.Imaging.ImageFormat.Jpeg;

					switch(format)
					{
						case ImageFormat.Jpeg:
							imgFormat = System.Drawing.Imaging.ImageFormat.Jpeg;
							break;
						case ImageFormat.Gif:
							imgFormat = System.Drawing.Imaging.ImageFormat.Gif;
							break;
						case ImageFormat.Tiff:
							imgFormat = System.Drawing.Imaging.ImageFormat.Tiff;
							break;
						case ImageFormat.Bmp:
							imgFormat = System.Drawing.Imaging.ImageFormat.Bmp;
							break;
						case ImageFormat.Png:
							imgFormat = System.Drawing.Imaging.ImageFormat.Png;
							break;
					}

					thumbImage.Save(strmImage, imgFormat);

					if (alsoSaveLocal)
					{
						//save the sub-image
						thumbImage.Save(sourcePictureFullPath, imgFormat);
					}

					//convert the image to bytestream so that it could be saved in Database
					byte[] arrayImage;
					arrayImage = strmImage.ToArray();
					long imageFileSize = arrayImage.Length;

					int imageID = 0;

                    // The returned output values are discarded, so the caller never learns the
                    // saved image id.
                    _ = System.Threading.Tasks.Task.Run(() => { return RemoteDataAccessServiceWrapper.GetOutputParameterValues("common_save_image_p", keyId, (int)type, (int)format, imageFileSize, arrayImage, imageID); }).Result;
					strmImage.Close();
				}
				else
				{
					returnStatus = false;
				}

				return returnStatus;
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}
			catch (SqlException ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		/// <summary>
		/// The image is always resized to imageSize before encoding, whatever its type.
		/// </summary>
		public static byte[] ConvertImageToByte(Image image, ImageFormat format, Size imageSize)
		{

			//converts an image into a byte array

			string METHOD_NAME = "ConvertImageToByte";
			try
			{
				Bitmap btmap = new Bitmap(image);

				//Create a delegate to the callback method.
				Image.GetThumbnailImageAbort myCallback = new Image.GetThumbnailImageAbort(fakeCallBack);
				
				//need to resize it.

				Image thumbImage = btmap.GetThumbnailImage(imageSize.Width, imageSize.Height, myCallback, IntPtr.Zero);

				MemoryStream strmImage;

				strmImage = new System.IO.MemoryStream();

				System.Drawing.Imaging.ImageFormat imgFormat;
				//  Jpeg, Gif, Tiff, Bmp, Png
				//default to JPEG file
				imgFormat = System.Drawing.Imaging.ImageFormat.Jpeg;			

				switch(format)
				{
					case ImageFormat.Jpeg:
						imgFormat = System.Drawing.Imaging.ImageFormat.Jpeg;
						break;
					case ImageFormat.Gif:
						imgFormat = System.Drawing.Imaging.ImageFormat.Gif;
						break;
					case ImageFormat.Tiff:
						imgFormat = System.Drawing.Imaging.ImageFormat.Tiff;
						break;
					case ImageFormat.Bmp:
						imgFormat = System.Drawing.Imaging.ImageFormat.Bmp;
						break;
					case ImageFormat.Png:
						imgFormat = System.Drawing.Imaging.ImageFormat.Png;
						break;
				}

				thumbImage.Save(strmImage, imgFormat);

				//convert the image to bytestream so that it could be saved in Database
				byte[] arrayImage;
				// ToArray returns only the bytes of the encoded image.
				arrayImage = strmImage.ToArray();
				strmImage.Close();

				return arrayImage;
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}
			catch (SqlException ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}
	
		/// <summary>
		/// dummy Delegate function for image save function
		/// </summary>
		/// <returns> </returns>
		private static bool fakeCallBack()
		{
			return false;
		}


		/// <summary>
		/// Crops an image to a specified width and height
		/// </summary>
		/// <param name="imgPhoto">The image to crop</param>
		/// <param name="Width">The width of the cropped image</param>
		/// <param name="Height">The height of the cropped image</param>
		/// <param name="Anchor">The anchor co-ordinates of the crop</param>
		/// <returns>The cropped image</returns>
		public static Image cropImage(Image imgPhoto, int Width, int Height, AnchorPosition Anchor)
		{
			string METHOD_NAME = "cropImage";
			try
			{
				int sourceWidth = imgPhoto.Width;
				int sourceHeight = imgPhoto.Height;
				int sourceX = 0;
				int sourceY = 0;
				int destX = 0;
				int destY = 0;

				float nPercent = 0;
				float nPercentW = 0;
				float nPercentH = 0;

				// Both scale factors are computed and the larger one is used, so the scaled image
				// covers the whole target and the overflow is cut off. For example 400x200 into
				// 100x100 gives W 0.25 and H 0.5; H is used, the drawn size is 200x100 and centred
				// destX is -50.
				nPercentW = ((float)Width / (float)sourceWidth);
				nPercentH = ((float)Height / (float)sourceHeight);

				// When height is the smaller factor, scaling follows width and only the vertical
				// anchor (Top, Bottom or centre) applies; otherwise only Left, Right or centre
				// applies.
				if (nPercentH < nPercentW)
				{
					nPercent = nPercentW;
					switch (Anchor)
					{
                    case AnchorPosition.Top:
							destY = 0;
							break;
						case AnchorPosition.Bottom:
							destY = (int)
							(Height - (sourceHeight * nPercent));
							break;
						default:
							destY = (int)((Height -    (sourceHeight * nPercent))/2);
							break;
					}
				}
				else
				{
					nPercent = nPercentH;
					switch (Anchor)
					{
                        case AnchorPosition.Left:
                            destX = 0;
							break;
						case AnchorPosition.Right:
							destX = (int)
							(Width - (sourceWidth * nPercent));
							break;
						default:
							destX = (int)((Width - (sourceWidth * nPercent))/2 );
							break;
					}
				}

				int destWidth = (int)(sourceWidth * nPercent);
				int destHeight = (int)(sourceHeight * nPercent);

				// The target bitmap is 24 bits per pixel, so any transparency in the source is
				// lost.
				Bitmap bmPhoto = new Bitmap(Width, Height, 
					PixelFormat.Format24bppRgb);
				// The source resolution is copied so the cropped image keeps the same physical
				// size per pixel.
				bmPhoto.SetResolution(imgPhoto.HorizontalResolution, 
					imgPhoto.VerticalResolution);

				Graphics grPhoto = Graphics.FromImage(bmPhoto);
				grPhoto.InterpolationMode = 
					System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

				grPhoto.DrawImage(imgPhoto, 
					new Rectangle(destX,destY,destWidth,destHeight),
					new Rectangle(sourceX,sourceY,sourceWidth,sourceHeight),
					GraphicsUnit.Pixel);

				grPhoto.Dispose();
				return bmPhoto;
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}
			catch (SqlException ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}
	}
}
