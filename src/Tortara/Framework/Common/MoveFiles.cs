/*
 * Moves the files listed in a remote FTP source directory to a destination path on the same
 * server. FTP credentials and directories come from an XML config file, and results go to a text
 * log and the Windows event log. RunProcess fixes the order of work: GetConfigSettings fills the
 * connection and directory fields, an FTPTransfer is then built from those fields, and Movefiles
 * walks the listing. Movefiles returns per-file failures as one concatenated string, which
 * RunProcess appends to the log. Each helper catches its own exceptions and does not rethrow them.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Xml;
using Tortara.Framework.App.Resource;
using Xceed.Ftp;

namespace Tortara.Framework.Common
{
	//--------------------------------------------------------------------------
	/// <summary>
	/// MoveFiles
	/// </summary>
	/// <remarks>
	/// This program moves files in a remote FTP server. 
	/// Config file's format:
	/// <xmp>
	///	<move_files_config>
	///		<configuration>
	///			<add key="ftp_url" value="ftp://ftp.example/" />
	///			<add key="ftp_user_id" value="ftpuser" />
	///			<add key="ftp_password" value="xxxxxxx" />
	///			<add key="source_directory" value="/Import/Source" />
	///			<add key="destination_directory" value="/downloadtest/download/processed" />
	///			<add key="failed_files_directory" value="/downloadtest/upload/failed" />
	///			<add key="write_to_log_file" value ="true" />
	///			<add key="log_file" value ="C:/import/transferfileslog.txt" />
	///		</configuration>
	///	</move_files_config>
	///	</xmp>
	/// </remarks>
	internal class MoveFiles
	{
		/// <summary>
		/// Severity codes run from 1 (critical) to 4 (low). RunProcess stores Medium in meSeverity
		/// before any work, so that value is already set if an exception follows.
		/// </summary>
		public enum NightlyProcessSeverity
		{
			Critical = 1,		//	1 => critical
			High = 2,			//	2 => high
			Medium = 3,			//	3 => Medium
			Low = 4				//	4 => Low
		}

		private bool mbCompletedSuccessfully;
		private Enum meSeverity;
		private String CONFIG_FILE_NAME = "\\move_files_config.xml";

		private string msFTPUrl;
		private string msFTPUserId;
		private string msFTPPassword;

		private string msSourceDirectory;
		private string msDestinationDirectory;
		private string msFailedFilesDirectory;
		/// <summary>
		/// Reset to zero at the start of each Movefiles call. It is incremented only for moves
		/// whose LastState is Ready, and RunProcess reports it in its completion line.
		/// </summary>
		private int miFilesMoved;
		/// <summary>
		/// Built in RunProcess from the three FTP config fields, so GetConfigSettings must run
		/// first. Movefiles uses it both to list files and to move them.
		/// </summary>
		private FTPTransfer cFtpTranfer;
		private FtpClient ftpClient;
		private bool mbWriteToLogFile;
		private String msLogFile;

		//*********************************************************************
		public bool RunProcess(long plProcessId, params object[] ProcessParms)
		{
			string sRetMsg = "";
			string sNotes = "";
			mbCompletedSuccessfully = false;
			// Set Default in case we have an unexpected exception.
			meSeverity = NightlyProcessSeverity.Medium;

			try
			{
				DateTime dtNow = DateTime.Now.AddHours(12);

				// The FTP fields read here feed the FTPTransfer on the next line.
				// GetConfigSettings reports failure by returning false rather than throwing, so
				// after a failed read the run continues with whatever values the fields already
				// hold.
				GetConfigSettings();
				cFtpTranfer = new FTPTransfer(msFTPUrl, msFTPUserId, msFTPPassword);
				string sErrors;
				sErrors = Movefiles();
				// A non-empty string means at least one file failed. Those failures are written to
				// the log, and the method still goes on to log completion and return true.
				if (sErrors.Length > 0)
				{
					sErrors = sErrors + " Moving Files Process Error";
					WriteToLogFile(msLogFile, sErrors);

				}
				sRetMsg = sRetMsg + "Moved " + miFilesMoved.ToString() + " files. ";
				sNotes = "No Errors";
				WriteToLogFile(msLogFile, "Completed Successfully " + sRetMsg);
				return true;
			}
			catch (Exception e)
			{
				// Reached only for exceptions raised directly in the try block, such as from the
				// FTPTransfer constructor. GetConfigSettings, Movefiles and WriteToLogFile each
				// catch their own exceptions.
				sRetMsg = "Moving Files Process Incomplete - Error(s)";
				sNotes = e.Message;
				mbCompletedSuccessfully = false;
				WriteToLogFile(msLogFile, sRetMsg + " " + sNotes);
				EventLog.WriteEntry(ToString(), e.Message, EventLogEntryType.Error);
				return false;
			}

		}

		private String Movefiles()
		{
			StringList scFilesList;
			int i;
			string sError = "";

			try
			{
				scFilesList = cFtpTranfer.GetFileList(msSourceDirectory);
				i = 0;

				// Move all files
				miFilesMoved = 0;
				// A null listing is treated like an empty directory: nothing is moved and the
				// result is the empty string.
				if (scFilesList != null)
				{
					for (i = 0; i < scFilesList.Count; i++)
					{

						// For a file named AB123C.txt and a destination of done, the target is
						// B123/done/ followed by the current year's digits and then AB123C.txt.
						// Any name shorter than five characters makes Substring throw.
						cFtpTranfer.MoveFile(msSourceDirectory + "/" + scFilesList[i],
							scFilesList[i].Substring(1, 4) + "/" + msDestinationDirectory + "/" + DateTime.Now.Year + scFilesList[i]);
						// Success is judged by the transfer's LastState after the call, not by an
						// exception. Any state other than Ready appends the file name and that
						// state to the error string, and the loop moves on to the next file.
						if (cFtpTranfer.LastState != ConnectionStats.Ready)
						{
							sError = sError + "Failed to Move file: " + scFilesList[i] + " Error: " + cFtpTranfer.LastState.ToString();
						}
						else
						{
							miFilesMoved++;
						}
					}
				}
				return sError;
			}
			catch (Exception e)
			{
				// An exception here, such as a listing failure or a name too short for Substring,
				// stops the loop. It goes only to the event log and yields an empty string, so
				// RunProcess sees no errors, and miFilesMoved keeps the count reached so far.
				EventLog.WriteEntry(ToString(), e.Message, EventLogEntryType.Error);
				return "";
			}
		}

		/// <summary>
		/// Load Configuration settings from XML file "move_files_config.xml".
		/// </summary>
		public bool GetConfigSettings()
		{
			try
			{
				//Load the xml configuration file
				GetXmlPreferencePath();
				string strBinDir = "" + CONFIG_FILE_NAME;
				XmlDocument docXML = new XmlDocument();
				// Load throws if the file is missing or malformed. The catch below then logs the
				// error and returns false, leaving every field as it was.
				docXML.Load(strBinDir);
				XmlNamedNodeMap oXMLAttributes;

				// Only the first configuration element is read; if there is none, Item(0) is null
				// and the resulting exception is caught below. Child nodes without a key
				// attribute, or with an unlisted key, fall through the switch. A repeated key
				// overwrites the earlier value.
				foreach (XmlNode node in docXML.GetElementsByTagName("configuration").Item(0).ChildNodes)
				{
					oXMLAttributes = node.Attributes;
					// Cases are matched against the node's key attribute.
					switch (oXMLAttributes != null && oXMLAttributes.GetNamedItem("key") != null ? oXMLAttributes.GetNamedItem("key").Value : null)
					{
						case "ftp_url":
							msFTPUrl = oXMLAttributes.GetNamedItem("value").InnerXml.ToString();
							break;
						case "ftp_user_id":
							msFTPUserId = oXMLAttributes.GetNamedItem("value").InnerXml.ToString();
							break;
						case "ftp_password":
							msFTPPassword = oXMLAttributes.GetNamedItem("value").InnerXml.ToString();
							break;
						case "source_directory":
							msSourceDirectory = oXMLAttributes.GetNamedItem("value").InnerXml.ToString();
							break;
						case "destination_directory":
							msDestinationDirectory = oXMLAttributes.GetNamedItem("value").InnerXml.ToString();
							break;
						case "failed_files_directory":
							msFailedFilesDirectory = oXMLAttributes.GetNamedItem("value").InnerXml.ToString();
							break;
						case "write_to_log_file":
							// Convert.ToBoolean accepts only true or false, in any letter case.
							// Any other text throws, which ends the loop and leaves later keys
							// unread.
							mbWriteToLogFile = Convert.ToBoolean(oXMLAttributes.GetNamedItem("value").InnerXml.ToString());
							break;
						case "log_file":
							msLogFile = oXMLAttributes.GetNamedItem("value").InnerXml.ToString();
							break;
					}
				}

				return true;
			}
			catch (Exception e)
			{
				EventLog.WriteEntry(ToString(), e.Message, EventLogEntryType.Error);
				return false;
			}
		}
		//*********************************************************************
		/// <summary>
		/// WriteToLogFile: Writes the log file.
		/// </summary>
		/// <param name="psLogFile">Log file location</param>
		/// <param name="psLogText">Log text to write</param>
		public void WriteToLogFile(string psLogFile, string psLogText)
		{
			try
			{
				FileStream Fs;
				// Appends to an existing log and otherwise creates a new file.
				if (File.Exists(psLogFile))
				{
					Fs = new FileStream(psLogFile, FileMode.Append);
				}
				else
				{
					Fs = new FileStream(psLogFile, FileMode.CreateNew);
				}

				// Each entry is one line, prefixed with the local time in the current culture's
				// default format and a colon.
				psLogText = System.DateTime.Now.ToString() + ": " + psLogText;
				StreamWriter Sw = new StreamWriter(Fs);
				Sw.WriteLine(psLogText);
				// Closing the writer flushes the text and also closes the underlying FileStream.
				Sw.Close();
			}
			catch (Exception e)
			{
				// Logging failures, such as a null log path after a failed config read, go to the
				// event log and never reach the caller.
				EventLog.WriteEntry(ToString(), e.Message, EventLogEntryType.Error);
			}
		}

		/// <summary>
		/// GetXmlPreferencePath 
		/// Retrieve location of xml files from preference.
		/// returns - string - path to xml files from preference. e.g. "c:\temp/"
		/// </summary>
		public string GetXmlPreferencePath()
		{
			// Stays empty if the query returns no row or if anything throws.
			string sReturn = "";
			SqlConnection conn = new SqlConnection();
			SqlCommand cmd = new SqlCommand();
			try
			{
				conn.ConnectionString =
					"data source=DEV2005;user id=solsalio;password=<password>;initial catalog=Solsalio50;Connect Timeout=30";

				cmd.Connection = conn;

				//Only retrieve the preference we need: the preference containing Path.
				cmd.CommandText = "select preference_value from common_preferences_t where id = 92";

				conn.Open();

				SqlDataReader rdr = cmd.ExecuteReader();

				// If several rows come back, the value from the last one read is returned.
				while (rdr.Read())
				{
					sReturn = rdr.GetString(0);
				}

				rdr.Close();
				conn.Close();

				return sReturn;
			}
			catch (Exception e)
			{
				EventLog.WriteEntry(ToString(), e.Message, EventLogEntryType.Error);
				return "";
			}
		}



		#region Entity manipulators
		/// <summary>
		/// Exposes the success flag. RunProcess resets it to false at the start of each run.
		/// </summary>
		public bool CompletedSuccessfully
		{
			get
			{
				return mbCompletedSuccessfully;
			}
			set
			{
				mbCompletedSuccessfully = value;
			}
		}
		#endregion
	}
}
