/*
 * Turns an F1–F12 key press into configured text and puts that text into a text box or editable
 * combo box by way of the clipboard. Each SetText overload maps the key to a hot key value and
 * finds the matching item in the collection. It then builds the string from the item's text and
 * append flags, places it on the clipboard, and pastes or appends it into the target control. The
 * five-argument overload can also append a client ID and name, and it can reach a SplitContainer's
 * focused child. Failures come back as TortaraException with this class and method recorded.
 */
using System;
using Tortara.Framework.ExceptionManagement;
using System.Windows.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.Remote.Shared.Enumerators;

namespace Tortara.Framework.Common.Forms
{
   public static class HotKeys
   {
      #region Private Variables

      private const string CLASS_NAME = "HotKeys";

      #endregion

      #region Public Methods

      /// <summary>
      /// Target types are matched with GetType() ==, so only exact NSimpleTextBox, SplitContainer
      /// and NStandardCombo instances receive the text. For any other control the clipboard is
      /// still overwritten.
      /// </summary>
      public static void SetText(Control _control, KeyEventArgs e, HotkeyTextItemCollection hotKeys, string currentClientId, string currentClientName)
      {
          string METHOD_NAME = "SetText";

          try
         {
            if (hotKeys != null)
            {
               Remote.Shared.Enumerators.HotKeys f = Remote.Shared.Enumerators.HotKeys.None;
               // KeyCode excludes modifier flags, so Shift+F3 or Ctrl+F3 acts like F3. Any other
               // key leaves f at None, and the method returns without touching the clipboard.
               switch (e.KeyCode)
               {
                  case Keys.F1:
                     f = Remote.Shared.Enumerators.HotKeys.f1;
                     break;
                  case Keys.F2:
                     f = Remote.Shared.Enumerators.HotKeys.f2;
                     break;
                  case Keys.F3:
                     f = Remote.Shared.Enumerators.HotKeys.f3;
                     break;
                  case Keys.F4:
                     f = Remote.Shared.Enumerators.HotKeys.f4;
                     break;
                  case Keys.F5:
                     f = Remote.Shared.Enumerators.HotKeys.f5;
                     break;
                  case Keys.F6:
                     f = Remote.Shared.Enumerators.HotKeys.f6;
                     break;
                  case Keys.F7:
                     f = Remote.Shared.Enumerators.HotKeys.f7;
                     break;
                  case Keys.F8:
                     f = Remote.Shared.Enumerators.HotKeys.f8;
                     break;
                  case Keys.F9:
                     f = Remote.Shared.Enumerators.HotKeys.f9;
                     break;
                  case Keys.F10:
                     f = Remote.Shared.Enumerators.HotKeys.f10;
                     break;
                  case Keys.F11:
                     f = Remote.Shared.Enumerators.HotKeys.f11;
                     break;
                  case Keys.F12:
                     f = Remote.Shared.Enumerators.HotKeys.f12;
                     break;
               }
               if (f != Remote.Shared.Enumerators.HotKeys.None)
               {
                  // Contains gives the item's index, or -1 when the collection has no item for
                  // this key; that index is then used to read the item.
                  int itemNumber = hotKeys.Contains(f);
                  if (itemNumber > -1)
                  {
                     string stringToAppend = "";
                     // Parts are joined with single spaces in a fixed order: text, client ID,
                     // client name, date, time. For example, text "Reviewed" with ID "A17" and the
                     // time flag set gives "Reviewed A17 " followed by the local short time in the
                     // current culture.
                     stringToAppend = hotKeys[itemNumber].Text;

                     if (hotKeys[itemNumber].AppendPatientID)
                     {
                        stringToAppend = stringToAppend + " " + currentClientId;
                     }
                     if (hotKeys[itemNumber].AppendPatientName)
                     {
                        stringToAppend = stringToAppend + " " + currentClientName;
                     }
                     if (hotKeys[itemNumber].AppendDate)
                     {
                        stringToAppend = stringToAppend + " " + DateTime.Now.ToShortDateString();
                     }
                     if (hotKeys[itemNumber].AppendTime)
                     {
                        stringToAppend = stringToAppend + " " + DateTime.Now.ToShortTimeString();
                     }
                     // Replaces whatever was on the clipboard. Clipboard.SetText throws for an
                     // empty string, so an item with empty text and no append flags surfaces as a
                     // TortaraException.
                     Clipboard.SetText(stringToAppend);
                     // A text box receives the text through Paste, while the combo branches append
                     // it to the end of the existing text and move the caret there.
                     if (_control.GetType() == (typeof(NSimpleTextBox)))
                     {
                        ((NSimpleTextBox)_control).Paste();
                     }
                     // This is a separate if from the text box check, so the combo branch in its
                     // else is tried only when the control is not a SplitContainer.
                     if (_control.GetType() == typeof(SplitContainer))
                     {
                        // For a SplitContainer, the text goes to its focused child. A null
                        // ActiveControl throws here and surfaces as a TortaraException.
                        Control _activeControl = ((SplitContainer)_control).ActiveControl;
                        if (_activeControl.GetType() == typeof(NSimpleTextBox))
                        {
                           ((NSimpleTextBox)_activeControl).Paste();
                        }
                        // Only DropDown-style combos are written; DropDownList combos are left
                        // unchanged.
                        if (_activeControl.GetType() == typeof(NStandardCombo) && 
                           ((NStandardCombo)_activeControl).DropDownStyle == ComboBoxStyle.DropDown)
                        {
                           // The clipboard is read back instead of reusing stringToAppend, which
                           // gives the same text unless something else changed the clipboard in
                           // between.
                           _activeControl.Text = _activeControl.Text + System.Windows.Forms.Clipboard.GetText();						
                           ((NStandardCombo)_activeControl).SelectionStart = ((NStandardCombo)_activeControl).Text.Length;
                        }
                     }	// if
                     else if (_control.GetType() == typeof(NStandardCombo) && 
                              ((NStandardCombo)_control).DropDownStyle == ComboBoxStyle.DropDown)
                     {
                        _control.Text = _control.Text + System.Windows.Forms.Clipboard.GetText();						
                        ((NStandardCombo)_control).SelectionStart = ((NStandardCombo)_control).Text.Length;
                     }
                  }
               }
            }
         }
          catch (TortaraException tortaraExp)
          {
              tortaraExp.CallStack.Push(CLASS_NAME, METHOD_NAME);
              throw tortaraExp;
          }
          catch (Microsoft.Data.SqlClient.SqlException sqlExp)
          {
              throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlExp);
          }
          catch (Exception exp)
          {
              throw new TortaraException("", CLASS_NAME, METHOD_NAME, exp);
          }
       }

      private static Control GetControl(Control control)
      {
         Control _control = control;

         do
         {
            foreach (Control ctrl in _control.Controls)
            {
                GetControl(ctrl);
            }
         } while (_control.GetType() != typeof(NSimpleTextBox));

         return _control;
      }

      /// <summary>
      /// Overload without client values, so the client ID and name flags are ignored and only the
      /// date and time flags apply. A text box gets the text appended at its end instead of pasted,
      /// and SplitContainers are not handled.
      /// </summary>
      public static void SetText(Control _control, KeyEventArgs e, HotkeyTextItemCollection hotKeys)
      {
          string METHOD_NAME = "SetText";

          try
         {
            if (hotKeys != null)
            {
               Remote.Shared.Enumerators.HotKeys f = Remote.Shared.Enumerators.HotKeys.None;
               switch (e.KeyCode)
               {
                  case Keys.F1:
                     f = Remote.Shared.Enumerators.HotKeys.f1;
                     break;
                  case Keys.F2:
                     f = Remote.Shared.Enumerators.HotKeys.f2;
                     break;
                  case Keys.F3:
                     f = Remote.Shared.Enumerators.HotKeys.f3;
                     break;
                  case Keys.F4:
                     f = Remote.Shared.Enumerators.HotKeys.f4;
                     break;
                  case Keys.F5:
                     f = Remote.Shared.Enumerators.HotKeys.f5;
                     break;
                  case Keys.F6:
                     f = Remote.Shared.Enumerators.HotKeys.f6;
                     break;
                  case Keys.F7:
                     f = Remote.Shared.Enumerators.HotKeys.f7;
                     break;
                  case Keys.F8:
                     f = Remote.Shared.Enumerators.HotKeys.f8;
                     break;
                  case Keys.F9:
                     f = Remote.Shared.Enumerators.HotKeys.f9;
                     break;
                  case Keys.F10:
                     f = Remote.Shared.Enumerators.HotKeys.f10;
                     break;
                  case Keys.F11:
                     f = Remote.Shared.Enumerators.HotKeys.f11;
                     break;
                  case Keys.F12:
                     f = Remote.Shared.Enumerators.HotKeys.f12;
                     break;
               }
               if (f != Remote.Shared.Enumerators.HotKeys.None)
               {
                  int itemNumber = hotKeys.Contains(f);
                  if (itemNumber > -1)
                  {
                     string stringToAppend = "";
                     stringToAppend = hotKeys[itemNumber].Text;
                     
                     if (hotKeys[itemNumber].AppendDate)
                     {
                        stringToAppend = stringToAppend + " " + DateTime.Now.ToShortDateString();
                     }
                     if (hotKeys[itemNumber].AppendTime)
                     {
                        stringToAppend = stringToAppend + " " + DateTime.Now.ToShortTimeString();
                     }
                     // As in the other overload, an empty composed string makes Clipboard.SetText
                     // throw.
                     Clipboard.SetText(stringToAppend);
                     if (_control.GetType() == (typeof(NSimpleTextBox)))
                     {
                        // Appending ignores the caret and any selection. With "abc" in the box and
                        // "X" on the clipboard, the box becomes "abcX" and SelectionStart is set
                        // to 4.
                        _control.Text = _control.Text + System.Windows.Forms.Clipboard.GetText();						
                        ((NSimpleTextBox)_control).SelectionStart = ((NSimpleTextBox)_control).Text.Length;
                     }
                     else if (_control.GetType() == typeof(NStandardCombo) && 
                        ((NStandardCombo)_control).DropDownStyle == ComboBoxStyle.DropDown)
                     {
                        _control.Text = _control.Text + System.Windows.Forms.Clipboard.GetText();						
                        ((NStandardCombo)_control).SelectionStart = ((NStandardCombo)_control).Text.Length;
                     }
                  }
               }
            }
         }
          catch (TortaraException tortaraExp)
          {
              tortaraExp.CallStack.Push(CLASS_NAME, METHOD_NAME);
              throw tortaraExp;
          }
          catch (Microsoft.Data.SqlClient.SqlException sqlExp)
          {
             throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlExp);
          }
          catch (Exception exp)
          {
              throw new TortaraException("", CLASS_NAME, METHOD_NAME, exp);
          }
       }

      #endregion
   }
}
