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

        /// <summary>
        /// Image index of a node the user cannot open.
        /// </summary>
        enum AccessLevel { Unavailable }

        /// <summary>
        /// Who signs the pages under a node.
        /// </summary>
        enum SignLevel { AdviserSign }

        enum PropertyAccessLevel { HasVariableProperties }

        /// <summary>
        /// Item type of a header node, e.g. the page case notes are signed on: a treatment plan's Case Notes and
        /// Review Notes headers, which Treatment Plans reads as its notes' header node.
        /// </summary>
        enum SpecificDataType { CaseNoteSignPage = (int)CommonEnumerators.TxPlanNodeTypes.nodeDummyHeader }
    }
}
