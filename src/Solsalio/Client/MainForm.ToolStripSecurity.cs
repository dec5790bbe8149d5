/*
 * Removes and restyles toolbar entries on the main form according to menu security and upsell
 * status, and sets up the toolbar images. MapToolStripSecurity walks tbToolStip and matches
 * buttons, split buttons and split-button children to appObject.MenuItemCollection by name. It
 * removes the ones the user has no main-menu permission for and passes the rest to an
 * ApplyUpsellItemStatus overload, which greys out disabled items, writes an "H-" help reference
 * into their Tag, or drops or hides hidden ones. Each overload returns 1 after a hide so the
 * caller's index loop steps back. ShowNavigationBars assigns icons, tooltips and the Home button's
 * Tag in the semicolon layout that the security pass parses.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Tortara.Framework.Resource;
using Tortara.Framework.Controls;
using Tortara.Framework.WebAPI.Shared;
using static Tortara.Framework.WebAPI.Shared.CommonEnumerators;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared.Interfaces;

namespace Solsalio.Client
{
    /// <summary>
    /// Summary description for MainForm.
    /// </summary>
    public partial class MainForm : Tortara.Framework.Forms.SdiForm, IMessageFilter, IReloginProvider
    {
        #region MapToolStripSecurity
        /// <summary>
        ///To Be Used for Toolstrip security like toolstripbutton,toolstripsplitbutton etc
        /// </summary>
        public void MapToolStripSecurity()
        {
            // The method name is recorded with CLASS_NAME when an exception leaves this method. It
            // is either pushed onto a TortaraException's call stack or passed to a new wrapping
            // TortaraException.
            string METHOD_NAME = "MapToolStripSecurity";
            try
            {
                // The loop indexes by position instead of using foreach, so items can be removed
                // during the walk. Every removal is followed by a decrement of i, so the item that
                // slides into slot i is examined on the next pass. Items that match neither type
                // test, such as separators, are left for the cleanup loop below.
                for (int i = 0; i < tbToolStip.Items.Count; i++)
                {
                    // The match is on the full type name. IndexOf > 0 requires the text to appear
                    // after the first character, and a namespace-qualified name satisfies that.
                    if (tbToolStip.Items[i].GetType().ToString().IndexOf("NToolStripButton") > 0)
                    {
                        // The first four characters of the item's Name are dropped to form the
                        // lookup key, and a name shorter than four characters throws; the
                        // exception is wrapped below. Every lookup in this method overwrites the
                        // same TempMenuItem member.
                        TempMenuItem = appObject.MenuItemCollection[tbToolStip.Items[i].Name.Substring(4), appObject.MenuItemCollection];

                        if (TempMenuItem != null)
                        {
                            // A matched button with no Tag is left untouched: neither the
                            // permission check nor the upsell status is applied to it.
                            if (tbToolStip.Items[i].Tag != null)
                            {
                                // The Tag is read as semicolon-separated fields, and the third
                                // field (index 2) is the numeric security ID. This matches the
                                // Assembly;Caption;ID;Lockable layout that ShowNavigationBars
                                // writes for the Home button. A Tag with fewer than three fields,
                                // or a non-numeric ID, throws.
                                string[] activateTag = tbToolStip.Items[i].Tag.ToString().Split(';');

                                // If the user lacks main-menu permission for that ID, the button
                                // is removed outright, before any upsell status is considered.
                                if (!appObject.SecurityAccessCollection.HasAccessPermission((Int16)SecurityAccess.enuMainMenu, Convert.ToInt32(activateTag[2])))
                                {
                                    tbToolStip.Items.RemoveAt(i);
                                    i--;
                                }
                                else
                                {
                                    // When permission is granted, the strip-level overload
                                    // restyles or removes the item at index i. It returns 1 only
                                    // when it removed the item, so subtracting the result makes
                                    // the loop revisit the same slot. Example: a hidden status at
                                    // i = 3 removes item 3, i becomes 2, and the loop's increment
                                    // brings it back to 3, which now holds the former item 4.
                                    i = i - ApplyUpsellItemStatus(Convert.ToInt32(activateTag[2]), i, tbToolStip);
                                }
                            }
                        }
                        else
                        {
                            //Remove Toolbar Icons If they are not found in My Screens Collection
                            if (tbToolStip.Items[i].GetType().ToString() != "System.Windows.Forms.ToolStripSeparator")
                            {
                                // A button with no entry in the menu collection is removed, and i
                                // steps back as above.
                                tbToolStip.Items.RemoveAt(i);
                                i--;
                            }
                        }
                    }
                    else if (tbToolStip.Items[i].GetType().ToString().IndexOf("ToolStripSplitButton") > 0)
                    {
                        // The reference is kept so the code can tell, after the parent check,
                        // whether the split button is still in the strip. A removal shifts
                        // indexes, so position i alone cannot show that.
                        ToolStripItem splitItem = tbToolStip.Items[i];
                        TempMenuItem = appObject.MenuItemCollection[tbToolStip.Items[i].Name.Substring(4), appObject.MenuItemCollection];

                        if (TempMenuItem != null)
                        {
                            if (tbToolStip.Items[i].Tag != null)
                            {
                                string[] activateTag = tbToolStip.Items[i].Tag.ToString().Split(';');

                                if (!appObject.SecurityAccessCollection.HasAccessPermission((Int16)SecurityAccess.enuMainMenu, Convert.ToInt32(activateTag[2])))
                                {
                                    tbToolStip.Items.RemoveAt(i);
                                    i--;
                                }
                                else
                                {
                                    i = i - ApplyUpsellItemStatus(Convert.ToInt32(activateTag[2]), i, tbToolStip);
                                }
                            }
                        }

                        //Check Child Menu Items inside ToolStripSplitButtons
                        //-------------------------
                        if (tbToolStip.Items.Contains(splitItem))
                        {
                            // Reaching here means the split button was not removed. Since i
                            // changes only on a removal, Items[i] is still the split button and
                            // the cast holds.
                            System.Windows.Forms.ToolStripSplitButton toolStrip = ((System.Windows.Forms.ToolStripSplitButton)tbToolStip.Items[i]);

                            for (int j = 0; j < toolStrip.DropDownItems.Count; j++)
                            {
                                // Child items drop only a two-character name prefix before the
                                // lookup. Children that are missing from the menu collection, or
                                // that lack a Tag, are kept unchanged.
                                TempMenuItem = appObject.MenuItemCollection[toolStrip.DropDownItems[j].Name.Substring(2), appObject.MenuItemCollection];

                                if (TempMenuItem != null)
                                {
                                    if (toolStrip.DropDownItems[j].Tag != null)
                                    {
                                        string[] activateTag = toolStrip.DropDownItems[j].Tag.ToString().Split(';');

                                        // Children use the same third-field security ID. A child
                                        // without permission is removed from the drop-down, and j
                                        // steps back so the shifted next child is not skipped.
                                        if (!appObject.SecurityAccessCollection.HasAccessPermission((Int16)SecurityAccess.enuMainMenu, Convert.ToInt32(activateTag[2])))
                                        {
                                            toolStrip.DropDownItems.RemoveAt(j);
                                            j--;
                                        }
                                        else
                                        {
                                            // The split-button overload works on DropDownItems[j]
                                            // and returns 1 only after removing it, keeping j
                                            // aligned the same way as i above.
                                            j = j - ApplyUpsellItemStatus(Convert.ToInt32(activateTag[2]), j, toolStrip);
                                        }
                                    }
                                }
                            }

                            //Adjust Toolstip for Child Menu Items
                            if (toolStrip.Tag == null)
                                continue;
                            // The parent's upsell status is looked up from its Tag's third field
                            // and applied here. This includes a split button that had no
                            // menu-collection entry and therefore skipped the permission step
                            // above.
                            string[] parentActiavateTag = toolStrip.Tag.ToString().Split(';');
                            UpsellItem parentTagItem = appObject.UpsellItems[UpsellItemTypes.enuMenu, Convert.ToInt32(parentActiavateTag[2])];

                            switch (parentTagItem.Status)
                            {
                                case UpsellItemStatus.enuEnabled:
                                    //regular...nothing to do
                                    break;
                                case UpsellItemStatus.enuDisabled: //show
                                    // A disabled split button stays in the strip but is drawn
                                    // slate grey with light blue text, and its Tag is rewritten to
                                    // carry a help reference.
                                    toolStrip.BackColor = Color.LightSlateGray;
                                    toolStrip.ForeColor = Color.LightBlue;

                                    //Set the Help Url on the Item
                                    string tmpString = toolStrip.Tag.ToString();
                                    int indexOfFirstSemi = tmpString.IndexOf(';');
                                    string sourceAssemble = tmpString.Substring(0, indexOfFirstSemi);
                                    // The Tag is rebuilt from its first four fields, with the
                                    // first replaced by "H-" plus the item's PartialHelpUrl.
                                    // Example: "Asm;Reports;42;True" with PartialHelpUrl "rpt"
                                    // becomes "H-rpt;Reports;42;True". A Tag with fewer than four
                                    // fields throws, and any fields after the fourth are dropped.
                                    // The ID stays in the third field, so it can still be parsed
                                    // later.
                                    string[] tmpStringParts = tmpString.Split(';');

                                    tmpStringParts[0] = "H-" + parentTagItem.PartialHelpUrl;
                                    tmpString = tmpStringParts[0] + ";" + tmpStringParts[1] + ";" + tmpStringParts[2] + ";" + tmpStringParts[3];
                                    toolStrip.Tag = tmpString;
                                    break;
                                case UpsellItemStatus.enuHidden: //hide
                                    // The whole split button, with its children, is removed, and i
                                    // steps back so the outer loop continues with the item that
                                    // moved into its slot.
                                    tbToolStip.Items.RemoveAt(i);
                                    i--;
                                    break;
                            }
                        }
                    }
                }

                //Remove The separator at the start or end of the tool bar Item
                for (int i = 0; i < tbToolStip.Items.Count; i++)
                {
                    // Separators are trimmed only after all removals, because removing items can
                    // leave separators at the ends or side by side. At index 0 a separator is
                    // removed and i goes to -1, so the increment rechecks the new first item. A
                    // leading run of separators is therefore removed entirely.
                    if (i == 0)
                    {
                        if (tbToolStip.Items[i].GetType().ToString() == "System.Windows.Forms.ToolStripSeparator")
                        {
                            tbToolStip.Items.RemoveAt(i);
                            i--;
                        }
                    }
                    else if (i == tbToolStip.Items.Count - 1)
                    {
                        // After the last item is removed, the decrement and the loop's increment
                        // land i on the new Count, so the loop ends. Longer trailing runs were
                        // already cut down to one by the consecutive check at earlier indexes.
                        // Example: [S, A, S, S] becomes [A] after removals at index 0, then 1,
                        // then the last index.
                        if (tbToolStip.Items[i].GetType().ToString() == "System.Windows.Forms.ToolStripSeparator")
                        {
                            tbToolStip.Items.RemoveAt(i);
                            i--;
                        }
                    }
                    //Remove Consecutive Separators
                    else if (tbToolStip.Items[i].GetType().ToString() == "System.Windows.Forms.ToolStripSeparator" &&
                             tbToolStip.Items[i + 1].GetType().ToString() == "System.Windows.Forms.ToolStripSeparator")
                    {
                        tbToolStip.Items.RemoveAt(i);
                        i--;
                    }
                }
            }
            catch (TortaraException nex)
            {
                // Framework exceptions are tagged with this class and method and rethrown.
                // SqlException and every other exception are wrapped in a new TortaraException
                // built with an empty message and the original exception.
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex) { throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlex); }
            catch (System.Exception ex) { throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex); }
        }

        /// <summary>
        /// MapUpsellItemStatusForMenuItem
        /// </summary>
        /// <param name="menuSecurityId">Security ID for the Item</param>
        /// <param name="menuChildItem">Specific Child Item to control</param>
        /// <param name="menuParentItem">Active Menu Parent</param>
        /// <returns>This returns a one or a zero - used for the splitter</returns>
        private int MapUpsellItemStatusForMenuItem(int menuSecurityId,
            System.Windows.Forms.ToolStripMenuItem menuChildItem,
            System.Windows.Forms.ToolStripMenuItem menuParentItem)
        {
            // Finds the child by its Name in the parent's DropDownItems rather than by index. On
            // Hidden it removes the child by reference and returns 1, so a caller walking the
            // drop-down by index can step back. On Disabled it greys the child and rewrites its
            // Tag the same way as the toolbar code above. The status comes from
            // appObject.UpsellItems for the menu type and the given security ID.
            string METHOD_NAME = "MapUpsellItemStatusForMenuItem";

            try
            {
                //Set the return value to zero(0)
                int returnValue = 0;

                //Get the upsell item
                UpsellItem tmpUpsellItem = appObject.UpsellItems[UpsellItemTypes.enuMenu, menuSecurityId];

                switch (tmpUpsellItem.Status)
                {
                    case UpsellItemStatus.enuEnabled:
                        //regular...nothing to do
                        break;
                    case UpsellItemStatus.enuDisabled: //show
                        menuParentItem.DropDownItems[menuChildItem.Name].BackColor = Color.LightSlateGray;
                        menuParentItem.DropDownItems[menuChildItem.Name].ForeColor = Color.LightBlue;

                        //Set the Help Url on the Item
                        string tmpString = menuParentItem.DropDownItems[menuChildItem.Name].Tag.ToString();
                        int indexOfFirstSemi = tmpString.IndexOf(';');
                        string sourceAssemble = tmpString.Substring(0, indexOfFirstSemi);
                        string[] tmpStringParts = tmpString.Split(';');

                        tmpStringParts[0] = "H-" + tmpUpsellItem.PartialHelpUrl;
                        tmpString = tmpStringParts[0] + ";" + tmpStringParts[1] + ";" + tmpStringParts[2] + ";" + tmpStringParts[3];
                        menuParentItem.DropDownItems[menuChildItem.Name].Tag = tmpString;
                        break;
                    case UpsellItemStatus.enuHidden: //hide
                        menuParentItem.DropDownItems.Remove(menuChildItem);
                        //SET TO ONE TO TELL THE ITERATOR TO BACK UP ONE
                        returnValue = 1;
                        break;
                }

                //RETURN THIS VALUE
                return returnValue;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex) { throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlex); }
            catch (System.Exception ex) { throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex); }
        }

        /// <summary>
        /// ApplyUpsellItemStatus
        /// </summary>
        /// <param name="menuSecurityId">Security ID for the Item</param>
        /// <param name="menuSubIndex">Specific Child Item to control</param>
        /// <param name="topMenuItem">Menu Parent</param>
        /// <returns>This returns a one or a zero - used for the splitter</returns>
        private int ApplyUpsellItemStatus(int menuSecurityId, int menuSubIndex, System.Windows.Forms.ToolStripMenuItem topMenuItem)
        {
            // Overload for a drop-down entry of a top-level menu item, addressed by index. Enabled
            // returns 0 with no change. Disabled recolours DropDownItems[menuSubIndex], replaces
            // its Tag's first field with "H-" plus PartialHelpUrl, and returns 0. Hidden removes
            // the entry at that index and returns 1. menuSubIndex must be a valid index into
            // DropDownItems.
            string METHOD_NAME = "ApplyUpsellItemStatus";
            try
            {
                //Set the return value to zero(0)
                int returnValue = 0;

                //Get the upsell item
                UpsellItem tmpUpsellItem = appObject.UpsellItems[UpsellItemTypes.enuMenu, menuSecurityId];

                switch (tmpUpsellItem.Status)
                {
                    case UpsellItemStatus.enuEnabled:
                        //regular...nothing to do
                        break;
                    case UpsellItemStatus.enuDisabled: //show
                        topMenuItem.DropDownItems[menuSubIndex].BackColor = Color.LightSlateGray;
                        topMenuItem.DropDownItems[menuSubIndex].ForeColor = Color.LightBlue;

                        //Set the Help Url on the Item
                        string tmpString = topMenuItem.DropDownItems[menuSubIndex].Tag.ToString();
                        int indexOfFirstSemi = tmpString.IndexOf(';');
                        string sourceAssemble = tmpString.Substring(0, indexOfFirstSemi);
                        string[] tmpStringParts = tmpString.Split(';');

                        tmpStringParts[0] = "H-" + tmpUpsellItem.PartialHelpUrl;
                        tmpString = tmpStringParts[0] + ";" + tmpStringParts[1] + ";" + tmpStringParts[2] + ";" + tmpStringParts[3];
                        topMenuItem.DropDownItems[menuSubIndex].Tag = tmpString;
                        break;
                    case UpsellItemStatus.enuHidden: //hide
                        topMenuItem.DropDownItems.RemoveAt(menuSubIndex);
                        //SET TO ONE TO TELL THE ITERATOR TO BACK UP ONE
                        returnValue = 1;
                        break;
                }

                //RETURN THIS VALUE
                return returnValue;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex) { throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlex); }
            catch (System.Exception ex) { throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex); }
        }

        /// <summary>
        /// ApplyUpsellItemStatus
        /// </summary>
        /// <param name="menuSecurityId">Security ID for the Item</param>
        /// <param name="menuSubIndex">Specific Child Item to control</param>
        /// <param name="toolItem">Tool Strip Parent</param>
        /// <returns>This returns a one or a zero - used for the splitter</returns>
        private int ApplyUpsellItemStatus(int menuSecurityId, int menuSubIndex, System.Windows.Forms.ToolStrip toolItem)
        {
            // Strip-level overload used by MapToolStripSecurity for top-level buttons and split
            // buttons, with the same three outcomes applied to toolItem.Items[menuSubIndex]. A
            // Hidden item is removed from Items, and the 1 returned is what lets the caller's loop
            // re-examine that index.
            string METHOD_NAME = "ApplyUpsellItemStatus";
            try
            {
                //Set the return value to zero(0)
                int returnValue = 0;

                //Get the upsell item
                UpsellItem tmpUpsellItem = appObject.UpsellItems[UpsellItemTypes.enuMenu, menuSecurityId];

                switch (tmpUpsellItem.Status)
                {
                    case UpsellItemStatus.enuEnabled:
                        //regular...nothing to do
                        break;
                    case UpsellItemStatus.enuDisabled: //show
                        toolItem.Items[menuSubIndex].BackColor = Color.LightSlateGray;
                        toolItem.Items[menuSubIndex].ForeColor = Color.LightBlue;

                        //Set the Help Url on the Item
                        string tmpString = toolItem.Items[menuSubIndex].Tag.ToString();
                        int indexOfFirstSemi = tmpString.IndexOf(';');
                        string sourceAssemble = tmpString.Substring(0, indexOfFirstSemi);
                        string[] tmpStringParts = tmpString.Split(';');

                        tmpStringParts[0] = "H-" + tmpUpsellItem.PartialHelpUrl;
                        tmpString = tmpStringParts[0] + ";" + tmpStringParts[1] + ";" + tmpStringParts[2] + ";" + tmpStringParts[3];
                        toolItem.Items[menuSubIndex].Tag = tmpString;
                        break;
                    case UpsellItemStatus.enuHidden: //hide
                        toolItem.Items.RemoveAt(menuSubIndex);
                        //SET TO ONE TO TELL THE ITERATOR TO BACK UP ONE
                        returnValue = 1;
                        break;
                }

                //RETURN THIS VALUE
                return returnValue;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex) { throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlex); }
            catch (System.Exception ex) { throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex); }
        }


        /// <summary>
        /// Overload for a single NToolStripButton passed in directly. Disabled recolours the button
        /// and rewrites its own Tag. Hidden clears Visible, so the button stays in whatever
        /// collection holds it, and 1 is returned as in the other overloads.
        /// </summary>
        private int ApplyUpsellItemStatus(int menuSecurityId, int menuSubIndex, NToolStripButton toolItem)
        {
            string METHOD_NAME = "ApplyUpsellItemStatus";
            try
            {
                //Set the return value to zero(0)
                int returnValue = 0;

                //Get the upsell item
                UpsellItem tmpUpsellItem = appObject.UpsellItems[UpsellItemTypes.enuMenu, menuSecurityId];

                switch (tmpUpsellItem.Status)
                {
                    case UpsellItemStatus.enuEnabled:
                        //regular...nothing to do
                        break;
                    case UpsellItemStatus.enuDisabled: //show
                        toolItem.BackColor = Color.LightSlateGray;
                        toolItem.ForeColor = Color.LightBlue;

                        //Set the Help Url on the Item
                        string tmpString = toolItem.Tag.ToString();
                        int indexOfFirstSemi = tmpString.IndexOf(';');
                        string sourceAssemble = tmpString.Substring(0, indexOfFirstSemi);
                        string[] tmpStringParts = tmpString.Split(';');

                        tmpStringParts[0] = "H-" + tmpUpsellItem.PartialHelpUrl;
                        tmpString = tmpStringParts[0] + ";" + tmpStringParts[1] + ";" + tmpStringParts[2] + ";" + tmpStringParts[3];
                        toolItem.Tag = tmpString;
                        break;
                    case UpsellItemStatus.enuHidden: //hide
                        toolItem.Visible = false;
                        //SET TO ONE TO TELL THE ITERATOR TO BACK UP ONE
                        returnValue = 1;
                        break;
                }

                //RETURN THIS VALUE
                return returnValue;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex) { throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlex); }
            catch (System.Exception ex) { throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex); }
        }

        /// <summary>
        /// ApplyUpsellItemStatus
        /// </summary>
        /// <param name="menuSecurityId">Security ID for the Item</param>
        /// <param name="menuSubIndex">Specific Child Item to control</param>
        /// <param name="toolItem">Split Button Parent</param>
        /// <returns>This returns a one or a zero - used for the splitter</returns>
        private int ApplyUpsellItemStatus(int menuSecurityId, int menuSubIndex, System.Windows.Forms.ToolStripSplitButton toolItem)
        {
            // Overload used for split-button children. When Disabled, the entry at menuSubIndex in
            // toolItem.DropDownItems is recoloured and given a help Tag. When Hidden, it is
            // removed and 1 is returned, which lets the caller's j loop revisit the index.
            string METHOD_NAME = "ApplyUpsellItemStatus";
            try
            {
                //Set the return value to zero(0)
                int returnValue = 0;

                //Get the upsell item
                UpsellItem tmpUpsellItem = appObject.UpsellItems[UpsellItemTypes.enuMenu, menuSecurityId];

                switch (tmpUpsellItem.Status)
                {
                    case UpsellItemStatus.enuEnabled:
                        //regular...nothing to do
                        break;
                    case UpsellItemStatus.enuDisabled: //show
                        toolItem.DropDownItems[menuSubIndex].BackColor = Color.LightSlateGray;
                        toolItem.DropDownItems[menuSubIndex].ForeColor = Color.LightBlue;

                        //Set the Help Url on the Item
                        string tmpString = toolItem.DropDownItems[menuSubIndex].Tag.ToString();
                        int indexOfFirstSemi = tmpString.IndexOf(';');
                        string sourceAssemble = tmpString.Substring(0, indexOfFirstSemi);
                        string[] tmpStringParts = tmpString.Split(';');

                        tmpStringParts[0] = "H-" + tmpUpsellItem.PartialHelpUrl;
                        tmpString = tmpStringParts[0] + ";" + tmpStringParts[1] + ";" + tmpStringParts[2] + ";" + tmpStringParts[3];
                        toolItem.DropDownItems[menuSubIndex].Tag = tmpString;
                        break;
                    case UpsellItemStatus.enuHidden: //hide
                        toolItem.DropDownItems.RemoveAt(menuSubIndex);
                        //SET TO ONE TO TELL THE ITERATOR TO BACK UP ONE
                        returnValue = 1;
                        break;
                }

                //RETURN THIS VALUE
                return returnValue;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex) { throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlex); }
            catch (System.Exception ex) { throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex); }
        }
        #endregion

        #region ShowNavigationBars
        public void ShowNavigationBars(bool isVisible)
        {
            // isVisible controls only the status bar. The toolbar images, tooltips and Tag below
            // are set regardless of it, but only when appObject is set.
            string METHOD_NAME = "ShowNavigationBars";
            try
            {
                //Show or hide the status bar
                StatusBar.Visible = isVisible;

                //This is for the Images on the toolbar
                if (appObject != null)
                {
                    // Text is cleared on each navigation button, so the button shows only its
                    // image and tooltip.
                    toolBack.Image = images.GetImage(Toolbar24.Back);
                    toolBack.Text = null;
                    toolBack.ToolTipText = "Back";

                    toolForward.Image = images.GetImage(Toolbar24.Forward);
                    toolForward.Text = null;
                    toolForward.ToolTipText = "Forward";

                    toolHome.Image = images.GetImage(Toolbar24.Home);
                    toolHome.Text = null;
                    // The AccessibleName also serves as the key into the menu collection, which is
                    // how toolHome gets the Home menu entry's data.
                    toolHome.AccessibleName = "mnuSolsalioHome";

                    TempMenuItem = appObject.MenuItemCollection[toolHome.AccessibleName, appObject.MenuItemCollection];

                    if (TempMenuItem != null)
                    {
                        // The Tag uses the Assembly;Caption;ID;Lockable layout that
                        // MapToolStripSecurity splits on ';', reading the ID from index 2. If no
                        // menu entry is found, the Tag keeps whatever value it already had.
                        toolHome.Tag = TempMenuItem.Assembly + ";" + TempMenuItem.MenuCaption + ";" + TempMenuItem.ID.ToString() + ";" + TempMenuItem.Lockable.ToString();
                    }
                    toolHome.ToolTipText = "Home Page";

                    // The shared icon member is reused for every button. Each ToBitmap call
                    // produces a new Bitmap, so reassigning icon for the next button does not
                    // change the image already set on the previous one.
                    icon = Tortara.Framework.Resource.ResourceManagement.GetIcon("_lock");
                    toolmnuLockUnlockScreen.Image = icon.ToBitmap();
                    toolmnuLockUnlockScreen.ToolTipText = "Lock Screen";

                    icon = Tortara.Framework.Resource.ResourceManagement.GetIcon("Star");
                    toolmnuAddFavorite.Image = icon.ToBitmap();
                    toolmnuAddFavorite.ToolTipText = "Add to Favorites";

                    icon = Tortara.Framework.Resource.ResourceManagement.GetIcon("refresh");
                    toolmnuRefreshScreen.Image = icon.ToBitmap();
                    toolmnuRefreshScreen.ToolTipText = "Refresh Screen";

                    icon = Tortara.Framework.Resource.ResourceManagement.GetIcon("spellcheck");
                    toolmnuSpellCheck.Image = icon.ToBitmap();
                    toolmnuSpellCheck.ToolTipText = "Check Spelling";

                    icon = Tortara.Framework.Resource.ResourceManagement.GetIcon("profile");
                    toolmnuPatientProfile.Image = icon.ToBitmap();
                    toolmnuPatientProfile.ToolTipText = "Profile";

                    icon = Tortara.Framework.Resource.ResourceManagement.GetIcon("dosing");
                    toolmnuDosePatient.Image = icon.ToBitmap();
                    toolmnuDosePatient.ToolTipText = "Dosing";

                    icon = Tortara.Framework.Resource.ResourceManagement.GetIcon("find");
                    toolmnuSearch.Image = icon.ToBitmap();
                    toolmnuSearch.ToolTipText = "Misc. Search";

                    icon = Tortara.Framework.Resource.ResourceManagement.GetIcon("payments");
                    toolmnuPayments.Image = icon.ToBitmap();
                    toolmnuPayments.ToolTipText = "Payments";

                    icon = Tortara.Framework.Resource.ResourceManagement.GetIcon("orders");
                    toolmnuOrders.Image = icon.ToBitmap();
                    toolmnuOrders.ToolTipText = "Orders";

                    icon = Tortara.Framework.Resource.ResourceManagement.GetIcon("counselor_2");
                    toolmnuDailyActivities.Image = icon.ToBitmap();
                    toolmnuDailyActivities.ToolTipText = "Counselor";

                    icon = Tortara.Framework.Resource.ResourceManagement.GetIcon("scheduler");
                    toolmnuSchedulerCalendar.Image = icon.ToBitmap();
                    toolmnuSchedulerCalendar.ToolTipText = "Scheduler";

                    icon = Tortara.Framework.Resource.ResourceManagement.GetIcon("Report");
                    toolmnuRunReports.Image = icon.ToBitmap();
                    toolmnuRunReports.ToolTipText = "Reports";

                    icon = Tortara.Framework.Resource.ResourceManagement.GetIcon("eMail");
                    toolmnuCheckMailBox.Image = icon.ToBitmap();
                    toolmnuCheckMailBox.ToolTipText = "Email";

                    icon = Tortara.Framework.Resource.ResourceManagement.GetIcon("find");
                    toolmnuSearch.Image = icon.ToBitmap();
                    toolmnuSearch.ToolTipText = "Misc. Search";

                    icon = Tortara.Framework.App.Resource.ResourceManagment.GetIcon("PDMPCheck");
                    toolmnuPDMPCheck.Image = icon.ToBitmap();
                    toolmnuPDMPCheck.ToolTipText = "PDMP Check";

                    icon = Tortara.Framework.Resource.ResourceManagement.GetIcon("administration");
                    toolmnuPreferences.Image = icon.ToBitmap();
                    toolmnuPreferences.ToolTipText = "Admin";

                    icon = Tortara.Framework.Resource.ResourceManagement.GetIcon("Help");
                    toolmnuSolsalioScreenHelp.Image = icon.ToBitmap();
                    toolmnuSolsalioScreenHelp.ToolTipText = "Active Screen Help";
                }
            }
            catch (TortaraException nex)
            {
                // As above, framework exceptions get this method's name pushed onto their call
                // stack, and all other exceptions are wrapped in a TortaraException.
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (System.Exception ex) { throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex); }
        }
        #endregion ShowNavigationBars
    }
}
