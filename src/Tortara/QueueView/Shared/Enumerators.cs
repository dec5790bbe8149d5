/*
 * Groups the shared enums; each starts at 1 and counts up by one, e.g. enuOnHold is 5, so a
 * default value of 0 matches no name.
 */
namespace Tortara.QueueView.Shared
{
    public static class Enumerators
    {
        public enum QueueStatuses { enuInLine = 1, enuAtWindow, enuDosed, enuRemoved, enuOnHold }
        public enum StatusChange { enuMovedToWindow = 1, enuMovedBackToQueue, enuPlacedOnHold, enuRemovedFromQueue, enuDosedOut }
        public enum ImageFormat { jpg = 1, gif, tif, bmp, png }
        public enum ImageTypes { patient = 1, SignatureFiles, ReportScreenShots, EmployeeSignatures, ElectronicSignatures }
    }    
}
