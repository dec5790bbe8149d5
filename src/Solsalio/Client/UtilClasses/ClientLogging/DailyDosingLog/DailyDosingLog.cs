using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Solsalio.Client.UtilClasses.ClientLogging.DosingDailyLog;

namespace Solsalio.Client.UtilClasses.ClientLogging.DailyDosingLog
{
    /// <summary>
    /// The workstation's log of the doses given on one day: one XML file per day in the log
    /// folder, written by DosePatientRx after each saved dosing transaction and read by
    /// DailyDosingLogPopup. It is a local record that stands even when the server cannot be
    /// reached.
    /// </summary>
    public class DailyDosingLog : IDisposable
    {
        private const string FILE_PREFIX = "DailyDosingLog_";
        private const string FILE_DATE_FORMAT = "yyyyMMdd";

        private static readonly XmlSerializer serializer = new XmlSerializer(typeof(List<DailyDosingLogEntry>));

        private readonly string _filePath;

        /// <summary>
        /// Opens the log of the given day in the folder; a day with no file has no entries.
        /// </summary>
        public DailyDosingLog(string folder, DateTime logDate)
        {
            _filePath = Path.Combine(folder, FILE_PREFIX + logDate.ToString(FILE_DATE_FORMAT) + ".xml");
            LogEntries = Read();
        }

        /// <summary>
        /// The day's entries in the order they were logged.
        /// </summary>
        public List<DailyDosingLogEntry> LogEntries { get; private set; }

        /// <summary>
        /// Appends the entries to the day's file. The file is read again first, so entries another
        /// screen logged since this log was opened are kept.
        /// </summary>
        public void Add(IEnumerable<DailyDosingLogEntry> entries)
        {
            List<DailyDosingLogEntry> current = Read();
            current.AddRange(entries);

            Directory.CreateDirectory(Path.GetDirectoryName(_filePath));
            using (FileStream stream = new FileStream(_filePath, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                serializer.Serialize(stream, current);
            }
            LogEntries = current;
        }

        private List<DailyDosingLogEntry> Read()
        {
            if (!File.Exists(_filePath))
                return new List<DailyDosingLogEntry>();

            using (FileStream stream = new FileStream(_filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                return (List<DailyDosingLogEntry>)serializer.Deserialize(stream);
            }
        }

        /// <summary>
        /// Nothing stays open between calls; each read and write opens and closes the file.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
