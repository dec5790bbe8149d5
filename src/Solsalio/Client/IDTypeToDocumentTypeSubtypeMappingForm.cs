/*
 * Lets the user map an ID type to a document type and an optional document subtype, and saves that
 * mapping through DocumentManagementServiceWrapper. On load, the ID type combo is bound from a
 * code table, the document type combo is filled from a stored procedure, and every existing
 * mapping is fetched into _mappings. Picking an ID type looks up its mapping in that list and
 * selects the mapped document type. That selection fires the document type handler, which refills
 * the subtype combo and selects the mapped subtype. Save either edits the current mapping or
 * creates a new one, then adds the new one to the list. Event handlers show errors through
 * Error.Show, while helper methods wrap errors in TortaraException and rethrow them to their
 * caller.
 */
using Solsalio.Common;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Shared.DocumentManagement;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Solsalio.Client
{
    public partial class IDTypeToDocumentTypeSubtypeMappingForm : Form
    {
        private const string CLASS_NAME = "IDTypeToDocumentTypeSubtypeMappingForm";
        /// <summary>
        /// Supplies the Server value passed to every combo fill and service call, and the
        /// application's code tables.
        /// </summary>
        private MainForm _mainSdiForm;
        private CodeTable _ctCodeTable;
        /// <summary>
        /// Fetched once by RetrieveData. Both selection handlers search it by IDType with
        /// SingleOrDefault, so two entries with the same IDType raise an exception, which is shown
        /// as an error.
        /// </summary>
        private List<IDTypeToDocTypeSubtypeMapping> _mappings;
        /// <summary>
        /// Mapping for the selected ID type, or null when it has none. Set by both selection
        /// handlers and replaced by the object returned from each save.
        /// </summary>
        private IDTypeToDocTypeSubtypeMapping _currentMapping;

        public IDTypeToDocumentTypeSubtypeMappingForm(MainForm mainForm)
        {
            _mainSdiForm = mainForm;
            // Read before InitializeComponent. A null mainForm throws here, before any control
            // exists.
            _ctCodeTable = _mainSdiForm.appObject.CodeTables;

            InitializeComponent();
        }

        private void IDTypeToDocumentTypeSubtypeMappingForm_Load(object sender, EventArgs e)
        {
            const string METHOD_NAME = "IDTypeToDocumentTypeSubtypeMappingForm_Load";

            try
            {
                // A failure is shown to the user and the form stays open, with whichever combos
                // were filled before the failure.
                LoadListAndCombos();
            }
            catch (TortaraException neEx)
            {
                // Exceptions from this framework get this frame pushed onto their call stack. Any
                // other exception is wrapped, so Error.Show always receives a TortaraException.
                neEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(neEx);
            }
            catch (SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        private void LoadListAndCombos()
        {
            const string METHOD_NAME = "LoadListAndCombos";

            try
            {
                // Binds the ID types from code table 132 into cboIDType, using a new empty
                // CodeTableItemCollection.
                _ctCodeTable.BindComboBox(new CodeTableItemCollection(), cboIDType, 132);

                // Fills document types from document_types_retrieve_p, with description as the
                // display text and id as the value.
                cboDocumentType.FillBoundCombo(_mainSdiForm.Server, "document_types_retrieve_p", "description", "id", false, 1, 0);
                
                // Both selections are cleared before the handlers are attached, so neither handler
                // runs for this reset.
                cboDocumentType.SelectedIndex = -1;
                cboIDType.SelectedIndex = -1;

                // The ID type handler reads _mappings. Nothing changes the selection between this
                // line and RetrieveData, so the handler cannot run before the list is filled.
                cboIDType.SelectedIndexChanged += CboIDType_SelectedIndexChanged;

                RetrieveData();

                // Attached last so the reset above does not trigger a subtype fill. After this,
                // every document type change refills the subtypes, including one made by the ID
                // type handler.
                cboDocumentType.SelectedIndexChanged += CboDocumentType_SelectedIndexChanged;
            }
            catch (TortaraException neEx)
            {
                neEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw neEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        private void CboDocumentType_SelectedIndexChanged(object sender, EventArgs e)
        {
            const string METHOD_NAME = "CboDocumentType_SelectedIndexChanged";

            try
            {
                // The mapping is looked up again because this handler also runs when the user
                // changes the document type directly. Convert.ToInt32 turns a null SelectedValue
                // into 0.
                _currentMapping = _mappings.Where(m => m.IDType == Convert.ToInt32(cboIDType.SelectedValue)).SingleOrDefault();

                // Reloads the subtypes from document_subtypes_retrieve_p, passing the selected
                // document type value as the parameter.
                cboDocumentSubtype.FillBoundCombo(_mainSdiForm.Server, "document_subtypes_retrieve_p", "description", "id", false, true, cboDocumentType.SelectedValue);
                
                // Cleared so a subtype from the previous document type is not left selected.
                cboDocumentSubtype.SelectedIndex = -1;

                if (_currentMapping != null)
                {
                    // A mapping with DocumentSubtypeID 5 selects the item whose value is 5. A null
                    // subtype assigns -1, which selects nothing unless an item has that value.
                    cboDocumentSubtype.SelectedValue = (_currentMapping.DocumentSubtypeID.HasValue ? _currentMapping.DocumentSubtypeID : -1);
                }
            }
            catch (TortaraException neEx)
            {
                neEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(neEx);
            }
            catch (SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        private void RetrieveData()
        {
            const string METHOD_NAME = "RetrieveData";

            try
            {
                // Running the call on the thread pool and blocking on Result keeps the UI thread
                // waiting without resuming on it. Failures surface wrapped in AggregateException,
                // so they reach the general catch, not the TortaraException one.
                _mappings = Task.Run(() => DocumentManagementServiceWrapper.GetIDTypeToDocumentTypeMappings(_mainSdiForm.Server)).Result;
            }
            catch (TortaraException neEx)
            {
                neEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw neEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        private void CboIDType_SelectedIndexChanged(object sender, EventArgs e)
        {
            const string METHOD_NAME = "CboIDType_SelectedIndexChanged";

            try
            {
                // Same lookup as in the document type handler, keyed on the newly selected ID
                // type.
                _currentMapping = _mappings.Where(m => m.IDType == Convert.ToInt32(cboIDType.SelectedValue)).SingleOrDefault();

                if (_currentMapping != null)
                {
                    // Selecting the mapped document type raises the document type handler, which
                    // loads and selects the subtype. The ID type combo is then disabled, so a
                    // mapped ID type cannot be changed on this form.
                    cboDocumentType.SelectedValue = _currentMapping.DocumentTypeID;
                    cboIDType.Enabled = false;
                }
                else
                {
                    // An ID type with no mapping gets blank document type and subtype combos,
                    // ready for a new entry.
                    cboDocumentType.SelectedIndex = -1;
                    cboDocumentSubtype.SelectedIndex = -1;
                    cboIDType.Enabled = true;
                }
            }
            catch (TortaraException neEx)
            {
                neEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(neEx);
            }
            catch (SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            const string METHOD_NAME = "btnClose_Click";

            try
            {
                Close();
            }
            catch (TortaraException neEx)
            {
                neEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(neEx);
            }
            catch (SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            const string METHOD_NAME = "btnSave_Click";

            try
            {
                // Nothing is saved when validation fails, because ValidateDetails has already told
                // the user what is missing.
                if (ValidateDetails())
                {
                    if (_currentMapping != null)
                    {
                        // A negative SelectedIndex means no subtype was chosen, and it is stored
                        // as null.
                        if (Convert.ToInt32(cboDocumentSubtype.SelectedIndex) < 0)
                            _currentMapping.DocumentSubtypeID = null;
                        else
                            _currentMapping.DocumentSubtypeID = Convert.ToInt32(cboDocumentSubtype.SelectedValue);

                        // The fields are written onto the same object held in _mappings, so later
                        // lookups by this ID type see the edited values.
                        _currentMapping.DocumentTypeID = Convert.ToInt32(cboDocumentType.SelectedValue);

                        // Blocks on a thread pool task in the same way as RetrieveData. A service
                        // failure arrives as an AggregateException and is shown through the
                        // general catch.
                        _currentMapping = Task.Run(() => DocumentManagementServiceWrapper.SaveIDTypeToDocumentTypeMapping(_mainSdiForm.Server, _currentMapping)).Result;

                        MessageBox.Show("Mapping has been saved successfully.", "Mapping Saved");
                    }
                    else
                    {
                        // ID 0 marks a new record. The ID type and document type come from the
                        // current combo values.
                        _currentMapping = new IDTypeToDocTypeSubtypeMapping
                        {
                            ID = 0,
                            IDType = Convert.ToInt32(cboIDType.SelectedValue),
                            DocumentTypeID = Convert.ToInt32(cboDocumentType.SelectedValue)
                        };

                        if (Convert.ToInt32(cboDocumentSubtype.SelectedIndex) < 0)
                            _currentMapping.DocumentSubtypeID = null;
                        else
                            _currentMapping.DocumentSubtypeID = Convert.ToInt32(cboDocumentSubtype.SelectedValue);

                        _currentMapping = Task.Run(() => DocumentManagementServiceWrapper.SaveIDTypeToDocumentTypeMapping(_mainSdiForm.Server, _currentMapping)).Result;

                        // Guards against RetrieveData having stored a null list before the new
                        // mapping is appended.
                        if (_mappings == null)
                            _mappings = new List<IDTypeToDocTypeSubtypeMapping>();

                        // Adding the returned mapping means that reselecting this ID type finds
                        // it, and the ID type combo is then locked.
                        _mappings.Add(_currentMapping);

                        MessageBox.Show("Mapping has been saved successfully.", "Mapping Saved");
                    }
                }
            }
            catch (TortaraException neEx)
            {
                neEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(neEx);
            }
            catch (SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Stops at the first missing selection, checking the ID type before the document type, so
        /// the user sees one message per save attempt.
        /// </summary>
        private bool ValidateDetails()
        {
            const string METHOD_NAME = "ValidateDetails";

            try
            {
                // The ID type and document type are checked here. The subtype is optional.
                if(cboIDType.SelectedIndex < 0)
                {
                    MessageBox.Show($"Please select an ID type.", "Required Fields");
                    return false;
                }

                if(cboDocumentType.SelectedIndex < 0)
                {
                    MessageBox.Show($"Please select a document type.", "Required Fields");
                    return false;
                }

                return true;
            }
            catch (TortaraException neEx)
            {
                // Rethrown instead of shown, so btnSave_Click's handlers add their frame and
                // display the error.
                neEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw neEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }
    }
}
