/*
 * Routes clicks from the main window's task pane, toolbar buttons and drop-down menus to the
 * screen or action that the clicked item names. MenuHandler_Click first reads a
 * semicolon-separated tag and a menu key from the sender, based on its exact type, and normalizes
 * task-pane tags. Tags starting with "H-" show upsell help. Other tags are logged to telemetry and
 * then dispatched in this order: to a property grid for menus with a property root, to a hosted
 * cloud page for tags carrying a page ID, and otherwise through a large switch on the menu key.
 * Several cases create helper objects on first use and keep them in form fields for later clicks.
 * Patient access may be audited afterwards, and the finally block always clears the loading flag
 * and the wait cursor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Forms;

using ActiproSoftware.DockableWindow;
using ActiproSoftware.UIStudio.ThemedTreeView;
using ActiproSoftware.UIStudio.ThemedTreeViewLite;

using AuthorizeNet.Environment;

using Janus.Windows.GridEX;

using Solsalio.Client.UtilClasses;
using Solsalio.Common;
using Solsalio.Common.Forms;
using Solsalio.Integration;
using Solsalio.Integration.ASAM_Continuum;


using Microsoft.ApplicationInsights.DataContracts;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Data.SqlClient;

using Tortara.Framework.Azure.TelemetryTracking;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.Report;
using Tortara.Framework.WebAPI.Accounting.Shared;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Authentication.Shared.Interfaces;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Pharmacy;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Pharmacy.Prescriptions;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Users;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared.PDMP;
using Tortara.Framework.WebAPI.Pharmacy.Shared.PDMP.DrFirst;
using Tortara.Framework.WebAPI.SignalR.Shared;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Shared.Classes.Users;
using Tortara.Framework.WebAPI.Shared.TortaraCloud;
using Tortara.Framework.WPF;

using O2S.Components.PDFView4NET;

using PureComponents.NicePanel;

using Telerik.WinControls;
using Telerik.WinControls.UI;

using Xceed.SmartUI.Controls.ExplorerTaskPane;
using Xceed.SmartUI.Controls.Messaging;

using static Solsalio.Common.MethEnumerators;
using static Solsalio.Integration.TortaraCloudIntegrationHelper;
using static Tortara.Framework.Forms.Preferences;
using static Tortara.Framework.WebAPI.Shared.CommonEnumerators;

using Application = System.Windows.Forms.Application;
using Image = System.Drawing.Image;
using MenuItem = Tortara.Framework.Common.Forms.MenuItem;
using App = Tortara.Framework.Common.Forms.App;
using Task = System.Threading.Tasks.Task;
using MessageBox = System.Windows.Forms.MessageBox;
using WinFormsMouseEventHandler = System.Windows.Forms.MouseEventHandler;
using WinFormsPanel = System.Windows.Forms.Panel;
using WinFormsTreeView = System.Windows.Forms.TreeView;
using WinFormsTreeViewEventHandler = System.Windows.Forms.TreeViewEventHandler;

namespace Solsalio.Client
{
	public partial class MainForm : Tortara.Framework.Forms.SdiForm, IMessageFilter,  IReloginProvider
	{
		// Event to handle Main Form Menu Click Events
		public override void MenuHandler_Click(object sender, EventArgs e)
		{
			// The error handlers at the end pass this name together with CLASS_NAME, so a reported
			// exception identifies this method.
			string methodName = "MenuHandler_Click()";
			// Both values stay empty unless one of the four recognized sender types fills them. An
			// empty class name leads to the "Menu KEY property not set" message at the end.
			string strMenuClassName = "";
			string strMenuKey = "";

			try
			{
				// Only task-pane clicks assign args. For every other sender it stays null, so
				// cases that read it must handle null: mnuBroadcastAlerts uses ?. and
				// mnuBillingEligibility checks it first.
				SdiFormMenuClickedEventArgs args = null;

				// Each branch compares types with exact GetType() equality, so a subclass of one
				// of these controls matches no branch and leaves the tag empty.
				if (sender.GetType() == typeof(SmartExplorerTaskPane))
				{
					// Main Tab Menu Click
					args = (SdiFormMenuClickedEventArgs)e;
					
					// Tag layout, as split further down: assembly;class;menu ID;flag, optionally
					// followed by a cloud page ID as a fifth segment. Task-pane tags may also
					// begin with a GUID segment.
					string mnuTag = args.Item.Tag.ToString();

					//If there are 4 or more semi-colons, this is a Tortara Cloud menu item added since we added guid to front of string
					string[] splitTemp = mnuTag.Split(';');
					Guid temp;
					int characterPosition;

					//Check to see if we have a guid in the tag, if so chop it off
					if (Regex.Matches(mnuTag, @";").Count >= 4 && Guid.TryParse(splitTemp[0], out temp))
					{
						// The substring starts one character past the first ';', so both the GUID
						// and its separator are dropped.
						characterPosition = mnuTag.IndexOf(';');
						characterPosition++;
						mnuTag = mnuTag.Substring(characterPosition, mnuTag.Length - characterPosition);
					}
					else
					{
						//otherwise check if this is a Tortara cloud menu item
						var NetCloudMenuMatch = NetCloudhelper.TortaraCloudPageInfos.Where(pi=> pi.CommonMenuID == int.Parse(splitTemp[2])).SingleOrDefault();

						// The lookup above parses segment [2] with int.Parse, so a non-numeric
						// menu ID throws. SingleOrDefault throws if two pages share the menu ID;
						// the general catch reports either error. When one page matches, its ID is
						// appended as a fifth segment. For example, "Asm;Cls;12;False" becomes
						// "Asm;Cls;12;False;7", which sends the click to the cloud-page branch.
						if (NetCloudMenuMatch != null)
						{
							//this is a Tortara menu item, append extra data onto the tag to increase tag length
							mnuTag += string.Format(";{0}", NetCloudMenuMatch.ID);
						}
					}


					// From here on the normalized tag is handled exactly like tags from the other
					// sender types.
					strMenuClassName = mnuTag;
					strMenuKey = args.Item.Key.ToString();

					// When the item's Key is empty, the key falls back to AccessibleDescription,
					// and only if AccessibleName is non-empty. Otherwise the key stays empty, and
					// the key switch below reaches its default case.
					if (strMenuKey.Length == 0)
					{
						if (args.Item.AccessibleName.Length > 0)
						{
							strMenuKey = args.Item.AccessibleDescription;
						}
					}
				}
				else
				if (sender.GetType() == typeof(ToolStripMenuItem))
				{
					// Drop Down Menu Click
					ToolStripMenuItem tsmiMenuItem = (ToolStripMenuItem)sender;
					// Toolbar and drop-down senders supply their key through AccessibleName
					// instead of a Key property. Tag.ToString() throws if the Tag is null; the
					// general catch reports that.
					strMenuClassName = tsmiMenuItem.Tag.ToString();
					strMenuKey = tsmiMenuItem.AccessibleName;
				}
				else
				if (sender.GetType() == typeof(NToolStripButton))
				{
					// Main Tab Menu Click
					NToolStripButton tsiClickedButton = (NToolStripButton)sender;
					strMenuClassName = tsiClickedButton.Tag.ToString();
					strMenuKey = tsiClickedButton.AccessibleName;
				}
				else
				if (sender.GetType() == typeof(ToolStripSplitButton))
				{
					// Drop Down Menu Click
					ToolStripSplitButton tsiClickedButton = (ToolStripSplitButton)sender;
					strMenuClassName = tsiClickedButton.Tag.ToString();
					strMenuKey = tsiClickedButton.AccessibleName;
				}

				// The finally block clears this flag again, so it cannot stay set when opening a
				// screen throws.
				IsLoadingNewForm = true; //try to turn off return value messages that aren't needed

				if (strMenuClassName != "")
				{
					// Segments are read by position: [0] assembly or form name, [1] caption, [2]
					// menu or security ID, [3] a flag parsed with Convert.ToBoolean, and [4] an
					// optional cloud page ID. A tag with fewer than three segments throws
					// IndexOutOfRangeException at the dictionary adds in the default arm.
					string[] strArgs = strMenuClassName.ToString().Split(';'); //Assembly;ClassName;MenuID;Solo

					// The finally block restores the default cursor on every path, including
					// exceptions.
					this.Cursor = Cursors.WaitCursor;

					switch (strArgs[0])
					{
						// The pattern case matches any first segment beginning with "H-". These
						// help tags skip telemetry, dispatch and the patient-access audit.
						case var _ when strArgs[0].StartsWith("H-"):

							ShowUpsellItemHelp(strArgs);

							break;
						default:
							// One dictionary instance is built here and extended later. The
							// property-root branch passes the same instance to its second
							// telemetry call, so that event carries all of these keys plus the
							// root ID.
							var properties = new Dictionary<string, string>();
							properties.Add("MenuName", strMenuKey);
							properties.Add("Assembly", strArgs[0]);
							properties.Add("MenuCaption", strArgs[1]);
							properties.Add("SecurityObjectID", strArgs[2]);
							var isCloudPageTag = false;

							// Only a tag with five or more segments counts as a cloud page. A
							// GUID-prefixed task-pane tag with exactly four semicolons has four
							// segments after stripping, so it goes to the key switch instead.
							if (strArgs.Length >= 5) //send in CloudPageID if it was sent in the Tags
							{
								isCloudPageTag = true;
								properties.Add("CloudPageID", strArgs[4]);
							}

					
							// This menu item, looked up by key, is reused later for its property
							// root ID, caption, resource name and the audit record's ID.
							MenuItem menu = appObject.MenuItemCollection[strMenuKey, appObject.MenuItemCollection];

							// A key taken from AccessibleName can be null, so the telemetry
							// payload falls back to an empty string.
							var methodPayLoad = strMenuKey ?? "";
							AzureTelemetryTracker.TrackTelemetryEvent
							(TelemetryTrackingEventType.Method, methodPayLoad, properties);

							//page profiles use commonMenuItems for menu persistence
							if (menu.CommonpropertyRootID > 0)
							{
								// Menus with a property root take precedence over cloud tags and
								// the key switch. They log a second telemetry event and open the
								// generic property grid, passing the root ID and the menu caption.
								properties.Add("CommonpropertyRootID", menu.CommonpropertyRootID.ToString());

								//call AzureTelemetryTracker one more time to track information about whether menu item was CommonproperyRootID
								AzureTelemetryTracker.TrackTelemetryEvent
								(TelemetryTrackingEventType.Method, methodPayLoad, properties);


								//launch menu item using classic method
								activeDoc = ShowDoc("Solsalio.Client.GenericPropertyGrid", menu.MenuCaption, CurrentPatientID.ToString(), strArgs[2], false, menu.CommonpropertyRootID);

							}
							else if (isCloudPageTag  == true)
							{
								//Pass URI and URLType to TortaraCloudWebView2 to handle

								if(NetCloudhelper == null) //create instance
								{
									// The helper is created on demand and stored in the field, so
									// later clicks reuse the same instance.
									NetCloudhelper = new TortaraCloudIntegrationHelper(appObject);
								}
								// The page is found by the ID carried in segment [4].
								// Convert.ToInt32 requires that segment to be numeric.
								var cloudPageInfo = NetCloudhelper.TortaraCloudPageInfos.Where(pg => pg.ID == Convert.ToInt32(properties["CloudPageID"])).SingleOrDefault();

								// Default parameter values are filled in before the URI is built
								// from the page's name and parameters. The page info is passed by
								// ref, so the method may replace the instance.
								MapCloudPageParameterDefaultValues(ref cloudPageInfo);


								// The WebView2 host receives the built URI and the cloud iframe
								// URL type, and also takes the page info itself as its last
								// argument.
								activeDoc = ShowDoc("Tortara.Framework.Forms.GenericWebView2Host", properties["MenuCaption"], CurrentPatientID.ToString(), strArgs[2],
								Convert.ToBoolean(strArgs[3]), NetCloudhelper.BuildTortaraCloudPageURI(cloudPageInfo.Name, cloudPageInfo.PageParameters), GenericWebView2Host.urlType.TortaraCloudIframe, false, false, false, false, cloudPageInfo);

							}
							else //drop down into standard code
							{
								// All remaining clicks dispatch on the menu key. A key with no
								// case falls to the default, which opens the form named by segment
								// [0] with the caption in segment [1].
								switch (strMenuKey)
								{

									//------------------------------------------
									//	Patient Client
									//------------------------------------------
									case "mnuDailyDosingLog":

										// The log opens modally with no arguments, and activeDoc
										// is left unchanged.
										DailyDosingLogPopup dailyDosingLogPopUp = new DailyDosingLogPopup();
										dailyDosingLogPopUp.ShowDialog();
										break;

									case "mnuBalanceJournal":
										// Cases without an explicit patient check, such as this
										// one, pass CurrentPatientID through unchanged, even when
										// it is 0.
										activeDoc = ShowDoc(strArgs[0], "Balance Journal", CurrentPatientID.ToString(), strArgs[2], Convert.ToBoolean(strArgs[3]), CurrentPatientID, BalanceTypes.enuPatient);
										break;

									case "mnuPatientProfile":

										activeDoc = ShowDoc(strArgs[0], strArgs[1], CurrentPatientID.ToString(), strArgs[2], Convert.ToBoolean(strArgs[3]), CurrentPatientID.ToString());

										break;

									case "mnuMediCalBilling":
										activeDoc = ShowDoc("Solsalio.Client.MediCalBilling", "MediCal Billing", CurrentPatientID.ToString(), strArgs[2], Convert.ToBoolean(strArgs[3]));
										break;

									case "mnuRemoveFavorite":
										RemoveFavorites_Click();
										break;

									case "mnuReviewTracking":
										activeDoc = ShowDoc("Solsalio.Client.ReviewTracking", "Review Tracking", CurrentPatientID.ToString(), strArgs[2], false, CurrentPatientID);
										break;

									//------------------------------------------
									//	Patient Client - Data
									//------------------------------------------

									case "mnuEmergencyDosingRecord":
										// The trailing "2" is forwarded to the opened form as is.
										activeDoc = ShowDoc(strArgs[0], "Emergency Dosing Record", CurrentPatientID.ToString(), strArgs[2], Convert.ToBoolean(strArgs[3]), "2");
										break;

									case "mnuMasterPatientProblems":
										activeDoc = ShowDoc(strArgs[0], "Master Problem List", CurrentPatientID.ToString(), strArgs[2], Convert.ToBoolean(strArgs[3]), CurrentPatientID);
										break;

									case "mnuRandomScheduledEvents":
										RandomizeScheduledEvent objRangeRecord = new RandomizeScheduledEvent();
										// The randomizer takes this form as its owner and the
										// logged-in user's ID, and does not update activeDoc.
										objRangeRecord.Display(this, appObject.UserID);
										break;

									case "mnuTitrateDetoxTemplates":
										activeDoc = ShowDoc("Solsalio.Client.TitrateDetox", "Titrate/Detox Order Templates", CurrentPatientID.ToString(), strArgs[2], false, "Template");

										break;

									case "mnuBasicDosingChargeInfo":
										activeDoc = ShowDoc("Solsalio.Client.BillingBasicChargeInfo", "Basic Dosing Charge Information", CurrentPatientID.ToString(), strArgs[2], Convert.ToBoolean(strArgs[3]));
										break;

									case "mnuCheckInNotification":
										ClientCheckInNotificationSetup objCheckInNotification = new ClientCheckInNotificationSetup();
										// pass in form so new form can take the same icon
										objCheckInNotification.Display(this);
										break;

									case "mnuBloodAlcoholHistory":
										activeDoc = ShowDoc(strArgs[0], "Breath/Blood Alcohol History", CurrentPatientID.ToString(), strArgs[2], Convert.ToBoolean(strArgs[3]), CurrentPatientID);

										break;

									case "mnuSolsalioScreenHelp":
										ShowScreenHelp(activeDoc, strArgs);
										break;

									case "mnuRequiredKioskPhotos":
										RequiredPhotosSelection objRequiredPhotos = new RequiredPhotosSelection();
										objRequiredPhotos.Display("Required Kiosk Photos", this);
										break;


									case "mnuScanIDCard":

										// The inner break leaves this case immediately, so no
										// dialog opens without a selected patient.
										if (CurrentPatientID <= 0)
										{
											MessageBox.Show("Please select a patient before clicking this menu item.", "Please Select a Patient");
											break;
										}

										// The using block disposes the dialog once ShowDialog
										// returns, because a form shown modally is only hidden,
										// not disposed, when it closes.
										using (var idForm = new ScanIDCards(this))
										{						
											idForm.ShowDialog();
										}
										break;

									case "mnuIntakeInfo":
										if (CurrentPatientID <= 0) 
										{
											MessageBox.Show("Please select a patient before launching this screen.");
										}
										else
										{
											//show intake info
											IntakePopup objForm1 = new IntakePopup(this, Convert.ToInt32(strArgs[2]));
											// Segment [2] must be numeric here; otherwise
											// Convert.ToInt32 throws before the popup is created.
											objForm1.ShowDialog();
										}
										break;

									case "mnuEmailSetup":
										EmailSetupForm objEmailSetupForm = new EmailSetupForm();
										objEmailSetupForm.Display(base.Server, appObject.UserID);
										break;

									case "mnuSpellCheck":
										SpellCheck_Click();
										break;

									case "mnuGroupNotes":
										activeDoc = ShowDoc("Solsalio.Client.GroupNote", "Group Notes", CurrentPatientID.ToString(), strArgs[2], false, null, null, null, false);
										break;

									case "mnuDoctorNote":
										activeDoc = ShowDoc("Solsalio.Client.CaseNotesAdvanced", "Doctor Notes", CurrentPatientID.ToString(), strArgs[2], false, CurrentPatientID, CaseNoteLoadMode.enuDoctorsNote);
										break;

									case "mnuApprovedEmailList":
										using (var List = new TaskSchedulerExternalEmail(this, Convert.ToInt32(strArgs[2])))
										{
											List.ShowDialog();
										}
										break;

									case "mnuOrderMesgApproval":
										var objOrderApprovalMessages = new OrderApprovalMessage();
										// Arguments are passed as a positional object array, so
										// their order must match what Display reads.
										objOrderApprovalMessages.Display(new object[]{0,OrderScreenTypes.JustATitrateOrder,this
											});
										break;

									//------------------------------------------
									//	Help Drop Down Menu
									//------------------------------------------
									case "mnuClientConfigurationSettings":
										// Opens the client's own .config file from the startup
										// folder in Notepad for manual editing.
										System.Diagnostics.Process.Start("notepad.exe", Application.StartupPath + "\\Solsalio.Client.exe.config");
										break;

									//------------------------------------------
									//	Preferences Drop Down Menu
									//------------------------------------------
									case "mnuHideShowStatusBar":

										// The caption is set to the state the bar will have after
										// the toggle. If the bar is visible, the text becomes
										// "Show Status Bar" and the bar is then hidden.
										if (StatusBar.Visible)
											mnuHideShowStatusBar.Text = "Show Status Bar";
										else
											mnuHideShowStatusBar.Text = "Hide Status Bar";

										StatusBar.Visible = !StatusBar.Visible;

										break;

									case "mnuHideShowToolbar":

										// This follows the same pattern as the status bar: the
										// caption is chosen before the toolbar's visibility flips.
										if (tbToolStip.Visible)
											mnuHideShowToolbar.Text = "Show ToolBar";
										else
											mnuHideShowToolbar.Text = "Hide ToolBar";

										tbToolStip.Visible = !tbToolStip.Visible;

										break;

									case "mnuHideShowNavigation":

										// Both tool windows must exist, because IndexOf returns -1
										// for a missing name and the indexer then throws. If
										// either window is visible, both are hidden. Only when
										// both are hidden does LoadDockableWindows run, instead of
										// calling Show on each window.
										if (dwManager.ToolWindows[dwManager.ToolWindows.IndexOf("Favorites")].Visible || dwManager.ToolWindows[dwManager.ToolWindows.IndexOf("WebLinks")].Visible)
										{
											dwManager.ToolWindows[dwManager.ToolWindows.IndexOf("Favorites")].Hide();
											dwManager.ToolWindows[dwManager.ToolWindows.IndexOf("WebLinks")].Hide();
											mnuHideShowNavigation.Text = "Show Navigation";
										}
										else
										{
											LoadDockableWindows();
											mnuHideShowNavigation.Text = "Hide Navigation";
										}

										break;

									case "mnuReconcileBalances":
										// ShowDialogDoc opens the screen modally, and its result
										// is not stored in activeDoc.
										ShowDialogDoc("Solsalio.Client.ReconcileBalance", "Reconcile Balances", 98, false, 0, 0, CurrentPatientID);
										break;

									case "mnuRandomDrugScreens":
										RandomDrugScreens objRandomDrugScreens = new RandomDrugScreens();
										objRandomDrugScreens.Display(this, appObject.UserID);
										break;

									//------------------------------------------
									//	Admin Client - Data
									//------------------------------------------
									case "mnuPatientGracePeriod":

										// The checks run in order: first a selected patient, then
										// an active one. Only an active, selected patient reaches
										// the dialog.
										if (CurrentPatientID <= 0)
										{
											MessageBox.Show("You must select a patient.", "No Patient Selected", MessageBoxButtons.OK);
										}
										else if (isInactive)
										{
											MessageBox.Show("Grace Periods only apply to active patients.  Please select an active patient or activate the current patient.", "Inactive Patient", MessageBoxButtons.OK);
										}
										else
										{
											ShowDialogDoc("Solsalio.Client.PatientGracePeriod", "Grace Period", 156, false, 0, 0, CurrentPatientID);
										}
										break;

									case "mnuClinicInformation":
										activeDoc = ShowDoc("Solsalio.Client.ClinicInformation", "Site Information", CurrentPatientID.ToString(), strArgs[2], Convert.ToBoolean(strArgs[3]));
										break;

									case "mnuEmployeeProfile":
										// The main form is passed in, so the profile screen can
										// call back into it.
										activeDoc = ShowDoc("Solsalio.Client.EmployeeProfile", "Employee Profile", CurrentPatientID.ToString(), strArgs[2], Convert.ToBoolean(strArgs[3]), false, false, this);
										break;

									case "mnuBarcodeScanTest":
										BarcodeScanTest objBarcodeScanTest = new BarcodeScanTest();
										objBarcodeScanTest.Display(base.Server);
										break;

									case "mnuDocumentManager":
										activeDoc = ShowDoc("Solsalio.Client.DocumentManager", "Document Manager", CurrentPatientID.ToString(), strArgs[2], Convert.ToBoolean(strArgs[3]), CurrentPatientID.ToString());
										break;

									case "mnuBroadcastAlerts":
										// Screen parameters exist only for task-pane clicks;
										// otherwise null is passed. The viewer is disposed
										// explicitly after its modal session ends.
										BroadcastAlertViewer objBroadcastAlertViewer = new BroadcastAlertViewer(this, args?.ScreenParameters) { StartPosition = FormStartPosition.CenterParent };
										objBroadcastAlertViewer.ShowDialog();
										objBroadcastAlertViewer.Dispose();
										break;

									case "mnuLockUnlockScreen":
										Lock_Click();
										break;

									case "mnuPumpSetup":
										// The setup form opens in setup mode and is disposed as
										// soon as Display returns.
										PumpSetup objPumpSetup = new PumpSetup(this, UtilClasses.Pump.PumpSetupFormMode.enuPumpSetup);
										objPumpSetup.Display();
										objPumpSetup.Dispose();
										break;

									//------------------------------------------
									//	Site (Admin) - Client (Billing)
									//------------------------------------------

									case "mnuBillingEligibility":
										string[] screenParams = null;

										if (args != null)
										{
											screenParams = args.ScreenParameters;
										}

										// This case calls base.ShowDoc directly and does not
										// update activeDoc.
										base.ShowDoc("Solsalio.Client.BillingEligibility", "Billing Eligibility", CurrentPatientID.ToString(), strArgs[2], false, screenParams);
										break;

									case "mnuBillingGenerator":
										activeDoc = ShowDoc("Solsalio.Client.BillingClaimsMgmt", "Claims Generator", CurrentPatientID.ToString(), strArgs[2], Convert.ToBoolean(strArgs[3]));
										break;

									case "mnuPDMPCheck":
										Uri destUri = null;

										// The preference holds an integer that is cast to
										// PDMPProviders. A value matching none of the four cases
										// does nothing.
										switch ((PDMPProviders)Convert.ToInt32(appObject.Preferences.GetPreference("PDMP_CHECK")))
										{
											case PDMPProviders.None:
												MessageBox.Show("The PDMP Provider is not selected. Select your PDMP provider from Main Preferences\\EHR Integration\\General", "PDMP Provider Not Selected", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
												break;

											case PDMPProviders.Logicoy:
												// Both a patient ID and a display ID are required,
												// because the display ID appears in the tab title.
												if (CurrentPatientID > 0 && !String.IsNullOrWhiteSpace(CurrentDisplayID))
												{
													// Task.Run(...).Result blocks the UI thread until
													// the service call finishes. A failed call surfaces
													// as an AggregateException, which the general
													// handler below reports.
													if (Task.Run(() => PDMPChecksServiceWrapper.PDMPIsActive()).Result)
													{
														// The returned URI is passed to the web control as a
														// one-element string array holding its AbsoluteUri.
														destUri = Task.Run(() => PDMPChecksServiceWrapper.GetLogicoyPDMPUri(CurrentPatientID, appObject.UserID)).Result;

														ShowDoc("Tortara.Framework.Forms.FrameworkWebControl2", "PDMP Check (Patient " + CurrentDisplayID + ")", null, "0", false, new string[] { destUri.AbsoluteUri });
													}
													else
													{
														MessageBox.Show("Logicoy is currently configured as the PDMP Provider but the Logicoy PDMP Check is not currently configured.  For more information about PDMP Checks, call Solsalio Support at (555) 555-0100 .", "Logicoy PDMP Check Not Setup", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
													}
												}
												else
												{
													MessageBox.Show("You must select a patient before running a PDMP Check.", "Not Allowed!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
												}
												break;

											case PDMPProviders.DrFirst:
												if (CurrentPatientID > 0 && !String.IsNullOrWhiteSpace(CurrentDisplayID))
												{
													if (Task.Run(() => PDMPChecksServiceWrapper.DrFirstPDMPIsActive()).Result)
													{
														// Past the active check, the logged-in user must
														// also be a provider before any patient data is
														// requested.
														if (Task.Run(() => PDMPChecksServiceWrapper.CurrentUserIsProvider(appObject.UserID)).Result)
														{
															PDMPResponse response = Task.Run(() => PDMPChecksServiceWrapper.GetDrFirstPDMPResponse(CurrentPatientID, appObject.UserID)).Result;

															// Only the first record is displayed. A null or
															// empty record list shows the response's status
															// message instead.
															if (response.pdmpRecordList != null && response.pdmpRecordList.Count > 0)
															{
																switch (response.pdmpRecordList[0].contentType)
																{
																	case "text/html":

																		// HTML records arrive Base64-encoded and are decoded
																		// as UTF-8. The page content is then paired with an
																		// "HTML" marker, unlike the URI-only arrays in the
																		// other branches.
																		string webPageContent = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(response.pdmpRecordList[0].data));

																		ShowDoc("Tortara.Framework.Forms.FrameworkWebControl2", "PDMP Check (Patient " + CurrentDisplayID + ")", null, "0", false, new string[] { webPageContent, "HTML" });
																		break;

																	case "application/json":
																	// A null content type is handled the same as JSON:
																	// ConvertJsonToHtml turns the whole response into a
																	// page.
																	case null:

																		string webPageLiteral = ConvertJsonToHtml(response);

																		ShowDoc("Tortara.Framework.Forms.FrameworkWebControl2", "PDMP Check (Patient " + CurrentDisplayID + ")", null, "0", false, new string[] { webPageLiteral, "HTML" });
																		break;

																	default:
																		// Any other content type opens nothing, and the
																		// message shows the type that was received.
																		MessageBox.Show("Unknown PDMP Response type: Expected either text/html or application/json Received:" + response.pdmpRecordList[0].contentType, "Unknown Response Type");
																		break;
																}
															}
															else
															{
																MessageBox.Show("The Dr. First PDMP Check failed or no response was received.  MESSAGE:  " + response.status.message);
															}
														}
														else
														{
															MessageBox.Show("Your user login is not setup as a rendering provider with an NPI number.  This functionality is only available to providers.");
														}
													}
													else
													{
														MessageBox.Show("Dr. First is currently configured as the PDMP Provider but the Dr. First PDMP Check is not currently configured.  For more information about PDMP Checks, call Solsalio Support at (555) 555-0100 .", "Dr. First PDMP Check Not Setup", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
													}
												}
												else
												{
													MessageBox.Show("You must select a patient before running a PDMP Check.", "Not Allowed!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
												}
												break;

											case PDMPProviders.NonIntegrated:
												destUri = Task.Run(() => PDMPChecksServiceWrapper.GetNonIntegratedPDMPUri()).Result;

												// The URI opens only if it starts with "http" and
												// does not contain "localhost". Any other value gets
												// the not-configured message.
												if (destUri.AbsoluteUri.StartsWith("http") && !destUri.AbsoluteUri.Contains("localhost"))
												{
													ShowDoc("Tortara.Framework.Forms.FrameworkWebControl", "PDMP Check (General Info)", null, "0", false, new string[] { destUri.AbsoluteUri });
												}
												else
												{
													MessageBox.Show("For more information about PDMP Checks, call Solsalio Support at (555) 555-0100 .", "PDMP Checks is not configured", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
												}
												break;
										}

										// This break ends the PDMP case; the breaks above only
										// leave the inner provider switch.
										break;

									//OpenPM Requirement
									case "mnuOpenPMDashboard":
									case "mnuOpenPMPatientList":
									case "mnuOpenPMCharges":
									case "mnuOpenPMClaims":
										// Four keys share this path, and the menu item's
										// ResourceName selects the target page. If the
										// user-mapping check fails, the case exits without opening
										// anything.
										if(!Tortara.Framework.Common.Forms.CommonMethods.CheckOpenPMUserMapped(base.Server ,appObject.UserID, 
											Convert.ToInt32(EHRSystemTypes.OpenEMR), true))
										{
											break;
										}

										// The manager is created on first use and kept in the
										// field for later clicks.
										if (openPMMgr == null)
											openPMMgr = new OpenPMMgmt(base.Server, appObject.Preferences);

										// The URL is built from the user, the EHR system type, the
										// menu's ResourceName and the current patient's display
										// ID.
										string openPMURL = openPMMgr.GetOpenPMURL(appObject.UserID, 
											Convert.ToInt32(EHRSystemTypes.OpenEMR), menu.ResourceName, CurrentDisplayID);

										activeDoc = ShowDoc("Tortara.Framework.Forms.GenericWebView2Host", menu.MenuCaption, CurrentPatientID.ToString(), strArgs[2]
											, Convert.ToBoolean(strArgs[3]), openPMURL, GenericWebView2Host.urlType.OpenPMRedirect);

										break;

									case "mnuASAMPatientList":

										// The preference value is used unchanged, so
										// "SingleSignOn/" is appended directly after whatever it
										// ends with.
										string baseUrl = appObject.Preferences.GetPreference("ASAMUrl") + "SingleSignOn/";

										// The call blocks until the profile returns. Its display
										// ID and email fill the SSO model, and the remaining
										// fields come from preferences.
										var userResult = Task.Run(() => UserProfileServiceWrapper.GetSolsalioUserProfile(appObject.UserID)).Result;
										
										var contentModel = new Solsalio.Integration.ASAM_Continuum.Models.UserModel();
										contentModel.EhrId = appObject.Preferences.GetPreference("ASAMEhrId");
										contentModel.OrganizationId = appObject.Preferences.GetPreference("OrganizationID");
										contentModel.UserId = appObject.UserID.ToString();
										contentModel.ApiKey = appObject.Preferences.GetPreference("ASAMApiKey");
										contentModel.Username = userResult.DisplayID; 
										contentModel.Email = userResult.EmailAddress;

										// The patient GUID is looked up for the current client.
										// Guid.Empty means none is available, and the warning is
										// shown instead of the page.
										var token = ASAMHelper.GetPatientGuid(appObject.currentClientID);
										if (token != Guid.Empty)
										{
											var responses = ASAMHelper.ASAMSSOContentGenerator(contentModel, token);

											// The base URL and the generated SSO content go to the
											// view as an object array. A fixed ID string is used
											// here rather than segment [2].
											activeDoc = ShowDoc("Solsalio.Client.ASAMWebView2", "ASAM Continuum", $"{CurrentPatientID}", "1248", true, false, true, new object[] { baseUrl, responses});
										}
										else
											MessageBox.Show("Patient ASAM ID missing. Please ensure a patient is selected and data is pushed to ASAM", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
										break;
									case "mnuAssessmentWizard":
										// TrimEnd('/') leaves exactly one slash before
										// "assessmentwizard", whether or not the preference ends
										// with '/'. The token is URL-encoded so it can sit in the
										// query string.
										string wizardUrl = $"{appObject.Preferences.GetPreference("AssessmentsURl").TrimEnd('/')}/assessmentwizard?token={MasterAuthTokenSingleton.Instance.GetUrlEncodedAuthToken()}";
										activeDoc = ShowDoc("Solsalio.Client.AssessmentWebHost", "Assessment Wizard", CurrentPatientID.ToString(), strArgs[2], false, wizardUrl);
										break;
									case "mnuLabelPreferences":
										LabelPreferences objLabelPreferences = new LabelPreferences(base.Server);
										objLabelPreferences.Display(this);

										// After the preferences dialog closes, focus is returned
										// to the main form.
										this.Activate();

										break;

									case "mnuCaseLoadTransfer":
										CaseLoadTransfer caseLoadTransferFrom = new CaseLoadTransfer();
										caseLoadTransferFrom.Display(this);
										break;

									//------------------------------------------
									//	Help Drop Down Menu
									//------------------------------------------
									case "mnuPrintersandFaxes":

										string systemPath = "control.exe";
										string controlPanelMenuOption = "printers";

										// Starts the Windows Control Panel with the "printers"
										// argument, which opens its printers page.
										Process.Start(systemPath, controlPanelMenuOption);

										break;

									case "mnuDosingHistory":
										activeDoc = ShowDoc("Solsalio.Client.DosingHistory", "Dosing History", CurrentPatientID.ToString(), strArgs[2], Convert.ToBoolean(strArgs[3]), CurrentPatientID.ToString());
										break;

									case "mnuPreferences":
										ShowDialogDoc("Tortara.Framework.Forms.Preferences", "Preferences", 60, false, 0, 0);
										break;

									//------------------------------------------
									//	Favorites
									//------------------------------------------

									case "mnuAddFavorite":
										Favorites_Click();
										break;
									case "mnuBioIdentify":
										BioIdentify();
										break;

									case "mnuUndoPayment":
										// Segment [2] is converted to an int for the dialog ID,
										// and 1.ToString() passes the string "1".
										ShowDialogDoc("Solsalio.Client.UndoPayment", "Undo Accounting Transactions", Convert.ToInt32(strArgs[2]), false, 0, 0, CurrentPatientID.ToString(), 1.ToString());
										break;

									case "mnuUserTracking":

										activeDoc = ShowDoc("Solsalio.Client.UserTracking", "User Tracking", CurrentPatientID.ToString(), strArgs[2], Convert.ToBoolean(strArgs[3]), CurrentPatientID.ToString());
										break;

									case "mnuCheckMailBox":

										activeDoc = ShowDoc("Solsalio.Client.Email", "Email", CurrentPatientID.ToString(), strArgs[2], Convert.ToBoolean(strArgs[3]), appObject.UserID.ToString());
										break;

									case "mnuOrderHistory":
										activeDoc = ShowDoc("Solsalio.Client.OrderHistory", "Order History", CurrentPatientID.ToString(), strArgs[2], Convert.ToBoolean(strArgs[3]), CurrentPatientID.ToString());

										break;

									case "mnuTitrateDetox":
										activeDoc = ShowDoc("Solsalio.Client.TitrateDetox", "Titrate/Detox Order", CurrentPatientID.ToString(), strArgs[2], false, "TitrateDetox");

										break;

									case "mnuTimeTracking":

										activeDoc = ShowDoc("Tortara.Framework.Forms.TimeTracker", "Time Tracking", CurrentPatientID.ToString(), strArgs[2], Convert.ToBoolean(strArgs[3]));

										break;

									case "mnuAdvCaseNotes":
										activeDoc = ShowDoc("Solsalio.Client.CaseNotesAdvanced", "Case Notes", CurrentPatientID.ToString(), strArgs[2], false, CurrentPatientID, CaseNoteLoadMode.enuCaseNotes);
										break;

									case "mnuCloseAllTabs":
										CloseAllTabs();
										break;

									case "mnuOrders":
										activeDoc = ShowDoc("Solsalio.Client.Orders", "Orders", CurrentPatientID.ToString(), strArgs[2], Convert.ToBoolean(strArgs[3]), CurrentPatientID.ToString());
										break;

									case "mnuExport":
										var objExport = new AATODBillingExport(this);
										objExport.ShowDialog();
										break;


									case "mnuHolidayTakeoutEligibility":

										var objHolidayCharge = new HolidayEligibility();

										objHolidayCharge.Display(this);

										break;

									case "mnuBillingRenderingProviders":
										activeDoc = ShowDoc("Solsalio.Client.GenericPropertyGrid", "Rendering Providers", CurrentPatientID.ToString(), strArgs[2], false, 1);

										break;

									case "mnuOtherMedicationHistory":
										activeDoc = ShowDoc("Solsalio.Client.OtherMedicationHistory", "Other Medication History", CurrentPatientID.ToString(), strArgs[2], Convert.ToBoolean(strArgs[3]), CurrentPatientID.ToString());

										break;

									case "mnuRXPendingPrescriptions":

										// Each of the next four URL cases repeats the same steps.
										// It checks the user mapping with the literal 3, creates
										// the shared manager field on first use, asks the manager
										// for a URL and opens it in the WebView2 host with a
										// case-specific urlType. Because the field is shared,
										// whichever case runs first creates the manager for the
										// others.
										if(!Tortara.Framework.Common.Forms.CommonMethods.CheckDrFirstUserMapped(base.Server ,appObject.UserID, 3))
										{
											break;
										}

										if (drFirstMgr == null)
											drFirstMgr = new DrFirstMgmt(base.Server, appObject.UserID
											, appObject.SiteName, appObject.MachineName, appObject.CodeTables
											, appObject.Preferences, null);


										string url = drFirstMgr.GetPendingPrescriptionsURL();
										activeDoc = ShowDoc("Tortara.Framework.Forms.GenericWebView2Host", "DrFirst Pending Prescriptions", CurrentPatientID.ToString(), strArgs[2]
										, Convert.ToBoolean(strArgs[3]), url, GenericWebView2Host.urlType.PendingPrescriptions);
										break;

									case "mnuRXRenewalRequests":

										if(!Tortara.Framework.Common.Forms.CommonMethods.CheckDrFirstUserMapped(base.Server ,appObject.UserID, 3))
										{
											break;
										}

										if (drFirstMgr == null)
											drFirstMgr = new DrFirstMgmt(base.Server, appObject.UserID
											, appObject.SiteName, appObject.MachineName, appObject.CodeTables
											, appObject.Preferences, null);

										string renewalRequestUrl = drFirstMgr.GetRenewalRequestURL();
										activeDoc = ShowDoc("Tortara.Framework.Forms.GenericWebView2Host", "DrFirst Rx Renewal Requests", CurrentPatientID.ToString(), strArgs[2]
										, Convert.ToBoolean(strArgs[3]), renewalRequestUrl, GenericWebView2Host.urlType.RenewalRequests);
										break;

									case "mnuRXManageProblem":

										if(!Tortara.Framework.Common.Forms.CommonMethods.CheckDrFirstUserMapped(base.Server ,appObject.UserID, 3))
										{
											break;
										}

										if (drFirstMgr == null)
											drFirstMgr = new DrFirstMgmt(base.Server, appObject.UserID
											, appObject.SiteName, appObject.MachineName, appObject.CodeTables
											, appObject.Preferences, null);

										// The problem, medication and allergy URLs take
										// CurrentPatientID as a string. The pending-prescription
										// and renewal URLs take no patient.
										string manageProblemUrl = drFirstMgr.GetUrlManageProblemURL(CurrentPatientID.ToString());
										activeDoc = ShowDoc("Tortara.Framework.Forms.GenericWebView2Host", "DrFirst Manage Problems", CurrentPatientID.ToString(), strArgs[2]
										, Convert.ToBoolean(strArgs[3]), manageProblemUrl, GenericWebView2Host.urlType.ManageProblems);
										break;

									case "mnuRXEditMedications":

										if(!Tortara.Framework.Common.Forms.CommonMethods.CheckDrFirstUserMapped(base.Server ,appObject.UserID, 3))
										{
											break;
										}

										if (drFirstMgr == null)
											drFirstMgr = new DrFirstMgmt(base.Server, appObject.UserID
											, appObject.SiteName, appObject.MachineName, appObject.CodeTables
											, appObject.Preferences, null);

										string manageMedicationsUrl = drFirstMgr.GetUrlManageMedicationsURL(CurrentPatientID.ToString());
										activeDoc = ShowDoc("Tortara.Framework.Forms.GenericWebView2Host", "DrFirst Manage Medications", CurrentPatientID.ToString(), strArgs[2]
										, Convert.ToBoolean(strArgs[3]), manageMedicationsUrl, GenericWebView2Host.urlType.ManageMedications);
										break;

									case "mnuRXEditAllergies":

										if(!Tortara.Framework.Common.Forms.CommonMethods.CheckDrFirstUserMapped(base.Server ,appObject.UserID, 3))
										{
											break;
										}

										if (drFirstMgr == null)
											drFirstMgr = new DrFirstMgmt(base.Server, appObject.UserID
											, appObject.SiteName, appObject.MachineName, appObject.CodeTables
											, appObject.Preferences, null);

										string manageAllergiesUrl = drFirstMgr.GetUrlManageAllergiesURL(CurrentPatientID.ToString());
										activeDoc = ShowDoc("Tortara.Framework.Forms.GenericWebView2Host", "DrFirst Manage Allergies", CurrentPatientID.ToString(), strArgs[2]
										, Convert.ToBoolean(strArgs[3]), manageAllergiesUrl, GenericWebView2Host.urlType.ManageAllergies);
										break;

									case "mnuRXPatientSummary":
										LoadDrFirstPatientSummary(strArgs);
										break;

									case "mnuASAMAssessments":
										// The casts of null to string and true to object choose a
										// particular ShowDoc overload. The ID here is a fixed
										// string, not segment [2].
										this.activeDoc = base.ShowDoc("Solsalio.Client.ASAMAssessmentManager", "ASAM Assessment Manager", (string) null, "1249", true, (object)true);
										break;
									case "mnuSecurity":
										activeDoc = ShowDoc("Tortara.Framework.Forms.BaseSecurityForm", "Security", CurrentPatientID.ToString(), strArgs[2], Convert.ToBoolean(strArgs[3]));
										break;

									case "mnuServices":
										// Starting "services.msc" opens the Windows Services
										// console through its shell association.
										Process.Start("services.msc");
										break;

									case "mnuPayments":
										activeDoc = ShowDoc("Solsalio.Client.Payments", "Patient Payments", CurrentPatientID.ToString(), strArgs[2], Convert.ToBoolean(strArgs[3]), CurrentPatientID.ToString(), true);
										break;

									case "mnuWebLinks":
										activeDoc = ShowDoc("Solsalio.Client.WebLinks", "Web Links", CurrentPatientID.ToString(), strArgs[2], false);
										break;

									case "mnuWhatsNew":
										var helpServerUrlIndex = appObject.Preferences.GetPreference("HelpServerURL");

										// Example: a HelpServerURL of ".../help/index" is cut at
										// its last '/' to ".../help". Then "/WhatsNew.html" is
										// added with a new GUID query value, so each request's URL
										// differs, plus "#" and the running assembly's version.
										// The preference must contain a '/'; otherwise Substring
										// receives -1 and throws.
										string whatsNewUrl = $"{helpServerUrlIndex.Substring(0, helpServerUrlIndex.LastIndexOf('/'))}/WhatsNew.html?GUID={Guid.NewGuid()}" + "#" + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();

										//Check the callout preference before making the request

										if (appObject.Preferences.GetBoolPreference("DISABLE_CALLOUT_CHECKS")) //DISABLE_CALLOUT_CHECKS is setup as bool on db, so should load as bool
										{
											// The URL is already built, but with callouts disabled
											// only this message is shown.
											MessageBox.Show("Call out checks have been disabled.  Please contact your administrator.", "Callouts Disabled!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
										}
										else
										{
											activeDoc = ShowDoc("Tortara.Framework.Forms.GenericWebView2Host", "What's New", "0", "0", true, whatsNewUrl, GenericWebView2Host.urlType.WhatsNew);
										}
										break;

									//------------------------------------------
									//	TxPlans
									//------------------------------------------

									case "mnuTXPlans":
										activeDoc = ShowDoc("Solsalio.Client.TxPlans2", "Treatment Plans", CurrentPatientID.ToString(), strArgs[2], Convert.ToBoolean(strArgs[3]), TxPlanTypes.enuPatient, CurrentPatientID.ToString());
										break;

									case "mnuTxPlan2":
										activeDoc = ShowDoc("Solsalio.Client.TxPlans2", "Treatment Plans", CurrentPatientID.ToString(), strArgs[2], Convert.ToBoolean(strArgs[3]), TxPlanTypes.enuPatient, CurrentPatientID.ToString());
										break;

									case "mnuTXPlanTemplates":
										activeDoc = ShowDoc("Solsalio.Client.TxPlans2", "Treatment Plan Templates", CurrentPatientID.ToString(), strArgs[2], Convert.ToBoolean(strArgs[3]), TxPlanTypes.enuTemplate);
										break;

									//------------------------------------------
									//	Solsalio - Admin Client
									//------------------------------------------
									case "mnuSolsalioPerspective":

										break;

									case "mnuAboutUs":
										ShowDialogDoc("Solsalio.Client.AboutUs", "About Us", 0, false, 0, 0);
										break;

									case "mnuSchedulerPreferences":
										ShowDialogDoc("Solsalio.Client.SchedulerPreference", "Scheduler - Preferences", 53, false, 0, 0);
										break;

									case "mnuDisplayNotifications":
										DisplayNotifications();
										break;

									case "mnuSolsalioHome":
										// This is the same callout check as What's New: when
										// callouts are disabled, a message replaces the home page.
										if (appObject.Preferences.GetBoolPreference("DISABLE_CALLOUT_CHECKS")) //DISABLE_CALLOUT_CHECKS is setup as bool on db, so should load as bool
										{
											MessageBox.Show("Call out checks have been disabled.  Please contact your administrator.", "Callouts Disabled!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
										}
										else
										{
											activeDoc = ShowDoc("Tortara.Framework.Forms.GenericWebView2Host", "Solsalio Home", CurrentPatientID.ToString(), strArgs[2], Convert.ToBoolean(strArgs[3]), "https://www.vendor.example", GenericWebView2Host.urlType.SolsalioHome);
										}
										break;

									case "toolHome":
										// Unlike mnuSolsalioHome, this toolbar key does nothing at
										// all when callouts are disabled.
										if (!appObject.Preferences.GetBoolPreference("DISABLE_CALLOUT_CHECKS"))
										{
											activeDoc = ShowDoc("Tortara.Framework.Forms.GenericWebView2Host", "Solsalio Home", CurrentPatientID.ToString(), strArgs[2], Convert.ToBoolean(strArgs[3]), "https://www.vendor.example", GenericWebView2Host.urlType.SolsalioHome);
										}
										break;

									case "mnuExit":
										// The logout runs only when the oMPM object exists, and it
										// comes before Close so it happens while the form is still
										// open.
										if (oMPM != null)
											oMPM.Logout();

										Close();
										break;

									case "mnuPatientSearch":
										PatientSearch objPatientSearch = new PatientSearch(this);
										int intGetPatientID = 0;

										// Display returns the chosen patient ID. It is used only
										// when ButtonPressed is OK, so a cancelled search keeps
										// the current patient.
										intGetPatientID = objPatientSearch.Display();

										if (objPatientSearch.ButtonPressed == DialogResult.OK)
										{
											// The flag is set before DisplayLoadedPatient, so that
											// method sees the load as coming from a search.
											bPatientSearchLoad = true;
											DisplayLoadedPatient(intGetPatientID);
										}

										break;

									case "mnuRemoteSupport":
										// The path comes from application settings and is started
										// as a separate process.
										Process.Start(AppSettings.RemoteSupportToolLocation);
										break;

									case "mnuBillingExport":
										BillingExport objExport2 = new BillingExport(this);
										objExport2.Display(base.Server);

										break;

									case "mnuClinicDoctors":
										// Here the fixed false comes before the parsed segment [3]
										// flag, which is the reverse of most other cases.
										activeDoc = ShowDoc("Solsalio.Client.ClinicDoctors", "Site Doctors", CurrentPatientID.ToString(), strArgs[2], false, Convert.ToBoolean(strArgs[3]), null);
										break;

									case "mnuRefreshScreen":
										Refresh_Click();
										break;
									case "mnuClearImageCache":
										// Each cache folder is checked first, because
										// DirectoryInfo.Delete throws DirectoryNotFoundException
										// for a missing folder. Delete(true) removes all contents
										// recursively. A locked file raises IOException, which is
										// reported below, and any folders later in the sequence
										// are left in place.
										string imageServeCachePath = Application.StartupPath + @"\Photos\";

										if (System.IO.Directory.Exists(imageServeCachePath))
										{
											DirectoryInfo folder = new DirectoryInfo(imageServeCachePath);
											folder.Delete(true);
										}

										// The work-area folder is deleted before its parent
										// Templates folder, which is handled next.
										string workAreaCachePath = Application.StartupPath + @"\Templates\WorkArea\";

										if (System.IO.Directory.Exists(workAreaCachePath))
										{
											DirectoryInfo folder = new DirectoryInfo(workAreaCachePath);
											folder.Delete(true);
										}

										string editorCachePath = Application.StartupPath + @"\Templates\";

										if (System.IO.Directory.Exists(editorCachePath))
										{
											DirectoryInfo folder = new DirectoryInfo(editorCachePath);
											folder.Delete(true);
										}


										// This folder beside the executable holds the embedded
										// browser's data. Files that WebView2 still has open can
										// make this deletion throw.
										var webView2Folder = Application.StartupPath + @"\Solsalio.Client.exe.WebView2\";

										if (System.IO.Directory.Exists(webView2Folder))
										{
											DirectoryInfo folder = new DirectoryInfo(webView2Folder);
											folder.Delete(true);
										}


										break;
									case "mnuApplicationSync":

										activeDoc = ShowDoc("Tortara.Framework.Forms.ApplicationSync", "Application Sync", CurrentPatientID.ToString(), strArgs[2], Convert.ToBoolean(strArgs[3]));

										break;

									//------------------------------------------
									//	Data Menu
									//------------------------------------------
									case "mnuDischargeTransfer":
										activeDoc = ShowDoc("Solsalio.Client.Discharge", "Discharge / Transfer", CurrentPatientID.ToString(), strArgs[2], Convert.ToBoolean(strArgs[3]), CurrentPatientID.ToString());
										break;

									case "mnuLabelPreparation":
										activeDoc = ShowDoc("Solsalio.Client.LabelPreparation", "Label Preparation", CurrentPatientID.ToString(), strArgs[2], Convert.ToBoolean(strArgs[3]), 1);
										break;

									case "mnuTreatmentEpisodes":
										activeDoc = ShowDoc("Solsalio.Client.TreatmentEpisodes", "Treatment Episodes", CurrentPatientID.ToString(), strArgs[2], false, CurrentPatientID);

										break;

									case "mnuCaseNotes":
										activeDoc = ShowDoc("Solsalio.Client.CaseNotes", "Case Notes", CurrentPatientID.ToString(), strArgs[2], Convert.ToBoolean(strArgs[3]), CaseNoteLoadMode.enuCaseNotes);
										break;

									case "mnuNurseNote":
										activeDoc = ShowDoc("Solsalio.Client.CaseNotesAdvanced", "Nurse Notes", CurrentPatientID.ToString(), strArgs[2], false, CurrentPatientID, CaseNoteLoadMode.enuNurseNote);
										break;

									case "mnuSNAPNotes":
										activeDoc = ShowDoc("Solsalio.Client.SNAPNotes", "SNAP", CurrentPatientID.ToString(), strArgs[2], false, CurrentPatientID);
										break;

									case "mnuExceptionTracking":
										activeDoc = ShowDoc("Solsalio.Client.ExceptionTracking", "Expiration Tracking", CurrentPatientID.ToString(), strArgs[2], false, Convert.ToBoolean(strArgs[3]), null);
										break;

									case "mnuInventorySuppliers":
										activeDoc = ShowDoc("Solsalio.Client.InventorySuppliers", "Inventory Suppliers", CurrentPatientID.ToString(), strArgs[2], false, Convert.ToBoolean(strArgs[3]), null);
										break;

									case "mnuCollectingParties":
										activeDoc = ShowDoc("Solsalio.Client.CollectingParties", "Patient Collecting Parties", CurrentPatientID.ToString(), strArgs[2], false, CurrentPatientID);
										break;

									case "mnuAddresses":
										activeDoc = ShowDoc("Tortara.Framework.Forms.BaseAddress", "Address", CurrentPatientID.ToString(), strArgs[2], Convert.ToBoolean(strArgs[3]), null, 49, null, CurrentPatientID.ToString(), this);
										break;

									case "mnuComments":
										activeDoc = ShowDoc("Solsalio.Client.Comments", "Comments", CurrentPatientID.ToString(), strArgs[2], Convert.ToBoolean(strArgs[3]), CurrentPatientID.ToString(), "0");
										break;

									case "mnuPaymentInformation":
										activeDoc = ShowDoc("Solsalio.Client.PaymentInformation", "Payment Information", CurrentPatientID.ToString(), strArgs[2], Convert.ToBoolean(strArgs[3]), CurrentPatientID.ToString());

										break;

									case "mnuPaymentRateChange":
										activeDoc = ShowDoc("Solsalio.Client.PaymentRateChange", "Payment Rate Change", CurrentPatientID.ToString(), strArgs[2], false);
										break;

									case "mnuFinancialContract":
										activeDoc = ShowDoc("Solsalio.Client.FinancialContract", "Financial Contracts", CurrentPatientID.ToString(), strArgs[2], false, CurrentPatientID.ToString());
										break;
									case "mnuSiteAssessments":

										var siteCloudToken = MasterAuthTokenSingleton.Instance.GetUrlEncodedAuthToken();

										// Site assessments use fixed entity values and the user
										// ID. The patient variant below uses CurrentPatientID and
										// another entity type instead. A fresh URL-encoded token
										// is fetched on every click.
										string siteAssessmentsUrl = $"{appObject.Preferences.GetPreference("AssessmentsURl").TrimEnd('/')}/assessmentlist?entityid=1&entitytype=2&userid={appObject.UserID}&token={siteCloudToken}";
										activeDoc = ShowDoc("Solsalio.Client.AssessmentWebHost", "Site Assessments", CurrentPatientID.ToString(), strArgs[2], false, siteAssessmentsUrl);

										break;
									case "mnuPatientAssessments":

										var cloudToken = MasterAuthTokenSingleton.Instance.GetUrlEncodedAuthToken();

										string assessmentsUrl = $"{appObject.Preferences.GetPreference("AssessmentsURl").TrimEnd('/')}/assessmentlist?entityid={CurrentPatientID}&entitytype=1&userID={appObject.UserID}&token={cloudToken}";
										activeDoc = ShowDoc("Solsalio.Client.AssessmentWebHost", "Patient Assessments", CurrentPatientID.ToString(), strArgs[2], false, assessmentsUrl);
										break;

									//------------------------------------------
									//	Online Menu
									//------------------------------------------

									case "mnuCorporateDashboard":

										break;

									case "mnuSolsalioMainHelp":
										//the host must include the http or https part of the url
										string helpOnlineHost = "";

										string serverHelpPageLocation = appObject.Preferences.GetPreference("HelpMenuMainPage");

										// The help page location comes from a preference and is
										// joined to HelpServerURL under "/WebHelp/". The host must
										// already include its scheme.
										helpOnlineHost = HelpServerURL + "/WebHelp/" + serverHelpPageLocation;

										// The tab caption comes from the menu item rather than
										// from the tag.
										activeDoc = ShowDoc("Tortara.Framework.Forms.GenericWebView2Host", menu.MenuCaption, CurrentPatientID.ToString(), strArgs[2], Convert.ToBoolean(strArgs[3]), helpOnlineHost, GenericWebView2Host.urlType.SolsalioOnlineHelpMenu);

										break;

									default:
										// The default case opens the form named in the tag, with
										// the tag's caption and flag and no extra arguments.
										activeDoc = ShowDoc(strArgs[0], strArgs[1], CurrentPatientID.ToString(), strArgs[2], Convert.ToBoolean(strArgs[3]));

										break;

								}
							}

							// The audit runs after every dispatch in this arm, including cases
							// that only showed a warning, provided the AuditPatientAccess
							// preference is on and a patient is selected. It records an Opened
							// access against the menu item's ID.
							if (appObject.Preferences.GetBoolPreference("AuditPatientAccess") &&
							CurrentPatientID > 0)
							{
								Solsalio.Common.Common.AuditPatientAccess(
								base.Server,
								CurrentPatientID,
								appObject.UserID, appObject.MachineName,
								(int)PatientAccessTypes.Opened,
								menu.ID);
							}

							break;
					}
				}
				else
				{
					// This message is reached when no recognized sender type supplied a tag, or
					// when the tag was empty.
					MessageBox.Show("Error!  Menu KEY property not set correctly.");
				}
			}
			catch (TortaraException exc)
			{
				// A TortaraException already carries a call stack, so this method's frame is
				// pushed onto it and the exception is shown as is. SQL errors and all other
				// exceptions are wrapped with the class and method names instead.
				exc.CallStack.Push(CLASS_NAME , methodName );
				Tortara.Framework.Common.Error.Show(exc);
			}
			catch (SqlException exc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME , methodName , exc));
			}
			catch (Exception exc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME , methodName , exc));
			}
			finally
			{
				// The flag and cursor are reset here so they are restored after normal completion,
				// early breaks and caught exceptions alike.
				IsLoadingNewForm = false; //try to turn off return value messages that aren't needed

				Cursor = Cursors.Default;
			}
		}
	}
}
