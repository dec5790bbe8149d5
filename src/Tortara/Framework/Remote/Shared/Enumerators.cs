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
		Select,
		InitialMode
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
		Approved,
		NEW_ROW_SAVE_VALIDATED,
		// The validation dialog answers Verified; the signing paths that open it read the same
		// outcome as Validated: one result under two names.
		Verified = Validated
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

	/// <summary>
	/// Entities addresses are kept for, by the code table of their address types
	/// (common_addresses_retrieve_for_user_and_client_p's code table type).
	/// </summary>
	public enum EntitiesWithCommonInfo
	{
		Client = 49,
		User = 50
	}

	/// <summary>
	/// Address types of an entity's common information.
	/// </summary>
	public enum UserCommonInfoTypes
	{
		ServiceLocation = 1
	}

	/// <summary>
	/// Security ids of the controls a second user validates (BaseValidationForm's
	/// OtherSecurityID), numbered as their help references.
	/// </summary>
	public static class PreferencesAndHelpReferences
	{
		public const int NET_CTL_00038 = 38;
	}

	/// <summary>
	/// Window messages the screens send their controls: WM_SETREDRAW (0x000B) turns a control's
	/// redrawing off and on around a long update.
	/// </summary>
	public enum TortaraMessages
	{
		WM_SETREDRAW = 0x000B
	}

	/// <summary>
	/// States of a patient flag; the daily activities screen asks for the pending and active
	/// ones.
	/// </summary>
	public enum FlagStatus
	{
		Pending = 1,
		Active = 2
	}

	/// <summary>
	/// Where a flag is raised; a flag built on the client for the patient profile carries
	/// PatientProfile as its flag type.
	/// </summary>
	public enum FlagCheckpoint
	{
		PatientProfile = 1
	}

	/// <summary>
	/// Screen security object ids; the orders screen is 25, as its callers open it.
	/// </summary>
	public enum ACCESS_APP_OBJECTS
	{
		ORDER_ENTRY = 25
	}

	/// <summary>
	/// Clinical notes security: ClinicalNotes is the security type (7, administrative functions)
	/// and the other members are function ids under it.
	/// </summary>
	public enum BusinessFunctions
	{
		ClinicalNotes = 7,
		ClinicalNotesEditBillableUnits,
		ClinicalNotesEditSignature
	}

	/// <summary>
	/// Screen security ids: adding to a bulk bottle is 87, as InventoryAddToBulk checks it. The code
	/// does not give the switch screen's id.
	/// </summary>
	public enum Forms
	{
		InventoryAddBulkBottle = 87,
		InventorySwitchBulkBottle = 89
	}

	/// <summary>
	/// Preference ids read by number (the switch screen reads its largest switch amount). The code
	/// does not give the value.
	/// </summary>
	public enum PreferenceNames
	{
		MAX_SWITCH_AMOUNT
	}

	/// <summary>
	/// Why a second user validates a switch of bulk bottles. The code does not give the values.
	/// </summary>
	public enum ValidationRequestTypes
	{
		ControlledDrugAddition = 1,
		StudyAdjustment
	}

	/// <summary>
	/// How a bulk bottle's measured volume differs from its computed one. The code does not give
	/// the values.
	/// </summary>
	public enum BulkBottleReconciliationType
	{
		Loss = 1,
		Gain,
		NoThresholdExceeded
	}
}
