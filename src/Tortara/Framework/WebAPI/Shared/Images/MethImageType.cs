/*
 * Purpose of a stored image, numbered 1 to 7, from patient photos and signatures to drug screen
 * sample barcodes.
 */
namespace Tortara.Framework.WebAPI.Shared.Images
{
    public enum MethImageType
    {
        patientPhoto = 1,
        dosingSignatures = 2,
        reportScreenShots = 3,
        employeeSignature = 4,
        ElectronicSignature = 5,
        DrugScreenSampleBarcode = 6,
        DrugScreenSampleBarcodeRotated = 7
    }
}
