using System.Windows.Forms;

namespace Tortara.Framework.Controls
{
  /// <summary>
  /// Typing options of a TextBoxBase (its Attributes): ToUpper upper-cases what is typed,
  /// AcceptsTab lets Tab be typed, TildeIsApostrophe types '~' as an apostrophe, AutoTrim trims
  /// the text when the box is left, AutoCompleteCollection offers its words while typing.
  /// </summary>
  public class TextBoxAttributes
  {
    private readonly TextBoxBase owner;
    private bool autoTrim;
    private bool tildeIsApostrophe;

    public TextBoxAttributes(TextBoxBase owner)
    {
      this.owner = owner;
      this.owner.KeyPress += new KeyPressEventHandler(this.OnKeyPress);
      this.owner.Leave += new System.EventHandler(this.OnLeave);
    }

    public bool ToUpper
    {
      get { return this.owner.CharacterCasing == CharacterCasing.Upper; }
      set { this.owner.CharacterCasing = value ? CharacterCasing.Upper : CharacterCasing.Normal; }
    }

    public bool AcceptsTab
    {
      get { return this.owner.AcceptsTab; }
      set { this.owner.AcceptsTab = value; }
    }

    public bool AutoTrim
    {
      get { return this.autoTrim; }
      set { this.autoTrim = value; }
    }

    public bool TildeIsApostrophe
    {
      get { return this.tildeIsApostrophe; }
      set { this.tildeIsApostrophe = value; }
    }

    /// <summary>
    /// The words offered while typing; null offers none.
    /// </summary>
    public AutoCompleteStringCollection AutoCompleteCollection
    {
      get { return this.owner.AutoCompleteSource == AutoCompleteSource.CustomSource ? this.owner.AutoCompleteCustomSource : null; }
      set
      {
        if (value == null)
        {
          this.owner.AutoCompleteMode = AutoCompleteMode.None;
          this.owner.AutoCompleteSource = AutoCompleteSource.None;
        }
        else
        {
          this.owner.AutoCompleteCustomSource = value;
          this.owner.AutoCompleteSource = AutoCompleteSource.CustomSource;
          this.owner.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
        }
      }
    }

    private void OnKeyPress(object sender, KeyPressEventArgs e)
    {
      if (this.tildeIsApostrophe && e.KeyChar == '~')
      {
        e.KeyChar = '\'';
      }
    }

    private void OnLeave(object sender, System.EventArgs e)
    {
      if (this.autoTrim && this.owner.Text != this.owner.Text.Trim())
      {
        this.owner.Text = this.owner.Text.Trim();
      }
    }
  }
}     // Tortara.Framework.Controls
