/*
 * Builds a child document form whose constructor lays out its designer controls, placing one group
 * box inside pnlMain.
 */
using Solsalio.Common;
using Solsalio.Integration;
using Solsalio.Integration.Forms;

namespace Solsalio.Client
{
    public partial class ClientPaymentProfile : MethCenteredSDIChildDoc
    {
        /// <summary>
        /// InitializeComponent suspends layout, adds the group box, then resumes layout without
        /// forcing an immediate relayout.
        /// </summary>
        public ClientPaymentProfile()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
    }
}
