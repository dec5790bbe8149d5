namespace Tortara.Framework.WebAPI.Shared
{
    public interface ITreeNode
    {
        string Key_ID { get; }
        int Level { get; }
        string Description { get; }
        bool Is_Deleted { get; }
        /// <summary>
        /// Image_Index is the only settable member. Every other node property is read-only.
        /// </summary>
        int Image_Index { get; set; }
        int Item_Type_ID { get; }

        ITreeNodeCollection Children { get; }
    }
}
