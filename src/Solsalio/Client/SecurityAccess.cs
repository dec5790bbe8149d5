namespace Solsalio.Client
{
    /// <summary>
    /// Security object types MainForm checks rights against. enuMainMenu: the menu rows (a menu
    /// leaf is kept only with HasAccessPermission(1, menu ID), MainForm.StartupAndMenus BuildMenuChildren).
    /// </summary>
    public enum SecurityAccess
    {
        enuMainMenu = 1
    }
}
