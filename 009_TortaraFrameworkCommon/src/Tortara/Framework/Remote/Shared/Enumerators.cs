namespace Tortara.Framework.Remote.Shared.Enumerators
{
	/// <summary>
	/// The mode a data form is in. The screens name their modes in several spellings (Edit, EDIT,
	/// EditMode, Editing, ...); each spelling is its own value, so a form compares against the one it
	/// sets.
	/// </summary>
	public enum FormModes
	{
		None,
		Empty,
		Default,
		Load,
		InitialNoData,
		View,
		ViewMode,
		DisplayMode,
		Read,
		READ,
		Browse,
		BrowseMode,
		New,
		NEW,
		NewMode,
		NewChangeModality,
		CREATE,
		Add,
		AddMode,
		AddNew,
		AddRecord,
		Adding,
		Insert,
		Edit,
		EDIT,
		EditMode,
		Editing,
		Update,
		Select
	}

	/// <summary>
	/// The function keys a hot key text can be bound to.
	/// </summary>
	public enum HotKeys
	{
		None,
		f1,
		f2,
		f3,
		f4,
		f5,
		f6,
		f7,
		f8,
		f9,
		f10,
		f11,
		f12
	}

	/// <summary>
	/// The outcome of a second user's validation (password, fingerprint or approval dialog).
	/// </summary>
	public enum ValidationResults
	{
		Cancelled,
		Rejected,
		Valid,
		Validated,
		ValidationSuccessful,
		Success,
		Verified,
		Approved,
		NEW_ROW_SAVE_VALIDATED
	}

	/// <summary>
	/// Why a second user is asked to validate.
	/// </summary>
	public enum ValidationCategories
	{
		SensitiveTransaction
	}

	/// <summary>
	/// What a validation checks.
	/// </summary>
	public enum EnumValidationType
	{
		Password
	}

	/// <summary>
	/// Kinds of stored image, and the sizes an image is loaded at.
	/// </summary>
	public enum ImageTypes
	{
		Original,
		Small,
		Normal,
		Large,
		Patient,
		PatientPhoto,
		PatientPhotos,
		Customer,
		CustomerImage,
		Users,
		SignatureImage,
		EmployeeSignatureImage,
		ReportSample
	}

	/// <summary>
	/// The file format an image is saved or loaded in; DatabaseImage and EMBEDDED name where it is
	/// kept rather than its format.
	/// </summary>
	public enum ImageFormat
	{
		Jpeg,
		JPEG,
		Jpg,
		JPG,
		Gif,
		Tiff,
		Bmp,
		Png,
		DatabaseImage,
		EMBEDDED
	}

	/// <summary>
	/// The edge a cropped image keeps.
	/// </summary>
	public enum AnchorPosition
	{
		Top,
		Bottom,
		Left,
		Right
	}

	/// <summary>
	/// How a form is shown.
	/// </summary>
	public enum displayModes
	{
		Normal,
		MDI,
		MDIParentForm,
		CenteredSdiForm,
		SDIPopupDialog,
		Modal,
		ModalPopUpDialog,
		WizardForm,
		IsFullFormWithinBrowser,
		ConfigChange
	}

	/// <summary>
	/// Kinds of secured object (the security type id of a security access entry).
	/// </summary>
	public enum SecurityObject
	{
		Pages = 1
	}

	/// <summary>
	/// Number display formats.
	/// </summary>
	public enum NumberFormats
	{
		GeneralNumber,
		Number,
		Standard,
		Decimal,
		Percent,
		Currency,
		Monetary_USD
	}

	public enum eRoles
	{
		Pharmacist = 1
	}

	public enum PrintType
	{
		Print = 1
	}

	public enum InventoryTransactionTypes
	{
		ReconcileInventory = 1
	}

	/// <summary>
	/// Trigger type ids passed to ProcessSolsalioTrigger (a patient created without and with
	/// guest dosing).
	/// </summary>
	public enum TriggerIDs
	{
		PatientProfileCreatePatientNO = 1,
		PatientProfileCreatePatientYES = 17
	}

	/// <summary>
	/// Security object ids of entities opened in their own dialogs.
	/// </summary>
	public enum Entities
	{
		PatientAddress = 26
	}
}
