/*
 * Keeps an in-memory table of default printers per site, workstation and printer type, loaded from
 * the printers_retrieve_p procedure or supplied by the caller, and answers which printer to use.
 * Both loading paths end in SetPrimaryKeys, which Rows.Find needs for the three-part lookups in
 * GetDefaultPrinter and SetDefaultPrinter. Lookups fall back from the workstation's row to the
 * site's DEFAULT_FOR_CLINIC row and then to the local machine's default printer. The overloads
 * without site and workstation take them from the App object, so they need the App constructor.
 * Errors are reported as TortaraException with this class and method added to its call stack.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using Tortara.Framework.ExceptionManagement;
using Microsoft.Data.SqlClient;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;

namespace Tortara.Framework.Common.Forms
{
    public class Printers
    {
        #region CLASS_NAME

        private string CLASS_NAME = "Printers";

        #endregion

        #region private vars

        private App _app;	// global application object
        /// <summary>
        /// Null until LoadPrinters or RefreshPrinters runs, so the parameterless constructor must
        /// be followed by one of them before any lookup.
        /// </summary>
        private DataSet dataSet;

        #endregion

        #region constructors

        public Printers()
        {
        }

        /// <summary>
        /// Loads the printer table immediately, so a failed remote call surfaces from the
        /// constructor.
        /// </summary>
        public Printers(App app)
        {
            _app = app;
            this.LoadPrinters();
        }

        #endregion

        #region private methods

        private void SetPrimaryKeys()
        {
            //			
            // set primary key
            //
            string ex_method = "SetPrimaryKeys";
            try
            {
                // The key column order set below is the order of values that Rows.Find expects:
                // site, workstation, printer type.
                DataColumn[] pk = new DataColumn[3];

                // FIRST - remove constraints. if we don't, the 'set' will fail
                // if the 'old' constraint is still there.
                if (dataSet.Tables[0].Constraints.Count > 0)
                    dataSet.Tables[0].Constraints.Remove("IdPrimaryKey");

                // Each name must exist in table 0; adding the constraint also fails if two rows
                // share the same three values, and that error is wrapped as TortaraException.
                pk[0] = dataSet.Tables[0].Columns["site_id"];
                pk[1] = dataSet.Tables[0].Columns["workstation_id"];
                pk[2] = dataSet.Tables[0].Columns["printer_type_id"];
                dataSet.Tables[0].Constraints.Add("IdPrimaryKey", pk, true);
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, ex_method);
                throw ex;
            }
            catch (SqlException dx)
            {
                throw new TortaraException("", CLASS_NAME, ex_method, dx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, ex_method, ex);
            }
        }

        #endregion

        #region Public methods

        public void LoadPrinters()
        {
            string ex_method = "LoadPrinters()";

            try
            {
                // Blocks the calling thread until the remote call finishes; a failure arrives as
                // AggregateException, so it is wrapped by the general catch rather than the
                // SqlException one.
                this.dataSet = Task<DataSet>.Run(() => RemoteDataAccessServiceWrapper.GetData("printers_retrieve_p", false)).Result;
                SetPrimaryKeys();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, ex_method);
                throw ex;
            }
            catch (SqlException dx)
            {
                throw new TortaraException("", CLASS_NAME, ex_method, dx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, ex_method, ex);
            }
        }

        public string GetDefaultPrinter(int printerType)
        {
            string ex_method = "GetDefaultPrinter";

            try
            {
                // Site and workstation come from the App passed to the constructor; after the
                // parameterless constructor _app is null, the call throws and the error is wrapped
                // as TortaraException.
                return this.GetDefaultPrinter(this._app.SiteID, this._app.MachineName, printerType);
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, ex_method);
                throw ex;
            }
            catch (SqlException dx)
            {
                throw new TortaraException("", CLASS_NAME, ex_method, dx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, ex_method, ex);
            }
        }

        public string GetDefaultPrinter(int siteId, string workstation, int printerType)
        {
            string ex_method = "GetDefaultPrinter";

            try
            {
                // Values go in the primary key's column order set by SetPrimaryKeys.
                object[] search = new object[3];
                search[0] = siteId;
                search[1] = workstation;
                search[2] = printerType;

                DataRow dr = this.dataSet.Tables[0].Rows.Find(search);
                if (dr != null)
                {
                    return dr["default_printer_name"].ToString();
                }
                else
                {
                    // No row for this workstation, so the same site and type are retried with the
                    // DEFAULT_FOR_CLINIC workstation entry.
                    search[1] = "DEFAULT_FOR_CLINIC";
                    dr = this.dataSet.Tables[0].Rows.Find(search);
                    if (dr != null)
                    {
                        return dr["default_printer_name"].ToString();
                    }
                    else
                    {
                        string localDefault = "";

                        // Last fallback: a new PrintDocument reports the local default printer's
                        // name, and when none is configured the result is an empty string.
                        System.Drawing.Printing.PrintDocument pd = new System.Drawing.Printing.PrintDocument();
                        localDefault = pd.PrinterSettings.PrinterName;

                        if (localDefault.Length > 0)
                            return localDefault.ToString();
                        else
                            return "";
                    }
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, ex_method);
                throw ex;
            }
            catch (SqlException dx)
            {
                throw new TortaraException("", CLASS_NAME, ex_method, dx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, ex_method, ex);
            }
        }

        public bool SetDefaultPrinter(int printerType, string PrinterName)
        {
            string ex_method = "SetDefaultPrinter";

            try
            {
                return this.SetDefaultPrinter(this._app.SiteID, this._app.MachineName, printerType, PrinterName);
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, ex_method);
                throw ex;
            }
            catch (SqlException dx)
            {
                throw new TortaraException("", CLASS_NAME, ex_method, dx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, ex_method, ex);
            }
        }

        public bool SetDefaultPrinter(int siteId, string workstation, int printerType, string printerName)
        {
            string ex_method = "SetDefaultPrinter";

            try
            {
                object[] search = new object[3];
                search[0] = siteId;
                search[1] = workstation;
                search[2] = printerType;

                // Only an existing row for the exact site, workstation and type is updated; there
                // is no DEFAULT_FOR_CLINIC fallback and no row is added, so a missing entry
                // returns false.
                DataRow dr = this.dataSet.Tables[0].Rows.Find(search);
                if (dr != null)
                {
                    dr["default_printer_name"] = printerName;
                    // AcceptChanges marks the edited row Unchanged, so the new name lives only in
                    // this cached DataSet with no pending change recorded.
                    dataSet.AcceptChanges();
                }
                else
                {
                    return false;
                }

                return true;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, ex_method);
                throw ex;
            }
            catch (SqlException dx)
            {
                throw new TortaraException("", CLASS_NAME, ex_method, dx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, ex_method, ex);
            }
        }

        public void RefreshPrinters(DataSet dsPrinters)
        {
            string ex_method = "RefreshPrinters";

            try
            {
                // The supplied DataSet replaces the cache and must have site_id, workstation_id
                // and printer_type_id in its first table; it is keyed in place, so the caller's
                // DataSet itself gains the IdPrimaryKey constraint.
                this.dataSet = dsPrinters;
                SetPrimaryKeys();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, ex_method);
                throw ex;
            }
            catch (SqlException dx)
            {
                throw new TortaraException("", CLASS_NAME, ex_method, dx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, ex_method, ex);
            }
        }
        #endregion
    }
}
