namespace Solsalio.Client
{
    /// <summary>
    /// Area ids of the patient access audit (Common.AuditPatientAccess); opening a patient is 1,
    /// as MainForm's patient search passes it.
    /// </summary>
    public enum PatientAccessTypes
    {
        Opened = 1
    }

    /// <summary>
    /// Which note list CaseNotesAdvanced opens with, from the menu that opened it (Case Notes,
    /// Doctor Notes, Nurse Notes): the screen's load modes (CaseNotesAdvanced.FormLoadModes
    /// CaseNotes, PhysicianNotes, NursingNotes), which it reads from the same argument.
    /// </summary>
    public enum CaseNoteLoadMode
    {
        enuCaseNotes = 0,
        enuDoctorsNote = 6,
        enuNurseNote = 5
    }

    /// <summary>
    /// External EHR systems a user can be mapped to (OpenPM menus).
    /// </summary>
    public enum EHRSystemTypes
    {
        OpenEMR = 1
    }

    /// <summary>
    /// The security type a screen's rights are checked under: a screen's SecurityObjectID is its
    /// menu row's ID, and menu rows are security type 1 (see SecurityAccess.enuMainMenu).
    /// </summary>
    public enum AccessTypeEnum
    {
        CanEdit = 1
    }

    /// <summary>
    /// The kind of client a fingerprint capture is made for; MDM is this desktop client (0, as
    /// the shared validation form sets it).
    /// </summary>
    public enum ClientType
    {
        MDM = 0
    }
}
