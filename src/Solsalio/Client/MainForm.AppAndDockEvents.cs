/*
 * Tracks whether another copy of the program is running, reports unhandled exceptions before
 * exiting, and keeps the main window's toolbar, menu and patient selector in step with the docked
 * document that is active. The exception handlers are static; they format the error, show it in
 * two message boxes and end the process. The docking-manager handlers share state on the form:
 * activeDoc, previousDoc, icon, CurrentPatientID and ActivePatientID. Both active-document
 * handlers read and write these fields, so the order in which they run affects patient syncing.
 * Every handler follows one error pattern: a TortaraException gets this frame pushed onto its call
 * stack, and any other exception is wrapped in a new TortaraException.
 */
using System;
using System.Security.Principal;
using System.Resources;
using System.Diagnostics;
using Microsoft.Data.SqlClient;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Linq;
using ActiproSoftware.DockableWindow;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Xceed.Editors.Windows.Forms;
using Xceed.SmartUI;
using Xceed.SmartUI.Controls;
using Xceed.SmartUI.Controls.Print;
using Xceed.SmartUI.Controls.Visual.Lines;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.Report;
using Tortara.Framework.Report.Rendering;
using Tortara.Framework.Resource;
using Solsalio.Common;
using Tortara.Framework.Biometrics;
using Solsalio.Common.Forms;
using Tortara.Framework.WebAPI.Core.Shared;
using O2S.Components.PDFView4NET;
using Tortara.Framework.Scanning;
using Tortara.Framework.WebAPI.SignalR.Shared;
using Solsalio.Integration;
using Tortara.Identity.Client;
using Tortara.Framework.WebAPI.Authentication.Shared.Interfaces;
using System.Windows.Media;

namespace Solsalio.Client {
    public partial class MainForm : SdiForm, System.Windows.Forms.IMessageFilter, IReloginProvider {
        /// <summary>
        /// Gets the processes that share this process's name and returns true if any of them, other
        /// than this one, has the same main window title. The initial true is always replaced on
        /// success, and any failure is rethrown, so the default value is never returned.
        /// </summary>
        public static bool DoesInstanceExist() {
            const string METHOD_NAME = "DoesInstanceExist()";
            var result = true;

            try {
                var currentProcess = Process.GetCurrentProcess();
                var processes = Process.GetProcessesByName(currentProcess.ProcessName);
                // Comparing Id excludes the calling process itself, and comparing the title
                // narrows the match to copies that show the same window caption.
                result = processes.Any(x => x.Id != currentProcess.Id && x.MainWindowTitle == currentProcess.MainWindowTitle);
            } catch (TortaraException e) {
                e.CallStack.Push(CLASS_NAME, METHOD_NAME);
                // A bare throw rethrows the same TortaraException with its call stack extended, so
                // the original trace is kept.
                throw;
            } catch (SqlException ex) {
                // The SqlException branch and the general Exception branch wrap the error in
                // exactly the same way.
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            } catch (Exception ex) {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }

            return result;
        }
        /// <summary>
        /// Matches UnhandledExceptionEventHandler; ExceptionObject is typed as object because it
        /// need not be an Exception, so it is passed on untyped.
        /// </summary>
        private static void OnUnhandledException(object sender, UnhandledExceptionEventArgs e) {
            HandleUnhandledException(e.ExceptionObject);
        }

        /// <summary>
        /// Matches ThreadExceptionEventHandler, which carries a typed Exception for errors raised
        /// on a Windows Forms UI thread.
        /// </summary>
        private static void OnGuiUnhandedException(object sender, ThreadExceptionEventArgs e) {
            HandleUnhandledException(e.Exception);
        }

        /// <summary>
        /// Builds a text report, shows a fixed notice followed by the report, then calls
        /// Environment.Exit(1), which does not return, so nothing runs after it.
        /// </summary>
        private static void HandleUnhandledException(Object o) {
            Exception oAsException = o as Exception;

            // Now print out the exception
            StringBuilder sb = new StringBuilder();

            // For a real Exception the report holds its type, message and full ToString text; any
            // other object gets only its type and ToString, because it has no Message.
            if (oAsException != null) {
                sb.AppendFormat("Exception = {0}{1}", oAsException.GetType(), Environment.NewLine);
                sb.AppendFormat("Message = {0}{1}{1}", oAsException.Message, Environment.NewLine);
                sb.AppendFormat("FullText = {0}{1}", oAsException.ToString(), Environment.NewLine);
            } else {
                sb.AppendFormat("Exception = {0}{1}{1}", o.GetType(), Environment.NewLine);
                sb.AppendFormat("FullText = {0}{1}", o.ToString(), Environment.NewLine);
            }

            // show a message with the exception details
            MessageBox.Show("An unhandled exception occurred and the application is shutting down.", "Tortara System Error");
            MessageBox.Show(sb.ToString());

            // exit the application
            Environment.Exit(1);
        }

        /// <summary>
        /// Rebuilds the lock and search controls from the newly active child, reconciles the
        /// patient selection between the combo and the form, then optionally audits the access. The
        /// child is cast to SdiChildDoc without a check, so a child of another type raises
        /// InvalidCastException, which the general catch shows to the user.
        /// </summary>
        protected virtual void ActiveDocChangedListener(object sender, System.EventArgs e) {
            const string METHOD_NAME = "ActiveDocChangedListener";

            try {
                SdiChildDoc thisActiveDoc = null;
                ISolsalioForm frm = null;

                if (dwManager.ActiveDocument != null) {

                    // activeDoc is copied before it is overwritten, so previousDoc holds the
                    // document that was active before this change.
                    previousDoc = activeDoc;
                    thisActiveDoc = (SdiChildDoc)dwManager.ActiveDocument.Child;
                    activeDoc = thisActiveDoc;

                    // Only documents whose full type name starts with "Solsalio" are treated as
                    // ISolsalioForm; others leave frm null and skip patient syncing below.
                    if (dwManager.ActiveDocument.Child.GetType().ToString().IndexOf("Solsalio") == 0)
                        frm = (ISolsalioForm)dwManager.ActiveDocument.Child;

                    toolmnuAddFavorite.Enabled = true;

                    // Lockable forms have three states. An unlockable form shows the open-lock
                    // icon and disables the search tools. An unlocked form can be locked and keeps
                    // searching enabled. A form that is locked but not unlockable has its lock
                    // command disabled. A non-lockable form always has its lock command disabled,
                    // and its search tools follow IsLocked.
                    if (thisActiveDoc.IsLockableForm) {
                        if (thisActiveDoc.IsUnlockable) {
                            icon = ResourceManagement.GetIcon("lock_open");
                            toolmnuLockUnlockScreen.Image = icon.ToBitmap();
                            toolmnuLockUnlockScreen.Enabled = true;
                            mnuLockUnlockScreen.Enabled = true;
                            mnuLockUnlockScreen.Text = "Unlock Screen";
                            toolPatientSearch.Enabled = false;
                            toolRefreshList.Enabled = false;
                            toolSearchBy.Enabled = false;
                        } else {
                            if (!thisActiveDoc.IsLocked) {
                                icon = ResourceManagement.GetIcon("_lock");
                                toolmnuLockUnlockScreen.Image = icon.ToBitmap();
                                toolmnuLockUnlockScreen.Enabled = true;
                                mnuLockUnlockScreen.Enabled = true;
                                mnuLockUnlockScreen.Text = "Lock Screen";
                                toolPatientSearch.Enabled = true;
                                toolRefreshList.Enabled = true;
                                toolSearchBy.Enabled = true;
                            } else {
                                icon = ResourceManagement.GetIcon("_lock");
                                toolmnuLockUnlockScreen.Image = icon.ToBitmap();
                                toolmnuLockUnlockScreen.Enabled = false;
                                mnuLockUnlockScreen.Enabled = false;
                                mnuLockUnlockScreen.Text = "Lock Screen";
                                toolPatientSearch.Enabled = true;
                                toolRefreshList.Enabled = true;
                                toolSearchBy.Enabled = true;
                            }
                        }
                    } else {
                        icon = ResourceManagement.GetIcon("_lock");
                        toolmnuLockUnlockScreen.Image = icon.ToBitmap();
                        toolmnuLockUnlockScreen.Text = "";
                        toolmnuLockUnlockScreen.Enabled = false;
                        mnuLockUnlockScreen.Enabled = false;
                        mnuLockUnlockScreen.Text = "Lock Screen";
                        if (thisActiveDoc.IsLocked) {
                            toolPatientSearch.Enabled = false;
                            toolRefreshList.Enabled = false;
                            toolSearchBy.Enabled = false;
                        } else {
                            toolPatientSearch.Enabled = true;
                            toolRefreshList.Enabled = true;
                            toolSearchBy.Enabled = true;
                        }
                    }
                    // Only for a form of type ISolsalioForm. When the form is unlocked: if it has
                    // just been unlocked, WasLocked is cleared once and the combo follows the
                    // form's patient. Otherwise, with CurrentPatientID 5 and ActivePatientID 8,
                    // the combo is set to 8 first; CurrentPatientID is then read after that
                    // assignment and copied into ActivePatientID and the form.
                    if (frm != null) {
                        if (!thisActiveDoc.IsLocked) {
                            if (thisActiveDoc.WasLocked) {
                                thisActiveDoc.WasLocked = false;
                                cboPatientSearch.ComboBox.SelectedValue = frm.PatientID;
                            } else if (CurrentPatientID != ActivePatientID && ActivePatientID != 0) {
                                cboPatientSearch.ComboBox.SelectedValue = ActivePatientID;
                                ActivePatientID = CurrentPatientID;
                                frm.PatientID = CurrentPatientID;
                            } else {
                                frm.PatientID = CurrentPatientID;
                            }

                            cboPatientSearch.Enabled = true;
                        } else {

                            // A locked form keeps its own patient. If it has none yet (0), it
                            // takes the combo's value; Convert.ToInt32 of a null SelectedValue
                            // gives 0. Otherwise the combo is set to the form's patient, and it is
                            // then disabled so the selection cannot change while the form is
                            // locked.
                            if (frm.PatientID == 0)
                                frm.PatientID = Convert.ToInt32(cboPatientSearch.ComboBox.SelectedValue);
                            else cboPatientSearch.ComboBox.SelectedValue = frm.PatientID;

                            cboPatientSearch.Enabled = false;
                        }

                    }

                    // Biometric identification is offered only on unlocked documents, and only
                    // when the settings enable it. The type checks are exact, so a subclass of
                    // PrintPreview or ReportForm does not match.
                    if (thisActiveDoc.IsLocked) {
                        mnuBioIdentify.Enabled = false;

                        if (thisActiveDoc.GetType() == typeof(Tortara.Framework.Report.PrintPreview)) {
                            cboPatientSearch.Enabled = false;
                        }
                    } else {
                        mnuBioIdentify.Enabled = ClientSettings.UsesBiometrics;
                    }

                    //if it's the ReportForm show patient selection
                    if (thisActiveDoc.GetType() == typeof(Tortara.Framework.Report.ReportForm)) {
                        cboPatientSearch.Enabled = true;
                    }

                } else {
                    activeDoc = null;
                    toolmnuAddFavorite.Enabled = false;
                }

                // Auditing needs the preference to be set, a positive patient ID and an active
                // document, so the branch with no document never audits.
                if (appObject.Preferences.GetBoolPreference("AuditPatientAccess")) {
                    if (CurrentPatientID > 0 && activeDoc != null) {
                        Solsalio.Common.Common.AuditPatientAccess(Server, CurrentPatientID, appObject.UserID, appObject.MachineName, 1, activeDoc.SecurityObjectID);
                    }
                }

            } catch (TortaraException ne) {
                // Errors are shown here and not rethrown, so the code that raised the event never
                // receives them.
                ne.CallStack.Push("Main", METHOD_NAME);
                Error.Show(ne);
            } catch (SqlException se) {
                Error.Show(new TortaraException(string.Empty, "Main", METHOD_NAME, se));
            } catch (Exception ex) {
                Error.Show(new TortaraException(string.Empty, "Main", METHOD_NAME, ex));
            }
        }
        private void dwManager_LayoutLoaded(
          object sender,
          EventArgs e) {
        }
        /// <summary>
        /// Supplies the control to host in a tool window, chosen by the window's key. Any key that
        /// is not recognised gets a label that names the key, so the window is never left without a
        /// control for an unknown key.
        /// </summary>
        private void dwManager_GetToolWindowChild(
          object sender,
          DWGetChildEventArgs e) {
            const string METHOD_NAME = "dwManager_GetToolWindowChild()";

            try {
                // Get the key of the tool window to which a child control needs to be provided
                string key = e.Key;
                // For "Navigation" the handler returns without setting e.Control.
                if (key == "Navigation") {
                    return;
                } else if (key == "Favorites") {
                    e.Control =
                      (System.Windows.Forms.Control)favoritesWindowControl;
                    return;
                } else {
                    System.Windows.Forms.Label label1 =
                      new System.Windows.Forms.Label();
                    label1.BackColor = System.Drawing.SystemColors.Window;
                    label1.ForeColor = System.Drawing.SystemColors.WindowText;
                    label1.Text = "No child control found for tool window '" + e.Key + "'.";
                    e.Control = (System.Windows.Forms.Control)label1;
                }

            } catch (TortaraException ne) {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ne);
            } catch (SqlException se) {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, se));
            } catch (Exception ex) {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }
        /// <summary>
        /// When a document becomes active while no new form is loading, it is refreshed only if it
        /// reports NeedsRefreshing. If a document is active but IsLoadingNewForm is true, nothing
        /// happens.
        /// </summary>
        private void dwManager_ActiveDocumentChanged(
          object sender,
          EventArgs e) {
            const string METHOD_NAME = "dwManager_ActiveDocumentChanged()";

            try {
                if (dwManager.ActiveDocument != null && IsLoadingNewForm == false) {
                    SdiChildDoc thisActiveDoc = (SdiChildDoc)dwManager.ActiveDocument.Child;

                    if (thisActiveDoc.NeedsRefreshing) {
                        thisActiveDoc.RefreshScreen();
                    }
                } else if (dwManager.ActiveDocument == null) {
                    icon = ResourceManagement.GetIcon("_lock");
                    toolmnuLockUnlockScreen.Image = icon.ToBitmap();
                    toolmnuLockUnlockScreen.Text = "";
                    toolmnuLockUnlockScreen.Enabled = false;
                    mnuLockUnlockScreen.Enabled = false;
                    mnuLockUnlockScreen.Text = "Lock Screen";
                    cboPatientSearch.Enabled = true;
                    ActivePatientID = CurrentPatientID;
                }
            } catch (TortaraException ne) {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ne);
            } catch (SqlException se) {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, se));
            } catch (Exception ex) {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }

        }
        private void mnuTestPatient2_Click(object sender, SmartItemClickEventArgs e) {
            // The value ShowDoc returns replaces activeDoc; the current patient ID is passed as a
            // string.
            activeDoc = ShowDoc("Solsalio.Client.SampleNewEditForm", "Sample Inherited Edit Form", CurrentPatientID.ToString(), null, false, "0");

        }

    }
}
