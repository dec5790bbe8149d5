namespace Tortara.Framework.Common.Forms
{
    /// <summary>
    /// Which rows a combo's list procedure returns (patient_retrieve_list_p's first argument):
    /// only the active ones.
    /// </summary>
    public enum ComboBoxFilterOption
    {
        OnlyActive = 1
    }
}
