/*
 * A small form that shows a nullable date calendar beside a button labelled "Close"; the designer
 * wires that button's click to close the form.
 */
using System;
using System.Windows.Forms;
using Janus.Windows.CalendarCombo;
using Tortara.Framework.Common;
using Tortara.Framework.Controls;

namespace Solsalio.Client
{
    public partial class TestFrm : System.Windows.Forms.Form
    {
        public TestFrm()
        {
            // Creates both controls and hooks up the button's click handler, so it must run before
            // the form is shown.
            InitializeComponent();
        }

        private void nButton1_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
