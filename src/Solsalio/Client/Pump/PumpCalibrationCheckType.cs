/*
 * Enumerates the two pump calibration check kinds, daily pour and dosing.
 */
using Solsalio.Common;
using System.IO.Ports;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;

namespace Solsalio.Client.Pump
{
    public enum PumpCalibrationCheckType
    {
        enuDailyPour = 0,
        enuDosing = 1
    }
}
