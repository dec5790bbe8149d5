using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Tortara.Framework.Controls
{
  /// <summary>
  /// Text box of the data-entry forms (spell-checked, through TextBoxBase). TextBoxType says
  /// what the field holds: a numeric field takes digits only, an upper-case field upper-cases
  /// what is typed, a password field hides it. The other types take any text.
  /// </summary>
  [ToolboxBitmap(typeof(TextBox))]
  public class NSimpleTextBox : TextBoxBase
  {
    #region Type
    /// <summary>
    /// What the field holds. The forms name the same kind in several ways, so the other names
    /// are kept as aliases of the kind they stand for. Normal is the default.
    /// </summary>
    public enum Type
    {
      Normal,
      Alpha,
      AlphaNumeric,
      Numeric,
      UpperCase,
      MultiLine,
      Password,

      // Aliases of Normal
      Text = Normal, text = Normal, TEXT = Normal, String = Normal, STRING = Normal,
      String30 = Normal, Standard = Normal, STANDARD = Normal, General = Normal, GENERAL = Normal,
      Generic = Normal, Regular = Normal, RegularText = Normal, Default = Normal, FreeForm = Normal,
      ALL = Normal, All = Normal, ANY = Normal, AllCharacters = Normal, AllVisible = Normal,
      ALLCHAR = Normal, CHAR = Normal, Char = Normal, Character = Normal, InputString = Normal,
      NVarChar = Normal, Description = Normal, Comment = Normal, COMMENT = Normal,
      CommentTextBox = Normal, Custom = Normal, EmptyString = Normal, TextBox = Normal,
      NormalTextbox = Normal, Normal_Mixed = Normal, MixedCase = Normal, NoBehavior = Normal,
      Unlimited = Normal, Patient = Normal, Name = Normal, Formal = Normal, Required = Normal,
      ReadOnly = Normal, TYPE_NORMAL = Normal, DateTime = Normal, Price = Normal,
      Email_Only = Normal, ID = Normal, PatientID = Normal, PatientId = Normal,
      SolsalioID = Normal, SingleLine = Normal, SpellCheck = Normal, SpellCheckSpace = Normal,
      None = Normal,

      // Aliases of the other kinds
      Alphabetical = Alpha,
      Alphanumeric = AlphaNumeric, alphaNumeric = AlphaNumeric, ALPHANUMERIC = AlphaNumeric,
      ALPHANUMERICMOD = AlphaNumeric, Alpha_Numeric = AlphaNumeric, AlphanumericAll = AlphaNumeric,
      AlphaNumIdOnly = AlphaNumeric, AlphaNumericAndUDF = AlphaNumeric,
      LETTERSANDDIGITS = AlphaNumeric, TextAlphaNumeric = AlphaNumeric, NoPunctuation = AlphaNumeric,
      Integer = Numeric, IntegerNumber = Numeric, IntegerOnly = Numeric, Number = Numeric,
      Numbers = Numeric, NUMERICAL = Numeric, GenericNumericText = Numeric,
      UpperCaseText = UpperCase, UpperCharacter = UpperCase, UpperAlphaAndNumeric = UpperCase,
      RequiresCapitalization = UpperCase, CapitalizeFirstLetterOfSentences = UpperCase,
      MultiLineLargeVertical = MultiLine, MultiLineType = MultiLine, MultipleLines = MultiLine,
      MULTIPLE = MultiLine, Memo = MultiLine, OpenMemo = MultiLine, LinedText = MultiLine,
      WordWrap = MultiLine,
      Password_Text = Password
    }
    #endregion Type

    private Type _textBoxType = Type.Normal;

    public NSimpleTextBox()
    {
      this.KeyPress += new KeyPressEventHandler(this.OnKeyPress);
    }

    [DefaultValue(Type.Normal)]
    public Type TextBoxType
    {
      get { return this._textBoxType; }
      set
      {
        this._textBoxType = value;
        this.UseSystemPasswordChar = value == Type.Password;
        this.CharacterCasing = value == Type.UpperCase ? CharacterCasing.Upper : CharacterCasing.Normal;
      }
    }

    /// <summary>
    /// A numeric field refuses any key but a digit or a control key (backspace, copy, paste).
    /// </summary>
    private void OnKeyPress(object sender, KeyPressEventArgs e)
    {
      if (this._textBoxType == Type.Numeric && !Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar))
      {
        e.Handled = true;
      }
    }
  }
}     // Tortara.Framework.Controls
