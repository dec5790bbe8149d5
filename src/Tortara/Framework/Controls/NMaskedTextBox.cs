using System;
using System.Windows.Forms;

namespace Tortara.Framework.Controls
{
  /// <summary>
  /// Text box that builds its text one key press at a time from MaskString, where '#' takes a
  /// single digit and any other mask character is a literal inserted automatically.
  /// </summary>
  public class NMaskedTextBox : TextBoxBase
  {
    private MaskType mask;
    public enum MaskType
    {
      None,
      PhoneNumber,
      SSN,
      ZipCode,
      UKPhoneNumber,
      UKNationalInsuranceNumber,

      // The forms name the same mask in several ways; the other names are aliases of the mask
      // they stand for. The ones with no mask of their own leave MaskString as it is.
      NoMask = None, NonMask = None, NORMAL = None, Standard = None, Simple = None,
      Generic = None, Custom = None, Alpha = None, AlphaNum = None, AlphaNumeric = None,
      Alpha_Numeric_And_Dash = None, Number = None, NumbersOnly = None, Numeric = None,
      AnyPhone = PhoneNumber, Phone = PhoneNumber, Telephone = PhoneNumber,
      PhoneMaskUS = PhoneNumber, NUMERIC_PHONE_EXT = PhoneNumber, Canada = PhoneNumber,
      Canada_U_S = PhoneNumber, Canadian = PhoneNumber, PhoneMaskIntlCAN = PhoneNumber,
      Zip = ZipCode, UsaZip = ZipCode, ZipCodeUS = ZipCode, NUMERIC_ZIP = ZipCode,
      NINO = UKNationalInsuranceNumber, NationalInsuranceNumberUK = UKNationalInsuranceNumber
    }
    
    public MaskType Type
    {
      get
      {
        return this.mask;
      }
      set
      {
        try
        {
          // The stored enum changes before the mask string; None leaves the previous MaskString in
          // place, so switching back to None does not disable masking.
          this.mask = value;
          switch (value)
          {
            case MaskType.PhoneNumber:
              this.maskString = "(###) ###-#### x####";
              break;
            case MaskType.SSN:
              this.maskString = "###-##-####";
              break;
            case MaskType.ZipCode:
              this.maskString = "#####-####";
              break;
            case MaskType.UKPhoneNumber:
              this.maskString = "##### ########";
              break;
            case MaskType.UKNationalInsuranceNumber:
              this.maskString = "";
              break;
          }
          // Existing text is cleared because it was built against the previous mask and would no
          // longer line up with the new slots.
          this.Text = "";
        }
        catch (Exception)
        {

        }
      }
    }

    public string MaskString
    {
      get
      {
        try
        {
          return this.maskString;
        }
        catch (Exception)
        {
          return null;
        }
      }
      set
      {
        try
        {
          this.maskString = value;
        }
        catch (Exception)
        {

        }        
      }
    }

    private string maskString = "";

    public NMaskedTextBox()
    {
      try
      {
        this.KeyPress += new KeyPressEventHandler(this.OnKeyPress);
        this.Leave += new EventHandler(this.OnLeave);
      }
      catch (Exception)
      {

      }
    }

    private void OnKeyPress(Object sender, KeyPressEventArgs e)
    {
      try
      {
        // An empty mask turns off all key handling, so the base text box processes keys normally.
        if (maskString != "")
        {
          string tempText = this.Text;
          bool textChanged = false;


          // Check to see if we reached the max value for the textbox and the key pressed is not a BackSpace (8)
          // If Max has reached, display the error provider. If Max has reached and the KeyPress value is
          // BackSpace, then reset the ErrorProvider and process the BackSpace
          if (this.SelectionStart >= maskString.Length)
          {
            if (e.KeyChar == 8)
            {
              tempText = tempText.Substring(0, tempText.Length - 1);
              textChanged = true;
              this.SetErrorProvider(false);
            }
            else
            {
              this.SetErrorProvider(true);
              e.Handled = true;
            }
          }



          // Handle the KeyPress event ourself (outside the HandleDigits method).
          // If the key is not handled here, framework will automatically handle the
          // event (which is not what we want).
          e.Handled = true;

          // Handle each character that needs to be updated in the textbox.
          // We stop when we have processed one digit.
          for (int i = this.SelectionStart; i < maskString.Length; i++)
          {


            //  if the tempText is an empty string but there is still a text smaller than the
            //  mask, show error provider - this happens only when a user selects all the text 
            //  in the textbox and then enters a backspace
            if (i == 0 && this.SelectionLength > 0 && this.SelectionLength == this.Text.Length)
            {
              tempText = "";
            }


            this.SetErrorProvider(false);


            // Digits - place within the specified slot
            if (maskString[i].ToString() == "#")
            {
              if (Char.IsDigit(e.KeyChar))
              {
                tempText += e.KeyChar.ToString();
                textChanged = true;
              }
              else if (e.KeyChar == 8)
              {
                tempText = tempText.Length == 0 ? tempText : tempText.Substring(0, tempText.Length - 1);
                textChanged = true;
              }
              else
              {
                // A non-digit at a digit slot leaves without assigning Text, so literals appended
                // in earlier iterations are discarded as well.
                return;
              }
              
            }               // if char == '#'

            //	Guard against additional BackSpace events - as text doesn't change
            else if (e.KeyChar == 8)
            {
              tempText = tempText.Length == 0 ? tempText : tempText.Substring(0, tempText.Length - 1);
              textChanged = true;
            }

              // Literal characters - place within the slot
            else
            {
              tempText += maskString[i].ToString();
            }

            // If character has been placed within the proper mask location,
            // bail out of the for loop.
            if (textChanged)
            {
              break;
            }
          }     // for

          // Set the text in the text box to the private variable tempText.
          this.Text = tempText;
          // The caret is always moved to the end, so editing only happens at the end of the text
          // and never in the middle.
          this.SelectionStart = this.Text.Length;
        }
      }
      catch (Exception)
      {

      }
    }     // OnKeyPress

    private void OnLeave(Object sender, EventArgs e)
    {
      try
      {
        this.SetErrorProvider(false);
      }
      catch (Exception)
      {

      }
    }     // OnLeave

    private void SetErrorProvider(bool value)
    {
      try
      {
        if (!value)
        {
          this.errorProvider.SetError(this, "");
        }
        else
        {
          this.errorProvider.SetError(this, "Should match " + maskString);
        }
      }
      catch (Exception)
      {

      }
    }     // SetErrorProvider
  }     // class
}     // namespace
