/*
 * Holds one treatment plan's fields and its problem, intervention, case note and review note
 * collections, and presents the plan as the level 0 root of a tree through ITreeNode. Children
 * builds the next tree level on every read from Problems and Interventions plus two header nodes
 * that wrap the notes. The GetAll helpers flatten goals, methods and outcomes reached through the
 * problems. IEditableObject support takes a snapshot through the copy constructor on BeginEdit;
 * CancelEdit copies it back and EndEdit drops it. IsSigned and Image_Index write the same backing
 * field, so whichever setter runs last decides the icon index.
 */
using System;
using System.ComponentModel;
using Tortara.Framework.WebAPI.Counseling;
using Tortara.Framework.WebAPI.Shared;
using Newtonsoft.Json;

namespace Tortara.Framework.WebAPI.Counseling
{
    public class TxPlan : IEditableObject, ITreeNode
    {
        /// <summary>
        /// Snapshot taken by BeginEdit, read back by CancelEdit and replaced by EndEdit; it only
        /// matters while inTxn is true.
        /// </summary>
        private TxPlan _backupData;
        /// <summary>
        /// True between BeginEdit and EndEdit or CancelEdit; it stops a second BeginEdit from
        /// overwriting the first snapshot.
        /// </summary>
        private bool inTxn = false;
        private int _id;
        private int _patient_id;
        private string _plan_description;
        private int _created_by;
        private DateTime _created_date;
        private int _status_id;
        private int _type_id;
        private bool _deleted;
        private bool _template;
        private int _change_ctr;
        private string _frequency_id;
        private string _frequency_days;
        private string _plan_summary;
        private string _user_name;
        private string _full_name;
        private string _status_description;
        /// <summary>
        /// These start null, but both constructors assign new empty collections so Children can
        /// enumerate them.
        /// </summary>
        private Framework.WebAPI.Shared.Counseling.CaseNotes.AdvancedCaseNoteCollection _caseNotes=null;
        private Framework.WebAPI.Shared.Counseling.CaseNotes.AdvancedCaseNoteCollection _reviewNotes=null;

        /// <summary>
        /// Stores the sign state, and the setter also derives the tree icon index from it.
        /// </summary>
        public int IsSigned
        {
            get { return isSigned; }
            set
            {
                isSigned = value;
                // Maps each known state to an icon index. For example IsSigned = 3 gives
                // image_index 5 and -1 gives 1, while any unlisted value such as 7 falls to 0.
                switch (isSigned)
                {
                    case 0:
                        image_index = 2;
                        break;
                    case 1:
                        image_index = 3;     //current version is signed
                        break;
                    case 2: // Permission to amend the txn has been granted and user is amending the txn
                        image_index = 4;
                        break;
                    case 3: // Permission procedure has been invoked and all is fine ...
                        image_index = 5;
                        break;
                    case 4: // Permission procedure has been invoked and all is fine ... approved
                        image_index = 6;
                        break;
                    case 5: // Amending the new version of the file pending (saved but not signed)
                        image_index = 7;
                        break;
                    case -1: // current version is not signed as permission to amend the file has been granted
                        image_index = 1;
                        break;
                    default: // not signed and unsigned
                        image_index = 0;
                        break;
                }

            }
        }

        public int? CounselingTypeID
        {
            get { return _counseling_type_id; }
            set { _counseling_type_id = value; }
        }

        public Framework.WebAPI.Shared.Counseling.CaseNotes.AdvancedCaseNoteCollection CaseNotes
        {
            get { return _caseNotes; }
            set { _caseNotes = value; }
        }

        public Framework.WebAPI.Shared.Counseling.CaseNotes.AdvancedCaseNoteCollection ReviewNotes
        {
            get { return _reviewNotes; }
            set { _reviewNotes = value; }
        }

        public string Status_Description
        {
            get
            {
                return _status_description;
            }
            set
            {
                _status_description = value;
            }
        }

        public string Full_Name
        {
            get
            {
                return _full_name;
            }
            set
            {
                _full_name = value;
            }
        }

        public string User_Name
        {
            get
            {
                return _user_name;
            }
            set
            {
                _user_name = value;
            }
        }
        private const string CLASS_NAME = "TxPlan";

        /// <summary>
        /// These setters replace a collection wholesale, and Children and the GetAll helpers
        /// enumerate these without null checks, so assigning null makes them throw.
        /// </summary>
        public TxPlanProblemCollection Problems { get => _problems; set => _problems = value; }
        public string Plan_Summary { get => _plan_summary; set => _plan_summary = value; }
        public string Frequency_Days { get => _frequency_days; set => _frequency_days = value; }
        public string Frequency_Id { get => _frequency_id; set => _frequency_id = value; }
        public int Change_Counter { get=> _change_ctr; set => _change_ctr = value; }
        public bool Template { get => _template; set => _template = value; }
        public bool Deleted { get => _deleted; set => _deleted = value; }
        public int Type_Id { get => _type_id; set => _type_id = value; }
        public int Status_Id { get => _status_id; set => _status_id = value; }
        public DateTime Created_Date { get => _created_date; set => _created_date = value; }
        public int Created_By { get => _created_by; set => _created_by = value; }
        public string Plan_Description { get => _plan_description; set => _plan_description = value; }
        public int Patient_Id { get => _patient_id; set => _patient_id = value; }
        public int ID { get => _id; set => _id = value; }
        public int Modified_By { get => _modified_by; set => _modified_by = value; }
        public DateTime Modified_Date { get => _modified_date; set => _modified_date = value; }
        public TxPlanInterventionCollection Interventions { get => _interventions; set => _interventions = value; }

        /// <summary>
        /// Creates all four collections empty so the tree and flattening code can enumerate them
        /// straight away.
        /// </summary>
        public TxPlan()
        {
           Interventions = new TxPlanInterventionCollection();
           Problems = new TxPlanProblemCollection();
           CaseNotes = new Framework.WebAPI.Shared.Counseling.CaseNotes.AdvancedCaseNoteCollection();
           ReviewNotes = new Framework.WebAPI.Shared.Counseling.CaseNotes.AdvancedCaseNoteCollection();
           // Only the icon index is reset here. isSigned stays at its default 0, so the icon is 0
           // rather than the 2 that setting IsSigned = 0 would give.
           Image_Index = 0;
        }

        /// <summary>
        /// Used by BeginEdit. It copies scalar fields and the Problems and Interventions references
        /// rather than new lists, so copy and source share those collections. User_Name, Full_Name,
        /// Status_Description, IsSigned and CounselingTypeID are not copied, and the copy gets its
        /// own empty note collections.
        /// </summary>
        public TxPlan(TxPlan toCopy)
        {
            _id = toCopy.ID;
            _patient_id = toCopy.Patient_Id;
            _plan_description = toCopy.Plan_Description;
            _created_by = toCopy.Created_By;
            _created_date = toCopy.Created_Date;
            _status_id = toCopy.Status_Id;
            _type_id = toCopy.Type_Id;
            _deleted = toCopy.Deleted;
            _template = toCopy.Template;
            _change_ctr = toCopy.Change_Counter;
            _frequency_id = toCopy.Frequency_Id;
            _frequency_days = toCopy.Frequency_Days;
            _plan_summary = toCopy.Plan_Summary;
            _problems = toCopy.Problems;
            _interventions = toCopy.Interventions;
            _modified_by = toCopy.Modified_By;
            _modified_date = toCopy.Modified_Date;
            CaseNotes = new Framework.WebAPI.Shared.Counseling.CaseNotes.AdvancedCaseNoteCollection();
            ReviewNotes = new Framework.WebAPI.Shared.Counseling.CaseNotes.AdvancedCaseNoteCollection();
            Image_Index = toCopy.Image_Index;
        }

        /// <summary>
        /// Lists goal IDs in problem order, then goal order. For example goals 4 and 9 under one
        /// problem and 12 under the next give "4,9,12", and a plan with no goals gives "". The loop
        /// leaves a trailing comma, which the TrimEnd call removes.
        /// </summary>
        public string getTxPlanGoalIdList()
        {
            string retVal = "";
            try
            {
                // lets do a problem and child (goals)
                foreach (TxPlanProblem problem in Problems)
                {
                    foreach (TxPlanGoal goal in problem.Goals)
                    {
                        retVal += goal.ID.ToString() + ",";
                    }
                }
                retVal = retVal.TrimEnd(new char[] { ',' });
                return retVal;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Gathers every problem's goals into a new collection in problem order. The collection is
        /// new but the goals are the same instances, so edits made through it change the plan.
        /// </summary>
        public TxPlanGoalCollection GetAllGoalsOnPlan()
        {
            try
            {
                TxPlanGoalCollection retVal = new TxPlanGoalCollection();

                // lets do a problem and child (goals)
                foreach (TxPlanProblem problem in Problems)
                {
                    foreach (TxPlanGoal goal in problem.Goals)
                    {
                        retVal.Add(goal);
                    }
                }

                return retVal;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Walks one level deeper than GetAllGoalsOnPlan: every method of every goal of every
        /// problem, in that nesting order.
        /// </summary>
        public TxPlanMethodCollection GetAllMethodsOnPlan()
        {
            try
            {
                var retVal = new TxPlanMethodCollection();

                // lets do a problem and child (goals) and children (methds)
                foreach (var problem in Problems)
                {
                    foreach (var goal in problem.Goals)
                    {
                        foreach (var method in goal.Methods)
                        {
                            retVal.Add(method);
                        }
                    }
                }

                return retVal;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Same walk as GetAllMethodsOnPlan, but it collects each goal's Outcomes.
        /// </summary>
        public TxPlanOutcomeCollection GetAllOutcomesOnPlan()
        {
            try
            {
                var retVal = new TxPlanOutcomeCollection();

                // lets do a problem and child (goals) and children (outcomes)
                foreach (var problem in Problems)
                {
                    foreach (var goal in problem.Goals)
                    {
                        foreach (var outcome in goal.Outcomes)
                        {
                            retVal.Add(outcome);
                        }
                    }
                }

                return retVal;
            }
            catch (Exception)
            {
                throw;
            }
        }


        #region

        /// <summary>
        /// Only the first call takes a snapshot; repeated BeginEdit calls before EndEdit or
        /// CancelEdit keep the original one.
        /// </summary>
        void IEditableObject.BeginEdit()  
        {  
          if (inTxn == false)  
          {  
            this._backupData = new TxPlan(this);  
            inTxn = true;  
          }  
        }  
      
        /// <summary>
        /// Does nothing unless an edit is open. Problems and Interventions go back to the saved
        /// references, which are the same objects the plan held at BeginEdit, so changes made
        /// inside those collections remain. Modified_By, Modified_Date and the name, status and
        /// sign fields are left as they are.
        /// </summary>
        void IEditableObject.CancelEdit()  
        {  
          if (this.inTxn == true)  
          {  
            this._id = this._backupData.ID;  
            this._patient_id = this._backupData.Patient_Id;  
            this._plan_description = this._backupData.Plan_Description;  
            this._created_by = this._backupData.Created_By;  
            this._created_date = this._backupData.Created_Date;  
            this._status_id = this._backupData.Status_Id;  
            this._type_id = this._backupData.Type_Id;  
            this._deleted = this._backupData.Deleted;  
            this._template = this._backupData.Template;  
            this._change_ctr = this._backupData.Change_Counter;  
            this._frequency_id = this._backupData.Frequency_Id;  
            this._frequency_days = this._backupData.Frequency_Days;  
            this._plan_summary = this._backupData.Plan_Summary;
            this._problems = this._backupData.Problems;  
            this._interventions = this._backupData.Interventions;
            this.inTxn = false;  
          }  
        }  

        /// <summary>
        /// Keeps the current values and replaces the backup with a fresh TxPlan, which builds four
        /// empty collections; it is a no-op when no edit is open.
        /// </summary>
        void IEditableObject.EndEdit()  
        {  
          if (inTxn == true)  
          {  
            this._backupData = new TxPlan();  
            this.inTxn = false;  
          }  
        }  
        #endregion

        #region ITreeNode Members

        /// <summary>
        /// Key format is "0-level-0-type-id-deleted". For example Type_Id 3, ID 42 and not deleted
        /// give "0-0-0-3-42-False", since bool.ToString yields "True" or "False".
        /// </summary>
        [JsonIgnore]
        public string Key_ID
        {
           get { return 0.ToString() + "-" + Level.ToString() + "-" + 0.ToString() + "-" + Item_Type_ID.ToString() + "-" + ID.ToString() + "-" + Deleted.ToString(); }
        }
        [JsonIgnore]
        public int Level
        {
           get { return 0; }
        }
        [JsonIgnore]
        public string Description
        {
           get
           {
               // The first else pairs with the inner if and the second with the outer if.
               // Templates show "Treatment Plan (X)" or "Treatment Plan ( )". Other plans need
               // both description and status, so "Anxiety" and "Open" give "Treatment Plan
               // (Anxiety) [OPEN]", and they fall back to "Treatment Plan ( ) [ ]" if either is
               // null.
               if(Template == true )
                   if(Plan_Description!= null
                   )
                   return "Treatment Plan (" + Plan_Description + ")";
               else
                       return "Treatment Plan ( )";
               else
                       if(Plan_Description != null && Status_Description != null)
                           return "Treatment Plan (" + Plan_Description + ") [" + Status_Description.ToUpper() + "]";
               else
                       return "Treatment Plan ( ) [ ]";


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
           get { return Type_Id; }
        }
        /// <summary>
        /// Rebuilt on every read, with nothing cached, so changes to the collections show up on the
        /// next read. The order is problems, then interventions, then a "Case Notes" header and a
        /// "Review Notes" header; both headers are added even when their note lists are empty.
        /// </summary>
        [JsonIgnore]
        public ITreeNodeCollection Children
        {
            get
            {
                ITreeNodeCollection retVal = new ITreeNodeCollection();

                // Now lets add problems and children
                foreach (TxPlanProblem problem in Problems)
                {
                    retVal.Add(problem);
                }

                foreach (TxPlanIntervention intervention in Interventions)
                {
                    retVal.Add(intervention);
                }

                // The header is built with this plan's ID, and each note becomes the header's
                // child rather than a direct child of the plan.
                NodeHeader nh_case_notes = new NodeHeader(ID, (int)ITreeNode.AccessLevel.Unavailable, (int)ITreeNode.SignLevel.AdviserSign, (int)ITreeNode.PropertyAccessLevel.HasVariableProperties, "Case Notes");
                nh_case_notes.Type_id = (int)ITreeNode.SpecificDataType.CaseNoteSignPage;

                // and its case notes (treatment plan level)
                foreach (Shared.Counseling.CaseNotes.AdvancedCaseNote case_note in CaseNotes)
                {
                    nh_case_notes.Children.Add(case_note);
                }

                retVal.Add(nh_case_notes);

                NodeHeader nh_review_notes = new NodeHeader(ID, (int)ITreeNode.AccessLevel.Unavailable, (int)ITreeNode.SignLevel.AdviserSign, (int)ITreeNode.PropertyAccessLevel.HasVariableProperties, "Review Notes");
                nh_review_notes.Type_id = (int)ITreeNode.SpecificDataType.CaseNoteSignPage;

                // and its review notes (treatment plan level)
                foreach (Shared.Counseling.CaseNotes.AdvancedCaseNote review_note in ReviewNotes)
                {
                    nh_review_notes.Children.Add(review_note);
                }

                retVal.Add(nh_review_notes);

                return retVal;
            }
       }

        /// <summary>
        /// Plain accessor over the same field that the IsSigned setter writes.
        /// </summary>
        [JsonIgnore]
        public int Image_Index
        {
           get { return image_index; }
            set { image_index = value; }
        }
        /// <summary>
        /// Shared by Image_Index and the IsSigned setter.
        /// </summary>
        private int image_index;
        private int isSigned;
        private TxPlanProblemCollection _problems = null;
        
        private TxPlanInterventionCollection _interventions=null;
        private int? _counseling_type_id;
        private int _modified_by;
        private DateTime _modified_date;

        #endregion
    }
}
