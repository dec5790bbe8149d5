// Stand-in for the Griaule GrFingerX ActiveX control interop (AxGrFingerXLib), written from the
// project's caller (Tortara.Framework.Common BiometricIdentificationForm, which only places it on the form). A
// fingerprint reader is a device: this plain stand-in hosts no ActiveX control and finds no
// reader; it keeps the designer's saved control state and shows an empty area.
using System.ComponentModel;
using System.Windows.Forms;

namespace AxGrFingerXLib
{
    public class AxGrFingerXCtrl : Control, ISupportInitialize
    {
        /// <summary>The ActiveX control's saved state, as the designer sets it; kept, not used.</summary>
        public AxHost.State OcxState { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
