using System;
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Shared
{
    /// <summary>
    /// Describes one control on a form, tied to its form by ParentFormID.
    /// </summary>
    public class FormElement
    {
        #region Member Variables

        private int _id;
        private string _description;
        private Int32 _parentFormID;
        private string _controlName;
        private CommonEnumerators.UpsellItemStatus _itemStatus;
        private string _associatedLabel;
        private string _toolTip;

        #endregion Member Variables

        public int ID
        {
            get { return this._id; }
            set { this._id = value; }
        }

        public string Description
        {
            get { return this._description; }
            set { this._description = value; }
        }

        /// <summary>
        /// Get or Set the Parent Form ID
        /// </summary>
        public Int32 ParentFormID
        {
            get { return this._parentFormID; }
            set { this._parentFormID = value; }
        }

        /// <summary>
        /// Get or Set the Control name
        /// </summary>
        public string ControlName
        {
            get { return this._controlName; }
            set { this._controlName = value; }
        }

        /// <summary>
        /// Gets / Sets the Items Status
        /// </summary>
        public CommonEnumerators.UpsellItemStatus ItemStatus
        {
            get { return this._itemStatus; }
            set { this._itemStatus = value; }
        }

        /// <summary>
        /// Gets or Sets the associated label
        /// </summary>
        public string AssociatedLabel
        {
            get { return this._associatedLabel; }
            set { this._associatedLabel = value; }
        }

        /// <summary>
        /// Gets or sets the ToolTip form Element
        /// </summary>
        public string ToolTip
        {
            get { return this._toolTip; }
            set { this._toolTip = value; }
        }
    }

    public class FormElementCollection : List<FormElement>
    {
        private const string CLASS_NAME = "FormElementCollection";

        public FormElementCollection() : base() { }

        #region Public Methods

        /// <summary>
        /// Pass In The Parent Form ID And Get back a collection of the Labels And Controls
        /// </summary>
        /// <param name="parentFormID">The ParentFormID of the Element you want to retrieve</param>
        /// <returns>Returns the Collection Of Elements</returns>
        public FormElementCollection getFormElementsByParent(int parentFormID)
        {
            try
            {
                //Check the parent-child hierarchy using the parentFormID
                FormElementCollection result = new FormElementCollection();

                foreach (FormElement elem in this)
                {
                    if (elem.ParentFormID == parentFormID)
                    {
                        result.Add(elem);
                    }
                }

                return result;

            }
            catch (Exception)
            {
                throw;
            }

        }
        #endregion Public Methods
    }
}
