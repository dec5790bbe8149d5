/*
 * Text box that filters each key press for integer, real or currency entry and reformats the text
 * when focus leaves. OnKeyPress passes the key to ValidateInteger or ValidateReal according to
 * NumericTextBoxType. Each builds the text the key would produce and tests it against MinValue and
 * MaxValue through withinRange. It then either lets the key through, or marks it handled and shows
 * a range message through SetErrorProvider. On focus, currency text is parsed back to a plain
 * number for editing. On leave, OnLeave clears the error and rewrites the text in the type's
 * format, or empties it if it holds no digit.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;

namespace Tortara.Framework.Controls
{
  public class NNumericTextBox : TextBoxBase
  {
    public enum NumType
    {
      Integer,
      Real,
      Currency,

      // The forms name the same kind in several ways; the other names are aliases of the kind
      // they stand for.
      IntegerType = Integer, INTEGER = Integer, Int = Integer, INT_NUMBER = Integer,
      Int32 = Integer, IntegerNumber = Integer, IntegerPositive = Integer,
      IntegerPositiveWithZero = Integer, PositiveInteger = Integer, nPositiveInteger = Integer,
      SignedInt = Integer, Whole = Integer, WholeNumber = Integer, ByteOrHigher = Integer,
      Decimal = Real, DecimalNumber = Real, enuDecimal = Real, Double = Real, Float = Real,
      REAL = Real, real = Real, RealNumber = Real, NumberDouble = Real, PositiveDoubleType = Real,
      MixedNumber = Real, Number = Real, Numeric = Real, Standard = Real, Positive = Real,
      NonJustified = Real, AsAmount = Real,
      CURR = Currency, CURRENCY = Currency, Money = Currency, MONEY = Currency
    }

    /// <summary>
    /// Both bounds are inclusive; with MinValue left at 0, any negative value fails withinRange
    /// even when AllowNegative lets the minus sign in.
    /// </summary>
    private double maxValue = int.MaxValue;
    private double minValue;
    private bool allowNegative;
    private int numberOfDecimalDigits = 2;
    private NumType numericTextBoxType = NumType.Real;

    /// <summary>
    /// Recomputed from Text at the start of each ValidateReal call, so they do not carry over from
    /// one key to the next.
    /// </summary>
    private bool decimalSelected;
    private int countOfDecimalDigits;

    /// <summary>
    /// Read only by OnLeave, and only for the Real type.
    /// </summary>
    private bool _bForceDecimals = false;

    [Description("If true, then tells the control to format the value to the number of decimal places defined")]
    public bool ForceDecimals
    {
      get { return _bForceDecimals; }
      set { _bForceDecimals = value; }
    }

    #region properties
    public double MaxValue
    {
      get
      {
        try
        {
          return this.maxValue;
        }
        catch (Exception)
        {
          return 0;
        }
      }
      set
      {
        try
        {
          this.maxValue = value;
        }
        catch (Exception)
        {

        }
      }
    }

    public double MinValue
    {
      get
      {
        try
        {
          return this.minValue;
        }
        catch (Exception)
        {
          return 0;
        }
      }
      set
      {
        try
        {
          this.minValue = value;
        }
        catch (Exception)
        {

        }
      }
    }

    public NumType NumericTextBoxType
    {
      get
      {
        return this.numericTextBoxType;
      }
      set
      {
        try
        {
          this.numericTextBoxType = value;
        }
        catch (Exception)
        {

        }
      }
    }

    public bool AllowNegative
    {
      get
      {
        try
        {
          return this.allowNegative;
        }
        catch (Exception)
        {
          return false;
        }
      }
      set
      {
        try
        {
          this.allowNegative = value;
        }
        catch (Exception)
        {

        }
      }
    }

    public int NumberOfDecimalDigits
    {
      get
      {
        try
        {
          return this.numberOfDecimalDigits;
        }
        catch (Exception)
        {
          return 0;
        }
      }
      set
      {
        try
        {
          this.numberOfDecimalDigits = value;
        }
        catch (Exception)
        {

        }
      }
    }
    #endregion

    public NNumericTextBox()
    {
      try
      {
        this.KeyPress += new KeyPressEventHandler(this.OnKeyPress);
        this.Leave += new EventHandler(OnLeave);
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
      }
    }

    /// <summary>
    /// Accepts a digit or backspace only if the resulting value stays in range. The candidate is
    /// the text with any selection cut out and the key appended at the end, wherever the caret is:
    /// text 123 with its middle 2 selected and key 5 gives 135, which is then range-checked.
    /// </summary>
    private void ValidateInteger(KeyPressEventArgs e)
    {
      try
      {
        if (Char.IsDigit(e.KeyChar) || e.KeyChar == Convert.ToChar(8))
        {
          string tempText;
          if (this.SelectionLength > 0)
          {
            int s = this.SelectionStart;
            int l = this.SelectionLength;

            if (s > 0)
              tempText = this.Text.Substring(0, s) + this.Text.Substring(s + l);
            else
              tempText = this.Text.Substring(s + l);
          }
          else
          {
            tempText = this.Text;
          }

          // Backspace skips the range check. A value too large for Int32 makes Convert.ToInt32
          // throw, and the catch shows the exception message.
          if (e.KeyChar == 8 || this.withinRange(Convert.ToInt32(tempText + e.KeyChar.ToString())))
          {
            this.SetErrorProvider(false);
            e.Handled = false;
          }
          else
          {
            this.SetErrorProvider(true);
            e.Handled = true;
          }
        }
        else if (AllowNegative && this.SelectionStart == 0 && e.KeyChar == Convert.ToChar("-"))
        {
          // LastIndexOf is 0 only when the last minus sign in the text is at its start. Otherwise
          // the minus is accepted; if one is already there, the key is dropped when nothing is
          // selected and passes through when a selection will be replaced.
          if (this.Text.LastIndexOf(Convert.ToChar("-")) != 0)
          {
            this.SetErrorProvider(false);
            e.Handled = false;
          }
          else if (this.SelectionLength == 0)
          {
            e.Handled = true;
          }
        }
        else
        {
          this.SetErrorProvider(true);
          e.Handled = true;
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
      }
    }

    /// <summary>
    /// Filters keys for real and currency entry the way ValidateInteger does, adding a cap on the
    /// digits after the decimal point and its own handling of the point.
    /// </summary>
    private void ValidateReal(KeyPressEventArgs e)
    {
      try
      {
        // When everything is selected, an accepted key replaces the whole text, so the decimal
        // state is reset before the key is checked; a rejected key leaves the text as it is.
        if (this.SelectionStart == 0 && this.SelectionLength == this.Text.Length)
        {
          this.decimalSelected = false;
          this.countOfDecimalDigits = 0;
        }
        else
        {
          // Only digits after the point are counted: for 12.3, IndexOf is 2 and Length is 4, so 4
          // - 2 - 1 = 1.
          this.decimalSelected = (this.Text.IndexOf(".") > -1);
          if (this.decimalSelected)
            this.countOfDecimalDigits = this.Text.Length - this.Text.IndexOf(".") - 1;
          else
            this.countOfDecimalDigits = 0;
        }

        if (this.countOfDecimalDigits < 0) this.countOfDecimalDigits = 0;

        if (Char.IsDigit(e.KeyChar))
        {
          string tempText;
          if (this.SelectionLength > 0)
          {
            int s = this.SelectionStart;
            int l = this.SelectionLength;

            if (s > 0)
              tempText = this.Text.Substring(0, s) + this.Text.Substring(s + l);
            else
              tempText = this.Text.Substring(s + l);
          }
          else
          {
            tempText = this.Text;
          }

          // A digit is refused once the count reaches NumberOfDecimalDigits, even if the caret
          // sits before the point: with 2 allowed, 1.25 accepts no further digit anywhere. The
          // candidate appends the key at the end, as in ValidateInteger, and a lone point plus a
          // digit, such as .5, still parses.
          if (
              this.countOfDecimalDigits < this.NumberOfDecimalDigits &&
              this.withinRange(Convert.ToDouble(tempText + e.KeyChar.ToString()))
              )
          {
            this.SetErrorProvider(false);
            e.Handled = false;
          }
          else
          {
            this.SetErrorProvider(true);
            e.Handled = true;
          }
        }
        else if (e.KeyChar == 8)//backspace
        {
          // Backspace is always accepted and clears the error, with no range check on what
          // remains.
          this.errorProvider.SetError(this, "");
          e.Handled = false;
        }
        else if (AllowNegative && this.SelectionStart == 0 && e.KeyChar == Convert.ToChar("-"))
        {
          if (this.Text.LastIndexOf(Convert.ToChar("-")) != 0)
          {
            this.SetErrorProvider(false);
            e.Handled = false;
          }
          else if (this.SelectionLength == 0)
          {
            e.Handled = true;
          }
        }
        else if (e.KeyChar == Convert.ToChar("."))
        {
          // Only a single decimal point is allowed; a second one flags the error. A point in the
          // whole text selected does not count, as the key replaces it.
          if (this.Text.IndexOf(e.KeyChar) < 0 || this.SelectionLength == this.Text.Length)
          {
            this.SetErrorProvider(false);
            this.decimalSelected = true;
            e.Handled = false;
          }
          else
          {
            this.SetErrorProvider(true);
            e.Handled = true;
          }
        }
        else
        {
          this.SetErrorProvider(true);
          e.Handled = true;
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
      }
    }

    /// <summary>
    /// Clears the error, or shows the allowed range written in the style of the current type.
    /// </summary>
    private void SetErrorProvider(bool value)
    {
      try
      {
        if (!value)//no error
        {
          this.errorProvider.SetError(this, "");
        }
        else//show error
        {
          switch (this.NumericTextBoxType)
          {
            case NumType.Real:

              // A new NumberFormatInfo formats invariantly; with the default bounds and 2 decimal
              // digits, the message reads Should be between 0.00 and 2147483647.00.
              NumberFormatInfo nfi = new NumberFormatInfo();
              nfi.NumberDecimalDigits = this.NumberOfDecimalDigits;

              this.errorProvider.SetError(this, "Should be between " + this.MinValue.ToString("F", nfi) + " and " + this.MaxValue.ToString("F", nfi));
              break;
            case NumType.Integer:
              this.errorProvider.SetError(this, "Should be between " + this.MinValue.ToString() + " and " + this.MaxValue.ToString());
              break;
            case NumType.Currency:
              // C uses the current culture's currency format, so the symbol and separators follow
              // the machine's settings.
              this.errorProvider.SetError(this, "Should be between " + this.MinValue.ToString("C") + " and " + this.MaxValue.ToString("C"));
              break;
          }

        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
      }
    }

    // Overriden GotFocus
    protected override void OnGotFocus(object sender, EventArgs e)
    {
      try
      {
        // For currency, the formatted text is parsed back to a plain number for editing; in a
        // culture using $, $1,234.50 becomes 1234.5.
        TextBoxBase box = (TextBoxBase)sender;
        if ((box.Text != "") && (this.numericTextBoxType == NumType.Currency))
        {
          // A lone point is left as it is, since it would not parse as a number.
          if (box.Text != ".")
          {
            box.Text = double.Parse(box.Text, NumberStyles.Currency).ToString();
          }
        }

        // Then the whole text is selected so the next key ValidateReal accepts replaces it.
        box.SelectionStart = 0;
        box.SelectionLength = box.Text.Length;
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
      }
    }     // GotFocus

    // Check withing Range
    private bool withinRange(double currentValue)
    {
      try
      {
        return ((currentValue >= this.MinValue) && (currentValue <= this.MaxValue));
      }
      catch (Exception)
      {
        return false;
      }
    } // withinRange

    private void OnKeyPress(object sender, KeyPressEventArgs e)
    {
      try
      {
        // The handler is attached to the box's own KeyPress event, so sender is this control and
        // the cast holds.
        NNumericTextBox originatorTextBox = (NNumericTextBox)sender;

        switch (this.numericTextBoxType)
        {
          case NumType.Real:
            originatorTextBox.ValidateReal(e);
            break;
          case NumType.Integer:
            originatorTextBox.ValidateInteger(e);
            break;
          case NumType.Currency:
            // Validates the same way as real.
            originatorTextBox.ValidateReal(e);
            break;
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
      }
    }

    /// <summary>
    /// Runs when focus leaves. It clears the error first, then rewrites the text for the type; text
    /// with no digit at all, such as a lone minus or point, is emptied.
    /// </summary>
    private void OnLeave(object sender, EventArgs e)
    {
      try
      {
        NNumericTextBox box = (NNumericTextBox)sender;
        this.SetErrorProvider(false);

        switch (this.numericTextBoxType)
        {
          case NumType.Real:
            if (box.Text.IndexOfAny("0123456789".ToCharArray()) >= 0)     // is a number
            {
              if (_bForceDecimals == true)
              {
                NumberFormatInfo nfi = new NumberFormatInfo();
                nfi.NumberDecimalDigits = this.NumberOfDecimalDigits;

                // With ForceDecimals on and 2 decimal digits, 3.1 becomes 3.10 and 5 becomes 5.00.
                box.Text = Convert.ToDouble(box.Text).ToString("F", nfi);
              }
            }
            else
            {
              box.Text = "";
            }
            break;

          case NumType.Integer:
            if (box.Text.IndexOfAny("0123456789".ToCharArray()) >= 0)     // is a number
            {
              // The text is normalized through Int32, so 007 becomes 7 and -0 becomes 0.
              box.Text = Convert.ToInt32(box.Text).ToString("D");
            }
            else
            {
              box.Text = "";
            }
            break;

          case NumType.Currency:

            // When they click off, before the leaving, convert the string to a number.
            if ((box.Text != "") && (this.numericTextBoxType == NumType.Currency))
            {
              box.Text = double.Parse(box.Text, NumberStyles.Currency).ToString();
            }

            if (box.Text.IndexOfAny("0123456789".ToCharArray()) >= 0)     // is a number
            {
              box.Text = Convert.ToDouble(box.Text).ToString("C");
            }
            else
            {
              box.Text = "";
            }
            break;
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
      }
    } 

  }     // class 
}     // namespace
