/*
 * Image file formats numbered 1 to 5: JPEG, GIF, TIFF, BMP and PNG.
 */
namespace Tortara.Framework.WebAPI.Shared.Images
{
    public enum MethImageFormat
    {
        jpg = 1,
        gif = 2,
        tif = 3,
        bmp = 4,
        png = 5
    }
}
