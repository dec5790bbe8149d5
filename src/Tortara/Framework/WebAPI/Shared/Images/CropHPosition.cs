/*
 * Horizontal anchor for cropping an image: left, center or right.
 */
namespace Tortara.Framework.WebAPI.Shared.Images
{
    public enum CropHPosition
    {
        left = 0,
        center = 1,
        right = 2
    }
}
