/*
 * Represents an intervention as a leaf tree node that can appear among either a plan's or a goal's
 * children. Its Level comes from stored data rather than a constant, and its Key_ID starts with
 * the parent ID. It follows the same BeginEdit, CancelEdit and EndEdit snapshot pattern as the
 * other plan items, over fewer fields.
 */
using System;
using System.ComponentModel;
using Tortara.Framework.WebAPI.Counseling;
using Tortara.Framework.WebAPI.Shared;
using Newtonsoft.Json;

namespace Tortara.Framework.WebAPI.Counseling
{
    public class TxPlanIntervention : IEditableObject, ITreeNode
    {
        private const string CLASS_NAME = "TxPlanIntervention";
        /// <summary>
        /// Snapshot taken by BeginEdit; it matters only while inTxn is true.
        /// </summary>
        private TxPlanIntervention _backupData;
        private bool inTxn = false;

        private int image_index;

        private int _id;
        private int _tx_plan_parent_id;
        private string _intervention_description;
        private int _intervention_level;

        private bool _deleted;
        private int _change_ctr;

        private int _intervention_type_id;
        private string _intervention_type_desc;
        private int _tx_plan_modified_by;
        private DateTime _tx_plan_modified_date;




        #region ITreeNode Members

        [JsonIgnore]
        public ITreeNodeCollection SubHeaders
        {
            get { return null; }
        }

        /// <summary>
        /// Always null, which marks the intervention as a leaf, so tree code must handle a null
        /// Children.
        /// </summary>
        [JsonIgnore]
        public ITreeNodeCollection Children
        {
            get { return null; }
        }
        #endregion

        #region General Properties
        public string Intervention_Description { get => _intervention_description; set => _intervention_description = value; }
        public string Intervention_Type_Description { get=> _intervention_type_desc; set => _intervention_type_desc = value; }
        public int Intervention_Type_Id { get => _intervention_type_id; set => _intervention_type_id = value; }
        public int Change_Counter { get => _change_ctr; set => _change_ctr = value; }
        public bool Deleted { get => _deleted; set => _deleted = value; }
        public int Intervention_Level { get=> _intervention_level; set => _intervention_level = value; }
        public int Tx_Plan_Parent_Id { get => _tx_plan_parent_id; set => _tx_plan_parent_id = value; }
        public int ID { get => _id; set => _id = value; }
        public int Modified_By { get => _tx_plan_modified_by; set => _tx_plan_modified_by = value; }
        public DateTime Modified_Date { get => _tx_plan_modified_date; set => _tx_plan_modified_date = value; }

        #endregion
        /// <summary>
        /// Sets image_index to the Unavailable access level value.
        /// </summary>
        public TxPlanIntervention()
        {
            image_index = (int)ITreeNode.AccessLevel.Unavailable;
        }

        /// <summary>
        /// Copies ID, parent ID, description, level, deleted flag, change counter and icon index.
        /// The type ID, type description and modified fields are not copied.
        /// </summary>
        public TxPlanIntervention(TxPlanIntervention toCopy)
        {
            _id = toCopy._id;
            _tx_plan_parent_id = toCopy._tx_plan_parent_id;
            _intervention_description = toCopy._intervention_description;
            _intervention_level = toCopy._intervention_level;
            _deleted = toCopy._deleted;
            _change_ctr = toCopy._change_ctr;
            Image_Index = toCopy.Image_Index;
        }

        void IEditableObject.BeginEdit()
        {
            if (inTxn == false)
            {
                this._backupData = new TxPlanIntervention(this);
                inTxn = true;
            }
        }

        /// <summary>
        /// Restores the same six fields the copy constructor took and closes the edit; it does
        /// nothing if no edit is open.
        /// </summary>
        void IEditableObject.CancelEdit()
        {
            if (this.inTxn == true)
            {
                this._id = this._backupData._id;
                this._tx_plan_parent_id = this._backupData._tx_plan_parent_id;
                this._intervention_description = this._backupData._intervention_description;
                this._intervention_level = this._backupData._intervention_level;
                this._deleted = this._backupData._deleted;
                this._change_ctr = this._backupData._change_ctr;
                this.inTxn = false;
            }
        }

        /// <summary>
        /// Keeps the current values and replaces the snapshot with a fresh intervention; it is a
        /// no-op when no edit is open.
        /// </summary>
        void IEditableObject.EndEdit()
        {
            if (inTxn == true)
            {
                this._backupData = new TxPlanIntervention();
                this.inTxn = false;
            }
        }

        #region ITreeNode Members
        /// <summary>
        /// For example parent 3, level 1, type 5 and ID 20 give "3-1-4-5-20-False".
        /// </summary>
        [JsonIgnore]
        public string Key_ID
        {
            get { return Tx_Plan_Parent_Id.ToString() + "-" + Level.ToString() + "-" + 4.ToString() + "-" + Item_Type_ID.ToString() + "-" + ID.ToString() + "-" + Deleted.ToString(); }
        }
        /// <summary>
        /// Returns the stored Intervention_Level, so the node's depth and the level part of Key_ID
        /// follow the data.
        /// </summary>
        [JsonIgnore]
        public int Level
        {
            get { return Intervention_Level; }
        }
        [JsonIgnore]
        public string Description
        {
            get
            {

                return "Intervention : " + Intervention_Description;
            }
        }
        [JsonIgnore]
        public bool Is_Deleted
        {
            get { return Deleted; }
        }
        [JsonIgnore]
        public int Item_Type_ID
        {
            get { return Intervention_Type_Id; }
        }
        [JsonIgnore]
        public int Image_Index
        {
            get { return 0; }
            set { image_index = value; }
        }
        #endregion
    }
}
