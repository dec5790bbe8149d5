namespace Tortara.Framework.Common
{
    /// <summary>
    /// The kinds of object a Parameters set is loaded for (its object_type_id): searches pass 1,
    /// code tables 3.
    /// </summary>
    public static class TrendParameters
    {
        public enum GroupTypes
        {
            Search = 1,
            Report = 2,
            CodeTable = 3
        }
    }
}
