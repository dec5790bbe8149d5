/*
 * Shows the signed-in user's messages in three folders (inbox, sent items and deleted), with a
 * header grid, a search box, page links and a read-only viewer for the current message body.
 * Display takes the user ID from the application object and runs InitForm. InitForm reads the
 * paging and mail-check preferences, builds the folder tree, blocks on LoadData for the first page
 * of headers, builds two column layouts and binds the grid. Folder clicks, the search box and the
 * page links all go through DoSearch, which sets currentMessageType and the delete status for the
 * folder, reloads and rebinds. Moving the grid's current row fetches that message through
 * rowChange unless isDeleting is set, and reply and forward hand the fetched message to
 * BaseNewEmailForm, while both delete paths call the email service, trim the shared messages list
 * in place and rebind without reloading.
 */
namespace Tortara.Framework.Forms {
    using System;
    using System.Data;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using System.Timers;
    using System.Collections.Generic;
    using Microsoft.Data.SqlClient;
    using Xceed.Grid;
    using static Tortara.Framework.WebAPI.Core.Shared.Structures;
    using Tortara.Framework.Resource;
    using Tortara.Framework.ExceptionManagement;
    using Tortara.Framework.Common;
    using Tortara.Framework.Common.Forms;
    using Tortara.Framework.WebAPI.Client.ServiceWrappers;
    using Tortara.Framework.WebAPI.Shared;
    using Tortara.Framework.Controls;
    using Xceed.Grid.Collections;
    using CommonMethods = Tortara.Framework.Common.CommonMethods;

    public class BaseEmailForm: SdiChildDoc {
        /// <summary>
        /// Currency manager for the list the grid is bound to. BindGrid fetches it after every
        /// bind, and cm_PositionChanged reads its Position to move the grid selection.
        /// </summary>
        CurrencyManager cm;
        /// <summary>
        /// Set by cm_PositionChanged to the last position it copied into the grid selection.
        /// </summary>
        int iCurrentPosition;
        SdiForm _mainForm;
        private ToolStrip tsEmail1;
        private ToolStripButton tsBtnNew;
        private ToolStripButton tsBtnReply;
        private ToolStripButton tsBtnReplyAll;
        private ToolStripButton tsBtnForward;
        private NPanel nPanel3;
        private NTreeView treeMessageFolders;
        private ToolStripButton tsBtnDelete;
        private System.ComponentModel.IContainer components;
        private ImageList treeIconList;
        /// <summary>
        /// Pushed, with the method name, onto the call stack of every TortaraException that passes
        /// through this class.
        /// </summary>
        private const string CLASS_NAME = "BaseEmailForm";
        private GroupByRow groupByRow1;
        /// <summary>
        /// Filled by InitGrid and read by BindGrid. columnInfo is the inbox layout, and columnInfo2
        /// is the layout for the sent and deleted folders.
        /// </summary>
        private ColumnInfo[] columnInfo;
        private ColumnInfo[] columnInfo2;
        /// <summary>
        /// Each value is used twice: as the slot in columnInfo and columnInfo2, and as a cell index
        /// into a bound grid row, as when rowChange and the delete button read colMessageID (1).
        /// Both uses assume the bound header type exposes its properties in this order.
        /// </summary>
        private enum gridColumns {
            colFromDisplayID,
            colMessageID,
            colDate,
            colFromUserID,
            colSubject,
            colAllToUserIDs,
            colAllToDisplayIDs,
            colSelected
        }
        private DataSet dsMessages;
        /// <summary>
        /// Copied from the application object in Display before InitForm runs, and sent with every
        /// header and message fetch.
        /// </summary>
        private int userID;
        /// <summary>
        /// Folder filter that LoadData sends to the service. DoSearch sets it from the selected
        /// tree node, and the delete paths pass it to BindGrid so the column layout stays the same
        /// after a rebind.
        /// </summary>
        private int currentMessageType = (int)BaseEmailForm.messageTypes.ReceivedMessage;
        /// <summary>
        /// These numbers go to the service as the folder filter. BindGrid only tells
        /// ReceivedMessage apart from the rest when it picks a layout.
        /// </summary>
        private enum messageTypes {
            SentMessage = 1,
            ReceivedMessage = 2,
            DeletedMessage = 3
        }
        /// <summary>
        /// DoSearch compares the tree's SelectedNode against these three by reference to decide
        /// which folder to load.
        /// </summary>
        private TreeNode treeNodeDeleted;
        private TreeNode treeNodeSent;
        private TreeNode treeNodeInbox;
        /// <summary>
        /// Last row read by rowChange or by a reply or forward button.
        /// </summary>
        private Xceed.Grid.DataRow currentRow;
        /// <summary>
        /// Message last fetched by rowChange. Reply, reply-all and forward pass this object on, not
        /// the row, so they send whatever rowChange most recently loaded.
        /// </summary>
        private EmailMessageObject currentMessage;
        /// <summary>
        /// Created in InitForm only when the mail-check interval is above zero. System.Timers.Timer
        /// raises Elapsed on a thread-pool thread, not on the UI thread.
        /// </summary>
        private System.Timers.Timer refreshTimer;
        /// <summary>
        /// Mail-check preference in minutes, converted to milliseconds in InitForm.
        /// </summary>
        private int timerInterval;
        private bool isDeleting = false; //Used to Prevent messages 'Jumping about' while deleting
        private ToolStripButton tsbtnPrint;
        protected DataSet _reportDefinition;
        /// <summary>
        /// The list the grid is bound to. LoadData replaces it with a new sorted list, the Select
        /// 50 button sets flags on its items, and both delete paths remove items from it and
        /// rebind.
        /// </summary>
        private List<EmailMessageObjectHeader> messages;

        private ToolStripButton tsBtnDeleteSelected;
        private ToolStripButton tsbtnSelectAll;
        /// <summary>
        /// One-based page sent to the service. Folder changes reset it to 1, the page links move
        /// it, and setPageCountLabel derives the label range from it.
        /// </summary>
        private int current_page_number = 1;
        /// <summary>
        /// Rows requested per page. It is also the step the label adds between its start and end
        /// figures.
        /// </summary>
        private int page_size = 100;

        /// <summary>
        /// Matches the order in which InitForm adds the three nodes, so a node's Index can be cast
        /// to this enum.
        /// </summary>
        private enum treeNodeIndex {
            inbox,
            sent,
            deleted
        }
        /// <summary>
        /// Status codes passed to the service's delete call. DeletedFromInbox (3),
        /// DeletedFromSentItems (5) and DeletedPermanently (4) are the ones this class sends for
        /// deletes.
        /// </summary>
        private enum messageStatus {
            Sent = 1,
            Read = 2,
            DeletedFromInbox = 3,
            DeletedPermanently = 4,
            DeletedFromSentItems = 5,
            Forwarded = 6,
            RepliedTo = 7,
            New = 8
        }
        /// <summary>
        /// These match the positions of the toolbar buttons in the order they are added to
        /// tsEmail1, from New at 0 to Print at 7.
        /// </summary>
        const int NEW_BUTTON = 0;
        const int REPLY_BUTTON = 1;
        const int REPLY_ALL_BUTTON = 2;
        const int FORWARD_BUTTON = 3;
        const int DELETE_BUTTON = 4;
        const int SELECT_ALL_BUTTON = 5;
        const int DELETE_SELECTED_BUTTON = 6;
        const int PRINT_BUTTON = 7;
        private NPanel nPanel1;
        private NPanel nPanel2;
        private SplitContainer splitContainer1;
        protected NGrid grdEmailGrid;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private ColumnManagerRow columnManagerRow1;
        private ProgressBar progressBar1;
        private RichTextBox nstbMessageText;
        private NPanel nPanel4;
        private NButton btnSearch;
        private NSimpleTextBox txtSearch;
        private NLabel nLabel1;
        private NPanel pnlNextPrev;
        protected NLinkLabel linkPrevious;
        protected NLinkLabel linkNext;
        protected NLabel lblPageInfo;
        /// <summary>
        /// Total message count for the folder and search, as reported by the service. It is shown
        /// after "of" in the page label.
        /// </summary>
        private int current_total_count;
        /// <summary>
        /// Read from a preference in InitForm. When true, LoadData asks for page 0 with size 0.
        /// </summary>
        private bool TurnOffEmailPaging = false;
        /// <summary>
        /// Delete status for the folder last loaded. DoSearch and InitForm set it, and the single
        /// delete uses it both to choose the prompt text and as the status sent to the service.
        /// </summary>
        private messageStatus currentStatus;

        /// <summary>
        /// Constructor 
        /// </summary>
        public BaseEmailForm() {
            // Required for Windows Form Designer support
            InitializeComponent();
            
        }


        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseEmailForm));
            this.treeIconList = new System.Windows.Forms.ImageList(this.components);
            this.tsEmail1 = new System.Windows.Forms.ToolStrip();
            this.tsBtnNew = new System.Windows.Forms.ToolStripButton();
            this.tsBtnReply = new System.Windows.Forms.ToolStripButton();
            this.tsBtnReplyAll = new System.Windows.Forms.ToolStripButton();
            this.tsBtnForward = new System.Windows.Forms.ToolStripButton();
            this.tsBtnDelete = new System.Windows.Forms.ToolStripButton();
            this.tsbtnSelectAll = new System.Windows.Forms.ToolStripButton();
            this.tsBtnDeleteSelected = new System.Windows.Forms.ToolStripButton();
            this.tsbtnPrint = new System.Windows.Forms.ToolStripButton();
            this.groupByRow1 = new Xceed.Grid.GroupByRow();
            this.nPanel3 = new Tortara.Framework.Controls.NPanel();
            this.treeMessageFolders = new Tortara.Framework.Controls.NTreeView();
            this.nPanel1 = new Tortara.Framework.Controls.NPanel();
            this.nPanel2 = new Tortara.Framework.Controls.NPanel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.grdEmailGrid = new Tortara.Framework.Controls.NGrid();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.nstbMessageText = new System.Windows.Forms.RichTextBox();
            this.pnlNextPrev = new Tortara.Framework.Controls.NPanel();
            this.nPanel4 = new Tortara.Framework.Controls.NPanel();
            this.btnSearch = new Tortara.Framework.Controls.NButton();
            this.txtSearch = new Tortara.Framework.Controls.NSimpleTextBox();
            this.nLabel1 = new Tortara.Framework.Controls.NLabel();
            this.linkPrevious = new Tortara.Framework.Controls.NLinkLabel();
            this.linkNext = new Tortara.Framework.Controls.NLinkLabel();
            this.lblPageInfo = new Tortara.Framework.Controls.NLabel();
            this.tsEmail1.SuspendLayout();
            this.nPanel3.SuspendLayout();
            this.nPanel1.SuspendLayout();
            this.nPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdEmailGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.pnlNextPrev.SuspendLayout();
            this.nPanel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeIconList
            // 
            this.treeIconList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.treeIconList.ImageSize = new System.Drawing.Size(16, 16);
            this.treeIconList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // tsEmail1
            // 
            this.tsEmail1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBtnNew,
            this.tsBtnReply,
            this.tsBtnReplyAll,
            this.tsBtnForward,
            this.tsBtnDelete,
            this.tsbtnSelectAll,
            this.tsBtnDeleteSelected,
            this.tsbtnPrint});
            this.tsEmail1.Location = new System.Drawing.Point(0, 0);
            this.tsEmail1.Name = "tsEmail1";
            this.tsEmail1.Size = new System.Drawing.Size(788, 25);
            this.tsEmail1.TabIndex = 3;
            this.tsEmail1.Text = "toolStrip1";
            // 
            // tsBtnNew
            // 
            this.tsBtnNew.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnNew.Image")));
            this.tsBtnNew.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsBtnNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnNew.Name = "tsBtnNew";
            this.tsBtnNew.Size = new System.Drawing.Size(60, 22);
            this.tsBtnNew.Text = "&New...";
            this.tsBtnNew.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tsBtnNew.Click += new System.EventHandler(this.tsBtnNew_Click);
            // 
            // tsBtnReply
            // 
            this.tsBtnReply.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnReply.Image")));
            this.tsBtnReply.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnReply.Name = "tsBtnReply";
            this.tsBtnReply.Size = new System.Drawing.Size(65, 22);
            this.tsBtnReply.Text = "&Reply...";
            this.tsBtnReply.Click += new System.EventHandler(this.tsBtnReply_Click);
            // 
            // tsBtnReplyAll
            // 
            this.tsBtnReplyAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnReplyAll.Name = "tsBtnReplyAll";
            this.tsBtnReplyAll.Size = new System.Drawing.Size(57, 22);
            this.tsBtnReplyAll.Text = "Reply &All";
            this.tsBtnReplyAll.Click += new System.EventHandler(this.tsBtnReplyAll_Click);
            // 
            // tsBtnForward
            // 
            this.tsBtnForward.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnForward.Image")));
            this.tsBtnForward.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnForward.Name = "tsBtnForward";
            this.tsBtnForward.Size = new System.Drawing.Size(70, 22);
            this.tsBtnForward.Text = "&Forward";
            this.tsBtnForward.Click += new System.EventHandler(this.tsBtnForward_Click);
            // 
            // tsBtnDelete
            // 
            this.tsBtnDelete.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnDelete.Image")));
            this.tsBtnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnDelete.Name = "tsBtnDelete";
            this.tsBtnDelete.Size = new System.Drawing.Size(60, 22);
            this.tsBtnDelete.Text = "&Delete";
            this.tsBtnDelete.Click += new System.EventHandler(this.tsBtnDelete_Click);
            // 
            // tsbtnSelectAll
            // 
            this.tsbtnSelectAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbtnSelectAll.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnSelectAll.Image")));
            this.tsbtnSelectAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnSelectAll.Name = "tsbtnSelectAll";
            this.tsbtnSelectAll.Size = new System.Drawing.Size(57, 22);
            this.tsbtnSelectAll.Text = "&Select 50";
            this.tsbtnSelectAll.Click += new System.EventHandler(this.tsbtnSelectAll_Click);
            // 
            // tsBtnDeleteSelected
            // 
            this.tsBtnDeleteSelected.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnDeleteSelected.Image")));
            this.tsBtnDeleteSelected.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnDeleteSelected.Name = "tsBtnDeleteSelected";
            this.tsBtnDeleteSelected.Size = new System.Drawing.Size(107, 22);
            this.tsBtnDeleteSelected.Text = "Delete Se&lected";
            this.tsBtnDeleteSelected.Click += new System.EventHandler(this.tsBtnDeleteSelected_Click);
            // 
            // tsbtnPrint
            // 
            this.tsbtnPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbtnPrint.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnPrint.Image")));
            this.tsbtnPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnPrint.Name = "tsbtnPrint";
            this.tsbtnPrint.Size = new System.Drawing.Size(36, 22);
            this.tsbtnPrint.Text = "&Print";
            this.tsbtnPrint.Click += new System.EventHandler(this.tsbtnPrint_Click);
            // 
            // nPanel3
            // 
            this.nPanel3.AssociatedLabel = null;
            this.nPanel3.BackColor = System.Drawing.Color.Transparent;
            this.nPanel3.CanGrowHorizontally = false;
            this.nPanel3.CanGrowVertically = false;
            this.nPanel3.Controls.Add(this.treeMessageFolders);
            this.nPanel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.nPanel3.FixedHeight = 0D;
            this.nPanel3.FixedWidth = 0D;
            this.nPanel3.HeightFactor = 1D;
            this.nPanel3.Location = new System.Drawing.Point(0, 25);
            this.nPanel3.Name = "nPanel3";
            this.nPanel3.Required = false;
            this.nPanel3.Size = new System.Drawing.Size(121, 469);
            this.nPanel3.TabIndex = 6;
            this.nPanel3.WidthFactor = 1D;
            // 
            // treeMessageFolders
            // 
            this.treeMessageFolders.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.treeMessageFolders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeMessageFolders.ImageIndex = 0;
            this.treeMessageFolders.ImageList = this.treeIconList;
            this.treeMessageFolders.Location = new System.Drawing.Point(0, 0);
            this.treeMessageFolders.Name = "treeMessageFolders";
            this.treeMessageFolders.SelectedImageIndex = 0;
            this.treeMessageFolders.Size = new System.Drawing.Size(121, 469);
            this.treeMessageFolders.TabIndex = 2;
            this.treeMessageFolders.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeMessageFolders_AfterSelect);
            // 
            // nPanel1
            // 
            this.nPanel1.AssociatedLabel = null;
            this.nPanel1.BackColor = System.Drawing.Color.Transparent;
            this.nPanel1.CanGrowHorizontally = false;
            this.nPanel1.CanGrowVertically = false;
            this.nPanel1.Controls.Add(this.nPanel2);
            this.nPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nPanel1.FixedHeight = 0D;
            this.nPanel1.FixedWidth = 0D;
            this.nPanel1.HeightFactor = 1D;
            this.nPanel1.Location = new System.Drawing.Point(121, 25);
            this.nPanel1.Name = "nPanel1";
            this.nPanel1.Required = false;
            this.nPanel1.Size = new System.Drawing.Size(667, 469);
            this.nPanel1.TabIndex = 7;
            this.nPanel1.WidthFactor = 1D;
            // 
            // nPanel2
            // 
            this.nPanel2.AssociatedLabel = null;
            this.nPanel2.BackColor = System.Drawing.Color.Transparent;
            this.nPanel2.CanGrowHorizontally = false;
            this.nPanel2.CanGrowVertically = false;
            this.nPanel2.Controls.Add(this.splitContainer1);
            this.nPanel2.Controls.Add(this.nPanel4);
            this.nPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nPanel2.FixedHeight = 0D;
            this.nPanel2.FixedWidth = 0D;
            this.nPanel2.HeightFactor = 1D;
            this.nPanel2.Location = new System.Drawing.Point(0, 0);
            this.nPanel2.Name = "nPanel2";
            this.nPanel2.Required = false;
            this.nPanel2.Size = new System.Drawing.Size(667, 469);
            this.nPanel2.TabIndex = 9;
            this.nPanel2.WidthFactor = 1D;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 25);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.grdEmailGrid);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.progressBar1);
            this.splitContainer1.Panel2.Controls.Add(this.nstbMessageText);
            this.splitContainer1.Panel2.Controls.Add(this.pnlNextPrev);
            this.splitContainer1.Size = new System.Drawing.Size(667, 444);
            this.splitContainer1.SplitterDistance = 168;
            this.splitContainer1.SplitterWidth = 5;
            this.splitContainer1.TabIndex = 2;
            // 
            // grdEmailGrid
            // 
            this.grdEmailGrid.AllowCellNavigation = false;
            this.grdEmailGrid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdEmailGrid.DataRowTemplate = this.dataRowTemplate1;
            this.grdEmailGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdEmailGrid.FixedColumnSplitter.Visible = false;
            this.grdEmailGrid.FixedHeaderRows.Add(this.columnManagerRow1);
            this.grdEmailGrid.Location = new System.Drawing.Point(0, 0);
            this.grdEmailGrid.Name = "grdEmailGrid";
            this.grdEmailGrid.ReadOnly = false;
            this.grdEmailGrid.RowSelectorPane.Visible = false;
            this.grdEmailGrid.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.grdEmailGrid.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdEmailGrid.Size = new System.Drawing.Size(667, 168);
            this.grdEmailGrid.TabIndex = 9;
            this.grdEmailGrid.UIStyle = Xceed.UI.UIStyle.Office2007Blue;
            // 
            // progressBar1
            // 
            this.progressBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBar1.Location = new System.Drawing.Point(0, 248);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(667, 23);
            this.progressBar1.TabIndex = 1;
            this.progressBar1.Visible = false;
            // 
            // nstbMessageText
            // 
            this.nstbMessageText.BackColor = System.Drawing.Color.White;
            this.nstbMessageText.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nstbMessageText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nstbMessageText.Location = new System.Drawing.Point(0, 24);
            this.nstbMessageText.Name = "nstbMessageText";
            this.nstbMessageText.ReadOnly = true;
            this.nstbMessageText.Size = new System.Drawing.Size(667, 247);
            this.nstbMessageText.TabIndex = 0;
            this.nstbMessageText.Text = "";
            // 
            // pnlNextPrev
            // 
            this.pnlNextPrev.AssociatedLabel = null;
            this.pnlNextPrev.BackColor = System.Drawing.Color.Transparent;
            this.pnlNextPrev.CanGrowHorizontally = false;
            this.pnlNextPrev.CanGrowVertically = false;
            this.pnlNextPrev.Controls.Add(this.linkPrevious);
            this.pnlNextPrev.Controls.Add(this.linkNext);
            this.pnlNextPrev.Controls.Add(this.lblPageInfo);
            this.pnlNextPrev.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlNextPrev.FixedHeight = 0D;
            this.pnlNextPrev.FixedWidth = 0D;
            this.pnlNextPrev.HeightFactor = 1D;
            this.pnlNextPrev.Location = new System.Drawing.Point(0, 0);
            this.pnlNextPrev.Name = "pnlNextPrev";
            this.pnlNextPrev.Required = false;
            this.pnlNextPrev.Size = new System.Drawing.Size(667, 24);
            this.pnlNextPrev.TabIndex = 2;
            this.pnlNextPrev.WidthFactor = 1D;
            // 
            // nPanel4
            // 
            this.nPanel4.AssociatedLabel = null;
            this.nPanel4.BackColor = System.Drawing.Color.Transparent;
            this.nPanel4.CanGrowHorizontally = false;
            this.nPanel4.CanGrowVertically = false;
            this.nPanel4.Controls.Add(this.btnSearch);
            this.nPanel4.Controls.Add(this.txtSearch);
            this.nPanel4.Controls.Add(this.nLabel1);
            this.nPanel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.nPanel4.FixedHeight = 0D;
            this.nPanel4.FixedWidth = 0D;
            this.nPanel4.HeightFactor = 1D;
            this.nPanel4.Location = new System.Drawing.Point(0, 0);
            this.nPanel4.Name = "nPanel4";
            this.nPanel4.Required = false;
            this.nPanel4.Size = new System.Drawing.Size(667, 25);
            this.nPanel4.TabIndex = 1;
            this.nPanel4.WidthFactor = 1D;
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnSearch.AssociatedLabel = null;
            this.btnSearch.AssociatedMenuName = null;
            this.btnSearch.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.normal;
            this.btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSearch.Location = new System.Drawing.Point(610, 3);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Required = false;
            this.btnSearch.Size = new System.Drawing.Size(54, 19);
            this.btnSearch.TabIndex = 2;
            this.btnSearch.Text = "Search";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // txtSearch
            // 
            this.txtSearch.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.txtSearch.AssociatedLabel = null;
            this.txtSearch.HiddenText = "";
            this.txtSearch.IsDirty = false;
            this.txtSearch.Location = new System.Drawing.Point(123, 3);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Required = false;
            this.txtSearch.ShowCutCopyPasteContextMenu = false;
            this.txtSearch.Size = new System.Drawing.Size(481, 19);
            this.txtSearch.TabIndex = 1;
            this.txtSearch.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.NormalTextbox;
            this.txtSearch.UnderlineYOffset = 0;
            this.txtSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSearch_KeyDown);
            // 
            // nLabel1
            // 
            this.nLabel1.AssociatedLabel = null;
            this.nLabel1.AutoSize = true;
            this.nLabel1.IsDataLabel = false;
            this.nLabel1.Location = new System.Drawing.Point(4, 6);
            this.nLabel1.Name = "nLabel1";
            this.nLabel1.Required = false;
            this.nLabel1.Size = new System.Drawing.Size(113, 13);
            this.nLabel1.TabIndex = 0;
            this.nLabel1.Text = "Search Current Folder:";
            // 
            // linkPrevious
            // 
            this.linkPrevious.Anchor = AnchorStyles.None;
            this.linkPrevious.AssociatedLabel = null;
            this.linkPrevious.Location = new System.Drawing.Point(209, 4);
            this.linkPrevious.Name = "linkPrevious";
            this.linkPrevious.Required = false;
            this.linkPrevious.Size = new System.Drawing.Size(61, 13);
            this.linkPrevious.TabIndex = 11;
            this.linkPrevious.TabStop = true;
            this.linkPrevious.Text = "previous";
            this.linkPrevious.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.linkPrevious.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkPrevious_LinkClicked);
            // 
            // linkNext
            // 
            this.linkNext.Anchor = AnchorStyles.None;
            this.linkNext.AssociatedLabel = null;
            this.linkNext.Location = new System.Drawing.Point(439, 4);
            this.linkNext.Name = "linkNext";
            this.linkNext.Required = false;
            this.linkNext.Size = new System.Drawing.Size(38, 13);
            this.linkNext.TabIndex = 12;
            this.linkNext.TabStop = true;
            this.linkNext.Text = "next";
            this.linkNext.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.linkNext.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkNext_LinkClicked);
            // 
            // lblPageInfo
            // 
            this.lblPageInfo.Anchor = AnchorStyles.None;
            this.lblPageInfo.AssociatedLabel = null;
            this.lblPageInfo.IsDataLabel = false;
            this.lblPageInfo.Location = new System.Drawing.Point(275, 4);
            this.lblPageInfo.Name = "lblPageInfo";
            this.lblPageInfo.Required = false;
            this.lblPageInfo.Size = new System.Drawing.Size(150, 16);
            this.lblPageInfo.TabIndex = 10;
            this.lblPageInfo.Text = "0 - 0 of 0";
            this.lblPageInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // BaseEmailForm
            // 
            this.Controls.Add(this.nPanel1);
            this.Controls.Add(this.nPanel3);
            this.Controls.Add(this.tsEmail1);
            this.Name = "BaseEmailForm";
            this.tsEmail1.ResumeLayout(false);
            this.tsEmail1.PerformLayout();
            this.nPanel3.ResumeLayout(false);
            this.nPanel1.ResumeLayout(false);
            this.nPanel2.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdEmailGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.pnlNextPrev.ResumeLayout(false);
            this.nPanel4.ResumeLayout(false);
            this.nPanel4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Display with Multiple arguments
        /// </summary>
        /// <param name="arguments">Multiple Arguments</param>
        public override void Display(params string[] arguments) {
            // The arguments are not read. userID has to be set first, because LoadData, reached
            // through InitForm, sends it to the service.
            const string METHOD = "Display";
            try {
                userID = SdiParent.appObject.UserID;
                InitForm();
                Show();
            }
            catch (TortaraException ne) {
                // A TortaraException gets this frame added and is rethrown. SQL and other
                // exceptions are wrapped in a new TortaraException with the general error text.
                ne.CallStack.Push(CLASS_NAME, METHOD);
                throw ne;
            }
            catch (SqlException se) {
                throw new TortaraException(Strings.TortaraException_GeneralError, CLASS_NAME, METHOD, se);
            }
            catch (Exception e) {
                throw new TortaraException(Strings.TortaraException_GeneralError, CLASS_NAME, METHOD, e);
            }
            return;
        }

        /// <summary>
        /// Display the form on the MDI Parent
        /// </summary>
        /// <param name="arguments"></param>
        /// <example>
        /// object[] arguments=new object[1];
        /// arguments[0]=nDate;
        /// form.Display(arguments) ;
        /// </example>
        public override void Display(params object[] arguments) {
            // Runs the same three steps as the string overload, and the object arguments are not
            // read either.
            const string METHOD = "Display";
            try {
                userID = SdiParent.appObject.UserID;
                InitForm();
                Show();
            }
            catch (TortaraException ne) {
                ne.CallStack.Push(CLASS_NAME, METHOD);
                throw ne;
            }
            catch (SqlException se) {
                throw new TortaraException(Strings.TortaraException_GeneralError, CLASS_NAME, METHOD, se);
            }
            catch (Exception e) {
                throw new TortaraException(Strings.TortaraException_GeneralError, CLASS_NAME, METHOD, e);
            }
            return;
        }

        /// <summary>
        /// Sets up the form before it is shown and returns 0 on success. The order matters:
        /// preferences come first so LoadData sees the paging flag, and the load runs before
        /// InitGrid and BindGrid, because BindGrid binds the messages list that LoadData fills.
        /// </summary>
        protected int InitForm() {
            const string METHOD = "InitForm()";
            try {

                // When paging is off, the paging links and the label are hidden, and LoadData
                // sends zeros for page and size.
                TurnOffEmailPaging = SdiParent.appObject.Preferences.GetBoolPreference("TurnoffEmailPaging");
                if (TurnOffEmailPaging)
                {
                    lblPageInfo.Visible = false;
                    linkNext.Visible = false;
                    linkPrevious.Visible = false;
                }

                // A zero or negative preference gives a time that is not positive, and then no
                // timer is created.
                timerInterval = SdiParent.appObject.Preferences.GetIntPreference("MailCheckTime");
                // The preference is in minutes. 5 gives 5 * 60 * 1000 = 300000 ms.
                int time = timerInterval * 60 * 1000;

                // Timer fires on a pool thread.
                if (time > 0) {
                    // The constructor takes the interval in milliseconds. AutoReset defaults to
                    // true, so Elapsed repeats every interval until the timer is stopped.
                    refreshTimer = new System.Timers.Timer(time);
                    refreshTimer.Elapsed += new ElapsedEventHandler(this.refreshTimer_Elapsed);
                    refreshTimer.Start();
                }

                // The images are added in inbox, sent, deleted order. The tree nodes use indexes
                // 0, 1 and 2 into this list.
                treeIconList.Images.Add(ResourceManagement.GetImage("emailInboxIcon"));
                treeIconList.Images.Add(ResourceManagement.GetImage("emailSentIcon"));
                treeIconList.Images.Add(ResourceManagement.GetImage("emailDeletedIcon"));

                //Add the tree nodes with defined tree node indexes
                treeNodeInbox = new TreeNode("Inbox");
                treeNodeSent = new TreeNode("Sent Items");
                treeNodeDeleted = new TreeNode("Deleted");

                treeNodeInbox.Name = "EmailInboxNode";
                treeNodeInbox.Text = "Inbox";
                treeNodeInbox.ToolTipText = "Your Inbox";
                // ImageIndex and SelectedImageIndex point at the same icon, so a node keeps its
                // icon while it is selected.
                treeNodeInbox.ImageIndex = 0;
                treeNodeInbox.SelectedImageIndex = 0;

                treeNodeSent.Name = "EmailSentNode";
                treeNodeSent.Text = "Sent Items";
                treeNodeSent.ToolTipText = "Your sent Items";
                treeNodeSent.ImageIndex = 1;
                treeNodeSent.SelectedImageIndex = 1;
                treeNodeDeleted.Name = "EmailDeleted";
                treeNodeDeleted.Text = "Deleted";
                treeNodeDeleted.ToolTipText = "Mail you have Deleted";
                treeNodeDeleted.ImageIndex = 2;
                treeNodeDeleted.SelectedImageIndex = 2;

                // The node order has to match treeNodeIndex, because the delete paths cast
                // SelectedNode.Index to that enum.
                treeMessageFolders.Nodes.AddRange(new TreeNode[] { treeNodeInbox, treeNodeSent, treeNodeDeleted });
                

                //Set the current message type
                //Then load in the messages.
                currentMessageType = (int)BaseEmailForm.messageTypes.ReceivedMessage;
                // LoadData is awaited on a pool thread and blocked on here, so the form does not
                // open until the first page of messages has arrived. Its grid and label work
                // therefore runs off the UI thread, which is why setPageCountLabel checks
                // InvokeRequired.
                Task.Run(() => LoadData()).Wait();

                // Must run before BindGrid, which reads columnInfo and columnInfo2 and would
                // otherwise index arrays that are still null.
                InitGrid();
                // Bound with the inbox layout to match the currentMessageType set above.
                BindGrid((int)messageTypes.ReceivedMessage);

                // This matches the inbox being loaded. Delete prompts read it until the user picks
                // a folder.
                currentStatus = BaseEmailForm.messageStatus.DeletedFromInbox;

                //Make sure there is a message shown in the grid on form opening and set the message accordingly.
                if(grdEmailGrid.DataRows.Count > 0) {
                    grdEmailGrid.SelectedRows.Clear();
                    // DataRows[0] holds the first item of messages, which LoadData put in
                    // newest-first order.
                    grdEmailGrid.SelectedRows.Add(grdEmailGrid.DataRows[0]);
                }
                return 0;
            }
            catch (TortaraException ne) {
                ne.CallStack.Push(CLASS_NAME, METHOD);
                throw ne;
            }
            catch (SqlException se) {
                throw new TortaraException(Strings.TortaraException_GeneralError, CLASS_NAME, METHOD, se);
            }
            catch (Exception e) {
                throw new TortaraException(Strings.TortaraException_GeneralError, CLASS_NAME, METHOD, e);
            }
        }

        /// <summary>
        /// Builds two column layouts indexed by gridColumns. columnInfo is used for received
        /// messages and columnInfo2 for sent and deleted ones. The display index decides column
        /// order, and a width percent of 100 lets the subject fill the remaining space.
        /// </summary>
        protected virtual void InitGrid() {
            const string METHOD = "InitGrid";
            try {
                // 8 matches the eight members of gridColumns, so every enum value has a slot in
                // both arrays.
                int maxCols = 8;
                this.columnInfo = new ColumnInfo[maxCols];
                this.columnInfo2 = new ColumnInfo[maxCols];

                // The enum value is the array slot, so gridColumns must stay in the same order as
                // the bound properties.
                this.columnInfo[(int)gridColumns.colSelected].columnLabel = "Selected";
                this.columnInfo[(int)gridColumns.colSelected].columnDBName = "Selected";
                this.columnInfo[(int)gridColumns.colSelected].columnDisplayWidth = 75;
                this.columnInfo[(int)gridColumns.colSelected].columnDisplayWidthPercent = 0;
                this.columnInfo[(int)gridColumns.colSelected].columnVisible = true;
                // Visible order in this layout is Selected (1), From (2), Date (4), Subject (9),
                // then Sent To (10). MessageID, FromUserID and AllToUserIDs are hidden.
                this.columnInfo[(int)gridColumns.colSelected].columnDisplayIndex = 1;
                

                this.columnInfo[(int)gridColumns.colFromDisplayID].columnLabel = "From";
                this.columnInfo[(int)gridColumns.colFromDisplayID].columnDBName = "FromDisplayID";
                this.columnInfo[(int)gridColumns.colFromDisplayID].columnDisplayWidth = 100;
                this.columnInfo[(int)gridColumns.colFromDisplayID].columnDisplayWidthPercent = 0;
                this.columnInfo[(int)gridColumns.colFromDisplayID].columnVisible = true;
                this.columnInfo[(int)gridColumns.colFromDisplayID].columnDisplayIndex = 2;


                // Hidden columns get no width or width percent, so those fields keep their default
                // values.
                this.columnInfo[(int)gridColumns.colMessageID].columnLabel = "Message ID";
                this.columnInfo[(int)gridColumns.colMessageID].columnDBName = "MessageID";
                this.columnInfo[(int)gridColumns.colMessageID].columnVisible = false;
                this.columnInfo[(int)gridColumns.colMessageID].columnDisplayIndex = 8;

                this.columnInfo[(int)gridColumns.colDate].columnLabel = "Date";
                this.columnInfo[(int)gridColumns.colDate].columnDBName = "MessageDate";
                this.columnInfo[(int)gridColumns.colDate].columnVisible = true;
                this.columnInfo[(int)gridColumns.colDate].columnDisplayWidth = 75;
                this.columnInfo[(int)gridColumns.colDate].columnDisplayWidthPercent = 0;
                this.columnInfo[(int)gridColumns.colDate].columnDisplayIndex = 4;


                this.columnInfo[(int)gridColumns.colFromUserID].columnLabel = "From";
                this.columnInfo[(int)gridColumns.colFromUserID].columnDBName = "FromUserID";
                this.columnInfo[(int)gridColumns.colFromUserID].columnVisible = false;
                this.columnInfo[(int)gridColumns.colFromUserID].columnDisplayIndex = 14;


                this.columnInfo[(int)gridColumns.colSubject].columnLabel = "Subject";
                this.columnInfo[(int)gridColumns.colSubject].columnDBName = "MessageSubject";
                this.columnInfo[(int)gridColumns.colSubject].columnVisible = true;
                this.columnInfo[(int)gridColumns.colSubject].columnDisplayWidthPercent = 100;
                this.columnInfo[(int)gridColumns.colSubject].columnDisplayIndex = 9;

                this.columnInfo[(int)gridColumns.colAllToDisplayIDs].columnLabel = "Sent To";
                this.columnInfo[(int)gridColumns.colAllToDisplayIDs].columnDBName = "ToAllDisplayIDs";
                this.columnInfo[(int)gridColumns.colAllToDisplayIDs].columnVisible = true;
                this.columnInfo[(int)gridColumns.colAllToDisplayIDs].columnDisplayIndex = 10;

                this.columnInfo[(int)gridColumns.colAllToUserIDs].columnLabel = "All to user IDs";
                this.columnInfo[(int)gridColumns.colAllToUserIDs].columnDBName = "AllToUserIDs";
                this.columnInfo[(int)gridColumns.colAllToUserIDs].columnVisible = false;
                this.columnInfo[(int)gridColumns.colAllToUserIDs].columnDisplayIndex = 10;


                // In this layout Selected comes first (0), then Sent To (2) with a fixed width of
                // 212, Date (4) and Subject (9). From is hidden here.
                this.columnInfo2[(int)gridColumns.colSelected].columnLabel = "Selected";
                this.columnInfo2[(int)gridColumns.colSelected].columnDBName = "Selected";
                this.columnInfo2[(int)gridColumns.colSelected].columnVisible = true;
                this.columnInfo2[(int)gridColumns.colSelected].columnDisplayWidth = 75;
                this.columnInfo2[(int)gridColumns.colSelected].columnDisplayWidthPercent = 0;
                this.columnInfo2[(int)gridColumns.colSelected].columnDisplayIndex = 0;
                
                this.columnInfo2[(int)gridColumns.colFromDisplayID].columnLabel = "From";
                this.columnInfo2[(int)gridColumns.colFromDisplayID].columnDBName = "FromDisplayID";
                this.columnInfo2[(int)gridColumns.colFromDisplayID].columnVisible = false;
                this.columnInfo2[(int)gridColumns.colFromDisplayID].columnDisplayIndex = 1;


                this.columnInfo2[(int)gridColumns.colMessageID].columnLabel = "Message ID";
                this.columnInfo2[(int)gridColumns.colMessageID].columnDBName = "MessageID";
                this.columnInfo2[(int)gridColumns.colMessageID].columnVisible = false;
                this.columnInfo2[(int)gridColumns.colMessageID].columnDisplayIndex = 8;

                this.columnInfo2[(int)gridColumns.colDate].columnLabel = "Date";
                // The column name in this second layout differs from the first one.
                this.columnInfo2[(int)gridColumns.colDate].columnDBName = "MessageData";
                this.columnInfo2[(int)gridColumns.colDate].columnVisible = true;
                this.columnInfo2[(int)gridColumns.colDate].columnDisplayWidth = 75;
                this.columnInfo2[(int)gridColumns.colDate].columnDisplayWidthPercent = 0;
                this.columnInfo2[(int)gridColumns.colDate].columnDisplayIndex = 4;


                this.columnInfo2[(int)gridColumns.colFromUserID].columnLabel = "From";
                this.columnInfo2[(int)gridColumns.colFromUserID].columnDBName = "FromUserID";
                this.columnInfo2[(int)gridColumns.colFromUserID].columnVisible = false;
                this.columnInfo2[(int)gridColumns.colFromUserID].columnDisplayIndex = 14;


                this.columnInfo2[(int)gridColumns.colSubject].columnLabel = "Subject";
                this.columnInfo2[(int)gridColumns.colSubject].columnDBName = "MessageSubject";
                this.columnInfo2[(int)gridColumns.colSubject].columnVisible = true;
                this.columnInfo2[(int)gridColumns.colSubject].columnDisplayWidthPercent = 100;
                this.columnInfo2[(int)gridColumns.colSubject].columnDisplayIndex = 9;

                this.columnInfo2[(int)gridColumns.colAllToDisplayIDs].columnLabel = "Sent To";
                this.columnInfo2[(int)gridColumns.colAllToDisplayIDs].columnDBName = "ToAllDisplayIDs";
                this.columnInfo2[(int)gridColumns.colAllToDisplayIDs].columnVisible = true;
                this.columnInfo2[(int)gridColumns.colAllToDisplayIDs].columnDisplayWidthPercent = 0;
                this.columnInfo2[(int)gridColumns.colAllToDisplayIDs].columnDisplayWidth = 212;
                this.columnInfo2[(int)gridColumns.colAllToDisplayIDs].columnDisplayIndex = 2;

                this.columnInfo2[(int)gridColumns.colAllToUserIDs].columnLabel = "All to user IDs";
                this.columnInfo2[(int)gridColumns.colAllToUserIDs].columnDBName = "AllToUserIDs";
                this.columnInfo2[(int)gridColumns.colAllToUserIDs].columnVisible = false;
                this.columnInfo2[(int)gridColumns.colAllToUserIDs].columnDisplayIndex = 10;

            }
            catch (TortaraException ne) {
                ne.CallStack.Push(CLASS_NAME, METHOD);
                throw ne;
            }
            catch (SqlException se) {
                throw new TortaraException(Strings.TortaraException_GeneralError, CLASS_NAME, METHOD, se);
            }
            catch (Exception e) {
                throw new TortaraException(Strings.TortaraException_GeneralError, CLASS_NAME, METHOD, e);
            }
        }

        /// <summary>
        /// Rebinds the grid to messages and applies the layout that matches the type given: inbox
        /// uses columnInfo, every other type uses columnInfo2.
        /// </summary>
        protected virtual void BindGrid(int type) {
            const string METHOD = "BindGrid";
            try {
                // Paired with EndInit further down, so the column changes made between them are
                // applied together.
                grdEmailGrid.BeginInit();
                grdEmailGrid.Clear();
                grdEmailGrid.DataBindings.Clear();

                grdEmailGrid.Clear();
                // The header rows are cleared and the column manager row is added back, so the
                // grid keeps exactly one header row however often it is rebound.
                grdEmailGrid.FixedHeaderRows.Clear();
                grdEmailGrid.FixedHeaderRows.Add(this.columnManagerRow1);
                grdEmailGrid.AllowCellNavigation = false;

                // Binding to the list means grid column i is taken to be the i-th public property
                // of the header type. The loops below index Columns and columnInfo together.
                grdEmailGrid.DataSource = messages;

                if(type == (int)messageTypes.ReceivedMessage) {
                    // Example: for i = 1 (colMessageID), the column is hidden, titled "Message ID"
                    // and given visible index 8.
                    for(int i = 0; i < columnInfo.Length; i++) {
                        grdEmailGrid.Columns[i].Visible = this.columnInfo[i].columnVisible;
                        grdEmailGrid.Columns[i].Title = this.columnInfo[i].columnLabel;
                        grdEmailGrid.Columns[i].VisibleIndex = this.columnInfo[i].columnDisplayIndex;
                        // Only the Selected column is made editable, and only in the inbox layout.
                        if (grdEmailGrid.Columns[i].Title == "Selected") {
                            grdEmailGrid.Columns[i].ReadOnly = false;
                        }
                    }
                }
                else
                {
                    // The loop length comes from columnInfo, but the values come from columnInfo2.
                    // Both arrays are 8 long.
                    for (int i = 0; i < columnInfo.Length; i++) {
                        grdEmailGrid.Columns[i].Visible = this.columnInfo2[i].columnVisible;
                        grdEmailGrid.Columns[i].Title = this.columnInfo2[i].columnLabel;
                        grdEmailGrid.Columns[i].VisibleIndex = this.columnInfo2[i].columnDisplayIndex;
                    }
                }

                // A Click handler is added to every template cell on each bind, after removing any
                // earlier subscription to the same template.
                foreach (Xceed.Grid.DataCell c in grdEmailGrid.DataRowTemplate.Cells)
                {
                    c.Click -= new EventHandler(Cell_Click);
                    c.Click += new EventHandler(Cell_Click);
                }
                
                tsBtnDelete.Enabled = true;
                tsbtnSelectAll.Enabled = true;
                // Rebinding always turns the delete buttons back on.
                tsBtnDeleteSelected.Enabled = true;
                grdEmailGrid.EndInit();

                if(type == (int)messageTypes.ReceivedMessage) {
                    // Widths are applied after EndInit, using the same layout array the loop used,
                    // so the fixed widths and the 100 percent subject are worked out on the final
                    // columns.
                    Grid.ResizeGridColumns(this.columnInfo, grdEmailGrid);
                }
                else {
                    Grid.ResizeGridColumns(this.columnInfo2, grdEmailGrid);
                }


                // A PositionChanged handler is attached on every bind as well.
                this.cm = (CurrencyManager)this.BindingContext[grdEmailGrid.DataSource, grdEmailGrid.DataMember];
                this.cm.PositionChanged += new System.EventHandler(this.cm_PositionChanged);

            }
            catch (TortaraException ne) {
                ne.CallStack.Push(CLASS_NAME, METHOD);
                throw ne;
            }
            catch (SqlException se) {
                throw new TortaraException(Strings.TortaraException_GeneralError, CLASS_NAME, METHOD, se);
            }
            catch (Exception e) {
                throw new TortaraException(Strings.TortaraException_GeneralError, CLASS_NAME, METHOD, e);
            }
        }

        /// <summary>
        /// Flip the select of the grid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Cell_Click(object sender, EventArgs e)
        {
            // The as-cast gives null when sender is not a DataCell, and the check below then skips
            // it. The (object) cast makes that check a plain reference comparison.
            DataCell cell = sender as DataCell;

            // Only the Selected cell toggles. The cast assumes its value is a non-null bool.
            if ((object)cell != null && cell.FieldName == "Selected")
            {
                cell.Value = !(bool)cell.Value;
            }
        }

        protected void ResizeGridColumns(bool recieved)
        {
        }

        /// <summary>
        /// Fetches one page of headers for userID and currentMessageType with the given search
        /// text, and stores them in messages and current_total_count. It does not rebind the grid.
        /// Callers run it under Task.Run, wait for it, and then call BindGrid.
        /// </summary>
        protected async Task<int> LoadData(string searchCriteria = "")
        {
            const string methodName = "LoadData";
            try
            {
                // The row-change handler is detached for the whole load and attached again once it
                // succeeds. Removing it first also keeps repeated loads from stacking a second
                // subscription.
                grdEmailGrid.CurrentRowChanged -= new System.EventHandler(this.grdEmailGrid_CurrentRowChanged);

                // Page and size are 0 and 0 when paging is off. Otherwise they are, for example,
                // page 2 and size 100, which asks for the second block of 100.
                var pagedResult = await EmailServiceWrapper.GetEmailMessageObjectHeaders(
                        this.SdiParent.Server,
                        this.userID,
                        this.currentMessageType,
                        searchCriteria,
                        TurnOffEmailPaging ? 0 : current_page_number, 
                        TurnOffEmailPaging ? 0 : page_size);
                // This is the total across all pages, not the number returned. setPageCountLabel
                // shows it.
                current_total_count = pagedResult.TotalMessageCount;

                // The service result is re-sorted newest first. BindGrid uses this list as the
                // data source, and the delete handlers remove items from it in place.
                this.messages = pagedResult.MessageObjectInfoCollection.OrderByDescending(e => e.MessageDate).ToList();

                grdEmailGrid.CurrentRowChanged += new System.EventHandler(this.grdEmailGrid_CurrentRowChanged);
                // The label reads current_page_number, so callers set the page before they call
                // LoadData.
                setPageCountLabel();

                return 0;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException(Strings.TortaraException_GeneralError, CLASS_NAME, methodName, se);
            }
            catch (Exception e)
            {
                throw new TortaraException(Strings.TortaraException_GeneralError, CLASS_NAME, methodName, e);
            }
        }

        /// <summary>
        /// Detaches the row-change handler attached in LoadData and the tree handler attached in
        /// InitializeComponent. It then disposes the designer container before calling the base
        /// class.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                this.grdEmailGrid.CurrentRowChanged -= new System.EventHandler(this.grdEmailGrid_CurrentRowChanged);
                this.treeMessageFolders.AfterSelect -= new System.Windows.Forms.TreeViewEventHandler(this.treeMessageFolders_AfterSelect);

                if(components != null ) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        protected void cm_PositionChanged(object sender, EventArgs e) {
            // As an event handler, it shows errors to the user instead of rethrowing them.
            const string METHOD = "cm_PositionChanged()";
            try {
                // Clearing first keeps at most one selected row, matching SelectionMode.One.
                // Example: with 10 rows, position 3 selects DataRows[3]; a position of -1, which a
                // currency manager reports for an empty list, or of 12 leaves nothing selected.
                grdEmailGrid.SelectedRows.Clear();
                // The currency position is mirrored into the grid selection only when it falls
                // inside the current rows.
                if( cm.Position >= 0 &&
                    grdEmailGrid.DataRows.Count > 0 &&
                    cm.Position < grdEmailGrid.DataRows.Count) {
                    grdEmailGrid.SelectedRows.Add(grdEmailGrid.DataRows[cm.Position]);
                    this.iCurrentPosition = cm.Position;
                }
            }
            catch (TortaraException ne) {
                ne.CallStack.Push(CLASS_NAME, METHOD);
                Error.Show(ne);
            }
            catch (SqlException sex) {
                Error.Show(new TortaraException(Strings.TortaraException_GeneralError, CLASS_NAME, METHOD, sex));
            }
            catch (Exception ex) {
                Error.Show(new TortaraException(Strings.TortaraException_GeneralError, CLASS_NAME, METHOD, ex));
            }
            return;
        }

        private void refreshTimer_Elapsed(object sender, ElapsedEventArgs e) {
        }

        public override void RefreshScreen() {
        }

        /// <summary>
        /// listen for tree node selected event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeMessageFolders_AfterSelect(object sender, TreeViewEventArgs e) {
            const string thisMethod = "treeMessageFolders_AfterSelect";
            try {
                // Changing folder starts again at page 1 with an empty search.
                this.current_page_number = 1;
                this.txtSearch.Text = "";
                // By the time AfterSelect fires, SelectedNode is already the new node, and
                // DoSearch uses it to pick the folder.
                DoSearch();
            }
            catch (TortaraException ne) {
                ne.CallStack.Push(CLASS_NAME, thisMethod);
                Error.Show(ne);
            }
            catch (SqlException se) {
                Error.Show(new TortaraException(Strings.TortaraException_GeneralError, CLASS_NAME, thisMethod, se));
            }
            catch (Exception ex) {
                Error.Show(new TortaraException(Strings.TortaraException_GeneralError, CLASS_NAME, thisMethod, ex));
            }
        }

        /// <summary>
        /// on datarow change event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void grdEmailGrid_CurrentRowChanged(object sender, EventArgs e) {
            // Nothing awaits this async void handler, so errors from rowChange are caught here
            // after the await and shown to the user.
            const string thisMethod = "grdEmailGrid_CurrentRowChanged";
            try {
                await rowChange();
            }
            catch (TortaraException ne) {
                ne.CallStack.Push(CLASS_NAME, thisMethod);
                Error.Show(ne);
            }
            catch (SqlException se) {
                Error.Show(new TortaraException(Strings.TortaraException_GeneralError, CLASS_NAME, thisMethod, se));
            }
            catch (Exception e1) {
                Error.Show(new TortaraException(Strings.TortaraException_GeneralError, CLASS_NAME, thisMethod, e1));
            }
        }

        /// <summary>
        /// Loads the full message for the grid's current row into currentMessage and the viewer. It
        /// returns 0 on every path that does not throw, including when it skips the fetch.
        /// </summary>
        private async Task<int> rowChange() {
            const string methodName = "rowChange";
            try {
                // SdiParent supplies the server for the fetch.
                if (SdiParent != null && !isDeleting)
                {
                    // rowChange only fetches a message body when it is not in the middle of a
                    // delete. Both delete paths set isDeleting while they rebind, then call this
                    // once more after clearing it.
                    currentRow = (Xceed.Grid.DataRow)grdEmailGrid.CurrentRow;

                    if ((object)currentRow != null)
                    {
                        {
                            // The message ID is read by the position of colMessageID in the
                            // gridColumns enum. That position has to match the column order of the
                            // bound header objects.
                            int messageID = Convert.ToInt32(currentRow.Cells[(int)gridColumns.colMessageID].Value);
                            // currentMessage is replaced before the body is checked, so reply and
                            // forward use this message even when its body is null.
                            currentMessage = await EmailServiceWrapper.GetSpecificeEmailMessage(this.SdiParent.Server, this.userID, messageID);

                            // A null body leaves whatever text the viewer already shows. The
                            // callers clear the viewer beforehand.
                            if (currentMessage.messageText != null)
                            {
                                // Decides whether the body goes through the Rtf property, which
                                // parses RTF markup, or through Text, which shows the body as
                                // written. RichTextBox rejects data that is not RTF when it is set
                                // through Rtf.
                                if (CommonMethods.IsTextInRtfFormat(currentMessage.messageText))
                                {
                                    nstbMessageText.Rtf = currentMessage.messageText;
                                }
                                else
                                {
                                    nstbMessageText.Text = currentMessage.messageText;
                                }
                            }
                        }
                    }
                }
                return 0;
            }
            catch (TortaraException ne) {
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException se) {
                throw new TortaraException(Strings.TortaraException_GeneralError, CLASS_NAME, methodName, se);
            }
            catch (Exception e) {
                throw new TortaraException(Strings.TortaraException_GeneralError, CLASS_NAME, methodName, e);
            }
        }

        private void tsBtnNew_Click(object sender, EventArgs e) {
            const string METHOD = "tsBtnNew_Click";
            try {
                BaseNewEmailForm newEmail = new BaseNewEmailForm();
                // A new message starts with no source message, so null is passed.
                newEmail.Display(this.SdiParent, (int)BaseNewEmailForm.emailActions.ACTION_NEW, null);
            }
            catch (TortaraException ne) {
                ne.CallStack.Push(CLASS_NAME, METHOD);
                Error.Show(ne);
            }
            catch (SqlException se) {
                Error.Show(new TortaraException(Strings.TortaraException_GeneralError, CLASS_NAME, METHOD, se));
            }
            catch (Exception ex) {
                Error.Show(new TortaraException(Strings.TortaraException_GeneralError, CLASS_NAME, METHOD, ex));
            }
        }

        private void tsBtnReply_Click(object sender, EventArgs e) {
            const string METHOD = "tsBtnReply_Click";
            try {
                // Nothing happens when there is no current row.
                if ((object)grdEmailGrid.CurrentRow != null)
                {
                    currentRow = (Xceed.Grid.DataRow)grdEmailGrid.CurrentRow;
                    BaseNewEmailForm NewEmail = new BaseNewEmailForm();
                    // currentMessage is passed, not the row, so the reply is built from the
                    // message rowChange last fetched.
                    NewEmail.Display(this.SdiParent, (int)BaseNewEmailForm.emailActions.ACTION_REPLY, currentMessage);
                }
            }
            catch (TortaraException ne) {
                ne.CallStack.Push(CLASS_NAME, METHOD);
                Error.Show(ne);
            }
            catch (SqlException se) {
                Error.Show(new TortaraException(Strings.TortaraException_GeneralError, CLASS_NAME, METHOD, se));
            }
            catch (Exception ex) {
                Error.Show(new TortaraException(Strings.TortaraException_GeneralError, CLASS_NAME, METHOD, ex));
            }
        }

        private void tsBtnReplyAll_Click(object sender, EventArgs e) {
            const string METHOD = "tsBtnReplyAll_Click";
            try {
                if ((object)grdEmailGrid.CurrentRow != null)
                {
                    currentRow = (Xceed.Grid.DataRow)grdEmailGrid.CurrentRow;
                    BaseNewEmailForm NewEmail = new BaseNewEmailForm();
                    // Same as Reply, but with the reply-all action.
                    NewEmail.Display(this.SdiParent, (int)BaseNewEmailForm.emailActions.ACTION_REPLY_ALL,currentMessage);
                }
            }
            catch (TortaraException ne) {
                ne.CallStack.Push(CLASS_NAME, METHOD);
                Error.Show(ne);
            }
            catch (SqlException se) {
                Error.Show(new TortaraException(Strings.TortaraException_GeneralError, CLASS_NAME, METHOD, se));
            }
            catch (Exception ex) {
                Error.Show(new TortaraException(Strings.TortaraException_GeneralError, CLASS_NAME, METHOD, ex));
            }
        }

        /// <summary>
        /// Deletes the current row's message after a confirmation, then updates the local list
        /// instead of reloading from the service.
        /// </summary>
        private async void tsBtnDelete_Click(object sender, EventArgs e) {
            const string METHOD = "tsBtnDelete_Click";
            try {

                if ((object)grdEmailGrid.CurrentRow != null)
                {
                    if (treeMessageFolders.SelectedNode == null) 
                    {
                        // The handler is detached while the first node is selected from code, so
                        // that AfterSelect does not reload the folder and reset the search.
                        this.treeMessageFolders.AfterSelect -= new System.Windows.Forms.TreeViewEventHandler(this.treeMessageFolders_AfterSelect);
                        treeMessageFolders.SelectedNode = treeMessageFolders.Nodes[0];
                        this.treeMessageFolders.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeMessageFolders_AfterSelect);
                    }

                    //Get from which screen the item is going to be deleted.
                    GetDeletedFrom((treeNodeIndex)treeMessageFolders.SelectedNode.Index);
                    DialogResult result;
                    // currentStatus is DeletedPermanently only after DoSearch has loaded the
                    // Deleted folder, so only that folder gets the permanent-delete prompt.
                    if (currentStatus == BaseEmailForm.messageStatus.DeletedPermanently) {
                        result = MessageBox.Show("Are you sure you want to delete this email permanently?", "Delete Email Permanently", MessageBoxButtons.YesNo);
                    }
                    else {
                        result = MessageBox.Show("Are you sure you want to delete this email?", "Delete Email", MessageBoxButtons.YesNo);
                    }
                    // Answering No leaves everything as it was.
                    if (result == DialogResult.Yes) {
                        // The delete uses the message ID of the row that is current in the grid.
                        int messageID = Convert.ToInt32(((Xceed.Grid.DataRow)grdEmailGrid.CurrentRow).Cells[(int)gridColumns.colMessageID].Value);
                        // The status sent is currentStatus as a number: 3 from the inbox, 5 from
                        // sent items and 4 from the deleted folder.
                        EmailServiceWrapper.deleteMessage(this.SdiParent.Server, messageID, (int)this.currentStatus);
                        isDeleting = true;//Prevent unnecessary row changes after the delete
                        // This yields null when no loaded message has that ID, and SingleOrDefault
                        // throws if more than one matches.
                        var toRemove = messages.SingleOrDefault(m => m.MessageID == messageID);
                        // List.Remove with null finds no match and returns false, so an ID that is
                        // not in the list leaves the list unchanged.
                        messages.Remove(toRemove);
                        // Rebinding with currentMessageType keeps the folder's column layout. The
                        // list is not reloaded from the service, so the total count and the page
                        // label stay as they were.
                        BindGrid(currentMessageType);
                        //Clear text in text box
                        nstbMessageText.Text = "";
                        // Making the first row current raises CurrentRowChanged, but rowChange
                        // returns early while isDeleting is still true.
                        if(grdEmailGrid.DataRows.Count > 0) {
                            grdEmailGrid.SelectedRows.Clear();
                            grdEmailGrid.SelectedRows.Add(grdEmailGrid.DataRows[0]);
                            grdEmailGrid.CurrentRow = grdEmailGrid.DataRows[0];
                        }
                        else {
                            grdEmailGrid.SelectedRows.Clear();
                        }
                        isDeleting = false;
                        // Called only after isDeleting is cleared, so that the row now current
                        // gets its body shown.
                        await rowChange();
                        //Buttons here need to be reset in case all items have been deleted from the current screen
                        //Setting these always to true covers all bases for now.
                        tsBtnDelete.Enabled = true;
                        tsBtnDeleteSelected.Enabled = true;
                    }

                }
            }
            catch (TortaraException ne) {
                ne.CallStack.Push(CLASS_NAME, METHOD);
                Error.Show(ne);
            }
            catch (SqlException se) {
                Error.Show(new TortaraException(Strings.TortaraException_GeneralError, CLASS_NAME, METHOD, se));
            }
            catch (Exception ex) {
                Error.Show(new TortaraException(Strings.TortaraException_GeneralError, CLASS_NAME, METHOD, ex));
            }
        }

        /// <summary>
        /// Maps a folder index to the status a delete records: inbox to 3, sent to 5, deleted to 4.
        /// Any other index gives 0.
        /// </summary>
        private int GetDeletedFrom (treeNodeIndex nodeIndex) {
            const string METHOD = "GetDeletedFrom";
            try {
                int retVal = 0;

                switch (nodeIndex) {
                    case BaseEmailForm.treeNodeIndex.inbox:
                        retVal = (int)BaseEmailForm.messageStatus.DeletedFromInbox;
                        break;
                    case BaseEmailForm.treeNodeIndex.sent:
                        retVal = (int)BaseEmailForm.messageStatus.DeletedFromSentItems;
                        break;
                    case BaseEmailForm.treeNodeIndex.deleted:
                        retVal = (int)BaseEmailForm.messageStatus.DeletedPermanently;
                        break;
                }

                return retVal;
            }
            catch (TortaraException ne) {
                ne.CallStack.Push(CLASS_NAME, METHOD);
                throw ne;
            }
            catch (SqlException se) {
                throw new TortaraException(Strings.TortaraException_GeneralError, CLASS_NAME, METHOD, se);
            }
            catch (Exception e) {
                throw new TortaraException(Strings.TortaraException_GeneralError, CLASS_NAME, METHOD, e);
            }
        }

        private void tsBtnForward_Click(object sender, EventArgs e) {
            const string METHOD = "tsBtnForward_Click";
            try {
                if ((object)grdEmailGrid.CurrentRow != null)
                {
                    currentRow = (Xceed.Grid.DataRow)grdEmailGrid.CurrentRow;
                    BaseNewEmailForm NewEmail = new BaseNewEmailForm();
                    // Forward gets the same currentMessage object as Reply and Reply All.
                    NewEmail.Display(this.SdiParent, (int)BaseNewEmailForm.emailActions.ACTION_FORWARD, currentMessage);
                }
            }
            catch (TortaraException ne) {
                ne.CallStack.Push(CLASS_NAME, METHOD);
                Error.Show(ne);
            }
            catch (SqlException se) {
                Error.Show(new TortaraException(Strings.TortaraException_GeneralError, CLASS_NAME, METHOD, se));
            }
            catch (Exception ex) {
                Error.Show(new TortaraException(Strings.TortaraException_GeneralError, CLASS_NAME, METHOD, ex));
            }
        }

        protected virtual void tsbtnPrint_Click(object sender, EventArgs e) {
            const string METHOD = "tsbtnPrint_Click";
            try {
                Xceed.Grid.DataRow row = grdEmailGrid.CurrentRow as Xceed.Grid.DataRow;
            }
            catch (TortaraException ne) {
                ne.CallStack.Push(CLASS_NAME, METHOD);
                Error.Show(ne);
            }
            catch (SqlException se) {
                Error.Show(new TortaraException(Strings.TortaraException_GeneralError, CLASS_NAME, METHOD, se));
            }
            catch (Exception ex) {
                Error.Show(new TortaraException(Strings.TortaraException_GeneralError, CLASS_NAME, METHOD, ex));
            }
        }

        protected virtual void PrintEmail(int emailID) {
        }

        /// <summary>
        /// Deletes every flagged message on the loaded page after one confirmation, showing
        /// progress, then removes them locally and rebinds.
        /// </summary>
        private async void tsBtnDeleteSelected_Click(object sender, EventArgs e) {
            const string METHOD = "tsBtnDeleteSelected_Click";
            try {
                
                // The count in the prompt and the progress maximum both come from the Selected
                // flags on the loaded page.
                if(MessageBox.Show(String.Format("Are you sure you want to delete the {0} selected messages?",this.messages.Count(m=>m.Selected)),"Delete Email",MessageBoxButtons.YesNo) == DialogResult.Yes){

                    // Example: 50 messages flagged by Select 50 plus 2 more clicked further down
                    // give a prompt of 52 and a progress range of 0 to 52.
                    progressBar1.Maximum = this.messages.Count(m=>m.Selected);
                    progressBar1.Step = 1;
                    progressBar1.Visible = true;
                    
                    // This stays set while the awaited deletes run, so that grid row changes do
                    // not fetch message bodies in the middle of the batch.
                    isDeleting = true;//Stops Row Change from firing when deleting.
                    // The Progress object is created here on the UI thread, so each Report runs
                    // this lambda back on the UI thread, where the progress bar can be touched.
                    var progress = new Progress<int>(v => {
                        progressBar1.Value = v;
                    });
                    // With no folder selected, index 0 (inbox) is used.
                    try {
                        await DeleteSelectedMessaged(progress, (treeNodeIndex)(this.treeMessageFolders.SelectedNode == null ? 0 : this.treeMessageFolders.SelectedNode.Index));
                    }
                    catch {
                        // Resets the flag and the bar, then rethrows so the outer catches show the
                        // error. The messages list is not trimmed in that case.
                        isDeleting = false;
                        progressBar1.Visible = false;
                        throw;
                    }
                    progressBar1.Visible = false;

                    // Removed only after every delete call has returned. If a delete throws,
                    // isDeleting is cleared and the progress bar hidden before the catch below.
                    messages.RemoveAll(m=>m.Selected);
                    // Same rebind-and-select steps as the single delete. isDeleting is still set,
                    // so the new current row does not fetch a body yet.
                    BindGrid(currentMessageType);
                    if(grdEmailGrid.DataRows.Count > 0) {
                        grdEmailGrid.SelectedRows.Clear();
                        grdEmailGrid.SelectedRows.Add(grdEmailGrid.DataRows[0]);
                        grdEmailGrid.CurrentRow = grdEmailGrid.DataRows[0];
                    }
                    else {
                        grdEmailGrid.SelectedRows.Clear();
                    }

                    isDeleting = false;
                    // Shows the body of whichever row is now current, or nothing when the folder
                    // is empty.
                    await rowChange();
                }
            }
            catch (TortaraException ne) {
                ne.CallStack.Push(CLASS_NAME, METHOD);
                Error.Show(ne);
            }
            catch (SqlException se) {
                Error.Show(new TortaraException(Strings.TortaraException_GeneralError, CLASS_NAME, METHOD, se));
            }
            catch (Exception ex) {
                Error.Show(new TortaraException(Strings.TortaraException_GeneralError, CLASS_NAME, METHOD, ex));
            }
        }

        /// <summary>
        /// Calls the service delete once for each flagged message and reports the count done after
        /// each call. The status comes from the folder index passed in, not from currentStatus.
        /// Returns 0.
        /// </summary>
        private async Task<int> DeleteSelectedMessaged(IProgress<int> progress, treeNodeIndex nodeIndex) {
            const string METHOD = "DeleteSelectedMessaged";
            try {
                int counter = 0;
                // Example: the deleted folder (index 2) maps to DeletedPermanently, which is 4.
                int deletedFrom = GetDeletedFrom(nodeIndex);

                // This is a lazy query over messages. The list must not change until the loop
                // ends, or enumeration fails.
                var selectedMessages = messages.Where(m=>m.Selected == true);
                foreach(var item in selectedMessages) {
                    EmailServiceWrapper.deleteMessage(this.SdiParent.Server,item.MessageID,deletedFrom);
                    counter++;
                    if (progress != null) {
                        // Reports 1..N. Progress<int> posts to the context it was created on,
                        // which is the UI thread.
                        progress.Report(counter);
                    }
                }

                return 0;
            }
            catch (TortaraException ne) {
                ne.CallStack.Push(CLASS_NAME, METHOD);
                throw ne;
            }
            catch (SqlException se) {
                throw new TortaraException(Strings.TortaraException_GeneralError, CLASS_NAME, METHOD, se);
            }
            catch (Exception e) {
                throw new TortaraException(Strings.TortaraException_GeneralError, CLASS_NAME, METHOD, e);
            }
        }

        /// <summary>
        /// This must pair with DoSuspendLayout, because it ends the BeginInit that DoSuspendLayout
        /// started.
        /// </summary>
        private void DoResumeLayout() {
            grdEmailGrid.EndInit();
            grdEmailGrid.ResumeLayout();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Shows the wait cursor and puts the grid in init mode until DoResumeLayout ends both.
        /// </summary>
        private void DoSuspendLayout() {
            this.Cursor = Cursors.WaitCursor;
            this.grdEmailGrid.SuspendLayout();
            this.grdEmailGrid.BeginInit();
        }

        private void tsbtnSelectAll_Click(object sender, EventArgs e) {
            const string METHOD = "tsbtnSelectAll_Click";
            try {
                // Grid init and layout are suspended so that the flag changes repaint once, in
                // DoResumeLayout.
                DoSuspendLayout();
                // Trace: counter is 1 for the first item and 50 for the fiftieth, so 50 items are
                // flagged; the 51st sees 51 and the loop stops. Flags already set on later items
                // are left as they are, and nothing is cleared first.
                var counter = 1;
                foreach(var m in messages) {
                    // At most the first 50 messages in the sorted list get flagged, which matches
                    // the "Select 50" button text.
                    if (counter > 50) {
                        break;
                    }
                    m.Selected = true;
                    counter++;
                }
                DoResumeLayout();
            }
            catch (TortaraException ne) {
                ne.CallStack.Push(CLASS_NAME, METHOD);
                Error.Show(ne);
            }
            catch (SqlException se) {
                Error.Show(new TortaraException(Strings.TortaraException_GeneralError, CLASS_NAME, METHOD, se));
            }
            catch (Exception ex) {
                Error.Show(new TortaraException(Strings.TortaraException_GeneralError, CLASS_NAME, METHOD, ex));
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            const string METHOD = "btnSearch_Click";
            try
            {
                // Unlike a folder change, the search button keeps the current page number.
                DoSearch();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD);
                Error.Show(ne);
            }
            catch (SqlException se)
            {
                Error.Show(new TortaraException(Strings.TortaraException_GeneralError, CLASS_NAME, METHOD, se));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(Strings.TortaraException_GeneralError, CLASS_NAME, METHOD, ex));
            }
        }

        /// <summary>
        /// Reloads the selected folder using the search text and the current page, then sets the
        /// folder's message type, toolbar state and delete status. With no folder selected it loads
        /// the inbox.
        /// </summary>
        private int DoSearch()
        {
            const string methodName = "DoSearch";
            try
            {
                // The cursor is set back to Arrow at the end of a successful search.
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                // Cleared here because rowChange leaves the viewer untouched when a body is null.
                nstbMessageText.Text = "";
                string searchText = this.txtSearch.Text;

                // A null selection happens before the user first clicks a folder, and it is
                // treated as the inbox.
                if (treeMessageFolders.SelectedNode == treeNodeInbox || treeMessageFolders.SelectedNode == null)
                {

                    currentMessageType = (int)BaseEmailForm.messageTypes.ReceivedMessage;

                    // DoSearch blocks the UI thread until this load finishes, so the bind below
                    // always sees the new message list. The search text is read on the UI thread
                    // before the load starts.
                    Task.Run(() => LoadData(searchText)).Wait();
                    BindGrid((int)messageTypes.ReceivedMessage);

                    // The compose buttons are turned back on here, because the sent and deleted
                    // branches turn them off.
                    tsBtnNew.Enabled = true;
                    tsBtnReply.Enabled = true;
                    tsBtnReplyAll.Enabled = true;

                    currentStatus = BaseEmailForm.messageStatus.DeletedFromInbox;
                }
                else if (treeMessageFolders.SelectedNode == treeNodeSent)
                {
                    currentMessageType = (int)BaseEmailForm.messageTypes.SentMessage;

                    Task.Run(() => LoadData(searchText)).Wait();
                    BindGrid((int)messageTypes.SentMessage);

                    // In the sent folder, New, Reply and Reply All are off, and Forward is left as
                    // it was.
                    tsBtnNew.Enabled = false;
                    tsBtnReply.Enabled = false;
                    tsBtnReplyAll.Enabled = false;

                    currentStatus = BaseEmailForm.messageStatus.DeletedFromSentItems;
                }

                else if (treeMessageFolders.SelectedNode == treeNodeDeleted)
                {
                    currentMessageType = (int)BaseEmailForm.messageTypes.DeletedMessage;

                    Task.Run(() => LoadData(searchText)).Wait();
                    BindGrid((int)messageTypes.DeletedMessage);

                    tsBtnNew.Enabled = false;
                    tsBtnReply.Enabled = false;
                    tsBtnReplyAll.Enabled = false;
                    // BindGrid has already turned these on; this branch sets them again.
                    tsBtnDelete.Enabled = true;
                    tsBtnDeleteSelected.Enabled = true;
                    currentStatus = BaseEmailForm.messageStatus.DeletedPermanently;
                }

                this.Cursor = System.Windows.Forms.Cursors.Arrow;

                return 0;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException(Strings.TortaraException_GeneralError, CLASS_NAME, methodName, se);
            }
            catch (Exception e)
            {
                throw new TortaraException(Strings.TortaraException_GeneralError, CLASS_NAME, methodName, e);
            }
        }

        private void txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            const string METHOD = "txtSearch_KeyDown";
            try
            {
                // Enter runs the same search as the button and also keeps the page number.
                if(e.KeyCode == Keys.Return)
                {
                    DoSearch();
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD);
                Error.Show(ne);
            }
            catch (SqlException se)
            {
                Error.Show(new TortaraException(Strings.TortaraException_GeneralError, CLASS_NAME, METHOD, se));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(Strings.TortaraException_GeneralError, CLASS_NAME, METHOD, ex));
            }
        }

        private void linkPrevious_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            const string METHOD = "linkPrevious_LinkClicked";
            try
            {
                // Page numbers start at 1. Leaving a folder resets it to 1.
                if(this.current_page_number > 1)
                {
                    this.current_page_number--;
                    // DoSearch reloads with the lower page. The label is then set again here on
                    // the UI thread, from the same page and total that LoadData used.
                    DoSearch();
                    setPageCountLabel();
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD);
                Error.Show(ne);
            }
            catch (SqlException se)
            {
                Error.Show(new TortaraException(Strings.TortaraException_GeneralError, CLASS_NAME, METHOD, se));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(Strings.TortaraException_GeneralError, CLASS_NAME, METHOD, ex));
            }
        }

        private void linkNext_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            const string METHOD = "linkNext_LinkClicked";
            try
            {
                // There is no upper bound here. A page past the end loads whatever the service
                // returns for it.
                this.current_page_number++;
                // Example: with 250 messages and 100 per page, page 3 holds the last 50. Clicking
                // next again asks for page 4, and the label reads "300 - 400 of 250".
                DoSearch();
                setPageCountLabel();

            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD);
                Error.Show(ne);
            }
            catch (SqlException se)
            {
                Error.Show(new TortaraException(Strings.TortaraException_GeneralError, CLASS_NAME, METHOD, se));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(Strings.TortaraException_GeneralError, CLASS_NAME, METHOD, ex));
            }
        }

        private void setPageCountLabel()
        {

            const string methodName = "setPageCountLabel";
            try
            {
                // The label counts from zero and always adds a whole page. For example, page 3
                // with a page size of 100 reads "200 - 300 of N", even when N is smaller than 300.
                int start = (this.current_page_number - 1) * this.page_size;
                // The end figure is not capped at current_total_count.
                int end = start + this.page_size;

                // With paging off, the label is hidden but is still formatted from page 1 and size
                // 100.
                var pgInfoString = String.Format("{0} - {1} of {2}", start, end, current_total_count);
                // LoadData calls this from the pool thread used by Task.Run, so the label is
                // updated through BeginInvoke there. Calls from the link handlers already run on
                // the UI thread and set it directly.
                if (lblPageInfo.InvokeRequired)
                {
                    // BeginInvoke queues the update and returns at once. This matters because the
                    // UI thread is blocked in Wait while LoadData runs, so a blocking Invoke would
                    // wait on a thread that is itself waiting for LoadData.
                    lblPageInfo.BeginInvoke(new Action(() =>
                        {
                            lblPageInfo.Text = pgInfoString;
                        })
                    );
                }
                else
                {
                    lblPageInfo.Text = pgInfoString;
                }
                
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException(Strings.TortaraException_GeneralError, CLASS_NAME, methodName, se);
            }
            catch (Exception e)
            {
                throw new TortaraException(Strings.TortaraException_GeneralError, CLASS_NAME, methodName, e);
            }
        }


    }
}
