// Stand-in for Keyoti's RapidSpell library, written from the project's callers (the framework's
// SdiChildDoc and BaseNewEmailForm, Tortara.Framework.Forms): the coupler that makes the dialog and the as-you-type
// checker work together: the dialog checks with the as-you-type checker's engine (so words added
// or ignored in one count in the other), and the boxes are checked again when a dialog check ends.
using System;
using System.ComponentModel;

namespace Keyoti.RapidSpell
{
    public class RapidSpellAYTDialogCoupler : Component
    {
        private RapidSpellAsYouType asYouType;
        private RapidSpellDialog dialog;

        public RapidSpellAsYouType RapidSpellAsYouType
        {
            get { return asYouType; }
            set
            {
                Uncouple();
                asYouType = value;
                Couple();
            }
        }

        public RapidSpellDialog RapidSpellDialog
        {
            get { return dialog; }
            set
            {
                Uncouple();
                dialog = value;
                Couple();
            }
        }

        private void Couple()
        {
            if (asYouType == null || dialog == null)
                return;
            dialog.UseChecker(asYouType.Checker);
            dialog.Finished += Dialog_Finished;
        }

        private void Uncouple()
        {
            if (dialog != null)
                dialog.Finished -= Dialog_Finished;
        }

        private void Dialog_Finished(object sender, EventArgs e)
        {
            asYouType?.RecheckAll();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Uncouple();
            base.Dispose(disposing);
        }
    }
}
