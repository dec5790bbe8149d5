/*
 * Represents a goal under a plan problem as a level 2 tree node whose children are its methods,
 * outcomes and interventions. It also supplies its description as ItemText for
 * ITxPlanOwnWordsItem. Editing follows the same IEditableObject pattern as TxPlan: BeginEdit takes
 * a snapshot of fields and collection references through the copy constructor, CancelEdit copies
 * them back, and EndEdit discards the snapshot.
 */
using System;
using System.ComponentModel;
using Tortara.Framework.WebAPI.Counseling;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Shared.Interfaces.Counseling;
using Newtonsoft.Json;

namespace Tortara.Framework.WebAPI.Counseling
{
    public class TxPlanGoal : IEditableObject, ITreeNode, ITxPlanOwnWordsItem
    {
        /// <summary>
        /// Snapshot taken by BeginEdit; it matters only while inTxn is true.
        /// </summary>
        private TxPlanGoal _backupData;
        private bool inTxn = false;

        private int image_index;



        private int _id;
        private int _tx_plan_problem_id;
        private string _goal_description;
        private string _goal_type_description;

        private int _goal_type_id;
        private string _term;
        private string _notes;
        private int _duration;
        private DateTime _target_date;
        private DateTime _nextReviewDate;
        private int _sched_event_instance_id;

        private bool _deleted;
        private int _change_ctr;


        private int _user_id;
        private TxPlanMethodCollection _methods = null;
        private TxPlanOutcomeCollection _outcomes = null;
        private TxPlanInterventionCollection _interventions = null;
        private int _tx_plan_modified_by;
        private DateTime _tx_plan_modified_date;

        #region General Properties
        public int User_ID
        {
            get { return _user_id; }
            set { _user_id = value; }
        }

        public int Sched_Event_Instance_id
        {
            get { return _sched_event_instance_id; }
            set { _sched_event_instance_id = value; }
        }

        public DateTime NextReviewDate
        {
            get { return _nextReviewDate; }
            set { _nextReviewDate = value; }
        }

        public int Duration { get => _duration; set => _duration = value; }
        public string Term { get => _term; set => _term = value; }
        public TxPlanOutcomeCollection Outcomes { get => _outcomes; set => _outcomes = value; }
        public TxPlanInterventionCollection Interventions { get => _interventions; set => _interventions = value; }
        public int Change_Counter { get=> _change_ctr; set => _change_ctr = value; }
        public bool Deleted { get => _deleted; set => _deleted = value; }
        public DateTime Target_Date { get => _target_date ; set => _target_date = value; }
        public string Notes { get => _notes; set => _notes = value; }
        public int Goal_Type_Id { get => _goal_type_id; set => _goal_type_id = value ; }
        public string Goal_Type_Description { get => _goal_type_description; set => _goal_type_description = value; }
        public string Goal_Description { get => _goal_description; set => _goal_description = value; }
        public int Tx_Plan_Problem_Id { get => _tx_plan_problem_id; set => _tx_plan_problem_id = value; }
        public TxPlanMethodCollection Methods { get => _methods; set => _methods = value; }
        public int ID { get => _id; set => _id = value; }
        public int Modified_By { get => _tx_plan_modified_by; set => _tx_plan_modified_by = value; }
        public DateTime Modified_Date { get => _tx_plan_modified_date; set => _tx_plan_modified_date = value; }

        #endregion
        /// <summary>
        /// Starts with empty methods, outcomes and interventions so Children can enumerate them,
        /// and sets image_index to the Unavailable access level value.
        /// </summary>
        public TxPlanGoal()
        {
            Interventions = new TxPlanInterventionCollection();
            Methods = new TxPlanMethodCollection();
            Outcomes = new TxPlanOutcomeCollection();
            image_index = (int)ITreeNode.AccessLevel.Unavailable;
        }

        /// <summary>
        /// Copies fields plus collection references, so source and copy share the same Methods,
        /// Outcomes and Interventions. Goal_Type_Description, User_ID and the modified fields are
        /// not copied.
        /// </summary>
        public TxPlanGoal(TxPlanGoal toCopy)
        {
            _id = toCopy._id;
            _tx_plan_problem_id = toCopy._tx_plan_problem_id;
            _goal_description = toCopy._goal_description;
            _goal_type_id = toCopy._goal_type_id;
            _term = toCopy._term;
            _notes = toCopy._notes;
            _duration = toCopy._duration;
            _target_date = toCopy._target_date;
            _nextReviewDate = toCopy._nextReviewDate;
            _sched_event_instance_id = toCopy._sched_event_instance_id;
            _deleted = toCopy._deleted;
            _change_ctr = toCopy._change_ctr;
            _methods = toCopy._methods;
            _interventions = toCopy._interventions;
            _outcomes = toCopy.Outcomes;
            Image_Index = toCopy.Image_Index;
        }

       /// <summary>
       /// Only the first call takes a snapshot; later calls before EndEdit or CancelEdit keep it.
       /// </summary>
       void IEditableObject.BeginEdit()  
        {  
          if (inTxn == false)  
          {  
            this._backupData = new TxPlanGoal(this);  
            inTxn = true;  
          }  
        }  
      
        /// <summary>
        /// Does nothing unless an edit is open. The collections go back to the saved references,
        /// which are the same instances, so edits made inside them remain.
        /// </summary>
        void IEditableObject.CancelEdit()  
        {  
          if (this.inTxn == true)  
          {  
            this._id = this._backupData._id;  
                this._tx_plan_problem_id = this._backupData._tx_plan_problem_id;  
                this._goal_description = this._backupData._goal_description;  
                this._goal_type_id = this._backupData._goal_type_id;  
                this._term = this._backupData._term;  
                this._notes = this._backupData._notes;  
                this._duration = this._backupData._duration;  
                this._target_date = this._backupData._target_date;  
                this._nextReviewDate = this._backupData._nextReviewDate;  
                this._sched_event_instance_id = this._backupData._sched_event_instance_id;  
                this._deleted = this._backupData._deleted;  
                this._change_ctr = this._backupData._change_ctr;  
                this._methods = this._backupData._methods;  
                this._interventions = this._backupData._interventions;
                this._outcomes = this._backupData.Outcomes;
                this.inTxn = false;  
          }  
        }  
      
        /// <summary>
        /// Keeps the current values and replaces the snapshot with a fresh goal; it is a no-op when
        /// no edit is open.
        /// </summary>
        void IEditableObject.EndEdit()  
        {  
          if (inTxn == true)  
          {  
            this._backupData = new TxPlanGoal();  
            this.inTxn = false;  
          }  
        }

        #region ITreeNode Members
        /// <summary>
        /// Built from the parent problem ID, the level, the constant 2, the goal type, the ID and
        /// the deleted flag. For example problem 7, type 1 and ID 15 give "7-2-2-1-15-False".
        /// </summary>
        [JsonIgnore]
        public string Key_ID
        {
            get { return Tx_Plan_Problem_Id.ToString() + "-" + Level.ToString() + "-" + 2.ToString() + "-" + Item_Type_ID.ToString() + "-" + ID.ToString() + "-" + Deleted.ToString(); }
        }
        [JsonIgnore]
        public int Level
        {
            get { return 2; }
        }
        [JsonIgnore]
        public string Description
        {
            get {

                return "Goal : " + Goal_Description;
            }
        }

        /// <summary>
        /// Always null for goals.
        /// </summary>
        [JsonIgnore]
        public ITreeNodeCollection SubHeaders
        {
            get { return null; }
        }

        /// <summary>
        /// Rebuilt on each read in this order: methods, then outcomes, then interventions.
        /// </summary>
        [JsonIgnore]
        public ITreeNodeCollection Children
		{
			get 
			{
                ITreeNodeCollection retVal = new ITreeNodeCollection();
                foreach (TxPlanMethod method in Methods)
                {
                    retVal.Add(method);
                }

                foreach (TxPlanOutcome outcome in Outcomes)
                {
                    retVal.Add(outcome);
                }


                foreach (TxPlanIntervention intervention in Interventions)
                {
                    retVal.Add(intervention);
                }

                return retVal;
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
            get { return Goal_Type_Id; }
        }
        [JsonIgnore]
        public int Image_Index
        {
            get { return 0; }
            set { image_index = value; }
        }
		#endregion

        /// <summary>
        /// Returns the bare Goal_Description, without the "Goal : " prefix that Description adds.
        /// </summary>
        public string ItemText
        {
            get
            {
                return Goal_Description;
            }
        }
    }
}
