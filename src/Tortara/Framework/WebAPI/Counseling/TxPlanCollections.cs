/*
 * Defines the editable records behind a treatment-plan tree (problem, outcome and method), each
 * with a binding-list collection. Each record supports IEditableObject: BeginEdit copies the
 * record into a snapshot, CancelEdit copies it back, and EndEdit drops it, with an in-edit flag
 * deciding which calls act. The tree members build their results on each read. Children wraps the
 * child collections in a new ITreeNodeCollection, Level gives a fixed depth, and Key_ID joins ids,
 * level, node type, item type and the deleted flag with dashes. AddNewCore on each collection
 * gives new rows fresh child collections.
 */
using System;
using System.ComponentModel;
using Newtonsoft.Json;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Shared.Interfaces.Counseling;

namespace Tortara.Framework.WebAPI.Counseling
{
    /**********************METHOD COLLECTION***************************/
    public class TxPlanMethod : IEditableObject, ITreeNode, ITxPlanOwnWordsItem
    {
        /// <summary>
        /// Snapshot taken by BeginEdit and read by CancelEdit. Its collection fields point at the
        /// same collection instances as this object, not at copies.
        /// </summary>
        private TxPlanMethod _backupData = null;
        /// <summary>
        /// True from BeginEdit until EndEdit or CancelEdit. While it is true, a repeated BeginEdit
        /// keeps the first snapshot. While it is false, EndEdit and CancelEdit do nothing.
        /// </summary>
        private bool inTxn = false;
        private int image_index;

        private int _id;
        private int _tx_plan_goal_id;
        private string _method_description;
        private int _method_type_id;
        private string _method_type_desc;
        private string _notes;
        private DateTime _target_date;
        private bool _deleted;
        private int _change_ctr;
        private int _staff_id;
        /// <summary>
        /// Created empty by the parameterless constructor but not added by Children, so outcomes
        /// held here do not appear under a method node.
        /// </summary>
        private TxPlanOutcomeCollection _outcomes;
        private TxPlanInterventionCollection _interventions;
        private int _tx_plan_modified_by;
        private DateTime _tx_plan_modified_date;

        [JsonIgnore]
        public ITreeNodeCollection SubHeaders
        {
            // A method has no sub-headers, so tree code reading this must handle null rather than
            // an empty collection.
            get { return null; }
        }

        [JsonIgnore]
        public ITreeNodeCollection Children
        {
            get
            {
                // A new list is built on every read, so adding to or removing from it does not
                // change Interventions.
                ITreeNodeCollection lst = new ITreeNodeCollection();

                // Keeps the order of Interventions. A null Interventions makes this foreach throw
                // NullReferenceException.
                foreach (TxPlanIntervention intervention in this.Interventions)
                {
                    lst.Add(intervention);
                }

                return lst;
            }
        }

        public TxPlanInterventionCollection Interventions
        {
            get { return _interventions; }
            set { _interventions = value; }
        }

        public int Staff_Id
        {
            get { return _staff_id; }
            set { _staff_id = value; }
        }

        public int Change_Counter
        {
            get { return _change_ctr; }
            set { _change_ctr = value; }
        }

        public bool Deleted
        {
            get { return _deleted; }
            set { _deleted = value; }
        }

        public DateTime Target_Date
        {
            get { return _target_date; }
            set { _target_date = value; }
        }

        public string Notes
        {
            get { return _notes; }
            set { _notes = value; }
        }

        public int Method_Type_Id
        {
            get { return _method_type_id; }
            set { _method_type_id = value; }
        }

        public string Method_Description
        {
            get { return _method_description; }
            set { _method_description = value; }
        }

        public int Tx_Plan_Goal_Id
        {
            get { return _tx_plan_goal_id; }
            set { _tx_plan_goal_id = value; }
        }

        public TxPlanOutcomeCollection Outcomes
        {
            get { return _outcomes; }
            set { _outcomes = value; }
        }

        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        public string Method_Type_Description
        {
            get { return _method_type_desc; }
            set { _method_type_desc = value; }
        }

        public int Modified_By
        {
            get { return _tx_plan_modified_by; }
            set { _tx_plan_modified_by = value; }
        }

        public DateTime Modified_Date
        {
            get { return _tx_plan_modified_date; }
            set { _tx_plan_modified_date = value; }
        }

        /// <summary>
        /// Starting with empty collections lets Children enumerate without null checks.
        /// BindingList.AddNew also needs this parameterless constructor to create rows.
        /// </summary>
        public TxPlanMethod()
        {
            this.Interventions = new TxPlanInterventionCollection();
            this.Outcomes = new TxPlanOutcomeCollection();

            this.image_index = 0;
        }

        /// <summary>
        /// Copies the fields that CancelEdit restores. Outcomes and Interventions are reference
        /// assignments, so the copy and the source share the same two collection instances.
        /// </summary>
        public TxPlanMethod(TxPlanMethod toCopy)
        {
            this._id = toCopy._id;
            this._tx_plan_goal_id = toCopy._tx_plan_goal_id;
            this._method_description = toCopy._method_description;
            this._method_type_id = toCopy._method_type_id;
            this._notes = toCopy._notes;
            this._target_date = toCopy._target_date;
            this._deleted = toCopy._deleted;
            this._change_ctr = toCopy._change_ctr;
            this._staff_id = toCopy._staff_id;
            this._outcomes = toCopy.Outcomes;
            this._interventions = toCopy.Interventions;

            // Image_Index always reads 0, so the setter always receives 0 here.
            this.Image_Index = toCopy.Image_Index;

        }


        /// <summary>
        /// Data-binding controls can call BeginEdit more than once for a single edit. Taking the
        /// snapshot only while inTxn is false keeps later calls from overwriting the values to
        /// restore.
        /// </summary>
        void IEditableObject.BeginEdit()
        {
            if (inTxn == false)
            {
                _backupData = new TxPlanMethod(this);
                inTxn = true;
            }
        }

        /// <summary>
        /// Copies each snapshot field back and leaves edit mode; outside an edit it does nothing.
        /// </summary>
        void IEditableObject.CancelEdit()
        {
            if (inTxn == true)
            {
                this._id = _backupData._id;
                this._tx_plan_goal_id = _backupData._tx_plan_goal_id;
                this._method_description = _backupData._method_description;
                this._method_type_id = _backupData._method_type_id;
                this._notes = _backupData._notes;
                this._target_date = _backupData._target_date;
                this._deleted = _backupData._deleted;
                this._change_ctr = _backupData._change_ctr;
                this._staff_id = _backupData.Staff_Id;
                // These restore the collection references taken at BeginEdit. Those are the same
                // instances the record already held, so the rollback covers the scalar fields and
                // which collections are attached.
                this._outcomes = _backupData.Outcomes;
                this._interventions = _backupData.Interventions;

                inTxn = false;
            }
        }

        /// <summary>
        /// Commits by discarding the snapshot. It is replaced with a new default instance and inTxn
        /// is cleared, so a CancelEdit after this does nothing until the next BeginEdit.
        /// </summary>
        void IEditableObject.EndEdit()
        {
            if (inTxn == true)
            { 
                _backupData = new TxPlanMethod();
                inTxn = false;
            }
        }


        [JsonIgnore]
        public string Key_ID
        {
            get
            {
                // Example: goal 12, method type 4, ID 57, not deleted gives "12-3-N-4-57-False",
                // where N is the integer value of nodeMethod. Deleted is part of the key, so
                // marking a method deleted changes its key.
                return this.Tx_Plan_Goal_Id.ToString() + "-" + this.Level.ToString() + "-" + ((int)(CommonEnumerators.TxPlanNodeTypes.nodeMethod)).ToString() + "-" + this.Item_Type_ID.ToString() + "-" + this.ID.ToString() + "-" + this.Deleted.ToString();
            }
        }

        [JsonIgnore]
        public int Level
        {
            // Fixed tree depth for a method. Outcomes also report 3 and problems report 1.
            get { return 3; }
        }

        [JsonIgnore]
        public string Description
        {
            // A null Method_Description leaves just the "Method : " prefix, because string
            // concatenation treats null as empty.
            get { return "Method : " + this.Method_Description; }
        }
        [JsonIgnore]
        public bool Is_Deleted
        {
            get { return Deleted; }
        }


        [JsonIgnore]
        public int Item_Type_ID
        {
            // Same value as Method_Type_Id. It is the fourth part of Key_ID.
            get { return this.Method_Type_Id; }
        }

        [JsonIgnore]
        public int Image_Index
        {
            // Every method reads 0 here, whatever was last assigned.
            get { return 0; }
            set { this.image_index = value; }
        }

        /// <summary>
        /// Not marked [JsonIgnore], so unlike the other tree members it is written out when the
        /// object is serialized with Newtonsoft.Json. It returns the description without the prefix
        /// used by Description.
        /// </summary>
        public string ItemText
        {
            get { return this.Method_Description; }
        }

    }

    /// <summary>
    /// Binding list of methods that the tree reads through Members.
    /// </summary>
    public class TxPlanMethodCollection : BindingList<TxPlanMethod>, ITreeNodeCollectionInterface
    {
        private const string CLASS_NAME = "TxPlanMethodCollection";

        public TxPlanMethodCollection() : base() { }

        /// <summary>
        /// BindingList.AddNew calls this method. The base creates a TxPlanMethod through its
        /// parameterless constructor and adds it to the list, then both child collections are
        /// replaced with fresh empty ones before the row is returned.
        /// </summary>
        protected override object AddNewCore()
        {
            try
            {
                //'---Create a new BO1
                object newObject1 = base.AddNewCore();

                //'---Create a new BO2
                ((TxPlanMethod)newObject1).Interventions = new TxPlanInterventionCollection();
                ((TxPlanMethod)newObject1).Outcomes = new TxPlanOutcomeCollection();

                return newObject1;

            }
            catch (Exception)
            {
                throw;
            }
        }

        public ITreeNodeCollection Members
        {
            get
            {
                // A new list on every read, holding the methods in list order. No filter is
                // applied, so methods with Deleted set are included.
                ITreeNodeCollection lst = new ITreeNodeCollection();

                foreach (TxPlanMethod method in this)
                {
                    lst.Add(method);
                }

                return lst;
            }
        }

    }

    /**********************METHOD COLLECTION***************************/

    /**********************OUTCOME COLLECTION***************************/
    public class TxPlanOutcome : IEditableObject, ITreeNode, ITxPlanOwnWordsItem
    {
        /// <summary>
        /// Snapshot for IEditableObject. Interventions inside it is the same instance as on the
        /// live outcome.
        /// </summary>
        private TxPlanOutcome _backupData = null;
        /// <summary>
        /// Same edit-mode flag as on methods: only the first BeginEdit snapshots, and End or Cancel
        /// outside an edit are ignored.
        /// </summary>
        private bool inTxn = false;
        private int image_index;

        private int _id;
        private int _tx_plan_goal_id;
        private string _outcome_description;
        private int _outcome_type_id;
        private int _outcome_status_id;
        private string _notes;
        private DateTime _outcome_date;
        private bool _deleted;
        private int _change_ctr;
        private string _outcome_status_description;
        private string _outcome_type_description;
        /// <summary>
        /// The only child collection of an outcome and the only source for its Children.
        /// </summary>
        private TxPlanInterventionCollection _interventions;
        private int _tx_plan_modified_by;
        private DateTime _tx_plan_modified_date;

        [JsonIgnore]
        public ITreeNodeCollection SubHeaders
        {
            // Outcomes have no sub-headers; callers get null here.
            get { return null; }
        }

        [JsonIgnore]
        public ITreeNodeCollection Children
        {
            get
            {
                // Built fresh on each read from Interventions in their order. It throws if
                // Interventions was set to null.
                ITreeNodeCollection lst = new ITreeNodeCollection();

                foreach (TxPlanIntervention intervention in this.Interventions)
                {
                    lst.Add(intervention);
                }

                return lst;
            }
        }

        public string Outcome_Type_Description
        {
            get { return _outcome_type_description; }
            set { _outcome_type_description = value; }
        }

        public string Outcome_Status_Description
        {
            get { return _outcome_status_description; }
            set { _outcome_status_description = value; }
        }

        public int Change_Counter
        {
            get { return _change_ctr; }
            set { _change_ctr = value; }
        }

        public bool Deleted
        {
            get { return _deleted; }
            set { _deleted = value; }
        }

        public DateTime Outcome_Date
        {
            get { return _outcome_date; }
            set { _outcome_date = value; }
        }

        public string Notes
        {
            get { return _notes; }
            set { _notes = value; }
        }

        public int Outcome_Status_Id
        {
            get { return _outcome_status_id; }
            set { _outcome_status_id = value; }
        }

        public int Outcome_Type_Id
        {
            get { return _outcome_type_id; }
            set { _outcome_type_id = value; }
        }

        public string Outcome_Description
        {
            get { return _outcome_description; }
            set { _outcome_description = value; }
        }

        public int Tx_Plan_Goal_Id
        {
            get { return _tx_plan_goal_id; }
            set { _tx_plan_goal_id = value; }
        }

        public TxPlanInterventionCollection Interventions
        {
            get { return _interventions; }
            set { _interventions = value; }
        }

        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        public int Modified_By
        {
            get { return _tx_plan_modified_by; }
            set { _tx_plan_modified_by = value; }
        }

        public DateTime Modified_Date
        {
            get { return _tx_plan_modified_date; }
            set { _tx_plan_modified_date = value; }
        }

        /// <summary>
        /// Only Interventions is created here, because an outcome has no other child collection.
        /// </summary>
        public TxPlanOutcome()
        {
            this.Interventions = new TxPlanInterventionCollection();

            this.image_index = 0;
        }

        /// <summary>
        /// Field-by-field copy for the edit snapshot. Interventions is shared by reference, while
        /// the string and value fields are independent of the source.
        /// </summary>
        public TxPlanOutcome(TxPlanOutcome toCopy)
        {
            this._id = toCopy._id;
            this._tx_plan_goal_id = toCopy._tx_plan_goal_id;
            this._outcome_description = toCopy._outcome_description;
            this._outcome_type_id = toCopy._outcome_type_id;
            this._outcome_status_id = toCopy._outcome_status_id;
            this._notes = toCopy._notes;
            this._outcome_date = toCopy._outcome_date;
            this._deleted = toCopy._deleted;
            this._change_ctr = toCopy._change_ctr;
            this._interventions = toCopy.Interventions;

            this.Image_Index = toCopy.Image_Index;

        }


        /// <summary>
        /// Snapshots only when not already editing, so nested BeginEdit calls from bound controls
        /// keep the original values.
        /// </summary>
        void IEditableObject.BeginEdit()
        {
            if (inTxn == false)
            {
                _backupData = new TxPlanOutcome(this);
                inTxn = true;
            }
        }

        /// <summary>
        /// Restores every copied field and clears the flag. Interventions is put back to the
        /// instance captured at BeginEdit, which is the one the outcome already holds.
        /// </summary>
        void IEditableObject.CancelEdit()
        {
            if (inTxn == true)
            {
                this._id = _backupData._id;
                this._tx_plan_goal_id = _backupData._tx_plan_goal_id;
                this._outcome_description = _backupData._outcome_description;
                this._outcome_type_id = _backupData._outcome_type_id;
                this._outcome_status_id = _backupData._outcome_status_id;
                this._notes = _backupData._notes;
                this._outcome_date = _backupData._outcome_date;
                this._deleted = _backupData._deleted;
                this._change_ctr = _backupData._change_ctr;
                this._interventions = _backupData.Interventions;

                inTxn = false;
            }
        }

        /// <summary>
        /// Accepts the edit: the snapshot is swapped for a blank outcome and the flag is cleared,
        /// so a later CancelEdit is ignored.
        /// </summary>
        void IEditableObject.EndEdit()
        {
            if (inTxn == true)
            {
                _backupData = new TxPlanOutcome();
                inTxn = false;
            }
        }

        [JsonIgnore]
        public string Key_ID
        {
            get
            {
                // Example: goal 8, outcome type 2, ID 31, deleted gives "8-3-N-2-31-True", where N
                // is the integer value of nodeOutcome. The node-type part keeps this key apart
                // from a method with the same goal, type and ID.
                return this.Tx_Plan_Goal_Id.ToString() + "-" + this.Level.ToString() + "-" + ((int)(CommonEnumerators.TxPlanNodeTypes.nodeOutcome)).ToString() + "-" + this.Item_Type_ID.ToString() + "-" + this.ID.ToString() + "-" + this.Deleted.ToString();
            }
        }

        [JsonIgnore]
        public int Level
        {
            // Same depth as a method, so outcomes and methods sit side by side under a goal's
            // level.
            get { return 3; }
        }

        [JsonIgnore]
        public string Description
        {
            // Prefixes "Outcome : "; a null description yields only the prefix.
            get { return "Outcome : " + this.Outcome_Description; }
        }
        [JsonIgnore]
        public bool Is_Deleted
        {
            get { return Deleted; }
        }

        [JsonIgnore]
        public int Item_Type_ID
        {
            // Mirrors Outcome_Type_Id for Key_ID and any tree code that reads the item type.
            get { return this.Outcome_Type_Id; }
        }

        [JsonIgnore]
        public int Image_Index
        {
            // Reads as 0 for every outcome.
            get { return 0; }
            set { this.image_index = value; }
        }

        /// <summary>
        /// Serialized by Newtonsoft.Json because it carries no [JsonIgnore], and returns the raw
        /// description.
        /// </summary>
        public string ItemText
        {
            get { return this.Outcome_Description; }
        }
    }

    /// <summary>
    /// Binding list of outcomes, exposed to the tree through Members.
    /// </summary>
    public class TxPlanOutcomeCollection : BindingList<TxPlanOutcome>, ITreeNodeCollectionInterface
    {
        private const string CLASS_NAME = "TxPlanOutcomeCollection";

        public TxPlanOutcomeCollection() : base() { }

        /// <summary>
        /// After the base adds a default outcome, this replaces its Interventions with a new empty
        /// collection before returning it to AddNew.
        /// </summary>
        protected override object AddNewCore()
        {
            try
            {
                //'---Create a new BO1
                object newObject1 = base.AddNewCore();

                //'---Create a new BO2
                ((TxPlanOutcome)newObject1).Interventions = new TxPlanInterventionCollection();

                return newObject1;

            }
            catch (Exception)
            {
                throw;
            }
        }

        public ITreeNodeCollection Members
        {
            get
            {
                // A new tree-node list of every outcome in list order, deleted ones included.
                ITreeNodeCollection lst = new ITreeNodeCollection();

                foreach (TxPlanOutcome outcome in this)
                {
                    lst.Add(outcome);
                }

                return lst;
            }
        }

    }

    /**********************OUTCOME COLLECTION***************************/



    /**********************PROBLEM COLLECTIONS***************************/
    public class TxPlanProblem : IEditableObject, ITreeNode, ITxPlanOwnWordsItem
    {
        /// <summary>
        /// Snapshot for IEditableObject. Goals and Interventions inside it are the same instances
        /// the live problem holds.
        /// </summary>
        private TxPlanProblem _backupData = null;
        /// <summary>
        /// Edit-mode flag that decides whether BeginEdit snapshots and whether EndEdit and
        /// CancelEdit act.
        /// </summary>
        private bool inTxn = false;
        private int image_index;

        private int _id;
        private int _tx_plan_id;
        private string _problem_description;
        private int _problem_type_id;
        private int _problem_category_id;
        private int _problem_status_id;
        private int _problem_severity_rating_id;
        private DateTime _date_identified;
        private DateTime _date_created;
        private string _notes;
        private bool _deleted;
        private int _change_ctr;
        private string _problem_type_description;
        private string _problem_category_description;
        private string _status_description;
        private string _problem_severity;
        private int _tx_plan_modified_by;
        private DateTime _tx_plan_modified_date;
        /// <summary>
        /// The first of the two child sources that Children combines.
        /// </summary>
        private TxPlanGoalCollection _goals;
        private TxPlanInterventionCollection _interventions;

        [JsonIgnore]
        public ITreeNodeCollection SubHeaders
        {
            // No sub-headers for a problem, so null is returned.
            get { return null; }
        }

        [JsonIgnore]
        public ITreeNodeCollection Children
        {
            get
            {
                // Goals are added before interventions. For example, two goals and one
                // intervention give [goal1, goal2, intervention]. A null Goals or Interventions
                // makes the matching loop throw.
                ITreeNodeCollection lst = new ITreeNodeCollection();

                foreach (TxPlanGoal goal in this.Goals)
                {
                    lst.Add(goal);
                }

                foreach (TxPlanIntervention intervention in this.Interventions)
                {
                    lst.Add(intervention);
                }

                return lst;
            }
        }

        public string Problem_Severity
        {
            get { return _problem_severity; }
            set { _problem_severity = value; }
        }

        public string Status_Description
        {
            get { return _status_description; }
            set { _status_description = value; }
        }

        public string Problem_Category_Description
        {
            get { return _problem_category_description; }
            set { _problem_category_description = value; }
        }

        public string Problem_Type_Description
        {
            get { return _problem_type_description; }
            set { _problem_type_description = value; }
        }

        public int Problem_Severity_Rating_Id
        {
            get { return _problem_severity_rating_id; }
            set { _problem_severity_rating_id = value; }
        }

        public int Problem_Status_Id
        {
            get { return _problem_status_id; }
            set { _problem_status_id = value; }
        }

        public int Problem_Category_Id
        {
            get { return _problem_category_id; }
            set { _problem_category_id = value; }
        }

        public DateTime Date_Created
        {
            get { return _date_created; }
            set { _date_created = value; }
        }

        public TxPlanInterventionCollection Interventions
        {
            get { return _interventions; }
            set { _interventions = value; }
        }

        public int Change_Counter
        {
            get { return _change_ctr; }
            set { _change_ctr = value; }
        }

        public bool Deleted
        {
            get { return _deleted; }
            set { _deleted = value; }
        }

        public DateTime Date_Identified
        {
            get { return _date_identified; }
            set { _date_identified = value; }
        }

        public string Notes
        {
            get { return _notes; }
            set { _notes = value; }
        }

        public int Problem_Type_Id
        {
            get { return _problem_type_id; }
            set { _problem_type_id = value; }
        }

        public string Problem_Description
        {
            get { return _problem_description; }
            set { _problem_description = value; }
        }

        public int Tx_Plan_Id
        {
            get { return _tx_plan_id; }
            set { _tx_plan_id = value; }
        }

        public TxPlanGoalCollection Goals
        {
            get { return _goals; }
            set { _goals = value; }
        }

        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        public int Modified_By
        {
            get { return _tx_plan_modified_by; }
            set { _tx_plan_modified_by = value; }
        }

        public DateTime Modified_Date
        {
            get { return _tx_plan_modified_date; }
            set { _tx_plan_modified_date = value; }
        }

        /// <summary>
        /// Creates both child collections so Children can walk them straight away.
        /// </summary>
        public TxPlanProblem()
        {
            this.Interventions = new TxPlanInterventionCollection();
            this.Goals = new TxPlanGoalCollection();

            this.image_index = 0;
        }

        /// <summary>
        /// Reads the source through its properties rather than its fields, which gives the same
        /// values because the accessors are plain. Goals and Interventions are shared by reference
        /// with the source.
        /// </summary>
        public TxPlanProblem(TxPlanProblem toCopy)
        {
            this._id = toCopy.ID;
            this._tx_plan_id = toCopy.Tx_Plan_Id;
            this._problem_description = toCopy.Problem_Description;
            this._problem_type_id = toCopy.Problem_Type_Id;
            this._problem_category_id = toCopy.Problem_Category_Id;
            this._problem_status_id = toCopy.Problem_Status_Id;
            this._problem_severity_rating_id = toCopy.Problem_Severity_Rating_Id;
            this._date_identified = toCopy.Date_Identified;
            this._date_created = toCopy.Date_Created;
            this._notes = toCopy.Notes;
            this._deleted = toCopy.Deleted;
            this._change_ctr = toCopy.Change_Counter;
            this._goals = toCopy.Goals;
            this._interventions = toCopy.Interventions;

            this.Image_Index = toCopy.Image_Index;

        }


        void IEditableObject.BeginEdit()
        {
            if (inTxn == false)
            {
                // Only the first BeginEdit of an edit takes the snapshot.
                _backupData = new TxPlanProblem(this);
                inTxn = true;
            }
        }

        /// <summary>
        /// Copies the snapshot values back through its properties and ends the edit. It does
        /// nothing when no edit is open.
        /// </summary>
        void IEditableObject.CancelEdit()
        {
            if (inTxn == true)
            {
                this._id = _backupData.ID;
                this._tx_plan_id = _backupData.Tx_Plan_Id;
                this._problem_description = _backupData.Problem_Description;
                this._problem_type_id = _backupData.Problem_Type_Id;
                this._problem_category_id = _backupData.Problem_Category_Id;
                this._problem_status_id = _backupData.Problem_Status_Id;
                this._problem_severity_rating_id = _backupData.Problem_Severity_Rating_Id;
                this._date_identified = _backupData.Date_Identified;
                this._date_created = _backupData.Date_Created;
                this._notes = _backupData.Notes;
                this._deleted = _backupData.Deleted;
                this._change_ctr = _backupData.Change_Counter;
                // The collection references restored here are the ones captured at BeginEdit,
                // which are the same instances the problem already holds.
                this._goals = _backupData.Goals;
                this._interventions = _backupData.Interventions;

                inTxn = false;
            }
        }

        void IEditableObject.EndEdit()
        {
            if (inTxn == true)
            {
                // Committing replaces the snapshot with a blank problem and clears the flag.
                _backupData = new TxPlanProblem();
                inTxn = false;
            }
        }

        [JsonIgnore]
        public string Key_ID
        {
            get
            {
                // Uses Tx_Plan_Id where methods and outcomes use their goal id. Example: plan 40,
                // problem type 2, ID 9, not deleted gives "40-1-N-2-9-False", where N is the
                // integer value of nodeProblem.
                return this.Tx_Plan_Id.ToString() + "-" + this.Level.ToString() + "-" + ((int)(CommonEnumerators.TxPlanNodeTypes.nodeProblem)).ToString() + "-" + this.Item_Type_ID.ToString() + "-" + this.ID.ToString() + "-" + this.Deleted.ToString();
            }
        }

        [JsonIgnore]
        public int Level
        {
            // Problems are the shallowest of the three record types at depth 1.
            get { return 1; }
        }

        [JsonIgnore]
        public string Description
        {
            // Prefixes "Problem : "; a null description leaves just the prefix.
            get { return "Problem : " + this.Problem_Description; }
        }
        [JsonIgnore]
        public bool Is_Deleted
        {
            get { return Deleted; }
        }

        [JsonIgnore]
        public int Item_Type_ID
        {
            // Mirrors Problem_Type_Id and fills the fourth part of Key_ID.
            get { return this.Problem_Type_Id; }
        }

        [JsonIgnore]
        public int Image_Index
        {
            // Returns 0 for every problem.
            get { return 0; }
            set { this.image_index = value; }
        }

        /// <summary>
        /// Written by Newtonsoft.Json serialization because it is not marked [JsonIgnore].
        /// </summary>
        public string ItemText
        {
            get { return this.Problem_Description; }
        }
    }

    /// <summary>
    /// Binding list of problems that the tree reads through Members.
    /// </summary>
    public class TxPlanProblemCollection : BindingList<TxPlanProblem>, ITreeNodeCollectionInterface
    {
        private const string CLASS_NAME = "TxPlanProblemCollection";

        public TxPlanProblemCollection() : base() { }

        /// <summary>
        /// The base creates and adds a default problem, and this then gives it new empty
        /// Interventions and Goals collections before AddNew returns it.
        /// </summary>
        protected override object AddNewCore()
        {
            try
            {
                //'---Create a new BO1
                object newObject1 = base.AddNewCore();

                //'---Create a new BO2
                ((TxPlanProblem)newObject1).Interventions = new TxPlanInterventionCollection();
                ((TxPlanProblem)newObject1).Goals = new TxPlanGoalCollection();

                return newObject1;

            }
            catch (Exception)
            {
                throw;
            }
        }

        public ITreeNodeCollection Members
        {
            get
            {
                // A new list of all problems in list order, wrapped as tree nodes, with deleted
                // problems included.
                ITreeNodeCollection lst = new ITreeNodeCollection();

                foreach (TxPlanProblem problem in this)
                {
                    lst.Add(problem);
                }

                return lst;
            }
        }

    }

}
/**********************PROBLEM COLLECTIONS***************************/
