using System.Windows.Forms;

namespace Solsalio.Client
{
    /// <summary>
    /// The signing helpers the screens call through this form's name (inside Solsalio.Client the
    /// name DigitalSigning is this form): voiding and generating an object's signatures
    /// (Tortara.Framework.Common.DigitalSigning does the work), the chart tree's images
    /// (Solsalio.Common.Forms.DigitalSigning) and the signature state codes the signing image
    /// lists are keyed by ("-5" blank, "-1" dash, "0" unsigned, "4" red dash).
    /// </summary>
    public partial class DigitalSigning
    {
        /// <summary>A row's signed state on screens that sign on save (GuestDoseSchedule).</summary>
        public enum enumSignNowOrDont
        {
            NoSignature = -5,
            PendingVoid = 4
        }

        /// <summary>An object's signed state (IsSigned).</summary>
        public enum SignatureStates
        {
            SignatureNotSupported = -5,
            Voided = -1,
            NotSigned = 0
        }

        /// <summary>Signed object types by the screen the signature is given on.</summary>
        public enum SignatureDataFormLocation
        {
            CounselingTxPlan = (int)Tortara.Framework.WebAPI.Shared.SignatureObjectTypes.TreatmentPlan
        }

        public static void VoidSignatures(string server, int signatureId, int objectTypeId, int objectSubtypeId, int objectKeyId, int userId)
        {
            Tortara.Framework.Common.DigitalSigning.VoidSignatures(server, signatureId, objectTypeId, objectSubtypeId, objectKeyId, userId);
        }

        public static void VoidSignatures(string server, int signatureId, int objectTypeId, int objectSubtypeId, int objectKeyId, int userId, bool generate)
        {
            Tortara.Framework.Common.DigitalSigning.VoidSignatures(server, signatureId, objectTypeId, objectSubtypeId, objectKeyId, userId, generate);
        }

        public static void GenerateSignatures(string server, int objectTypeId, int objectSubtypeId, int objectKeyId)
        {
            Tortara.Framework.Common.DigitalSigning.GenerateSignatures(server, objectTypeId, objectSubtypeId, objectKeyId);
        }

        public static ImageList CreateTreeViewImageListForChart()
        {
            return Solsalio.Common.Forms.DigitalSigning.CreateTreeViewImageListForChart();
        }
    }
}
