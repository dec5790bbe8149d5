using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Solsalio.Client;
using Xunit;

namespace Solsalio.Tests
{
    /// <summary>
    /// The stand-in for the inventory tests, with the Inventory menu's items (1128-1143) set paid
    /// by the tests' own call.
    /// </summary>
    public sealed class Part041InventoryServer : IDisposable
    {
        public Part041ServerStandIn Server { get; } = new Part041ServerStandIn();

        public Part041InventoryServer()
        {
            for (int item = 1128; item <= 1143; item++)
                Server.SetUpsellPaid(item);
        }

        public void Dispose()
        {
            Server.Dispose();
        }
    }

    /// <summary>
    /// Answers the modal dialogs a screen shows while a test drives it: message boxes get Yes
    /// (or OK), error displays are closed, other dialogs go to the test's handler; what each
    /// said is kept.
    /// </summary>
    public sealed class Part041InventoryDialogs : IDisposable
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        private readonly Timer timer = new Timer { Interval = 100 };

        public List<string> Shown { get; } = new List<string>();

        public Func<Form, bool> Other { get; set; }

        /// <summary>Message boxes whose text holds one of these get No.</summary>
        public List<string> AnswerNo { get; } = new List<string>();

        public Part041InventoryDialogs()
        {
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                {
                    FieldInfo text = form.GetType().GetField("msgbox_text", Any) ?? form.GetType().GetField("fullText", Any);
                    Shown.Add(form.GetType().Name + ": " + (text != null ? text.GetValue(form) : form.Text));
                    if (text != null && text.Name == "msgbox_text")
                        form.DialogResult = (MessageBoxButtons)form.GetType().GetField("msgbox_buttons", Any).GetValue(form) == MessageBoxButtons.OK ? DialogResult.OK
                            : AnswerNo.Any(n => ((string)text.GetValue(form)).Contains(n)) ? DialogResult.No : DialogResult.Yes;
                    else if (Other == null || !Other(form))
                        form.DialogResult = DialogResult.Cancel;
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }

    /// <summary>
    /// The inventory screens as a user drives them: the main window behind the licence check on
    /// the area's stand-in, each screen opened from its Inventory menu item, fields typed, combos
    /// and grid rows picked, buttons clicked; the dialogs each shows answered and kept.
    /// </summary>
    public abstract class Part041InventoryScreens : IDisposable
    {
        protected readonly Part041ServerStandIn server;
        protected readonly Part041MainWindow window;
        protected readonly Part041InventoryDialogs dialogs = new Part041InventoryDialogs();

        protected Part041InventoryScreens(Part041InventoryServer fixture)
        {
            server = fixture.Server;
            window = new Part041MainWindow(server.Url);
            window.Form.Show();
        }

        public void Dispose()
        {
            try
            {
                // no screen of a job showed an error
                Assert.DoesNotContain(dialogs.Shown, d => d.StartsWith("ErrorDisplay"));
            }
            finally
            {
                // what closing the main window shows is answered too (the patient bar's text change queues work on it)
                window.Dispose();
                dialogs.Dispose();
            }
        }

        protected Control Open(string menu)
        {
            return (Control)window.Open(window.MenuLeaves().Single(l => l.AccessibleName == menu));
        }

        protected static T Find<T>(Control screen, string name) where T : Control
        {
            return (T)screen.Controls.Find(name, true).Single();
        }

        /// <summary>Clicks a button as a user does: focus leaves the field typed in, which writes it to its binding.</summary>
        protected static void Click(Control screen, string button)
        {
            Button b = Find<Button>(screen, button);
            b.Focus();
            b.PerformClick();
        }

        /// <summary>Types into a field as a user does: it has the focus while it changes.</summary>
        protected static void Type(Control screen, string field, string text)
        {
            Control c = Find<Control>(screen, field);
            c.Focus();
            c.Text = text;
        }

        /// <summary>Picks a combo's item as a user does, with the focus on the combo.</summary>
        protected static void Choose(Control screen, string combo, object value)
        {
            ComboBox c = Find<ComboBox>(screen, combo);
            c.Focus();
            c.SelectedValue = value;
        }

        /// <summary>Clicks the grid row whose column holds the value, as a user does.</summary>
        internal static void SelectRow(Control screen, string grid, string column, string value)
        {
            Xceed.Grid.GridControl g = Find<Xceed.Grid.GridControl>(screen, grid);
            Xceed.Grid.DataRow row = g.DataRows[Column(screen, grid, column).IndexOf(value)];
            g.CurrentRow = row;
            g.SelectedRows.Clear();
            g.SelectedRows.Add(row);
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(g, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
        }

        /// <summary>Types into a grid cell as a user does: two clicks on it open its editor, the text typed, then Enter.</summary>
        protected static void TypeCell(Xceed.Grid.Cell cell, string text)
        {
            Xceed.Grid.GridControl grid = cell.GridControl;
            grid.Refresh();
            for (int click = 0; click < 2; click++)
                typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 1, cell.DisplayRectangle.X + 2, cell.DisplayRectangle.Y + 2, 0) });
            TextBox editor = grid.Controls.OfType<TextBox>().Single();
            editor.Text = text;
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(editor, new object[] { new KeyEventArgs(Keys.Enter) });
        }

        protected static List<string> Column(Control screen, string grid, string column)
        {
            return Find<Xceed.Grid.GridControl>(screen, grid).DataRows.Cast<Xceed.Grid.DataRow>().Select(r => Convert.ToString(r.Cells[column].Value)).ToList();
        }

        // the seed's drug and dose types (code tables 7 and 60), bulk and unit inventory unit types (code tables 80, 81);
        // the seed has dispensing rules for Methadone liquid and film and Buprenorphine liquid
        protected const int Methadone = 4, Buprenorphine = 5, Liquid = 33, Tablet = 34, Film = 35, LiquidBulkBottle = 1, Unit = 2;

        /// <summary>Adds a bulk bottle through Add to Bulk, as a user does.</summary>
        protected Control AddBulkBottle(string lot, string bottle, string mgs, int drug = Methadone, int dose = Liquid, string supplier = null)
        {
            Control bulk = Open("mnuAddtoBulk");
            Choose(bulk, "cboDrugType", drug);
            Choose(bulk, "cboDoseType", dose);
            Choose(bulk, "cboBulkType", LiquidBulkBottle);
            Click(bulk, "btnNew");
            if (supplier != null)
                Find<ComboBox>(bulk, "cboSupplier").SelectedIndex = Find<ComboBox>(bulk, "cboSupplier").FindStringExact(supplier);
            Find<CheckBox>(bulk, "chkAutoGenerate").Checked = false;
            Type(bulk, "txtLotNumber", lot);
            Type(bulk, "txtBottleNumber", bottle);
            Type(bulk, "txtNumberOfBottles", "1");
            Type(bulk, "txtMgsInEachBottle", mgs);
            Click(bulk, "btnSave");
            return bulk;
        }

        protected static string Status(Control bottles, string bottle)
        {
            return Column(bottles, "grdDetails", "status_desc")[Column(bottles, "grdDetails", "bottle_number").IndexOf(bottle)];
        }

        /// <summary>Opens a bulk bottle on this workstation through Open/Close Bottles.</summary>
        protected Control OpenBulkBottle(string bottle, int drug, int dose)
        {
            Control bottles = Open("mnuOpenCloseBottles");
            Choose(bottles, "cboDrugType", drug);
            Choose(bottles, "cboDoseType", dose);
            SelectRow(bottles, "grdDetails", "bottle_number", bottle);
            Click(bottles, "btnOpenClose");
            return bottles;
        }

        /// <summary>A Methadone film bulk bottle open on this workstation (added and opened here unless one is).</summary>
        protected void OpenFilmBottle()
        {
            Control bottles = Open("mnuOpenCloseBottles");
            Choose(bottles, "cboDoseType", Film);
            if (!Column(bottles, "grdDetails", "status_desc").Contains("Open"))
            {
                AddBulkBottle("LOT-F", "F-1", "1000", Methadone, Film);
                OpenBulkBottle("F-1", Methadone, Film);
            }
        }

        /// <summary>A unit of Methadone film of the amount, added from the open film bulk bottle.</summary>
        protected void AddUnit(string mgs)
        {
            OpenFilmBottle();
            Control units = Open("mnuAddtoUnitsFromBulk");
            Choose(units, "cboDrugType", Methadone);
            Choose(units, "cboDoseType", Film);
            Choose(units, "cboUnitInventoryType", Unit);
            Type(units, "txtNoOfUnits", "1");
            Type(units, "txtTotalamount", mgs);
            Click(units, "btnAddbyHand");
        }

        /// <summary>Shows the Methadone film units of the amount in a unit screen (Unit Totals, Reconcile, Add to Existing).</summary>
        protected Control ShowUnits(string menu, string mgs)
        {
            Control units = Open(menu);
            Choose(units, "cboUnitInventoryType", Unit);
            Choose(units, "cboDrugType", Methadone);
            Choose(units, "cboDoseType", Film);
            if (Column(units, "grdMaster", "current_amount").Select(Convert.ToDecimal).Contains(Convert.ToDecimal(mgs)))
            {
                SelectRow(units, "grdMaster", "current_amount", Column(units, "grdMaster", "current_amount").First(a => Convert.ToDecimal(a) == Convert.ToDecimal(mgs)));
            }
            return units;
        }
    }

    /// <summary>
    /// Solsalio.Client inventory: each screen opened from its Inventory menu item behind the licence
    /// check, its main action taken as a user does, and what it saved read back in the screen
    /// that lists it.
    /// </summary>
    public class Part041InventoryTests : Part041InventoryScreens, IClassFixture<Part041InventoryServer>
    {
        public Part041InventoryTests(Part041InventoryServer fixture) : base(fixture)
        {
        }

        [Fact]
        public void SupplierAddedIsListedAndOfferedWhenAddingToBulk()
        {
            Control suppliers = Open("mnuInventorySuppliers");
            Click(suppliers, "btnNew");
            // the supplier's name is required
            Click(suppliers, "btnSave");
            Assert.Contains(dialogs.Shown, d => d.Contains("One or more fields are required"));

            Type(suppliers, "txtSupplierDesc", "Northwind Pharma");
            Type(suppliers, "txtAbbreviation", "NWP");
            Click(suppliers, "btnSave");

            Assert.Contains("Northwind Pharma", Column(Open("mnuInventorySuppliers"), "grdDetails", "supplier_name"));
            ComboBox offered = Find<ComboBox>(Open("mnuAddtoBulk"), "cboSupplier");
            Assert.Contains("Northwind Pharma", offered.Items.Cast<object>().Select(offered.GetItemText));

            // a bottle added from the supplier is listed with it, and shows it again when chosen
            AddBulkBottle("LOT-N", "N-1", "1000", supplier: "Northwind Pharma");
            Control bulk = Open("mnuAddtoBulk");
            SelectRow(bulk, "grdDetails", "bottle_number", "N-1");
            Assert.Equal("Northwind Pharma", Column(bulk, "grdDetails", "supplier_name")[Column(bulk, "grdDetails", "bottle_number").IndexOf("N-1")]);
            Assert.Equal("Northwind Pharma", Find<ComboBox>(bulk, "cboSupplier").Text);
        }

        [Fact]
        public void DispensingRuleSavedIsListedAndTheSameRuleAgainIsRefused()
        {
            Control rules = Open("mnuInventoryRules");
            for (int i = 0; i < 2; i++)
            {
                Click(rules, "btnNew");
                Choose(rules, "cboDrugType", Methadone);
                Choose(rules, "cboDoseType", Tablet);
                Choose(rules, "cboInhouse", 2);
                Choose(rules, "cboSplits", 2);
                Choose(rules, "cboTakeouts", 2);
                Choose(rules, "cboPhaseType", 0);
                Type(rules, "txtUnitMgs", "5");
                Type(rules, "txtNewBottleMgs", "500");
                Click(rules, "btnSave");
            }

            Assert.Contains(dialogs.Shown, d => d.Contains("This Drug Type - Dose Type - Phase Type combination already exists"));
            Click(rules, "btnCancel");
            Assert.Equal(1, Column(Open("mnuInventoryRules"), "grdDetails", "dose_type_description").Count(d => d == "Tablet"));
            // the rule now lets bulk of that drug and dose be added
            Assert.NotNull(window.Form.inventoryDispenseCollection.GetInventoryDispense(Methadone, Tablet, 0, 1));
        }

        [Fact]
        public void BottleAddedToBulkIsListedWithItsAmountAndAnAmountTheDoseTypeCannotHoldIsRefused()
        {
            Control bulk = AddBulkBottle("LOT-A", "B-1", "1000.5");
            Assert.Contains(dialogs.Shown, d => d.Contains("Amount value is not correct"));
            Type(bulk, "txtMgsInEachBottle", "1000");
            Click(bulk, "btnSave");


            Control listed = Open("mnuAddtoBulk");
            int row = Column(listed, "grdDetails", "lot_number").IndexOf("LOT-A");
            Assert.Equal(1000m, Convert.ToDecimal(Column(listed, "grdDetails", "current_amt")[row]));
            Assert.Equal("Closed", Column(listed, "grdDetails", "status_desc")[row]);
        }

        [Fact]
        public void ReceivedBottleOpenedIsListedAsOpenASecondCannotBeOpenedBesideItAndClosedItIsClosedAgain()
        {
            AddBulkBottle("LOT-O", "O-1", "1000");
            AddBulkBottle("LOT-O", "O-2", "1000");
            Control bottles = Open("mnuOpenCloseBottles");

            SelectRow(bottles, "grdDetails", "bottle_number", "O-1");
            Click(bottles, "btnOpenClose");
            Assert.Equal("Open", Status(bottles, "O-1"));
            Assert.Equal(window.Form.appObject.MachineName, Column(bottles, "grdDetails", "workstation_id")[Column(bottles, "grdDetails", "bottle_number").IndexOf("O-1")]);

            SelectRow(bottles, "grdDetails", "bottle_number", "O-2");
            Click(bottles, "btnOpenClose");
            Assert.Contains(dialogs.Shown, d => d.Contains("This workstation already has a bottle opened") && d.Contains("Inventory Type: Liquid Bulk Bottle"));
            Assert.Equal("Closed", Status(bottles, "O-2"));

            SelectRow(bottles, "grdDetails", "bottle_number", "O-1");
            Click(bottles, "btnOpenClose");
            Assert.Contains(dialogs.Shown, d => d.Contains("Are you sure you want to close this Bottle?"));
            Assert.Equal("Closed", Status(Open("mnuOpenCloseBottles"), "O-1"));
        }

        [Fact]
        public void OrderPlacedForTheClinicsItemsIsListedForReceivingAndWhatIsReceivedIsKeptWithIt()
        {
            // the order's comment, and no report
            dialogs.Other = f => f is QuickText && (f.DialogResult = DialogResult.OK) == DialogResult.OK;
            dialogs.AnswerNo.Add("report?");

            Control ordering = Open("mnuInventoryOrdering");
            Click(ordering, "btnNewRegular");
            Assert.DoesNotContain(dialogs.Shown, d => d.Contains("An Order has already been created today"));
            Xceed.Grid.GridControl items = Find<Xceed.Grid.GridControl>(ordering, "grdDetails");
            Assert.Equal("Methadone Liquid", items.DataRows[0].Cells["ShortDesc"].Value);
            items.DataRows[0].Cells["QuantityOrdered"].Value = 3;
            Click(ordering, "btnAccept");
            string accepted = dialogs.Shown.Single(d => d.Contains("has been accepted"));

            Control receiving = Open("mnuInventoryReceiving");
            ComboBox orders = Find<ComboBox>(receiving, "cboOrders");
            string number = orders.Items.Cast<object>().Select(orders.GetItemText).Last();
            Assert.Contains("Order " + number + " has been accepted", accepted);
            orders.Focus();
            orders.SelectedIndex = orders.Items.Count - 1;
            Xceed.Grid.GridControl received = Find<Xceed.Grid.GridControl>(receiving, "grdDetails");
            Assert.Equal(3, received.DataRows[0].Cells["QuantityOrdered"].Value);
            // the order's totals by dose form: ordered, computed from the quantities received, and the actual quantities counted,
            // which must match those computed
            Xceed.Grid.GridControl totals = Find<Xceed.Grid.GridControl>(receiving, "grdTotals");
            Assert.Equal(new[] { 3m, 3000m }, new[] { "total_bottles", "total_mgs" }.Select(c => Convert.ToDecimal(totals.DataRows[0].Cells[c].Value)));
            TypeCell(received.DataRows[0].Cells["QuantityReceived"], "2");
            TypeCell(totals.DataRows[2].Cells["total_bottles"], "7");
            TypeCell(totals.DataRows[2].Cells["total_mgs"], "2000");
            Click(receiving, "btnReceive");
            Assert.Contains(dialogs.Shown, d => d.Contains("does not match the 'Actual Quantities'"));
            TypeCell(totals.DataRows[2].Cells["total_bottles"], "2");
            // milligrams counted with a fraction are compared with those computed
            TypeCell(totals.DataRows[2].Cells["total_mgs"], "2000.5");
            Click(receiving, "btnReceive");
            Assert.Equal(2, dialogs.Shown.Count(d => d.Contains("does not match the 'Actual Quantities'")));
            TypeCell(totals.DataRows[2].Cells["total_mgs"], "2000");
            Click(receiving, "btnReceive");
            Assert.Contains(dialogs.Shown, d => d.Contains("Inventory Order Receipt report?"));

            receiving = Open("mnuInventoryReceiving");
            orders = Find<ComboBox>(receiving, "cboOrders");
            orders.SelectedIndex = orders.Items.Cast<object>().Select(orders.GetItemText).ToList().IndexOf(number);
            Assert.Equal(2, Find<Xceed.Grid.GridControl>(receiving, "grdDetails").DataRows[0].Cells["QuantityReceived"].Value);

            // a second order the same day is warned of the first
            Click(Open("mnuInventoryOrdering"), "btnNewRegular");
            Assert.Contains(dialogs.Shown, d => d.Contains("An Order has already been created today"));
        }

        [Fact]
        public void OrderWhoseCommentIsCancelledStaysOpenForEditing()
        {
            // the comment dialog is cancelled (dialogs.Other unset)
            Control ordering = Open("mnuInventoryOrdering");
            Click(ordering, "btnNewRegular");
            Find<Xceed.Grid.GridControl>(ordering, "grdDetails").DataRows[0].Cells["QuantityOrdered"].Value = 3;
            Click(ordering, "btnAccept");
            Assert.Contains(dialogs.Shown, d => d.StartsWith("QuickText"));
            Assert.True(ordering.Visible);
            Assert.DoesNotContain(dialogs.Shown, d => d.Contains("has been accepted"));
        }

        [Fact]
        public void SwitchingTheOpenBulkBottleClosesItAtTheMeasuredAmountAndOpensTheChosenOne()
        {
            AddBulkBottle("LOT-S", "S-1", "1000", Buprenorphine);
            AddBulkBottle("LOT-S", "S-2", "1000", Buprenorphine);
            AddBulkBottle("LOT-S", "S-3", "1000", Buprenorphine);
            OpenBulkBottle("S-1", Buprenorphine, Liquid);

            // twice: the second starts from the bottle the first opened
            foreach (var (from, to, measured) in new[] { ("S-1", "S-2", "990"), ("S-2", "S-3", "980") })
            {
                Control switching = Open("mnuSwitchBulkBottles");
                Choose(switching, "cboDrugType", Buprenorphine);
                Choose(switching, "cboDoseType", Liquid);
                Assert.Equal(from, Find<Control>(switching, "lblBottleNumberValue").Text);
                Type(switching, "txtBottleVolumeMeasured", measured);
                SelectRow(switching, "grdDetails", "bottle_number", to);
                Click(switching, "btnSwitch");
            }

            Assert.Contains(dialogs.Shown, d => d.Contains("Bottles switched"));
            Control bottles = Open("mnuOpenCloseBottles");
            Choose(bottles, "cboDrugType", Buprenorphine);
            Assert.Equal(new[] { "Closed", "Closed", "Open" }, new[] { "S-1", "S-2", "S-3" }.Select(b => Status(bottles, b)));
            Assert.Equal(990m, Convert.ToDecimal(Column(bottles, "grdDetails", "current_amt")[Column(bottles, "grdDetails", "bottle_number").IndexOf("S-1")]));
        }

        [Fact]
        public void UnitsAddedFromAnOpenBulkBottleAreShownInUnitTotalsAndAnEmptyUnitIsRefused()
        {
            OpenFilmBottle();
            Control units = Open("mnuAddtoUnitsFromBulk");
            Choose(units, "cboDrugType", Methadone);
            Choose(units, "cboDoseType", Film);
            Type(units, "txtNoOfUnits", "3");
            Type(units, "txtTotalamount", "0");
            Click(units, "btnAddbyHand");
            Assert.Contains(dialogs.Shown, d => d.Contains("Units must contain more than 0mgs"));
            Type(units, "txtTotalamount", "40");
            Click(units, "btnAddbyHand");
            // three units of 40 are listed as three: in the screen's own summary, and in Unit Totals
            Func<Control, string, int> unitsOf40 = (screen, grid) => Column(screen, grid, "number_of_units").Where((n, row) => Convert.ToDecimal(Column(screen, grid, "current_amount")[row]) == 40m).Sum(int.Parse);
            Assert.Equal(3, unitsOf40(units, "grdDetails"));

            // the unit type first: the screen lists again when the drug, dose or site changes
            Control totals = Open("mnuUnitInventoryTotals");
            Choose(totals, "cboUnitInventoryType", Unit);
            Choose(totals, "cboDrugType", Methadone);
            Choose(totals, "cboDoseType", Film);
            Assert.Equal(3, unitsOf40(totals, "grdMaster"));
        }

        [Fact]
        public void BulkBottleCountedIsReconciledAndACountTheDoseTypeCannotHoldIsRefused()
        {
            AddBulkBottle("LOT-R", "R-1", "1000");
            Control reconcile = Open("mnuReconcileBulk");
            SelectRow(reconcile, "grdDetails", "bottle_number", "R-1");
            Choose(reconcile, "cboReconcileAction", 2);
            Type(reconcile, "txtReconcileAmount", "990.5");
            Type(reconcile, "txtComment", "counted");
            Click(reconcile, "btnReconcile");
            Assert.Contains(dialogs.Shown, d => d.Contains("Reconcile Amount value is not correct"));

            Type(reconcile, "txtReconcileAmount", "990");
            Click(reconcile, "btnReconcile");
            Assert.Contains(dialogs.Shown, d => d.Contains("You are about to RECORD an Inventory \"Reconcile\" Transaction"));
            Assert.Contains(dialogs.Shown, d => d.Contains("Bulk Inventory was Reconciled successfully."));
            // the counted amount is the bottle's new amount on the screen
            Assert.Equal(990m, Convert.ToDecimal(Column(reconcile, "grdDetails", "current_amt")[Column(reconcile, "grdDetails", "bottle_number").IndexOf("R-1")]));
        }

        [Fact]
        public void BulkTransferredBetweenBottlesIsAcceptedAndMoreThanTheSourceHoldsIsRefused()
        {
            AddBulkBottle("LOT-T", "T-1", "1000");
            AddBulkBottle("LOT-T", "T-2", "1000");
            Control transfer = Open("mnuTransferBulk");
            SelectRow(transfer, "grdSourceBottle", "bottle_number", "T-1");
            SelectRow(transfer, "grdDestinationBottle", "bottle_number", "T-2");
            Type(transfer, "txtTransferAmount", "1500");
            Click(transfer, "btnTransfer");
            Assert.Contains(dialogs.Shown, d => d.Contains("The Transfer Amount is more than the available amount in the Source bottle."));

            Type(transfer, "txtTransferAmount", "100");
            Click(transfer, "btnTransfer");
            Assert.Contains(dialogs.Shown, d => d.Contains("Bulk Inventory was Transferred successfully"));
            // the amount left the source and is in the destination
            Assert.Equal(new[] { 900m, 1100m }, new[] { "T-1", "T-2" }.Select(b => Convert.ToDecimal(Column(transfer, "grdSourceBottle", "current_amt")[Column(transfer, "grdSourceBottle", "bottle_number").IndexOf(b)])));
        }

        [Fact]
        public void UnitReconciledAwayLeavesUnitTotalsAndOneAddedByReconcilingIsListed()
        {
            AddUnit("30");
            Control reconcile = ShowUnits("mnuReconcileUnits", "30");
            SelectRow(reconcile, "grdDetail", "current_amount", Column(reconcile, "grdDetail", "current_amount")[0]);
            Type(reconcile, "txtComments", "broken");
            Choose(reconcile, "cboReconcileAction", 2);
            Click(reconcile, "btnSave");
            Assert.Contains(dialogs.Shown, d => d.Contains("Unit Inventory was Reconciled successfully."));
            Assert.DoesNotContain(30m, Column(ShowUnits("mnuUnitInventoryTotals", "30"), "grdMaster", "current_amount").Select(Convert.ToDecimal));

            // an added unit: the dialog asks its amount
            dialogs.Other = f =>
            {
                if (!(f is Tortara.Framework.Forms.Input))
                    return false;
                Control amount = f.Controls.Find("txtNumericInput", true).Concat(f.Controls.Find("txtInputValue", true)).First(c => c.Visible);
                amount.Text = "35";
                ((Button)f.Controls.Find("btnOk", true).Single()).PerformClick();
                return true;
            };
            reconcile = ShowUnits("mnuReconcileUnits", "30");
            Choose(reconcile, "cboReconcileAction", 1);
            Type(reconcile, "txtComments", "found");
            Click(reconcile, "btnSave");
            Assert.Contains(35m, Column(ShowUnits("mnuUnitInventoryTotals", "35"), "grdMaster", "current_amount").Select(Convert.ToDecimal));
        }

        [Fact]
        public void UnitReconcileWithNoActionChosenIsRefused()
        {
            AddUnit("24");
            Click(ShowUnits("mnuReconcileUnits", "24"), "btnSave");
            Assert.Contains(dialogs.Shown, d => d.Contains("Please select reconcile action type"));
        }

        [Fact]
        public void AmountAddedToAnExistingUnitIsTakenFromTheOpenBulkBottle()
        {
            AddUnit("20");
            Control existing = ShowUnits("mnuAddtoExistingUnits", "20");
            SelectRow(existing, "grdDetail", "current_amount", Column(existing, "grdDetail", "current_amount")[0]);
            Type(existing, "txtAmountToAdd", "6");
            Type(existing, "txtComments", "top up");
            Click(existing, "btnAddbyHand");
            Assert.Empty(dialogs.Shown);
            Assert.Contains(26m, Column(ShowUnits("mnuUnitInventoryTotals", "26"), "grdMaster", "current_amount").Select(Convert.ToDecimal));
        }

        [Fact]
        public void PumpDosesListsTheBulkBottlesAndLocksItsDosesOnAWorkstationWithoutAPump()
        {
            AddBulkBottle("LOT-P", "P-1", "1000");
            Control pump = Open("mnuPumpDoses");

            Assert.Contains("P-1", Column(pump, "grdDetails", "bottle_number"));
            Assert.Equal("Pump is not configured for use", Find<Control>(pump, "lblPumpInfo").Text);
            Assert.False(Find<Control>(pump, "txtDoseAmount").Enabled);
            Assert.False(Find<Button>(pump, "btnPumpDoses").Enabled);
        }

        [Fact]
        public void PumpDosesListsABulkBottleLeftEmptyOnlyWhenAllBottlesAreShown()
        {
            AddBulkBottle("LOT-E", "E-1", "1000");
            AddBulkBottle("LOT-E", "E-2", "1000");
            Control transfer = Open("mnuTransferBulk");
            SelectRow(transfer, "grdSourceBottle", "bottle_number", "E-1");
            SelectRow(transfer, "grdDestinationBottle", "bottle_number", "E-2");
            Type(transfer, "txtTransferAmount", "1000");
            Click(transfer, "btnTransfer");

            Control pump = Open("mnuPumpDoses");
            Assert.DoesNotContain("E-1", Column(pump, "grdDetails", "bottle_number"));
            Find<CheckBox>(pump, "chkShowAllBottles").Checked = true;
            Assert.Contains("E-1", Column(pump, "grdDetails", "bottle_number"));
        }
    }

    /// <summary>
    /// Solsalio.Client the screens that take a patient (Reassign Units, Prepare Daily Pour), on a
    /// stand-in of their own: once a patient is kept, the main window the other tests build shows
    /// its patient bar's text before it has a window handle (the bar's queued work then fails).
    /// </summary>
    public class Part041InventoryPatientTests : Part041InventoryScreens, IClassFixture<Part041InventoryServer>
    {
        public Part041InventoryPatientTests(Part041InventoryServer fixture) : base(fixture)
        {
        }

        [Fact]
        public void UnitReassignedToAPatientIsListedWithThePatientAndAnUnknownPatientIsRefused()
        {
            var saved = new Tortara.Framework.WebAPI.Shared.PatientProfile.PatientInfo { FirstName = "Una", LastName = "Unit", DisplayID = "P-2201", Active = true, SiteID = 1, HomeClinicID = 1 };
            int patient = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.PatientInfoServiceWrapper.SavePatient(server.Url, saved)).Result.PatientID;
            AddUnit("24");

            Control reassign = ShowUnits("mnuReassignUnits", "24");
            Type(reassign, "txtPatientId", "P-9999");
            Click(reassign, "btnReassign");
            Assert.Contains(dialogs.Shown, d => d.Contains("Please Enter a valid PatientID and try again"));

            Type(reassign, "txtPatientId", "P-2201");
            Click(reassign, "btnReassign");
            Control totals = ShowUnits("mnuUnitInventoryTotals", "24");
            Assert.Contains(patient.ToString(), Column(totals, "grdDetail", "patient_id"));
        }

        [Fact]
        public void PrepareDailyPourListsTheDoseOfAPatientWithDoseInformation()
        {
            var saved = new Tortara.Framework.WebAPI.Shared.PatientProfile.PatientInfo { FirstName = "Dora", LastName = "Dose", DisplayID = "P-3301", Active = true, SiteID = 1, HomeClinicID = 1 };
            int patient = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.PatientInfoServiceWrapper.SavePatient(server.Url, saved)).Result.PatientID;
            // the patient's dose, dosed every day, and prescription, as Dosing Information saves them
            var days = new Tortara.Framework.WebAPI.Pharmacy.Shared.DoseInformation.DoseSchedule { bSunday = true, bMonday = true, bTuesday = true, bWednesday = true, bThursday = true, bFriday = true, bSaturday = true };
            var dose = new Tortara.Framework.WebAPI.Pharmacy.Shared.DoseInformation.DoseInfo { iPatientID = patient, dblCurrentDosage = 60, iDrugType = Methadone, iDoseType = Liquid, oSchedule = days };
            System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.DoseInfoServiceWrapper.SaveDoseInfo(dose)).Wait();
            var rx = new Tortara.Framework.WebAPI.Pharmacy.Shared.Prescriptions.PrescriptionInfo { iPatientID = patient, sRxNumber = "RX-3301", iDrugTypeID = Methadone };
            System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Pharmacy.Prescriptions.PrescriptionInfoServiceWrapper.SavePrescriptionInfo(rx, null)).Wait();

            Control pour = Open("mnuPrepareDailyPour");
            Click(pour, "btnRefresh");

            int row = Column(pour, "grdDailyPour", "display_id").IndexOf("P-3301");
            Assert.Equal("Dose, Dora", Column(pour, "grdDailyPour", "patient_name")[row]);
            Assert.Equal(60m, Convert.ToDecimal(Column(pour, "grdDailyPour", "dose_amount")[row]));
            // today, a dosing day, calls for a unit, none of which is on hand
            Assert.Equal(new[] { "RX-3301", "1", "0", "1", "0" }, Units(pour, row));

            // prepared by hand from the open bulk bottle, the dose is a unit of the patient
            AddBulkBottle("LOT-D", "D-1", "1000");
            OpenBulkBottle("D-1", Methadone, Liquid);
            pour = Open("mnuPrepareDailyPour");
            Click(pour, "btnRefresh");
            SelectRow(pour, "grdDailyPour", "display_id", "P-3301");
            Click(pour, "btnPreparebyHand");
            Control totals = Open("mnuUnitInventoryTotals");
            Choose(totals, "cboUnitInventoryType", Unit);
            Choose(totals, "cboDoseType", Film);
            Choose(totals, "cboDoseType", Liquid);
            SelectRow(totals, "grdMaster", "current_amount", Column(totals, "grdMaster", "current_amount").First(a => Convert.ToDecimal(a) == 60m));
            Assert.Contains("P-3301", Column(totals, "grdDetail", "display_id"));

            // the unit made is on hand for the patient: no more is needed, and it is listed only with ZERO needed included
            pour = Open("mnuPrepareDailyPour");
            Click(pour, "btnRefresh");
            Assert.DoesNotContain("P-3301", Column(pour, "grdDailyPour", "display_id"));
            Find<CheckBox>(pour, "chkIncludeNeedZero").Checked = true;
            Click(pour, "btnRefresh");
            Assert.Equal(new[] { "RX-3301", "1", "1", "0", "1" }, Units(pour, Column(pour, "grdDailyPour", "display_id").IndexOf("P-3301")));
        }

        /// <summary>A pour row's Rx #, # of units, on hand for the range, needed and total on hand.</summary>
        private static string[] Units(Control pour, int row)
        {
            return new[] { "rx_number", "total_units_needed", "units_in_inv", "units_needed", "total_units_on_hand" }.Select(c => Column(pour, "grdDailyPour", c)[row]).ToArray();
        }
    }
}
