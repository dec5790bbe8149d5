/*
 * Links a drug screen id with a flag telling whether its acceptable status was overridden by a
 * user; it holds data only.
 */
namespace Tortara.Framework.WebAPI.Shared.DrugScreen.DrugScreens
{
    public class DrugScreenAcceptableStatus
    {
        #region Constructor.
        /// <summary>
        /// Constructor
        /// </summary>
        public DrugScreenAcceptableStatus()
        {
        }
        #endregion Constructor.

        #region Properties

        public int DrugScreenId { get; set; }

        public bool AcceptableStatusOverriddenByUser { get; set; }

        #endregion
    }
}
