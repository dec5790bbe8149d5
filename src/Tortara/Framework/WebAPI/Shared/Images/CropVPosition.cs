/*
 * Vertical anchor for cropping an image: top, center or bottom.
 */
namespace Tortara.Framework.WebAPI.Shared.Images
{
    public enum CropVPosition
    {
        top = 0,
        center = 1,
        bottom = 2
    }
}
