/*
 * Shows one patient's chart as a tree of sections and items on the left and, on the right, a tab
 * control whose first tab displays the selected item and whose optional second tab shows a
 * generated signatures PDF. Display must run first: it stores the host form, patient and date
 * range, fills the top-level sections and reads the document database preferences that later PDF
 * loads need. Selecting a section loads its items once, keeping only those the user may access.
 * Selecting an item either builds the signature page or switches on the item's renderer type id to
 * a Prepare method. Each Prepare method hides the PDF view, the browser and the user-control
 * panel, then fills and shows exactly one of them. Helper methods add their name to the error and
 * rethrow, while event handlers and async void methods report errors with Error.Show.
 */
#region References

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;

using Microsoft.Data.SqlClient;
using Microsoft.Web.WebView2.Core;

using Tortara.Framework.Common;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.DocumentManagement;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.DocumentManagement.PatientChart;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Shared.DocumentManagement.PatientChart;
using Tortara.Framework.WebAPI.Shared.DocumentManagement.PatientChart.DTOs;

using Tortara.Framework.Common.Forms;
using O2S.Components.PDF4NET;
using O2S.Components.PDF4NET.Graphics;
using O2S.Components.PDF4NET.Security;
using O2S.Components.PDFView4NET;
using O2S.Components.PDFView4NET.Forms;

using Solsalio.Common;
using Solsalio.Common.Forms;

#endregion

namespace Solsalio.Client
{
    /// <summary>
    /// The three content hosts on the Chart Item tab occupy the same docked area, so which one is
    /// seen depends only on visibility. The fields pdfDocument and signatureDocumentStream carry
    /// state from one selection to the next.
    /// </summary>
    public class DocumentViewerCtrl : UserControl
    {
        /* ******************************************************************************************
        ** This object is used by the Patient Chart screen to display the contents of the Document
        ** that was selected by the user.
        *******************************************************************************************/

        #region Enumerations

        private enum displaySize 
        {
            /// <summary>
            /// Pixel widths compared against pdfPageView.Width in PreparePDFTemplateViewerDocument.
            /// The comparisons are strict, so a width of 1050 selects the large template, 900 the
            /// medium one, and exactly 800 or less the small one.
            /// </summary>
            small = 600,
            medium = 800,
            large = 1000
        }

        // match these to the ids in the chart_object_renderer_types table.
        private enum documentViewerRenderTypes
        {
            /// <summary>
            /// ChartItem.DocumentViewerRenderTypeID is cast to this enum in treeMain_AfterSelect.
            /// An id with no member here, such as 12 or 14, matches no case in that switch. The
            /// tabs are still updated for such an item, but its content is not shown.
            /// </summary>
            StandardPDF = 1,
            TemplatePDF = 2,
            WebPage = 3,
            Assessment = 4,
            Documents = 5,
            OrderHistory = 6,
            DosingHistory = 7,
            BalanceJournal = 8,
            TxPlans = 9,
            RxInfo = 10,
            Referrals = 11,
            HealthScreens = 13,
            MedicationCounts = 15
        }

        #endregion

        #region Fields

        /// <summary>
        /// Read from preferences at the end of Display and passed to every Document constructor, so
        /// PDF loads depend on Display having run.
        /// </summary>
        private string _documentSqlInstanceName;
        private string _currentDocumentDBName;
        /// <summary>
        /// Comes from the "LinkDocumentDatabaseSizeLimit" preference and is passed unchanged into
        /// Document.
        /// </summary>
        private double _documentDBMaxSize;
        /// <summary>
        /// The standard and document-manager PDF paths load into this shared instance. The template
        /// path first replaces it with a new instance and then loads the template into that.
        /// </summary>
        private O2S.Components.PDFView4NET.PDFDocument pdfDocument;
        /// <summary>
        /// Supplies appObject (preferences, security access, user id) and Server. The Prepare
        /// methods cast it to MainForm before handing it to hosted controls, so a host of any other
        /// SdiForm type makes those casts throw.
        /// </summary>
        private SdiForm MainSDIForm;
        private int _currentPatientID;
        /// <summary>
        /// The chart dates are kept as strings. LoadChartItems validates them, and the dosing,
        /// order and medication-count views convert the to-date with Convert.ToDateTime.
        /// </summary>
        private string _chartPeriodFromDate;
        private string _chartPeriodToDate;
        private IContainer components;
        private NTreeView treeMain;
        private Splitter splitter1;
        private NTabControl tabView;
        private TabPage tpChartItem;
        private PDFPageView pdfPageView;
        private Microsoft.Web.WebView2.WinForms.WebView2 webBrowser;
        private TabPage tpSignatures;
        private PDFPageView pdfSignatureViewer;
        private Panel pnlUserControls;
        /// <summary>
        /// Pushed onto exception call stacks together with each method's own name.
        /// </summary>
        private string CLASS_NAME = "DocumentViewerCtrl";
        /// <summary>
        /// A single stream reused for every signature render: CreateSignatureDocument truncates it,
        /// saves the new PDF into it and returns it. The signature viewer's document therefore
        /// reads from this same object, which is disposed only in Dispose.
        /// </summary>
        private MemoryStream signatureDocumentStream = new MemoryStream();
        /// <summary>
        /// The item whose signatures the signature viewer currently shows.
        /// tabView_SelectedIndexChanged compares against it to decide whether a reload is needed.
        /// </summary>
        private ChartItem signatureViewerItem;

        #endregion

        /// <summary>
        /// Releases the PDF objects, the browser and the signature stream whatever the value of
        /// disposing. It then empties and disposes tabView before components and the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (pdfDocument != null)
                pdfDocument.Dispose();
            if (pdfPageView != null)
                pdfPageView.Dispose();
            if (pdfSignatureViewer != null)
                pdfSignatureViewer.Dispose();
            if (webBrowser != null)
                webBrowser.Dispose();

            if (signatureDocumentStream != null)
                signatureDocumentStream.Dispose();

            // Checking IsDisposed keeps a tab control that has already been torn down from being
            // disposed a second time here.
            if (tabView != null && !tabView.IsDisposed)
            {
                if (tabView.TabPages != null )
                    tabView.TabPages.Clear();
                tabView.Dispose();
            }

            if (components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Builds the layout. The controls are added in the order tab control, splitter, tree, so
        /// docking gives the tree the left 195 pixels, places the splitter (a Splitter docks left
        /// by default) beside it, and lets the tab control fill the rest with its tabs along the
        /// bottom. The panel, the PDF view and the browser all dock Fill inside the Chart Item tab.
        /// Both tabs start present, and SetTabViewTabs later removes or re-adds Signatures. The
        /// AfterSelect and SelectedIndexChanged handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.treeMain = new NTreeView();
            this.splitter1 = new Splitter();
            this.tabView = new NTabControl();
            this.tpChartItem = new TabPage();
            this.pdfPageView = new PDFPageView();
            this.webBrowser = new Microsoft.Web.WebView2.WinForms.WebView2();
            this.tpSignatures = new TabPage();
            this.pdfSignatureViewer = new PDFPageView();
            this.pnlUserControls = new Panel();
            this.tabView.SuspendLayout();
            this.tpChartItem.SuspendLayout();
            this.tpSignatures.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeMain
            // 
            this.treeMain.BorderStyle = BorderStyle.FixedSingle;
            this.treeMain.Dock = DockStyle.Left;
            this.treeMain.Location = new Point(0, 0);
            this.treeMain.Name = "treeMain";
            this.treeMain.Size = new Size(195, 527);
            this.treeMain.TabIndex = 8;
            this.treeMain.AfterSelect += new TreeViewEventHandler(this.treeMain_AfterSelect);
            // 
            // splitter1
            // 
            this.splitter1.Location = new Point(195, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new Size(10, 527);
            this.splitter1.TabIndex = 10;
            this.splitter1.TabStop = false;
            // 
            // tabView
            // 
            this.tabView.Alignment = TabAlignment.Bottom;
            this.tabView.Controls.Add(this.tpChartItem);
            this.tabView.Controls.Add(this.tpSignatures);
            this.tabView.Dock = DockStyle.Fill;
            this.tabView.Location = new Point(205, 0);
            this.tabView.Name = "tabView";
            this.tabView.SelectedIndex = 0;
            this.tabView.Size = new Size(534, 527);
            this.tabView.TabIndex = 12;
            this.tabView.SelectedIndexChanged += new EventHandler(this.tabView_SelectedIndexChanged);
            // 
            // tpChartItem
            // 
            this.tpChartItem.Controls.Add(this.pnlUserControls);
            this.tpChartItem.Controls.Add(this.pdfPageView);
            this.tpChartItem.Controls.Add(this.webBrowser);
            this.tpChartItem.Location = new Point(4, 4);
            this.tpChartItem.Name = "tpChartItem";
            this.tpChartItem.Padding = new Padding(3);
            this.tpChartItem.Size = new Size(526, 501);
            this.tpChartItem.TabIndex = 0;
            this.tpChartItem.Text = "Chart Item";
            this.tpChartItem.UseVisualStyleBackColor = true;
            // 
            // pdfPageView
            // 
            this.pdfPageView.BackColor = Color.White;
            this.pdfPageView.BorderStyle = BorderStyle.FixedSingle;
            this.pdfPageView.DefaultEllipseAnnotationBorderWidth = 1D;
            this.pdfPageView.DefaultInkAnnotationWidth = 1D;
            this.pdfPageView.DefaultRectangleAnnotationBorderWidth = 1D;
            this.pdfPageView.Dock = DockStyle.Fill;
            this.pdfPageView.DownscaleLargeImages = false;
            this.pdfPageView.EnableRepeatedKeys = false;
            this.pdfPageView.FormFieldHighlightColor = Color.FromArgb(96, 255, 255, 0);
            this.pdfPageView.Location = new Point(3, 3);
            this.pdfPageView.Name = "pdfPageView";
            this.pdfPageView.PageNumber = 0;
            this.pdfPageView.RenderingProgressColor = Color.Empty;
            this.pdfPageView.RenderingProgressDisplay = default(PDFRenderingProgressDisplayMode);
            this.pdfPageView.RequiredFormFieldHighlightColor = Color.Empty;
            this.pdfPageView.ScrollPosition = new Point(0, 0);
            this.pdfPageView.Size = new Size(520, 495);
            this.pdfPageView.SubstituteFonts = null;
            this.pdfPageView.TabIndex = 10;
            this.pdfPageView.WorkMode = UserInteractiveWorkMode.None;
            // 
            // webBrowser
            // 
            this.webBrowser.Dock = DockStyle.Fill;
            this.webBrowser.Location = new Point(3, 3);
            this.webBrowser.MinimumSize = new Size(20, 20);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.Size = new Size(520, 495);
            this.webBrowser.TabIndex = 12;
            // 
            // tpSignatures
            // 
            this.tpSignatures.Controls.Add(this.pdfSignatureViewer);
            this.tpSignatures.Location = new Point(4, 4);
            this.tpSignatures.Name = "tpSignatures";
            this.tpSignatures.Padding = new Padding(3);
            this.tpSignatures.Size = new Size(526, 501);
            this.tpSignatures.TabIndex = 1;
            this.tpSignatures.Text = "Signatures";
            this.tpSignatures.UseVisualStyleBackColor = true;
            // 
            // pdfSignatureViewer
            // 
            this.pdfSignatureViewer.BackColor = Color.White;
            this.pdfSignatureViewer.BorderStyle = BorderStyle.FixedSingle;
            this.pdfSignatureViewer.DefaultEllipseAnnotationBorderWidth = 1D;
            this.pdfSignatureViewer.DefaultInkAnnotationWidth = 1D;
            this.pdfSignatureViewer.DefaultRectangleAnnotationBorderWidth = 1D;
            this.pdfSignatureViewer.Dock = DockStyle.Fill;
            this.pdfSignatureViewer.DownscaleLargeImages = false;
            this.pdfSignatureViewer.EnableRepeatedKeys = false;
            this.pdfSignatureViewer.FormFieldHighlightColor = Color.FromArgb(96, 255, 255, 0);
            this.pdfSignatureViewer.Location = new Point(3, 3);
            this.pdfSignatureViewer.Name = "pdfSignatureViewer";
            this.pdfSignatureViewer.PageNumber = 0;
            this.pdfSignatureViewer.RenderingProgressColor = Color.Empty;
            this.pdfSignatureViewer.RenderingProgressDisplay = default(PDFRenderingProgressDisplayMode);
            this.pdfSignatureViewer.RequiredFormFieldHighlightColor = Color.Empty;
            this.pdfSignatureViewer.ScrollPosition = new Point(0, 0);
            this.pdfSignatureViewer.Size = new Size(520, 495);
            this.pdfSignatureViewer.SubstituteFonts = null;
            this.pdfSignatureViewer.TabIndex = 11;
            this.pdfSignatureViewer.WorkMode = UserInteractiveWorkMode.None;
            // 
            // pnlUserControls
            // 
            this.pnlUserControls.AutoScroll = true;
            this.pnlUserControls.Dock = DockStyle.Fill;
            this.pnlUserControls.Location = new Point(3, 3);
            this.pnlUserControls.Name = "pnlUserControls";
            this.pnlUserControls.Size = new Size(520, 495);
            this.pnlUserControls.TabIndex = 13;
            // 
            // DocumentViewerCtrl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tabView);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.treeMain);
            this.Name = "DocumentViewerCtrl";
            this.Size = new Size(739, 527);
            this.tabView.ResumeLayout(false);
            this.tpChartItem.ResumeLayout(false);
            this.tpSignatures.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Only builds the child controls. MainSDIForm and pdfDocument stay null until Display
        /// runs, so a tree selection before then fails inside the handler and is reported.
        /// </summary>
        public DocumentViewerCtrl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must be called before any tree interaction. It records the context, sets up the image
        /// list and PDF view, fills the section nodes through LoadTabSection and then reads the
        /// three document database preferences. Calling it again keeps the existing section nodes,
        /// because LoadTabSection does nothing when the tree is not empty. The patient, dates and
        /// preferences are still replaced, and pdfDocument becomes a fresh instance.
        /// </summary>
        public void Display(SdiForm SdiForm, int tabID, int patientID, string chartPeriodFromDate, string chartPeriodToDate)
        {
            string methodName = "Display";
            try
            {
                MainSDIForm = SdiForm;
                _currentPatientID = patientID;
                _chartPeriodFromDate = chartPeriodFromDate;
                _chartPeriodToDate = chartPeriodToDate;

                // create the image list for the chart treeview
                treeMain.ImageList = Solsalio.Common.Forms.DigitalSigning.CreateTreeViewImageListForChart();

                // init the pdf viewers
                pdfDocument = new O2S.Components.PDFView4NET.PDFDocument();
                // The chart view shows one page at a time, and form fields are drawn as real
                // WinForms controls. PrepareViewDocument later marks those fields read-only.
                pdfPageView.PageDisplayLayout = PDFPageDisplayLayout.SinglePage;
                pdfPageView.UseWinFormsControlsForFormFields = true;

                // load the tree view of chart sections and chart items for the selected section
                LoadTabSection(tabID);

                // step 1: retrieve the list of connection parameters to retrieve documents from the database
                _documentSqlInstanceName = MainSDIForm.appObject.Preferences.GetPreference("DocumentSqlInstanceName");
                // A missing preference is whatever GetPreference returns for it. The value is
                // passed along without any check.
                _currentDocumentDBName = MainSDIForm.appObject.Preferences.GetPreference("CurrentDocumentDBName");
                _documentDBMaxSize = MainSDIForm.appObject.Preferences.GetDoublePreference("LinkDocumentDatabaseSizeLimit");
            }
            catch (TortaraException ne)
            {
                // Framework exceptions keep their original error and gain this frame in their
                // CallStack before being rethrown to the caller.
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException se)
            {
                // SQL and other exceptions are wrapped with an empty message, the class name and
                // the method name, so the caller always receives the framework exception type.
                throw new TortaraException("", CLASS_NAME, methodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Starts WebView2 core initialization so the browser is ready before first use. Because
        /// the method is async void, the caller cannot await it, and an exception rethrown after
        /// the await is raised on the UI synchronization context rather than to the caller.
        /// </summary>
        public async void SetupWebView2()
        {
            try
            {
                if (webBrowser != null) 
                    await webBrowser.EnsureCoreWebView2Async();
            }
            catch(Exception e)
            {
                throw;
            }
        }

        #region  Private Functions - Event Functions

        /// <summary>
        /// Entry point for every selection. A section node drops the Signatures tab and loads its
        /// items if it has none yet. An item node shows or hides the Signatures tab according to
        /// its signed status. If Signatures is the selected tab, only the signature page is
        /// rebuilt. Otherwise the item's renderer type picks the Prepare method. Errors are shown
        /// to the user rather than thrown, and the cursor is reset in finally in every case.
        /// </summary>
        private void treeMain_AfterSelect(object sender, TreeViewEventArgs e)
        {
            string methodName = "treeMain_AfterSelect()";
            try
            {
                this.Cursor = Cursors.WaitCursor;

                ChartSection section;
                ChartItem chartItem;

                TreeNode node = treeMain.SelectedNode;
                // The exact type comparison sends any other Tag type to neither branch. Every node
                // gets its Tag from LoadTabSection or LoadChartItems.
                if (node.Tag.GetType() == typeof(Tortara.Framework.WebAPI.Shared.DocumentManagement.PatientChart.ChartSection))
                {
                    section = (ChartSection)node.Tag;

                    // Sections get one tab - the Clinical Document tab
                    SetTabViewTabs(-1);

                    // if the section has been loaded then clicking on it again simply expands (shows) the item within it.
                    // if the section has not been loaded then the click will both load the items and return the list to be displayed
                    //      and cause the treeview to expand the section
                    if (!section.SectionLoaded)
                        LoadChartItems(section);
                }
                else if (node.Tag.GetType() == typeof(Tortara.Framework.WebAPI.Shared.DocumentManagement.PatientChart.ChartItem))
                {
                    // Passing SignedStatus to SetTabViewTabs adds the Signatures tab when the
                    // status is 0 or more and removes it when the status is negative.
                    chartItem = (ChartItem)node.Tag;

                    // Items MAY get two tabs - the Clinical Document tab and the Signatures tab
                    SetTabViewTabs(chartItem.SignedStatus);

                    // Make sure there is a tab available - if not then exit quietly.
                    if( tabView.TabPages != null && tabView.TabPages.Count > 0)
                    {
                        // see if showing the signature tab - if so then load the signatures document
                        if(tabView.TabPages[tabView.SelectedIndex].Text == "Signatures")
                        {
                            // On this path the Chart Item tab keeps whatever content it showed
                            // before. The item's own content is built only when the Chart Item tab
                            // is selected at the time of the click.
                            PrepareSignatureDocument(chartItem);
                        }
                        else
                        {
                            // otherwise display the Clinical Document tab
                            switch ((documentViewerRenderTypes)chartItem.DocumentViewerRenderTypeID)
                            {
                                case documentViewerRenderTypes.StandardPDF:
                                    PreparePDFStandardViewerDocument(chartItem);
                                    break;
                                // The template is loaded into a new, empty document rather than
                                // into the one shown previously.
                                case documentViewerRenderTypes.TemplatePDF:
                                    // create new pdf document
                                    pdfDocument = new O2S.Components.PDFView4NET.PDFDocument();

                                    PreparePDFTemplateViewerDocument(chartItem);
                                    break;
                                case documentViewerRenderTypes.WebPage:
                                    PrepareWebPageViewerDocument(chartItem);
                                    break;
                                case documentViewerRenderTypes.Assessment:
                                    PrepareAssessmentViewerDocument(chartItem);
                                    break;
                                case documentViewerRenderTypes.Documents:
                                    PrepareDocMgrDocument(chartItem);
                                    break;
                                case documentViewerRenderTypes.OrderHistory:
                                    PrepairOrderHistoryDocument(chartItem);
                                    break;

                                case documentViewerRenderTypes.DosingHistory:
                                    PrepairDosingHistoryDocument(chartItem);
                                    break;
                                case documentViewerRenderTypes.BalanceJournal:
                                    PrepairBalanceJournalDocument(chartItem);
                                    break;
                                case documentViewerRenderTypes.TxPlans:
                                    PrepairTxPlanDocument(chartItem);
                                    break;
                                case documentViewerRenderTypes.RxInfo:
                                    PrepairRxInfoDocument(chartItem);
                                    break;
                                case documentViewerRenderTypes.Referrals:
                                    PrepaireReferralHistoryDocument(chartItem);
                                    break;
                                case documentViewerRenderTypes.HealthScreens:
                                    PrepaireHealthScreensDocument(chartItem);
                                    break;
                                case documentViewerRenderTypes.MedicationCounts:
                                    PrepareMedicationCountsDocument(chartItem);
                                    break;
                            }
                        }
                    }
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ne);
            }
            catch (SqlException se)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, se));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        #endregion

        #region Private Functions - Retrieve Documents

        /// <summary>
        /// Follows the same pattern as the other hosted-control views. It hides all hosts, disposes
        /// the control left in the panel, adds the new control before setting its properties, puts
        /// it in read-only mode and passes its parameters to Display. The panel is made visible
        /// only after Display returns.
        /// </summary>
        private void PrepaireHealthScreensDocument(ChartItem chartItem)
        {
            string methodName = "PrepaireHealthScreensDocument";
            try
            {
                HideControlPages();
                FreeLoadedControlMemory();

                HealthScreen cont = new HealthScreen();
                pnlUserControls.Controls.Add((Control)cont);
                cont.SecurityObjectID = 122;
                cont.MainSDIForm = (MainForm)MainSDIForm;
                cont.FormDisplayMode = FormDisplayModeEnum.ReadOnly;
                cont.Dock = DockStyle.Fill;
                // This view receives a flag and the patient id as a string. The other hosted views
                // each take their own parameter layout.
                cont.Display(new object[] { true, _currentPatientID.ToString() });

                pnlUserControls.Visible = true;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, methodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Fills template-related fields on the given Document, loads its template stream into the
        /// shared pdfDocument and then copies the MIME type, name and subtype from doc.Template. It
        /// returns the same instance it was given. PatientId is set to 0 and TemplateId to the
        /// chosen rendering template.
        /// </summary>
        private Document LoadObjecTemplatePDF(Document doc, int templateID, string templateDescription)
        {
            string methodName = "LoadObjecTemplatePDF";
           
            try
            {
                doc.PatientId = 0;
                doc.TemplateId = templateID;
                doc.TypeId = 10005;
                doc.Description = templateDescription;
                // The metadata below is read from doc.Template only after OpenTemplate has been
                // called.
                pdfDocument.Load(doc.OpenTemplate());

                // Setup metadata about the docs from the template
                doc.MimeType = doc.Template.MimeType;
                doc.Name = doc.Template.DocumentName;
                doc.AssociationTypeId = 1;
                doc.SubtypeId = doc.Template.DocumentSubtypeId;

                return doc;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, methodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }



        #endregion

        #region Private Functions

        /// <summary>
        /// Adds one root node per chart section for the tab, but only when the tree is empty, so
        /// repeated Display calls don't add the sections twice. The service call runs on the thread
        /// pool, and .Result blocks the UI thread until it returns. A null collection leaves the
        /// tree empty.
        /// </summary>
        private void LoadTabSection(int tabID)
        {
            string methodName = "LoadTabSection";
            try
            {
                if (treeMain.Nodes.Count == 0)
                {
                    ChartSectionCollection chartSections = Task.Run(() =>
                    {
                        return ChartSectionCollectionServiceWrapper.GetChartSections(tabID);
                    }).Result;

                    if (chartSections != null)
                    {
                        TreeNode tbn;
                        foreach (ChartSection section in chartSections)
                        {
                            tbn = new TreeNode(section.SectionHeaderDescription);
                            tbn.Tag = section;
                            tbn.ImageKey = "-4";
                            tbn.SelectedImageKey = "-4";
                            // Section nodes get no children here. Their items are added under them
                            // by LoadChartItems on first selection.
                            treeMain.Nodes.Add(tbn);
                        }
                    }
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, methodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Loads a section's items under the currently selected tree node, so it relies on being
        /// called from AfterSelect while that section's node is selected. Only items the user has
        /// access to become nodes. The section is marked loaded and expanded only when the service
        /// returns a collection, so a null result lets the next click try again.
        /// </summary>
        private void LoadChartItems(ChartSection section)
        {
            string methodName = "LoadChartItems";

            try
            {
                DateTime dateTime;
                bool loadInformation = false;

                // TryParse serves only to validate, and its out value is discarded. If either date
                // fails to parse, the method returns without loading anything or showing a
                // message.
                if (DateTime.TryParse(_chartPeriodFromDate, out dateTime) && (DateTime.TryParse(_chartPeriodToDate, out dateTime)))
                {
                    // Convert.ToDateTime parses the strings again. A result of 0 or less accepts
                    // equal dates, so a single-day range loads, and only a from-date later than
                    // the to-date brings up the message box.
                    if (DateTime.Compare(Convert.ToDateTime(_chartPeriodFromDate), Convert.ToDateTime(_chartPeriodToDate)) <= 0)
                    {
                        ChartItemCollectionDTO dto = new ChartItemCollectionDTO()
                        {
                            chartSection = section,
                            patientID = _currentPatientID,
                            fromDate = _chartPeriodFromDate,
                            toDate = _chartPeriodToDate
                        };

                        ChartItemCollection chartItems = Task.Run(() =>
                        {
                            return ChartItemCollectionServiceWrapper.GetChartItems(dto);
                        }).Result;

                        TreeNode treeNode;
                        TreeNode selectedNode = treeMain.SelectedNode;
                        if (chartItems != null)
                        {
                            foreach (ChartItem chartItem in chartItems)
                            {
                                // A SecurityKeyID of 0 means the item has no key of its own, and
                                // the check falls back to the section's type key. Either way the
                                // item's SecurityTypeID is cast to short for the lookup.
                                if (chartItem.SecurityKeyID == 0)
                                    loadInformation = MainSDIForm.appObject.SecurityAccessCollection.HasAccessPermission((short)chartItem.SecurityTypeID, chartItem.SectionTypeKeyID);
                                else
                                    loadInformation = MainSDIForm.appObject.SecurityAccessCollection.HasAccessPermission((short)chartItem.SecurityTypeID, chartItem.SecurityKeyID);

                                if (loadInformation)
                                {
                                    treeNode = new TreeNode(chartItem.ChartItemDescription);
                                    treeNode.Tag = chartItem;
                                    // The signed status, written as a string, is used as the image
                                    // key in the list built in Display, for both the normal and
                                    // the selected state.
                                    treeNode.ImageKey = chartItem.SignedStatus.ToString();
                                    treeNode.SelectedImageKey = chartItem.SignedStatus.ToString();
                                    selectedNode.Nodes.Add(treeNode);
                                }
                            }
                            // Set even when every item failed the security check, so an empty
                            // section is not fetched again until new nodes are built.
                            section.SectionLoaded = true;
                            selectedNode.Expand();
                        }
                    }
                    else
                        MessageBox.Show("The End Date must be greater than or equal to the Start Date.  Please correct the Chart Dates and try again.", "Incorrect Dates", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, methodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Copies values from the first row of the table into the PDF form fields whose names match
        /// a column name, ignoring case. Text fields receive the raw cell value. Checkbox fields
        /// receive Convert.ToBoolean of it, so for example 1 or "True" checks the box. Every other
        /// field type is skipped. When a matching column exists, a table with no rows makes Rows[0]
        /// throw. The table is disposed at the end.
        /// </summary>
        private void LoadTemplateData(DataTable datasetTable)
        {
            string methodName = "LoadTemplateData";
            try
            {
                if (pdfDocument.Form.Fields != null)
                {
                    foreach (DataColumn column in datasetTable.Columns)
                    {
                        foreach (PDFField field in pdfDocument.Form.Fields)
                        {
                            if (String.Equals(field.Name, column.ColumnName, StringComparison.InvariantCultureIgnoreCase))
                            {
                                switch (field.Type)
                                {
                                    case PDFFieldType.Text:
                                        field.Value = datasetTable.Rows[0][column.ColumnName];
                                        break;
                                    case PDFFieldType.CheckBox:
                                        if (field is PDFCheckBoxField)
                                            ((PDFCheckBoxField)field).Checked = Convert.ToBoolean(datasetTable.Rows[0][column.ColumnName]);
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                    }
                }
                // Disposing here does not remove the table from its DataSet. The caller disposes
                // the DataSet afterwards.
                datasetTable.Dispose();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, methodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Marks every form field in the shared pdfDocument read-only. Each PDF path calls this
        /// after loading and before assigning the document to the view.
        /// </summary>
        private void PrepareViewDocument()
        {
            string methodName = "PrepareViewDocument";
            try
            {
                // Set all fields as read only - do NOT allow users to edit view only documents
                if (pdfDocument.Form.Fields != null)
                {
                    foreach (PDFField field in pdfDocument.Form.Fields)
                    {
                        field.ReadOnly = true;
                    }
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, methodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Shows a stored document by its file extension. It fetches the document's metadata row
        /// and binary data, writes the bytes to a TempDocuments folder derived from the
        /// executable's location, and then shows the file in the browser or loads a PDF into the
        /// viewer. Because the method is async void, it reports its own errors, and
        /// treeMain_AfterSelect returns before the awaited browser work completes.
        /// </summary>
        private async void PrepareDocMgrDocument(ChartItem chartItem)
        {
           string methodName = "PrepareDocMgrDocument";
            try
            {
                // step 1: setup the viewmode directory and filename for Word Documents
                string tmpDirectory = Assembly.GetExecutingAssembly().CodeBase;
                int position = tmpDirectory.ToUpper().LastIndexOf("SOLSALIO.CLIENT.EXE");
                tmpDirectory = tmpDirectory.Substring(0, position - 1) + "TempDocuments";

                // step 1a: cleanup the temporary directory to remove the file:/// portion
                tmpDirectory = tmpDirectory.Remove(0, 8);

                if (!Directory.Exists(tmpDirectory))
                    Directory.CreateDirectory(tmpDirectory);

                // step 2: retrieve the document (or view) and put into dataset
                using (DataSet dataset = Task.Run(() =>
                {
                    // The procedure receives the chart item key. Only row 0 of the first table is
                    // used, for document_id, doc_name and doc_mime_type.
                    return RemoteDataAccessServiceWrapper.GetData("document_information_retrieve_p", false, new object[] { chartItem.ChartItemKeyID });
                }).Result)
                {
                    // step 3: load the binary into the PDF object (or view into html)
                    if (dataset != null && dataset.Tables.Count > 0)
                    {
                        // Setup key pieces
                        DataTable datasetTable = dataset.Tables[0];
                        string pdfFilePath;

                        // Retrieve the binary document from the database
                        Byte[] binaryDocument = Task.Run(() =>
                        {
                            // Blocks the UI thread until the download finishes. The id is read as
                            // text and converted, so a non-numeric value throws and is reported.
                            return DocumentManagementServiceWrapper.DownloadDocumentFromDB(MainSDIForm.Server, Convert.ToInt32(datasetTable.Rows[0]["document_id"].ToString()));
                        }).Result;


                        {
                            // Setup the filename information and write the file to the temp directory
                            string fileName = datasetTable.Rows[0]["doc_name"].ToString().Replace('/', ' ').TrimEnd() + datasetTable.Rows[0]["doc_mime_type"].ToString();
                            // doc_mime_type holds an extension such as ".pdf", appended to the
                            // name. The name has '/' turned into spaces and trailing spaces
                            // trimmed, and every other invalid file-name character also becomes a
                            // space. For example, a name "a/b:c " with ".txt" becomes "a b c.txt".
                            foreach (char invalidChar in Path.GetInvalidFileNameChars())
                                fileName = fileName.Replace(invalidChar, ' ');
                            pdfFilePath = tmpDirectory + "/" + fileName;
                            // WriteAllBytes overwrites any earlier file with the same name in the
                            // temp folder.
                            File.WriteAllBytes(pdfFilePath, binaryDocument);
                        }

                        // Now that we have the file we will display it depending on the mime type of the file
                        String mimeType = datasetTable.Rows[0]["doc_mime_type"].ToString().ToLower();
                        // The extension is lowercased before the switch. Text, image and Office
                        // types go to the browser as a file URI, while PDFs are opened again
                        // through Document and not from the temp file.
                        switch (mimeType)
                        {
                            case ".txt":
                            case ".xml":
                            case ".config":
                            case ".jpg":
                            case ".JPG":
                            case ".bmp":
                            case ".gif":
                            case ".png":
                            case ".doc":
                            case ".docx":
                            case ".xls":
                                {
                                    HideControlPages();
                                    // Source is assigned before initialization is awaited in
                                    // SetWebBrowserVisibleAndInitWebView2.
                                    webBrowser.Source = new Uri("file:///" + pdfFilePath);
                                    await SetWebBrowserVisibleAndInitWebView2();
                                    break;
                                }
                            case ".pdf":
                                {
                                    HideControlPages();
                                    using (Document doc = new Document(MainSDIForm.Server,
                                                                        chartItem.ChartItemKeyID,
                                                                        _documentSqlInstanceName,
                                                                        _currentDocumentDBName,
                                                                        _documentDBMaxSize,
                                                                        MainSDIForm.appObject.UserID))
                                    {
                                        // Loads into the shared pdfDocument, the same object the
                                        // standard PDF path uses. The Document is disposed once
                                        // the using block ends.
                                        pdfDocument.Load(doc.Open());
                                        PrepareViewDocument();

                                        pdfPageView.Document = pdfDocument;
                                        pdfPageView.Visible = true;
                                    }
                                    break;
                                }
                            default:
                                // An extension not listed above still leaves the file written to
                                // the temp folder, with all three hosts hidden.
                                MessageBox.Show("Unknown File Type!  Unable to view this document in the electronic chart.", "Unknown File Type", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                break;
                        }
                    }
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ne);
            }
            catch (SqlException se)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, se));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }

        /// <summary>
        /// This procedure is used to create the Signature PDF document specifically for use with the Signatures tab
        /// </summary>
        /// <param name="chartItem"></param>
        private void PrepareSignatureDocument(ChartItem chartItem)
        {
            // Fetches the signatures and stores them on the chart item, where
            // tabView_SelectedIndexChanged looks for them. It then renders them into a PDF and
            // shows it in the signature viewer, recording the item in signatureViewerItem. Both of
            // its callers run it synchronously on the UI thread.
            string methodName = "PrepareSignatureDocument";
            try
            {
                // step 1: Retrieve the document signatures from the database
                chartItem.ChartItemSignatures = Task.Run(() =>
                {
                    return ChartSignatureItemCollectionServiceWrapper.GetChartSignatureItems(chartItem.SignatureObjectTypeID, chartItem.SignatureObjectSubtypeID, chartItem.ChartItemKeyID);
                }).Result;

                // step 2: Create the signature document PDF document which will hold the signature elements
                O2S.Components.PDFView4NET.PDFDocument pdfSignatureDocument = new O2S.Components.PDFView4NET.PDFDocument();
                {
                    MemoryStream signatureStream = CreateSignatureDocument(chartItem.ChartItemSignatures);
                    signatureStream = CreateSignatureDocument(chartItem.ChartItemSignatures);

                    // The stream loaded here is signatureDocumentStream itself, so the next call
                    // to CreateSignatureDocument overwrites the data this document was loaded
                    // from.
                    pdfSignatureDocument.Load(signatureStream);
                    pdfSignatureViewer.Document = pdfSignatureDocument;
                    signatureViewerItem = chartItem;
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, methodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Keeps the tab set in step with the selection. A status of 0 or more guarantees both
        /// tabs, and a negative status (sections pass -1) leaves only Chart Item. The count checks
        /// make repeated calls harmless, so selecting two signed items in a row does not add a
        /// second Signatures tab.
        /// </summary>
        private void SetTabViewTabs(int signedStatus)
        {
            string methodName = "SetTabViewTabs";
            try
            {
                if (signedStatus >= 0)
                {
                    if (tabView.TabPages.Count == 1)
                        tabView.TabPages.Add(tpSignatures);
                }
                else
                {
                    if (tabView.TabPages.Count == 2)
                        tabView.TabPages.Remove(tpSignatures);
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, methodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Runs when the user changes tab or when SetTabViewTabs adds or removes a page. It acts
        /// only when the selected tab is Signatures and a chart item node is selected.
        /// </summary>
        private void tabView_SelectedIndexChanged(object sender, EventArgs e)
        {
            string methodName = "tabView_SelectedIndexChanged()";
            try
            {
                // Make sure there is a tab available - if not then exit quietly.
                if (tabView.TabPages != null && tabView.TabPages.Count > 0 && tabView.TabPages[tabView.SelectedIndex].Text == "Signatures")
                {
                    // see if the signatures have been loaded
                    ChartItem chartItem;
                    // SelectedNode is null before the first selection. A section node fails the
                    // type check, so nothing is loaded.
                    TreeNode node = treeMain.SelectedNode;
                    if (node != null && node.Tag.GetType() == typeof(Tortara.Framework.WebAPI.Shared.DocumentManagement.PatientChart.ChartItem))
                    {
                        chartItem = (ChartItem)node.Tag;
                        // When the user switches tabs, signatures are fetched unless this item's
                        // are already cached and showing. Selecting the item in the tree refetches them every
                        // time.
                        if (chartItem.ChartItemSignatures == null || chartItem != signatureViewerItem)
                            PrepareSignatureDocument(chartItem);
                    }
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ne);
            }
            catch (SqlException se)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, se));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }

        /// <summary>
        /// Draws all signatures on one page. The header is centred around a third of the page width
        /// at height 35. Each signature gets a row starting at offset 90 and moving down 75, so
        /// rows sit at 90, 165, 240 and so on. The variable x (25) is the left column for text,
        /// image and description, and y (300) is used as the horizontal position of the date
        /// column. Every row is placed on that single page.
        /// </summary>
        private MemoryStream CreateSignatureDocument(ChartSignatureItemCollection chartSignatureItems)
        {
            string methodName = "CreateSignatureDocument";
            try
            {
                bool imageElement = false;

                PDFStandardFont headerFont = new O2S.Components.PDF4NET.Graphics.PDFStandardFont(O2S.Components.PDF4NET.Graphics.PDFStandardFontFace.TimesRoman, 18);
                PDFStandardFont nameFont = new O2S.Components.PDF4NET.Graphics.PDFStandardFont(O2S.Components.PDF4NET.Graphics.PDFStandardFontFace.TimesRoman, 11);
                O2S.Components.PDF4NET.Graphics.PDFBrush foreBrush = new O2S.Components.PDF4NET.Graphics.PDFBrush((O2S.Components.PDF4NET.Graphics.PDFColor)(new PDFRgbColor()));
                PDFFixedDocument document = new PDFFixedDocument();
                O2S.Components.PDF4NET.PDFPage page = document.Pages.Add();

                headerFont.Bold = true;
                headerFont.Italic = false;

                int x = 25;
                int y = 300;
                int offset = 90;
                String text = "";

                page.Canvas.DrawText("Current Signature(s)", headerFont, null, foreBrush, page.Width / 3, 35, 0, O2S.Components.PDF4NET.Graphics.PDFTextAlign.CenterTop);
                // An entry with an empty SignedBy still gets its blank lines, description and
                // "Date/Time" label, but no signature text or date.
                foreach (ChartSignatureItem sig in chartSignatureItems)
                {
                    if (sig.SignedBy != null && sig.SignedBy.Length > 0)
                    {
                        // see if this is a digitically signed signature
                        if (sig.DigitallySigned)
                        {
                            // flip flag to not add graphic image and instead add datetime too close to digital signature
                            imageElement = false;

                            nameFont.Italic = true;
                            text = sig.DigitallySignedText;
                            page.Canvas.DrawText(text, nameFont, null, foreBrush, x, offset, 0, O2S.Components.PDF4NET.Graphics.PDFTextAlign.LeftMiddle);

                            nameFont.Italic = false;
                            nameFont.Bold = true;
                            text = sig.SignedDate.ToString();
                            page.Canvas.DrawText(text, nameFont, null, foreBrush, y, offset, 0, O2S.Components.PDF4NET.Graphics.PDFTextAlign.LeftMiddle);
                            nameFont.Bold = false;
                        }
                        // must be a wet signature with an imageData field
                        else if (sig.ImageData != null)
                        {
                            imageElement = true;

                            // add the image and the date  (the image tends to be bigger than the text
                            PDFImage image = new PDFImage(new System.Drawing.Bitmap(Imaging.LoadImageFromByteArray(sig.ImageData)));
                            // The image is drawn at 65% of its size and starts 20 above the row so
                            // it sits over the signature line at offset + 5. For example, on the
                            // first row it starts at 70 and the line is at 95.
                            page.Canvas.DrawImage(image, x, offset - 20, image.Width * .65, image.Height * .65, 0);

                            nameFont.Bold = true;
                            text = sig.SignedDate.ToString();
                            page.Canvas.DrawText(text, nameFont, null, foreBrush, y, offset, 0, O2S.Components.PDF4NET.Graphics.PDFTextAlign.LeftMiddle);
                            nameFont.Bold = false;
                        }
                    }

                    page.Canvas.DrawText("______________________________________________", nameFont, null, foreBrush, x, offset + 5, 0, O2S.Components.PDF4NET.Graphics.PDFTextAlign.LeftMiddle);
                    page.Canvas.DrawText("__________________________", nameFont, null, foreBrush, y, offset + 5, 0, O2S.Components.PDF4NET.Graphics.PDFTextAlign.LeftMiddle);

                    // imageElement is true only when the wet-signature branch drew an image. It is
                    // reset after each row so the " (electronic signature)" suffix does not carry
                    // over to the next signature.
                    if (imageElement)
                        text = sig.SigDescription + " (electronic signature)";
                    else
                        text = sig.SigDescription;
                    page.Canvas.DrawText(text, nameFont, null, foreBrush, x, offset + 25, 0, O2S.Components.PDF4NET.Graphics.PDFTextAlign.LeftMiddle);
                    text = "Date/Time"; 
                    page.Canvas.DrawText(text, nameFont, null, foreBrush, y, offset + 25, 0, O2S.Components.PDF4NET.Graphics.PDFTextAlign.LeftMiddle);

                   // A 75-unit step leaves room for the image, the line at +5 and the description
                   // at +25 before the next row.
                   offset = offset + 75;
                    imageElement = false;

                }

                nameFont.Italic = true;
                // SetLength(0) drops the previous render so no old bytes remain after a shorter
                // PDF. Setting Position back to 0 lets the loader read the new PDF from its start.
                signatureDocumentStream.SetLength(0);
                document.Save(signatureDocumentStream);
                signatureDocumentStream.Position = 0;
                return (signatureDocumentStream);
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, methodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }
        #endregion

        #region Private Functions - preparing different presentations of items in the chart (like gui specific tabs.)

        /// <summary>
        /// Hosts the prescription information view for the patient. It receives the patient id as a
        /// one-element string array.
        /// </summary>
        private void PrepairRxInfoDocument(ChartItem chartItem)
        {
            string methodName = "PrepairRxInfoDocument";
            try
            {
                HideControlPages();
                FreeLoadedControlMemory();

                RXInfoHistory cont = new RXInfoHistory();
                pnlUserControls.Controls.Add((Control)cont);
                cont.SecurityObjectID = 18;
                cont.MainSDIForm = (MainForm)MainSDIForm;
                cont.FormDisplayMode = FormDisplayModeEnum.ReadOnly;
                cont.Dock = DockStyle.Fill;
                cont.Display(new string[] { _currentPatientID.ToString() });

                pnlUserControls.Visible = true;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, methodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Hosts the referral history view in read-only mode. It receives the patient id as a
        /// string.
        /// </summary>
        private void PrepaireReferralHistoryDocument(ChartItem chartItem)
        {
            string methodName = "PrepaireReferralHistoryDocument";
            try
            {
                HideControlPages();
                FreeLoadedControlMemory();

                MakeReferralHistory cont = new MakeReferralHistory();
                pnlUserControls.Controls.Add((Control)cont);
                cont.SecurityObjectID = 42;
                cont.MainSDIForm = (MainForm)MainSDIForm;
                cont.FormDisplayMode = FormDisplayModeEnum.ReadOnly;
                cont.Dock = DockStyle.Fill;
                cont.Display(new string[] { _currentPatientID.ToString() });

                pnlUserControls.Visible = true;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, methodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Hosts the treatment plan view for the Stable plan type. After Display it calls
        /// LockForChartMode, which puts the control into its chart mode before the panel is shown.
        /// </summary>
        private void PrepairTxPlanDocument(ChartItem chartItem)
        {
            string methodName = "PrepairTxPlanDocument";
            try
            {
                HideControlPages();
                FreeLoadedControlMemory();

                TxPlans2 cont = new TxPlans2();
                pnlUserControls.Controls.Add((Control)cont);
                cont.SecurityObjectID = 69;
                cont.MainSDIForm = (MainForm)MainSDIForm;
                cont.FormDisplayMode = FormDisplayModeEnum.ReadOnly;
                cont.Dock = DockStyle.Fill;
                cont.Display(new object[] { MethEnumerators.TxPlanTypes.Stable, _currentPatientID.ToString() });
                cont.LockForChartMode();
                pnlUserControls.Visible = true;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, methodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Hosts the balance journal with the patient id as a string and the chart balance type.
        /// </summary>
        private void PrepairBalanceJournalDocument(ChartItem chartItem)
        {
            string methodName = "PrepairBalanceJournalDocument";
            try
            {
                HideControlPages();
                FreeLoadedControlMemory();

                BalanceJournal cont = new BalanceJournal();
                pnlUserControls.Controls.Add((Control)cont);
                cont.SecurityObjectID = 69;
                cont.MainSDIForm = (MainForm)MainSDIForm;
                cont.FormDisplayMode = FormDisplayModeEnum.ReadOnly;
                cont.Dock = DockStyle.Fill;
                cont.Display(new object[] { _currentPatientID.ToString(), Tortara.Framework.WebAPI.Accounting.Shared.BalanceTypes.ChartType });

                pnlUserControls.Visible = true;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, methodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Receives the patient id as an int and the chart's to-date. That date already passed
        /// validation in LoadChartItems, since items only appear in the tree after it parsed both
        /// dates.
        /// </summary>
        private void PrepairDosingHistoryDocument(ChartItem chartItem)
        {
            string methodName = "PrepairDosingHistoryDocument";
            try
            {
                HideControlPages();
                FreeLoadedControlMemory();

                DosingHistory cont = new DosingHistory();
                pnlUserControls.Controls.Add((Control)cont);
                cont.SecurityObjectID = 75;
                cont.MainSDIForm = (MainForm)MainSDIForm;
                cont.FormDisplayMode = FormDisplayModeEnum.ReadOnly;
                cont.Dock = DockStyle.Fill;
                cont.Display(new object[] { _currentPatientID, Convert.ToDateTime(_chartPeriodToDate) });

                pnlUserControls.Visible = true;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, methodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Same parameters as the dosing history view: the integer patient id and the parsed chart
        /// to-date.
        /// </summary>
        private void PrepairOrderHistoryDocument(ChartItem chartItem)
        {
            string methodName = "PrepairOrderHistoryDocument";
            try
            {
                HideControlPages();
                FreeLoadedControlMemory();

                OrderHistory cont = new OrderHistory();
                pnlUserControls.Controls.Add((Control)cont);
                cont.SecurityObjectID = 76;
                cont.MainSDIForm = (MainForm)MainSDIForm;
                cont.FormDisplayMode = FormDisplayModeEnum.ReadOnly;
                cont.Dock = DockStyle.Fill;
                cont.Display(new object[] { _currentPatientID, Convert.ToDateTime(_chartPeriodToDate) });

                pnlUserControls.Visible = true;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, methodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Same parameters as the dosing and order views. The control in the panel is replaced on
        /// each selection.
        /// </summary>
        private void PrepareMedicationCountsDocument(ChartItem chartItem)
        {
            string methodName = "PrepareMedicationCountsDocument";
            try
            {
                HideControlPages();
                FreeLoadedControlMemory();

                MedCount cont = new MedCount();
                pnlUserControls.Controls.Add((Control)cont);
                cont.SecurityObjectID = 175;
                cont.MainSDIForm = (MainForm)MainSDIForm;
                cont.FormDisplayMode = FormDisplayModeEnum.ReadOnly;
                cont.Dock = DockStyle.Fill;
                cont.Display(new object[] { _currentPatientID, Convert.ToDateTime(_chartPeriodToDate) });

                pnlUserControls.Visible = true;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, methodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Shows a fixed web address in the browser, whatever the chart item. Errors are reported
        /// here because the method is async void.
        /// </summary>
        private async void PrepareWebPageViewerDocument(ChartItem chartItem)
        {
            string methodName = "PrepareWebPageViewerDocument";
            try
            {
                HideControlPages();
                webBrowser.Source = new Uri("http://www.product-home.example");
                await SetWebBrowserVisibleAndInitWebView2();

            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ne);
            }
            catch (SqlException se)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, se));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }

        /// <summary>
        /// Opens the assessment web page in view mode. The browser is shown and initialized first,
        /// and then the URL is built and assigned.
        /// </summary>
        private async void PrepareAssessmentViewerDocument(ChartItem chartItem)
        {
            string methodName = "PrepareAssessmentViewerDocument";
            string url = "";

            try
            {
                HideControlPages();
                await SetWebBrowserVisibleAndInitWebView2();
                // Trailing slashes are trimmed from the preference so exactly one '/' comes before
                // "assessment". The query carries the item key as instance, the section type key
                // as assessment, the patient id, a fixed entity type and action type, the user id,
                // the URL-encoded auth token and viewMode=true.
                url = MainSDIForm.appObject.Preferences.GetPreference("AssessmentsURl").TrimEnd(new char[] { '/' }) + "/assessment?instance=" + chartItem.ChartItemKeyID.ToString() +
                                     string.Format("&assessment={0}", chartItem.SectionTypeKeyID)  + "&entityid=" + chartItem.PatientID.ToString() + "&entitytype=1&userID=" + MainSDIForm.appObject.UserID.ToString() +
                                     "&actionType=2&token=" + MasterAuthTokenSingleton.Instance.GetUrlEncodedAuthToken() + "&viewMode=true";
                webBrowser.Source = new Uri(url);


            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ne);
            }
            catch (SqlException se)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, se));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }

        /// <summary>
        /// Makes the browser visible before awaiting initialization. Callers await the returned
        /// Task, so initialization errors reach their own catch blocks.
        /// </summary>
        private async Task SetWebBrowserVisibleAndInitWebView2()
        {
            try
            {
                webBrowser.Visible = true;
                await webBrowser.EnsureCoreWebView2Async();
            }
            catch(Exception e)
            {
                throw;
            }
        }

        /// <summary>
        /// Opens the stored PDF for the chart item key through Document. It loads the PDF into the
        /// shared pdfDocument, makes every field read-only and shows it. The Document is disposed
        /// after loading.
        /// </summary>
        private void PreparePDFStandardViewerDocument(ChartItem chartItem)
        {
            string methodName = "PreparePDFStandardViewerDocument";
            try
            {
                // step 1: Hide all of the page views
                HideControlPages();

                // step 2: load the document into a pdf object
                using (Document doc = new Document(MainSDIForm.Server,
                                                    chartItem.ChartItemKeyID,
                                                    _documentSqlInstanceName,
                                                    _currentDocumentDBName,
                                                    _documentDBMaxSize,
                                                    MainSDIForm.appObject.UserID))
                {
                    pdfDocument.Load(doc.Open());
                    PrepareViewDocument();

                    pdfPageView.Document = pdfDocument;
                    pdfPageView.Visible = true;
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, methodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Renders a PDF template filled with data. The template size follows the viewer width, the
        /// data comes from the item's own retrieve procedure, and matching fields are filled from
        /// the first row. tmp_doc is created before the try block and disposed in finally, so it is
        /// released on success and on failure alike.
        /// </summary>
        private void PreparePDFTemplateViewerDocument(ChartItem chartItem)
        {
            string methodName = "PreparePDFTemplateViewerDocument";
            Document tmp_doc = new Document(MainSDIForm.Server, 0, _documentSqlInstanceName, _currentDocumentDBName, _documentDBMaxSize, MainSDIForm.appObject.UserID);
            int templateDocumentID;
            DataSet dataset = new DataSet();

            try
            {
                // step 1: Hide all of the page views
                HideControlPages();

                // step 1a: determine the template to retrieve based on the width of the window.
                if (pdfPageView.Width > (int)displaySize.large)
                    templateDocumentID = chartItem.DocumentRenderingLargeTemplateID;
                else if (pdfPageView.Width > (int)displaySize.medium)
                    templateDocumentID = chartItem.DocumentRenderingMediumTemplateID;
                else
                    templateDocumentID = chartItem.DocumentRenderingSmallTemplateID;

                // The returned object is the same tmp_doc instance, now holding the template
                // metadata. The template itself is in pdfDocument.
                tmp_doc = LoadObjecTemplatePDF(tmp_doc, templateDocumentID, "Template");

                // step 2: retrieve the actual data and then load it into the document
                dataset = Task.Run(() =>
                {
                    // The procedure name comes from the chart item, and its only argument is the
                    // item key.
                    return RemoteDataAccessServiceWrapper.GetData(chartItem.SectionItemRetrieveProcedure, false, new object[] { chartItem.ChartItemKeyID });
                }).Result;

                // With no tables the template is still shown, only without data in its fields.
                if (dataset.Tables.Count > 0)
                    LoadTemplateData(dataset.Tables[0]);

                PrepareViewDocument();

                pdfPageView.Document = pdfDocument;
                pdfPageView.Visible = true;

                dataset.Dispose();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, methodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
            finally
            {
                tmp_doc.Dispose();
            }
        }
        #endregion

        #region Private Functions - Helper methods

        /// <summary>
        /// Hides all three content hosts. Every Prepare method calls this first and then makes
        /// exactly one host visible.
        /// </summary>
        private void HideControlPages()
        {
            string methodname = "HideControlPages";
            try
            {
                pdfPageView.Visible = false;
                webBrowser.Visible = false;
                pnlUserControls.Visible = false;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodname);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, methodname, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodname, ex);
            }
        }

        /// <summary>
        /// Disposes only Controls[0], because every hosted-control Prepare method calls this before
        /// adding its single control, so the panel holds at most one. Clear only detaches the
        /// control, so it is disposed explicitly afterwards. The PDF and web paths do not call
        /// this, so a hosted control stays in the hidden panel until the next hosted view replaces
        /// it.
        /// </summary>
        private void FreeLoadedControlMemory()
        {
            string methodname = "FreeLoadedControlMemory";
            try
            {
                if (pnlUserControls.Controls.Count > 0)
                {
                    Control control = pnlUserControls.Controls[0];
                    pnlUserControls.Controls.Clear();
                    control.Dispose();
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodname);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, methodname, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodname, ex);
            }
        }

        #endregion

    }
}
