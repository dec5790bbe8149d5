using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Tortara.Framework.Controls
{
  #region Class "NButton"
  /// <summary>
  /// Button of the data-entry forms. ButtonFunction says what the button does on its form;
  /// AssociatedMenuName names the menu item whose upsell status SdiChildDoc applies to the
  /// button. Required and AssociatedLabel are only stored, as for the other controls.
  /// </summary>
  [ToolboxBitmap(typeof(Button))]
  public class NButton : Button, ITortaraControlBase
  {
    #region ButtonType
    /// <summary>
    /// What a button does on its form. The forms name the same function in several ways, so the
    /// other names are kept as aliases of the function they stand for. None is the default.
    /// </summary>
    public enum ButtonType
    {
      None,
      Normal,
      Custom,
      Save,
      SaveAndClose,
      Cancel,
      Close,
      Delete,
      Add,
      New,
      Edit,
      Print,
      OK,
      Select,
      Search,
      Browse,
      Next,
      Back,

      // Aliases of None
      NONE = None, none = None, NullButton = None, NoFunction = None, Unassigned = None,
      Undefined = None, Unknown = None, AsIs = None, Any = None, btn = None,

      // Aliases of Normal
      NORMAL = Normal, normal = Normal, NormalButton = Normal, Regular = Normal,
      RegularButton = Normal, RegularOCMButton = Normal, Standard = Normal, StandardButton = Normal,
      StandardButtonType = Normal, enuStandard = Normal, Button = Normal, CommandButton = Normal,
      FormButton = Normal, Default = Normal, General = Normal, GENERAL = Normal, Generic = Normal,
      GenericButton = Normal, GenericButtonNoAlert = Normal, Function = Normal, Action = Normal,
      Child = Normal, Item = Normal, ListItem = Normal, Editor = Normal, ControlSpecific = Normal,
      NotFunctionCritical = Normal, Miscellaneous = Normal, MISC = Normal, Other = Normal,
      OTHER = Normal, OtherButton = Normal, OtherFunction = Normal, OtherOption = Normal,
      PrimaryOption = Normal, otherRequired = Normal, USER = Normal, UserDefined = Normal,
      Continue = Normal, Enter = Normal, Preview = Normal, ViewLookup = Normal,
      SelectAll = Normal, Update = Normal,

      // Aliases of the functions
      CustomButton1 = Custom, CustomShow = Custom,
      SAVE = Save, SaveButton = Save, BT_SAVE = Save,
      CANCEL = Cancel, cancel = Cancel, CancelButton = Cancel, CancelButtonType = Cancel,
      CancelForm = Cancel, enuCancel = Cancel, fCancel = Cancel, BT_CANCEL = Cancel,
      CLOSE = Close, CloseButton = Close, Exit = Close,
      DELETE = Delete, DEL = Delete, DeleteButton = Delete, DeleteButtonType = Delete,
      ALL_DeleteAction = Delete,
      ADD = Add, AddNew = Add, AddRow = Add, Insert = Add, INSERT = Add, Ins = Add,
      ALL_AddAction = Add,
      EDIT = Edit, ALL_EditAction = Edit,
      REPORT = Print, Reports = Print, ALL_PrintAction = Print,
      Ok = OK, ok = OK, OkButton = OK, OKButton = OK, OKAction = OK, Accept = OK,
      ALL_ViewAction = Select,
      BROWSE = Browse
    }
    #endregion ButtonType

    private bool _required;
    private Label _associatedLabel;
    private string _associatedMenuName;
    private ButtonType _buttonFunction;
    private string _uniqueID;

    public NButton()
    {
    }

    #region interface ITortaraControlBase implementation
    public bool Required
    {
      get { return this._required; }
      set { this._required = value; }
    }

    public Label AssociatedLabel
    {
      get { return this._associatedLabel; }
      set { this._associatedLabel = value; }
    }
    #endregion interface ITortaraControlBase implementation

    /// <summary>
    /// Name of the menu item the button stands for; null or empty when it stands for none.
    /// </summary>
    public string AssociatedMenuName
    {
      get { return this._associatedMenuName; }
      set { this._associatedMenuName = value; }
    }

    public ButtonType ButtonFunction
    {
      get { return this._buttonFunction; }
      set { this._buttonFunction = value; }
    }

    [Browsable(false)]
    public string UniqueID
    {
      get { return this._uniqueID; }
      set { this._uniqueID = value; }
    }
  }
  #endregion
}     // Tortara.Framework.Controls
