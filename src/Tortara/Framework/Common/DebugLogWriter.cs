/*
 * Appends timestamped debug lines to a text file, optionally followed by the current process's
 * working set, processor time, handle count and GDI and USER object counts. The constructor keeps
 * the path two ways: as a FileInfo set through InitWriter, and as a plain string that
 * WriteLogEntry uses to rebuild that FileInfo after it creates a missing file. Each WriteLogEntry
 * call opens the file, appends to it and closes it, so no stream is held between calls. Failures
 * in construction or writing reach the caller as TortaraException.
 */
namespace Tortara.Framework.Common
{
    using System;
    using System.IO;
    using Microsoft.Data.SqlClient;
    using Tortara.Framework.ExceptionManagement;
    using System.Runtime.InteropServices;
    using System.Diagnostics;


    public class DebugLogWriter
    {

        private const string CLASS_NAME = "DebugLogWriter";
        private FileInfo _logFile;
        /// <summary>
        /// Path passed to the constructor, kept so that a fresh FileInfo for the same file can be
        /// built once WriteLogEntry has created it.
        /// </summary>
        private string filePath;

        /// <summary>
        /// Win32 call that counts GUI objects held by a process: a flag of 0 asks for GDI objects
        /// and 1 for USER objects. Both wrappers below pass the current process handle.
        /// </summary>
        [DllImport("User32", EntryPoint = "GetGuiResources")]          
        public static extern int GetGuiResources(IntPtr hProcess, int uiFlags);

        public static int GetGuiResourcesGDICount()
        {
            return GetGuiResources(Process.GetCurrentProcess().Handle, 0);
        }
        
        public static int GetGuiResourcesUserCount()
        {
            return GetGuiResources(Process.GetCurrentProcess().Handle, 1);
        }

        #region Public Properties

        public FileInfo LogFile
        {
            get
            {
                return this._logFile;
            }
            set
            {
                this._logFile = value;
            }
        }


        #endregion

        public DebugLogWriter(string logFilePath)
        {
            this.InitWriter(logFilePath);
            
            // Set only after InitWriter returns; if InitWriter throws, construction does not
            // finish, so every constructed writer has this path.
            filePath = logFilePath;
        }


        /// <summary>
        /// Construction errors, such as a null or malformed path, are rethrown as TortaraException
        /// so callers see one exception type.
        /// </summary>
        private void InitWriter(string logFilePath)
        {
            string METHOD_NAME = "InitWriter";

            try
            {

                this.LogFile = new FileInfo(logFilePath);

            }
            catch (TortaraException netKnownErr)
            {
                // A TortaraException is rethrown with this frame pushed on its call stack. Any
                // other exception is wrapped in a new one.
                netKnownErr.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netKnownErr;
            }
            catch (SqlException sqlErr)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlErr);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        public void WriteLogEntry(string debugText, bool appendMemoryUsageData, string processName)
        {
            string METHOD_NAME = "WriteLogEntry";

            try
            {
                string memUsage = "";
                string cpuTime = "";
                int handleCount = 0;
                int GDIObjectsCount = 0;
                int UserObjectsCount = 0;

                // Process figures are gathered only when the flag is set and processName is not
                // empty; a null processName also passes this test. With the flag set and an empty
                // name, the entry still gets the usage fields, showing empty memory and CPU text
                // and zero counts.
                if (appendMemoryUsageData && processName != "")
                {
                    Process currProcess = Process.GetCurrentProcess();
                    handleCount = currProcess.HandleCount;
                    // WorkingSet64 is in bytes, and TotalProcessorTime prints as a TimeSpan, so
                    // 3.25 seconds of CPU time shows as 00:00:03.2500000.
                    memUsage = currProcess.WorkingSet64.ToString();
                    cpuTime = currProcess.TotalProcessorTime.ToString();
                    GDIObjectsCount = GetGuiResourcesGDICount();
                    UserObjectsCount = GetGuiResourcesUserCount();
                }

                if (!LogFile.Exists)
                {
                    FileStream filestream = LogFile.Create();
                    // A FileInfo caches what it learned about the file, so after Create the old
                    // instance can still report Exists as false; a new FileInfo built from the
                    // stored path gives later calls a fresh view.
                    LogFile = new FileInfo(filePath);
                    filestream.Close();
                }
                StreamWriter logWriter = LogFile.AppendText();


                // The entry is the message, then " at ", then the date in the current culture's
                // short format, then the time of day with fractional seconds.
                string textout = debugText + " at " + System.DateTime.Now.ToShortDateString() + " " +
                                System.DateTime.Now.TimeOfDay.ToString();
                if (appendMemoryUsageData)
                {
                    textout = textout + " MemoryUsage: " + memUsage.ToString() + " CPU Time:  " + cpuTime.ToString() +
                              " Handle Count: " + handleCount.ToString() + String.Format(" GDI Objects: {0}", GDIObjectsCount) + String.Format(" User Obj Count: {0}", UserObjectsCount);
                }
                // A blank line is written before each entry, so entries in the file are separated
                // by an empty line.
                logWriter.WriteLine();
                logWriter.WriteLine(textout);
                logWriter.Close();

            }
            catch (TortaraException netKnownErr)
            {
                netKnownErr.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netKnownErr;
            }
            catch (SqlException sqlErr)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlErr);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }


    }

}
