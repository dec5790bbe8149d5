/*
 * Crop behaviour: normal (0) or constrained (1).
 */
namespace Tortara.Framework.WebAPI.Shared.Images
{
    public enum CropMode
    {
        normal = 0,
        constrained = 1
    }
}
