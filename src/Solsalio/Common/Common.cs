/*
 * Static helpers shared across the Solsalio client. Most of them call a stored procedure through
 * RemoteDataAccessServiceWrapper, run that call on a pool thread with Task.Run and block on
 * .Result, then read a row, a cell or an output parameter, and many turn missing data into 0, an
 * empty string or a placeholder text. The rest work locally: a C-style byte escaping pair, thread
 * pauses, an annual date, a site ID list, a bitmap-to-icon conversion and a signature pad lookup.
 * No method keeps state between calls; the shared state is the class name and the color and
 * message fields. Every method uses the same error path: a TortaraException gets this class and
 * the procedure name pushed onto its CallStack and is rethrown, and any other exception is wrapped
 * in a new TortaraException with an empty message and the same names.
 */
using System;
using System.IO;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using Tortara.Framework.Common;
using System.Globalization;
using Microsoft.Data.SqlClient;
using System.Threading.Tasks;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Core.ClientSettings;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.Remote.Shared.Enumerators;
using Tortara.Framework.Remote.Shared;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.DigitalSigning;
using System.Configuration;


namespace Solsalio.Common
{
    /// <summary>
    /// Holds only static members, and no method depends on another having run first, so each helper
    /// can be called on its own without an instance.
    /// </summary>
    public class Common
    {
        #region Public Methods

        /// <summary>
        /// Pushed onto exception call stacks and passed to every wrapped TortaraException, so
        /// errors from these helpers name this class as their source.
        /// </summary>
        private static string CLASS_NAME = "Common";

        // Messages the pump drivers raise their save errors with.
        public const string ERROR_SAVING = "An error occurred while saving.";
        public const string ERROR_DATABASE_UPDATE = "An error occurred while updating the database.";

        #region RecordStatus - Row Colors

        /// <summary>
        /// Opaque row status colors: Color.FromArgb with three arguments sets alpha to 255. These
        /// are static fields, so a value assigned to one is seen by every caller for the rest of
        /// the process.
        /// </summary>
        public static System.Drawing.Color RowStatusGreen = Color.FromArgb(0, 215, 56);
        public static System.Drawing.Color RowStatusRed = Color.FromArgb(255, 45, 45);
        public static System.Drawing.Color RowStatusYellow = Color.FromArgb(255, 150, 25);
        public static System.Drawing.Color RowStatusBlue = Color.FromArgb(2, 116, 249);

        /// <summary>
        /// Scans the flags in collection order and returns true at the first one whose Severity
        /// equals 5; later flags are not looked at. An empty collection gives false, and a null
        /// collection makes the foreach throw, which comes back as a TortaraException.
        /// </summary>
        public static bool HasStopCheckInFlag(Tortara.Framework.WebAPI.Shared.FlagMessageCollection flags) {
            string psProcedure = "CheckForStopCheckInFlag";

            try
            {
                foreach (FlagMessage flag in flags)
                {
                    if (flag.Severity == 5)
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (TortaraException NTLEx)
            {
                // An exception that is already a TortaraException is not wrapped again; only this
                // procedure is added to its call stack, so nested helper calls build a trail of
                // class and procedure names.
                NTLEx.CallStack.Push(CLASS_NAME, psProcedure);
                throw NTLEx;
            }
            catch (SqlException SQLExc)
            {
                // SqlException and any other exception become the inner exception of a new
                // TortaraException; the message stays empty, so the details are found in the inner
                // exception.
                throw new TortaraException(string.Empty, CLASS_NAME, psProcedure, SQLExc);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, psProcedure, ex);
            }
        }//HasStopCheckInFlag

        #endregion

        /// <summary>
        /// Gets the patient's phase id from the dose_information_lookup_patient_phase_id_p SP.
        /// </summary>
        /// <param name="server">Database Server</param>
        /// <param name="patient_id">Patient Id</param>
        /// <returns>
        /// The phase id, or 0 when none is found
        /// </returns>

        public static int GetPatientPhaseFromID(string server,int patient_id)
        {
            string psProcedure = "GetPatientPhaseFromID";
            // Stays 0 when the procedure returns no rows, which is the value callers get for a
            // patient without a phase.
            int returnvalue = 0;
            try
            {
                // Task.Run runs the wrapper call on a pool thread and .Result blocks until it
                // ends. A failure inside the task arrives as an AggregateException, so it reaches
                // the general catch and is wrapped, even when the inner error is itself a
                // TortaraException.
                using (DataSet ds = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("dose_information_lookup_patient_phase_id_p", false, patient_id)).Result)
                {
                    // Only the first cell of the first row is read. With no rows the method
                    // returns 0; a DBNull cell makes Convert.ToInt32 throw, which is wrapped.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        returnvalue = Convert.ToInt32(ds.Tables[0].Rows[0][0]);
                    }
                }
                return returnvalue;
            }
            catch (TortaraException NTLEx)
            {
                NTLEx.CallStack.Push(CLASS_NAME, psProcedure);
                throw NTLEx;
            }
            catch (SqlException SQLExc)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, psProcedure, SQLExc);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, psProcedure, ex);
            }
        }

        /// <summary>
        /// Sends the image type as its int value, the client or user id and the signature flag
        /// positionally, then builds one Image per returned row, in the order the procedure returns
        /// the rows. With no rows the list is empty. The Images are disposable and belong to the
        /// caller once returned.
        /// </summary>
        public static List<Image> LoadPreviousSignatureImages(string server, ImageTypes imageType, int client_or_user_id, bool isClientSignature)
        {
            string psProcedure = "LoadPreviousSignatureImages";
            try
            {
                List<Image> SIGNATURE_IMAGES = new List<Image>();
                DataSet ids = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("common_retrieve_top_3_recent_signature_images_p", false,
                                                                                    (int)imageType, client_or_user_id, isClientSignature)).Result;

                // Column 1 of each row must hold the image bytes; a DBNull there fails the byte[]
                // cast, and bytes that are not a valid image make Image.FromStream throw, both
                // ending as a TortaraException.
                foreach (DataRow dr in ids.Tables[0].Rows)
                {
                    // The Image is created from this stream, which stays open, because the image
                    // reads its data from it again later.
                    MemoryStream ims = new MemoryStream((byte[])dr[1]);
                    //get the previous signature into an 'Image' type
                    Image img = Image.FromStream(ims);

                    SIGNATURE_IMAGES.Add(img);
                }
                return SIGNATURE_IMAGES;
            }
            catch (TortaraException NTLEx)
            {
                NTLEx.CallStack.Push(CLASS_NAME, psProcedure);
                throw NTLEx;
            }
            catch (SqlException SQLExc)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, psProcedure, SQLExc);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, psProcedure, ex);
            }

        }//LoadPreviousSignatureImages

        /// <summary>
        /// Joins the site IDs with commas in collection order and then trims the trailing comma.
        /// Example: sites with IDs 3, 7 and 12 build "3,7,12," and return "3,7,12"; an empty
        /// collection returns an empty string.
        /// </summary>
        public static string GetDelimetedCurrentSites(SiteCollection sites) {
            string psProcedure = "";

            try
            {
                string sitedelimlist = "";
                foreach (Site s in sites)
                {
                    // Each pass builds a new string, so the cost grows with the square of the site
                    // count; a long list would need a StringBuilder or string.Join.
                    sitedelimlist += s.ID.ToString() + ",";
                }

                return sitedelimlist.TrimEnd(',');
            }
            catch (TortaraException NTLEx)
            {
                NTLEx.CallStack.Push(CLASS_NAME, psProcedure);
                throw NTLEx;
            }
            catch (SqlException SQLExc)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, psProcedure, SQLExc);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, psProcedure, ex);
            }
        }//GetDelimetedCurrentSites

        /// <summary>
        /// This method gets the titrate operator (Administrator) from the ord_get_titrate_operator_p
        /// SP for a given titrate schedule type.
        /// </summary>
        /// <param name="remoteServer">machine on which the server resides</param>
        /// <param name="piTitrateScheduleType">Titrate schedule type - combo drop on Dose Schedule for Titrate schedules</param>
        /// <returns>The titrate operator</returns>
        public static int GetTitrateOperator(string remoteServer, int piTitrateScheduleType)
        {
            string psProcedure = "GetTitrateOperator";

            try
            {
                // The trailing 0 fills the output parameter slot, and the result is read back by
                // its name @titrate_operator. A DBNull output makes Convert.ToInt32 throw, so
                // unlike GetPatientPhaseFromID there is no default of 0 here.
                return Convert.ToInt32(Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues("ord_get_titrate_operator_p",
                                                                                piTitrateScheduleType, 0)).Result["@titrate_operator"].Value);
            }
            catch (TortaraException NTLEx)
            {
                NTLEx.CallStack.Push(CLASS_NAME, psProcedure);
                throw NTLEx;
            }
            catch (SqlException SQLExc)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, psProcedure, SQLExc);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, psProcedure, ex);
            }
        }//GetTitrateOperator


        public static bool NightlyProcessesFailed(string remoteServer)
        {
            string psProcedure = "NightlyProcessesFailed";

            try
            {
                // Reads the first cell of the first result row as a count; any value above 0 means
                // at least one nightly failure. With no rows, Rows[0] throws and the caller gets a
                // TortaraException instead of false.
                int liNightlyFails = Convert.ToInt32(Task.Run(() => RemoteDataAccessServiceWrapper.GetData("nightly_processes_failed_check_p", false)).Result.Tables[0].Rows[0][0]);
                if (liNightlyFails > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (TortaraException NTLEx)
            {
                NTLEx.CallStack.Push(CLASS_NAME, psProcedure);
                throw NTLEx;
            }
            catch (SqlException SQLExc)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, psProcedure, SQLExc);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, psProcedure, ex);
            }

        }//NightlyProcessesFailed

        /// <summary>
        /// C style encoding of a byte array.
        /// </summary>
        public static string CEncode(byte[] array)
        {
            string psProcedure = "CEncode";
            
            try
            {
                // Each byte becomes one to four characters: bytes 0x20 to 0x7F other than the
                // backslash stay as they are, the seven control bytes with C escapes get those,
                // and every other byte becomes \x with two upper-case hex digits. Example: bytes
                // 0x41 0x0A 0x5C 0xFF give the text A\n\\\xFF. CDecode turns any text made here
                // back into the same bytes; a null array makes the foreach throw, which is
                // wrapped.
                StringWriter writer = new StringWriter();
                foreach (byte b in array)
                {
                    // A backslash is written as \\, which CDecode reads back as one backslash;
                    // the other bytes 0x20 to 0x7F are written as plain characters.
                    if (b == 0x5c)
                        writer.Write(@"\\");
                    else if (b >= 0x20 && b <= 0x7f)
                        writer.Write((char)b);
                    else
                    {
                        switch (b)
                        {
                            case 0x07:
                                writer.Write(@"\a");
                                break;
                            case 0x08:
                                writer.Write(@"\b");
                                break;
                            case 0x09:
                                writer.Write(@"\t");
                                break;
                            case 0x0d:
                                writer.Write(@"\r");
                                break;
                            case 0x0b:
                                writer.Write(@"\v");
                                break;
                            case 0x0c:
                                writer.Write(@"\f");
                                break;
                            case 0x0a:
                                writer.Write(@"\n");
                                break;
                            default:
                                // X2 pads to two digits, so byte 0x01 becomes \x01 and byte 0x80
                                // becomes \x80; CDecode reads exactly two characters after \x, so
                                // the padding is needed for the round trip.
                                writer.Write($@"\x{b:X2}");
                                break;
                        }
                    }
                }
                return writer.ToString();
            }
            catch (TortaraException NTLEx)
            {
                NTLEx.CallStack.Push(CLASS_NAME, psProcedure);
                throw NTLEx;
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, psProcedure, ex);
            }
        }

        /// <summary>
        /// C style decoding of a byte array.
        /// </summary>
        public static byte[] CDecode(string text)
        {
            string psProcedure = "CDecode";

            try
            {
                // Reads one character at a time until Read returns -1. A character other than a
                // backslash is written as one byte, and a backslash takes the next character as an
                // escape code. The stream's capacity starts at the text length, which the output
                // never exceeds, because each byte comes from at least one character.
                StringReader reader = new StringReader(text);
                MemoryStream stream = new MemoryStream(text.Length);
                bool wasEOF = false;
                while (!wasEOF)
                {
                    int c = reader.Read();
                    if (c == -1)
                        wasEOF = true;
                    else if (c == '\\')
                    {
                        // A code not in the list writes the code itself, so \\ gives one backslash
                        // and \q gives q. A backslash at the very end reads -1, writes nothing,
                        // and the next Read ends the loop.
                        c = reader.Read();
                        switch (c)
                        {
                            case -1:
                                break;
                            case 'a':
                                stream.WriteByte(0x07);
                                break;
                            case 'b':
                                stream.WriteByte(0x08);
                                break;
                            case 't':
                                stream.WriteByte(0x09);
                                break;
                            case 'r':
                                stream.WriteByte(0x0d);
                                break;
                            case 'v':
                                stream.WriteByte(0x0b);
                                break;
                            case 'f':
                                stream.WriteByte(0x0c);
                                break;
                            case 'n':
                                stream.WriteByte(0x0a);
                                break;
                            case 'x':
                                {
                                    // An \x cut short by the end of the text sets wasEOF and
                                    // writes nothing, so a trailing "\x" or "\x4" is dropped from
                                    // the output.
                                    c = reader.Read();
                                    if (c == -1)
                                    {
                                        wasEOF = true;
                                        break;
                                    }
                                    int c2 = reader.Read();
                                    if (c2 == -1)
                                    {
                                        wasEOF = true;
                                        break;
                                    }
                                    // Non-hex characters after \x make int.Parse throw, which
                                    // surfaces as a TortaraException. Example: "\x1B" yields
                                    // byte 27.
                                    stream.WriteByte((byte)int.Parse($"{(char)c}{(char)c2}",
                                        System.Globalization.NumberStyles.HexNumber));
                                }
                                break;
                            default:
                                stream.WriteByte((byte)c);
                                break;
                        }
                    }
                    else
                        stream.WriteByte((byte)c);
                }
                return stream.ToArray();
            }
            catch (TortaraException NTLEx)
            {
                NTLEx.CallStack.Push(CLASS_NAME, psProcedure);
                throw NTLEx;
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, psProcedure, ex);
            }
        }
        //CDecode

        /// <summary>
        /// Pauses the current thread for a certain amount of milliseconds.
        /// </summary>
        /// <param name="piMilliSeconds">amount of milliseconds</param>
        public static void PauseMilliSeconds(long piMilliSeconds)
        {
            string psProcedure = "PauseMilliSeconds";
            try
            {
                // Convert.ToInt32 throws OverflowException above int.MaxValue, which is wrapped. A
                // value of -1 is Timeout.Infinite and sleeps without end; other negative values
                // make Thread.Sleep throw ArgumentOutOfRangeException.
                System.Threading.Thread.Sleep(Convert.ToInt32(piMilliSeconds));
            }
            catch (TortaraException NTLEx)
            {
                NTLEx.CallStack.Push(CLASS_NAME, psProcedure);
                throw NTLEx;
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, psProcedure, ex);
            }

        }

        /// <summary>
        /// This call pauses the current thread.
        /// </summary>
        /// <param name="lDelay">delay value; the thread sleeps for lDelay / 100 milliseconds</param>
        public static void Delay(long lDelay)
        {
            string psProcedure = "Delay";
            try
            {
                // The division truncates: 5000 gives a 50 ms sleep, and 99 gives 0, which only
                // gives up the rest of the current time slice. Values from -199 to -100 come out
                // as -1, which Thread.Sleep treats as an endless wait; other negative results
                // throw and are wrapped.
                System.Threading.Thread.Sleep((int)(lDelay / 100));
            }
            catch (TortaraException NTLEx)
            {
                NTLEx.CallStack.Push(CLASS_NAME, psProcedure);
                throw NTLEx;
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, psProcedure, ex);
            }

        }

        /// <summary>
        /// Moves the reference day and month into the current year, and into the next year if that
        /// date has already passed. The reference year and time of day are not used.
        /// </summary>
        public static DateTime CalculateNextAnnualDate(DateTime referenceDate)
        {
            string psProcedure = "CalculateNextAnnualDate";
            try
            {
                int liDay;
                int liMonth;
                int liYear;
                DateTime ldDate;
                DateTime ldDateNow;
                //get the day
                liDay = referenceDate.Day;
                //get the month
                liMonth = referenceDate.Month;
                //Get the year for today's date
                liYear = DateTime.Now.Year;
                //test for February 29 -- can't have that cause not all years are leap years
                if ((liDay == 29) && (liMonth == 2))
                {
                    liDay = 28;
                }
                ldDate = new DateTime(liYear, liMonth, liDay);
                // Today's date at midnight is made by formatting DateTime.Now as a short date
                // string and parsing it back with the current culture, so the comparison ignores
                // the time of day.
                ldDateNow = Convert.ToDateTime(System.DateTime.Now.ToShortDateString());
                // The comparison is strict, so a date equal to today is returned as today.
                // Example: month 2 day 29, run in month 7, becomes day 28 of month 2 this year;
                // that is past, so day 28 of month 2 next year is returned, even when next year is
                // a leap year.
                if (ldDate < ldDateNow)
                {
                    //if our date for 'this year' is in the past, we need next year's date
                    ldDate = ldDate.AddYears(1);
                }
                return ldDate;
            }
            catch (TortaraException NTLEx)
            {
                NTLEx.CallStack.Push(CLASS_NAME, psProcedure);
                throw NTLEx;
            }
            catch (SqlException SQLExc)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, psProcedure, SQLExc);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, psProcedure, ex);
            }

        }

        /// <summary>
        /// Calls the absent_patients_retrieve_p sp and returns
        /// the number of rows it yields for the patient.
        /// </summary>
        /// <param name="remoteServer">The Client's remote server Location</param>
        /// <param name="plPatientId">Actual Patient ID - Server Side</param>
        /// <returns>returns an int value for number of days.</returns>
        public static int NumberAbsentDays(string remoteServer, long plPatientId)
        {
            string psProcedure = "NumberAbsentDays";
            try
            {
                ArrayList arrayParameters = new ArrayList();
                // The long id is sent as a 4-byte Int input parameter. The result is the number of
                // rows the procedure returns, not a value read from them, so no rows gives 0.
                arrayParameters.Add(CommonMethods.CreateParamObject("@patient_id", SqlDbType.Int, 4, ParameterDirection.Input, plPatientId));
                return Task.Run(() => RemoteDataAccessServiceWrapper.GetData("absent_patients_retrieve_p", false, arrayParameters)).Result.Tables[0].Rows.Count;

            }
            catch (TortaraException NTLEx)
            {
                NTLEx.CallStack.Push(CLASS_NAME, psProcedure);
                throw NTLEx;
            }
            catch (SqlException SQLExc)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, psProcedure, SQLExc);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, psProcedure, ex);
            }

        }


        /// <summary>
        /// Calls the patient_get_next_physical_date_p sp and returns
        /// the next physcial scheduled date.
        /// </summary>
        /// <param name="remoteServer">The Client's remote server Location</param>
        /// <param name="plPatientId">Actual Patient ID - Server Side</param>
        /// <returns>returns a formatted scheduled date.</returns>
        public static string NextPhysicalDate(string remoteServer, long plPatientId)
        {
            // Reads the @intake_date output parameter and returns it through ToString, so the text
            // follows the value's type and the current culture; a DBNull output gives an empty
            // string, since DBNull.ToString returns one.
            string psProcedure = "NextPhysicalDate";
            try
            {
                //remote data access call
                return Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues("patient_get_next_physical_date_p", plPatientId, null)).Result["@intake_date"].Value.ToString();

            }
            catch (TortaraException NTLEx)
            {
                NTLEx.CallStack.Push(CLASS_NAME, psProcedure);
                throw NTLEx;
            }
            catch (SqlException SQLExc)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, psProcedure, SQLExc);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, psProcedure, ex);
            }

        }

        /// <summary>
        /// Retrieves the Display ID From the Actual ID.
        /// </summary>
        /// <param name="remoteServer">The Client's remote server Location</param>
        /// <param name="plClientId">Actual Client ID - Server Side</param>
        /// <returns>returns the Client ID which is the Display ID</returns>
        public static string GetClientDisplayId(string remoteServer, long plClientId)
        {
            string psProcedure = "GetClientDisplayId";
            try
            {
                // The output collection is read by position: index 1 holds the output that follows
                // the id passed in. A null Value returns the empty string here, and a DBNull Value
                // also ends up empty, since DBNull.ToString returns an empty string.
                NetSqlParameterCollection collection = Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues("common_retrieve_client_display_id_p", plClientId, String.Empty)).Result;
                if (collection[1].Value != null)
                {
                    return collection[1].Value.ToString();
                }
                else
                {
                    return string.Empty;
                }

            }
            catch (TortaraException NTLEx)
            {
                NTLEx.CallStack.Push(CLASS_NAME, psProcedure);
                throw NTLEx;
            }
            catch (SqlException SQLExc)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, psProcedure, SQLExc);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, psProcedure, ex);
            }

        }

        /// <summary>
        /// Retrieves User ID from the LoginName
        /// </summary>
        /// <param name="remoteServer">The Client's remote server Location</param>
        /// <param name="psUserId">User login name</param>
        /// <returns>returns the User ID as long</returns>
        public static long GetUserIdActual(string remoteServer, string psUserId)
        {
            string psProcedure = "GetUserIdActual";
            try
            {
                // Index 1 is the output that follows the login name. A DBNull there returns 0;
                // otherwise its text is parsed as a long, and text that is not a number makes
                // long.Parse throw.
                NetSqlParameterCollection collection = Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues("common_retrieve_user_id_actual_p",
                                                                                       psUserId, 0)).Result;
                if (collection[1].Value != DBNull.Value)
                {
                    return long.Parse(collection[1].Value.ToString());
                }
                else
                {
                    return 0;
                }
            }
            catch (TortaraException NTLEx)
            {
                NTLEx.CallStack.Push(CLASS_NAME, psProcedure);
                throw NTLEx;
            }
            catch (SqlException SQLExc)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, psProcedure, SQLExc);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, psProcedure, ex);
            }
        }

        /// <summary>
        /// Retrieves the Actual ID From the Client Display Id.
        /// </summary>
        /// <param name="remoteServer">The Client's remote server Location</param>
        /// <param name="psClientId">Client Display Id.</param>
        /// <returns>returns the Actual ID as Long Integer</returns>
        public static long GetClientIdActual(string remoteServer, string psClientId)
        {
            string psProcedure = "GetClientIdActual";
            try
            {
                // Passes true for pbIncludeInactive, so inactive clients are matched too. A
                // TortaraException from the inner call already carries GetActiveClientIdActual on
                // its call stack, and this catch adds GetClientIdActual after it.
                return GetActiveClientIdActual(remoteServer, psClientId, true);

            }
            catch (TortaraException NTLEx)
            {
                NTLEx.CallStack.Push(CLASS_NAME, psProcedure);
                throw NTLEx;
            }
            catch (SqlException SQLExc)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, psProcedure, SQLExc);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, psProcedure, ex);
            }
        }

        /// <summary>
        /// Retrieves the Actual ID From the Client Display Id.
        /// </summary>
        /// <param name="remoteServer">The Client's remote server Location</param>
        /// <param name="psClientId">Client Display Id.</param>
        /// <param name="pbIncludeInactive">Bool: True = Include both active & inactive Clients</param>
        /// <returns>returns the Active ID as Long Integer</returns>
        public static long GetActiveClientIdActual(string remoteServer, string psClientId, bool pbIncludeInactive)
        {
            string psProcedure = "GetActiveClientIdActual";
            try
            {
                // The arguments go in the order display id, include-inactive flag, output slot, so
                // the output is read at index 2. A DBNull there returns 0; otherwise the text is
                // parsed as a long.
                NetSqlParameterCollection collection = Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues("common_retrieve_client_id_actual_p",
                                                                                       psClientId, pbIncludeInactive, 0)).Result;
                if (collection[2].Value != DBNull.Value)
                {
                    return long.Parse(collection[2].Value.ToString());
                }
                else
                {
                    return 0;
                }
            }
            catch (TortaraException NTLEx)
            {
                NTLEx.CallStack.Push(CLASS_NAME, psProcedure);
                throw NTLEx;
            }
            catch (SqlException SQLExc)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, psProcedure, SQLExc);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, psProcedure, ex);
            }
        }


        /// <summary>
        /// Retrieves the Client Name From the Client Display Id.
        /// </summary>
        /// <param name="remoteServer">The Client's remote server Location</param>
        /// <param name="psClientId">Client display ID.</param>
        /// <returns>Client Name</returns>
        public static string GetNameFromClientDisplayId(string remoteServer, string psClientId)
        {
            string psProcedure = "GetNameFromActualClientId";
            try
            {
                string ssUserFullName = "";
                // Index 1 holds the name output. DBNull.ToString gives an empty string, so a
                // DBNull name and an empty name both become the placeholder text.
                ssUserFullName = Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues("common_retrieve_client_name_from_display_id_p", psClientId, null)).Result[1].Value.ToString();
                if (ssUserFullName.Length == 0)
                {
                    ssUserFullName = "<Invalid Patient ID>";
                }

                return ssUserFullName;

            }
            catch (TortaraException NTLEx)
            {
                NTLEx.CallStack.Push(CLASS_NAME, psProcedure);
                throw NTLEx;
            }
            catch (SqlException SQLExc)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, psProcedure, SQLExc);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, psProcedure, ex);
            }


        }


        /// <summary>
        /// Retrieves the Client Name From the Client's Actual ID.
        /// </summary>
        /// <param name="remoteServer">The Client's remote server Location</param>
        /// <param name="plClientId">Client actual ID.</param>
        /// <returns>Client Name</returns>
        public static string GetNameFromActualId(string remoteServer, long plClientId)
        {
            string psProcedure = "GetNameFromActualId";
            try
            {
                string ssUserFullName = "";
                // Handled like GetNameFromClientDisplayId but keyed by the actual id; here the
                // output slot starts as an empty string instead of null.
                ssUserFullName = Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues("common_retrieve_client_name_from_actual_client_id_p", plClientId, "")).Result[1].Value.ToString();
                if (ssUserFullName.Length == 0)
                {
                    ssUserFullName = "<Invalid Patient ID>";
                }

                return ssUserFullName;

            }
            catch (TortaraException NTLEx)
            {
                NTLEx.CallStack.Push(CLASS_NAME, psProcedure);
                throw NTLEx;
            }
            catch (SqlException SQLExc)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, psProcedure, SQLExc);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, psProcedure, ex);
            }


        }



        /// <summary>
        /// Retrieves the User Name From the ID
        /// </summary>
        /// <param name="remoteServer">The Client's remote server Location</param>
        /// <param name="plUserId">User Actual ID.</param>
        /// <returns>User Name</returns>
        public static string GetUserFullNameFromActualId(string remoteServer, long plUserId)
        {
            string psProcedure = "GetUserFullNameFromActualId";
            try
            {
                string ssUserFullName = "";
                // Index 1 holds the name; an empty or DBNull name returns the placeholder
                // "<Invalid User ID>" instead of an empty string.
                ssUserFullName = Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues("common_retrieve_user_name_from_actual_user_id_p", plUserId, "")).Result[1].Value.ToString();

                if (ssUserFullName.Length == 0)
                {
                    ssUserFullName = "<Invalid User ID>";

                }

                return ssUserFullName;

            }
            catch (TortaraException NTLEx)
            {
                NTLEx.CallStack.Push(CLASS_NAME, psProcedure);
                throw NTLEx;
            }
            catch (SqlException SQLExc)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, psProcedure, SQLExc);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, psProcedure, ex);
            }


        }


        /// <summary>
        /// Retrieves the User Display ID From the Actual ID
        /// </summary>
        /// <param name="remoteServer">The Client's remote server Location</param>
        /// <param name="ID">User Actual ID.</param>
        /// <returns>User Display ID</returns>
        public static string GetUserDisplayIDFromActualID(string remoteServer, int ID)
        {
            string psProcedure = "GetUserDisplayIDFromActualID";
            try
            {
                string ssUserFullName = "";
                // Reads the first row by column name; no rows throws and is rethrown as a
                // TortaraException instead of returning the placeholder.
                ssUserFullName = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("common_retrieve_user_display_id_actual_p", false, ID)).Result.Tables[0].Rows[0]["display_id"].ToString();

                // An empty or DBNull display_id cell becomes the same placeholder used for user
                // names.
                if (ssUserFullName.Length == 0)
                {
                    ssUserFullName = "<Invalid User ID>";

                }

                return ssUserFullName;

            }
            catch (TortaraException NTLEx)
            {
                NTLEx.CallStack.Push(CLASS_NAME, psProcedure);
                throw NTLEx;
            }
            catch (SqlException SQLExc)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, psProcedure, SQLExc);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, psProcedure, ex);
            }


        }

        /// <summary>
        /// This method will process any Solsalio Triggers.  It is a generic call to process all triggers in 1 place.
        /// </summary>
        /// <param name="trigger_type_id">ID of the Trigger Type</param>
        /// <param name="patient_id">Client ID specific for this Trigger to process</param>
        /// <param name="current_user_id">Current User Logged In for this Trigger Processing Event</param>
        /// <param name="serverName">Remote Server Name</param>
        public static void ProcessSolsalioTrigger(int trigger_type_id, int patient_id, int current_user_id, string serverName)
        {
            string psProcedure = "ProcessSolsalioTrigger";
            try
            {
                // All three ids go as 4-byte Int input parameters, each named after the procedure
                // argument it fills.
                ArrayList arrayParameters = new ArrayList();
                arrayParameters.Add(CommonMethods.CreateParamObject("@trigger_type_id", System.Data.SqlDbType.Int, 4, ParameterDirection.Input, trigger_type_id));
                arrayParameters.Add(CommonMethods.CreateParamObject("@patient_id", System.Data.SqlDbType.Int, 4, ParameterDirection.Input, patient_id));
                arrayParameters.Add(CommonMethods.CreateParamObject("@current_user", System.Data.SqlDbType.Int, 4, ParameterDirection.Input, current_user_id));

                // The procedure is called only for its effect: the empty using block disposes the
                // returned DataSet at once, and nothing in it is read.
                using (DataSet ds = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("solsalio_triggers_process_p", false, arrayParameters)).Result)
                {
                }

            }
            catch (TortaraException NTLEx)
            {
                NTLEx.CallStack.Push(CLASS_NAME, psProcedure);
                throw NTLEx;
            }
            catch (SqlException SQLExc)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, psProcedure, SQLExc);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, psProcedure, ex);
            }


        }//ProcessSolsalioTrigger


        /// <summary>
        /// This method will Save off the Patient Audit tracking for each form accessed in the form
        /// Load EventHandler.
        /// </summary>
        /// <param name="serverName">Remote Server location</param>
        /// <param name="patient_id">Client ID</param>
        /// <param name="user_id">User ID</param>
        /// <param name="workstation_id">Workstation ID where the Form is being/opened up</param>
        /// <param name="area_id">Area Id where client is being sent</param>
        /// <param name="common_menu_id">Common Menu ID = Form ID</param>
        public static void AuditPatientAccess(string serverName, int patient_id, int user_id, string workstation_id, int area_id, long common_menu_id)
        {
            string psProcedure = "AuditPatientAccess";
            try
            {
                // The workstation id goes as an NVarChar of size 100, and common_menu_id, though a
                // long here, goes as a 4-byte Int like the other ids.
                ArrayList arrayParameters = new ArrayList();
                arrayParameters.Add(CommonMethods.CreateParamObject("@patient_id", System.Data.SqlDbType.Int, 4, ParameterDirection.Input, patient_id));
                arrayParameters.Add(CommonMethods.CreateParamObject("@user_id", System.Data.SqlDbType.Int, 4, ParameterDirection.Input, user_id));
                arrayParameters.Add(CommonMethods.CreateParamObject("@workstation_id", System.Data.SqlDbType.NVarChar, 100, ParameterDirection.Input, workstation_id));
                arrayParameters.Add(CommonMethods.CreateParamObject("@area_id", System.Data.SqlDbType.Int, 4, ParameterDirection.Input, area_id));
                arrayParameters.Add(CommonMethods.CreateParamObject("@common_menu_id", System.Data.SqlDbType.Int, 4, ParameterDirection.Input, common_menu_id));

                // As in ProcessSolsalioTrigger, the save runs for its effect and the returned
                // DataSet is disposed without being read.
                using (DataSet ds = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("common_audit_client_access_save_p", false, arrayParameters)).Result)
                {
                }

            }
            catch (TortaraException NTLEx)
            {
                NTLEx.CallStack.Push(CLASS_NAME, psProcedure);
                throw NTLEx;
            }
            catch (SqlException SQLExc)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, psProcedure, SQLExc);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, psProcedure, ex);
            }


        }//AuditPatientAccess

        /// <summary>
        /// Converts a Bitmap type object to an Icon type object
        /// </summary>
        /// <param name="bmp">Bitmap</param>
        /// <returns>Icon</returns>
        public static Icon ConvertBitmapToIcon(Bitmap bmp)
        {
            string psProcedure = "ConvertBitmapToIcon";
            try
            {
                // GetHicon creates an unmanaged icon handle from the bitmap. Icon.FromHandle does
                // not take ownership of that handle, so disposing the returned Icon leaves it
                // allocated; it is released only by DestroyIcon.
                return System.Drawing.Icon.FromHandle(bmp.GetHicon());
            }
            catch (TortaraException NTLEx)
            {
                NTLEx.CallStack.Push(CLASS_NAME, psProcedure);
                throw NTLEx;
            }
            catch (SqlException SQLExc)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, psProcedure, SQLExc);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, psProcedure, ex);
            }
        }




        /// <summary>
        /// This method retrives the CustomerProfileID property from the Patient Table for this client.  This
        /// is typically known as the AuthnetCustomerID on various tables and in various screens.
        /// </summary>
        /// <param name="server">Remote Server Location</param>
        /// <param name="patient_id">Client's ID (Patient_id in the Base Patient Table)</param>
        /// <returns>The customer id, or 0 when none is found</returns>
        public static long GetAuthnetCustomerIDFromPatientID(string server, int patient_id)
        {
            string psProcedure = "GetAuthnetCustomerIDFromPatientID";
            try
            {
                // Reads the first cell of the first row as a long. No rows returns 0, and a DBNull
                // cell makes Convert.ToInt64 throw, which is wrapped.
                DataSet ds = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("common_get_authnet_id_from_client_id_p", false, patient_id)).Result;
                long returnvalue = 0;
                if (ds.Tables[0].Rows.Count > 0)
                {
                    returnvalue = Convert.ToInt64(ds.Tables[0].Rows[0][0]);
                }
                return returnvalue;
            }
            catch (TortaraException NTLEx)
            {
                NTLEx.CallStack.Push(CLASS_NAME, psProcedure);
                throw NTLEx;
            }
            catch (SqlException SQLExc)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, psProcedure, SQLExc);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, psProcedure, ex);
            }
        }


        /// <summary>
        /// This method is to get all the Dispense Rules for a ListView
        /// </summary>
        /// <returns>The dispense rules</returns>
        public static List<InventoryDispenseListView> GetDispensingRulesForListView()
        {
            string psProcedure = "GetDispensingRules";

            try
            {
                
                DataSet ds = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("inventory_dispense_retrieve_p", false)).Result;

                var idListView = new List<InventoryDispenseListView>();

                // Each row maps to one InventoryDispenseListView, and no rows gives an empty list.
                // The id, drug_type_id and dose_type_id columns must hold numbers, since a DBNull
                // there makes Convert.ToInt32 throw, while a DBNull description becomes an empty
                // string.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    idListView.Add(new InventoryDispenseListView()
                    {
                        ID = Convert.ToInt32(dr["id"]),
                        DrugType = Convert.ToInt32(dr["drug_type_id"]),
                        DoseType = Convert.ToInt32(dr["dose_type_id"]),
                        DoseTypeDesc = dr["dose_type_description"].ToString(),
                        DrugTypeDesc = dr["drug_type_description"].ToString()
                    });
                }
                return idListView;
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, psProcedure);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, psProcedure, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, psProcedure, ex);
            }
        }

        /// <summary>
        /// Picks the signature pad type in order: this machine's client setting, then the
        /// SigPadType app setting, then the pad type of the signing rule's matching detail, and 0
        /// when none of these gives a value.
        /// </summary>
        public static int GetSigPadIDForSigningRule(int signatureObjectID, int signatureDtlID)
        {
            string psProcedure = "GetSigPadIDForSigningRule";
            int sigPadType;
            try
            {
                // Settings are looked up by this machine's name; [0] needs at least one setting in
                // the result, and an empty result throws and is wrapped rather than falling back.
                string sigPadTypeStr = Task.Run(() => ClientSettingsCollectionServiceWrapper.GetClientSettings(Environment.MachineName, 0, 51)).Result[0].SettingValue;
                //try to get the local sig pad type
                if (string.IsNullOrWhiteSpace(sigPadTypeStr))
                {
                    //fallback to the application setting
                    sigPadTypeStr = ConfigurationManager.AppSettings["SigPadType"];
                }
                if (!string.IsNullOrWhiteSpace(sigPadTypeStr))
                {
                    // Once any setting text is found it must parse as an int; a non-numeric value
                    // throws FormatException instead of falling through to the signing rule.
                    sigPadType = Convert.ToInt32(sigPadTypeStr);
                }
                else
                {
                    //if can't get local sig pad type, use the signing rule's pad type
                    SignatureDetail detail = Task.Run(() => SignatureDetailCollectionServiceWrapper.GetSignatureDetailCollection(signatureObjectID, false)).Result
                                                   .Where(t => t.detailId == signatureDtlID).SingleOrDefault();
                    // SingleOrDefault gives null when no detail has signatureDtlID, which leads to
                    // 0 here, and it throws when more than one detail has that id.
                    if (detail != null)
                    {
                        sigPadType = detail.signaturePadTypeId;
                    }
                    else
                    {
                        sigPadType = 0;
                    }
                }
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, psProcedure);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, psProcedure, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, psProcedure, ex);
            }
            // Reached only when the try block finished, since every catch rethrows, so sigPadType
            // is assigned on each path that gets here.
            return sigPadType;
        }

        #endregion //Public Methods
    }




}
