/*
 * Lists four gradient directions plus a None value for controls to choose from.
 */
namespace Tortara.Framework.Controls
{
    #region "LinearGradientMode"
    public enum LinearGradientMode
    {
        Horizontal,
        Vertical,
        ForwardDiagonal,
        BackwardDiagonal,
        None
    }
    #endregion
}
