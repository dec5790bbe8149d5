using System;
using System.Data;
using System.Data.SqlClient;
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
	/// FTPDownload
	/// <para>
	/// Arguments: ProcessParms[], ProcessParms[] is ignored.
	///
	/// Download files between a local and a remote directory: Config file required.
	///   <ftp_download_config>
	///   <configuration>
	///     <add key = "move_files" value ="false" />
	///     <add key="ftp_url" value="ftp://ftp.example/" />
	///     <add key="ftp_user_id" value="ftpuser" />
	///     <add key="ftp_password" value="xxxxxxx" />
	///     <add key="remote_download_directory" value="/downloadtest/download" />
	///     <add key="remote_downloaded_files_directory" value="/downloadtest/download/processed" />
	///     <add key="local_directory" value="C:/Import/Download" />
	///     <add key="write_to_log_file" value ="true" />
	///     <add key="log_file" value ="C:/temp/downloadfilesprocess.txt" />
	///   </configuration>
	///   </ftp_download_config>
	///   
	/// </para>
	/// </summary>


	internal class FTPDownload
	{

		public enum NightlyProcessSeverity
		{
			Critical = 1,		//	1 => critical
			High = 2,			//	2 => high
			Medium = 3,			//	3 => Medium
			Low = 4				//	4 => Low
		}

		private string msXMlFilePath = "D:\\Solsalio\\Import\\DSDownload\\master_download_config_file.xml";
		private string[] mcolFTPDownloadConfigFile = new string[25];
		private bool mbCompletedSuccessfully;
		private Enum meSeverity;

		private bool mbUseRAS;
		private string msRASUserId;
		private string msRASPasword;
		private string msRASDomain;
		private int miRASNumberOfTries;
		private bool mbMoveFiles;

		private string msFTPUrl;
		private String msRemoteDownloadDirectory;
		private String msRemoteDownloadedFilesDirectory;
		private String msLocalDirectory;
		private string msFTPUserId;
		private string msFTPPassword;
		private FTPTransfer moFTPTransfer;
		private FtpClient moFTP;
		private int miFilesDownloaded;
		private int miFilesMoved;
		private bool mbWriteToLogFile;
		private String msLogFile;
		private const int ADMIN_ONLY = 1;
		private const int COUNSELOR_ONLU = 2;
		private const int ADMIN_AND_COUNSELOR = 3;

		//	***	Run the process.
		public bool RunProcess(long plProcessId, params object[] ProcessParm)
		{
			string sRetMsg = "";
			string sNotes = "";
			Boolean bErrors = false;

			try
			{
				mbCompletedSuccessfully = false;

				// Set Default in case we have an unexpected exception.
				meSeverity = NightlyProcessSeverity.Medium;

				// dtNow is computed here but never read in the rest of the method.
				DateTime dtNow = DateTime.Now.AddHours(12);
				GetXmlFilePath();
				ReadMasterConfigFile();
					
				// Only slot 0 of the 25-slot array is ever filled by ReadMasterConfigFile, so at
				// most one config file is processed per run; null slots are skipped.
				foreach (string config in mcolFTPDownloadConfigFile)
				{
					if (config != null)
					{
						GetConfigSettings(config);

						//	***	FTP the file.
						moFTPTransfer = new FTPTransfer(msFTPUrl, msFTPUserId, msFTPPassword);
						string sErrors;
						sErrors = DownloadFiles();
						if (sErrors.Length > 0)
						{
							sErrors = "File Transfer Protocol Error." + " " + sErrors;
							WriteToLogFile(msLogFile, sErrors);
							bErrors = true;
						}
					}

					// This check and the success message sit inside the loop, so they run once per
					// array slot, including the 24 null slots, and a success entry is written to
					// the event log for each one.
					if (bErrors)
					{
						sNotes = "File Downloading Process Incomplete - Error(s)";
						// This assignment replaces the previous one, so only the second message
						// reaches the event log.
						sNotes = sRetMsg + "One or more downloading of files has failed. Please check the Log file for further details";
						mbCompletedSuccessfully = false;
						EventLog.WriteEntry(ToString(), sNotes, EventLogEntryType.Error);
						return false;
					}

					mbCompletedSuccessfully = true;
					sRetMsg = "Download File ProcessCompleted. Downloaded: " + miFilesDownloaded.ToString() + "files. ";
					if (mbMoveFiles)
					{
						sRetMsg = sRetMsg + "Moved: " + miFilesMoved.ToString() + " files.";
					}
					sNotes = "No Errors";
					EventLog.WriteEntry(ToString(), sRetMsg, EventLogEntryType.SuccessAudit);
				}
				return true;
			}
			catch (Exception e)
			{
				EventLog.WriteEntry(ToString(), e.Message, EventLogEntryType.Error);
			}

			// Exceptions are caught and logged, and the method then returns false.
			return false;
		}


		//*********************************************************************
		/// <summary>
		/// Read the initial config file
		/// <para>
		/// Config file format:
		/// <ftp_download_config>
		/// <configuration>
		///   <add key = "move_files" value ="false" />
		///   <add key="ftp_url" value="ftp://ftp.example/" />
		///   <add key="ftp_user_id" value="ftpuser" />
		///   <add key="ftp_password" value="xxxxxxx" />
		///   <add key="remote_download_directory" value="/download" />
		///   <add key="remote_downloaded_files_directory" value="/download/Archive" />
		///   <add key="local_directory" value="C:/Download" />
		///   <add key="write_to_log_file" value ="true" />
		///   <add key="log_file" value ="C:/Downloadfilesprocess.txt" />
		///   </configuration>
		///   </ftp_download_config>
		///
		/// </para>
		/// </summary>
		public bool GetConfigSettings(string psXMLFileName)
		{
			try
			{
				//	***	Load the config file and set defaults.
				XmlDocument docXML = new XmlDocument();
				docXML.Load(psXMLFileName);
				XmlNamedNodeMap oXMLAttributes;

				// GetElementsByTagName("configuration").Item(0) returns null when the element is
				// absent, and the foreach then throws; the catch logs it and returns false.
				foreach (XmlNode node in docXML.GetElementsByTagName("configuration").Item(0).ChildNodes)
				{
					oXMLAttributes = node.Attributes;
					// Cases are matched against the node's key attribute.
					switch (oXMLAttributes != null && oXMLAttributes.GetNamedItem("key") != null ? oXMLAttributes.GetNamedItem("key").Value : null)
					{
						case "move_files":
							mbMoveFiles = Convert.ToBoolean(oXMLAttributes.GetNamedItem("value").InnerXml.ToString());
							break;
						case "ftp_url":
							msFTPUrl = oXMLAttributes.GetNamedItem("value").InnerXml.ToString();
							break;
						case "ftp_user_id":
							msFTPUserId = oXMLAttributes.GetNamedItem("value").InnerXml.ToString();
							break;
						case "ftp_password":
							msFTPPassword = oXMLAttributes.GetNamedItem("value").InnerXml.ToString();
							break;
						case "remote_download_directory":
							msRemoteDownloadDirectory = oXMLAttributes.GetNamedItem("value").InnerXml.ToString();
							break;
						case "remote_downloaded_files_directory":
							msRemoteDownloadedFilesDirectory = oXMLAttributes.GetNamedItem("value").InnerXml.ToString();
							break;
						case "local_directory":
							msLocalDirectory = oXMLAttributes.GetNamedItem("value").InnerXml.ToString();
							break;
						case "write_to_log_file":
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
		/// ReadMasterConfigFile: Read the initial config file
		/// </summary>
		public bool ReadMasterConfigFile()
		{
			try
			{
				//	***	Load the config file and set defaults.
				XmlDocument docXML = new XmlDocument();
				// The master path is the preference GetXmlFilePath reads first, or the field
				// initializer's path when there is no such row.
				docXML.Load(msXMlFilePath);
				XmlNamedNodeMap oXMLAttributes;
				foreach (XmlNode node in docXML.GetElementsByTagName("configuration").Item(0).ChildNodes)
				{
					oXMLAttributes = node.Attributes;
					if (node.Name == "download_config_file")
					{
						// Every matching node writes to index 0, so with several
						// download_config_file entries the last one wins.
						mcolFTPDownloadConfigFile[0] = oXMLAttributes.GetNamedItem("value").InnerXml.ToString();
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
				// Appends to an existing log or creates a new one. Each entry is prefixed with the
				// local time, e.g. "<now>: File Transfer Protocol Error. ...".
				if (File.Exists(psLogFile))
				{
					Fs = new FileStream(psLogFile, FileMode.Append);
				}
				else
				{
					Fs = new FileStream(psLogFile, FileMode.CreateNew);
				}
				psLogText = System.DateTime.Now.ToString() + ": " + psLogText;
				StreamWriter Sw = new StreamWriter(Fs);
				Sw.WriteLine(psLogText);
				// Closing the writer also closes the underlying FileStream, which releases the
				// file for the next write.
				Sw.Close();
			}
			catch (Exception e)
			{
				EventLog.WriteEntry(ToString(), e.Message, EventLogEntryType.Error);
			}
		}

		//	***	Other processing methods

		//*********************************************************************
		/// <summary>
		/// DownloadFiles: Downloads all files in directory
		/// </summary> 
		public string DownloadFiles()
		{
			StringList scFilesList = null;
			int i;
			string sError = "";
			bool bCanMoveFile;

			try
			{
				// A listing failure leaves scFilesList null, so no downloads are attempted and
				// only the listing error is returned.
				scFilesList = moFTPTransfer.GetFileList(msRemoteDownloadDirectory);
			}
			catch (Exception e)
			{
				sError = "Failed to list all file - Error Message: " + e.Message;
			}

			if (scFilesList != null && scFilesList.Count > 0)
			{
				// Download all files
				miFilesDownloaded = 0;
				miFilesMoved = 0;
				for (i = 0; i < scFilesList.Count; i++)
				{
					// A file is moved to the archive folder only if it was downloaded, so a failed
					// download stays in the source folder for the next run.
					bCanMoveFile = true;
					try
					{
						string sLocalFile = msLocalDirectory + "\\" + scFilesList[i];
						// This rejects listing entries whose names resolve outside the local
						// folder. For example, "..\\x.txt" under C:/Import/Download resolves to
						// C:/Import/x.txt and is skipped.
						if (!IsPathInDirectory(msLocalDirectory + "\\", sLocalFile))
						{
							sError = sError + " Failed to download file: " + scFilesList[i] + " Error Message: invalid local file name";
							bCanMoveFile = false;
						}
						else
						{
							moFTPTransfer.GetFile(msRemoteDownloadDirectory + "/" + scFilesList[i], sLocalFile);
							miFilesDownloaded++;
						}
					}
					catch (Exception e)
					{
						sError = sError + " Failed to download file: " + scFilesList[i] + " Error Message: " + e.Message;
						bCanMoveFile = false;
					}
					// The non-short-circuit & gives the same result here because both operands are
					// plain bools.
					if (mbMoveFiles & bCanMoveFile)
					{
						try
						{
							moFTPTransfer.MoveFile(msRemoteDownloadDirectory + "/" + scFilesList[i],
								msRemoteDownloadedFilesDirectory + "/" + scFilesList[i]);
							miFilesMoved++;
						}
						catch (Exception e)
						{
							sError = sError + " Failed to move file: " + scFilesList[i] + " " + e.Message;
						}
					}
				}

			}
			return sError;
		}
		/// <summary>
		/// Retrieve location of xml files from preference.
		/// </summary>
		public void GetXmlFilePath()
		{
			try
			{
				SqlConnection conn = new SqlConnection();
				conn.ConnectionString =
					"data source=DEV2005;user id=solsalio;password=<password>;initial catalog=Solsalio50;Connect Timeout=30";

				SqlCommand cmd = new SqlCommand();
				cmd.Connection = conn;
				cmd.CommandText = "select preference_value from common_preferences_t where id = 92";

				conn.Open();
				SqlDataReader rdr = cmd.ExecuteReader();

				while (rdr.Read())
				{
					msXMlFilePath = rdr.GetString(0);
				}

				rdr.Close();
				conn.Close();
			}
			catch (Exception e)
			{
				EventLog.WriteEntry(ToString(), e.Message, EventLogEntryType.Error);
			}
		}

		/// <summary>
		/// Retrieve recipient list based on provider and preferences.
		/// </summary>
		private string GetRecipientList()
		{
			SqlConnection conn = new SqlConnection();
			try
			{
				conn.ConnectionString =
					"data source=DEV2005;user id=solsalio;password=<password>;initial catalog=Solsalio50;Connect Timeout=30";


				SqlDataAdapter sqlDA = new SqlDataAdapter("drug_screen_test_retrieve_recipient_list_p", conn);
				sqlDA.SelectCommand.CommandType = CommandType.StoredProcedure;
				sqlDA.SelectCommand.Parameters.AddWithValue("patient_id", null);
				sqlDA.SelectCommand.Parameters.AddWithValue("drug_screen_results_recipient_preference_id", ADMIN_ONLY);

				DataSet ds = new DataSet();
				conn.Open();
				sqlDA.Fill(ds);
				conn.Close();

				// DataSet.ToString() returns the type name, not the recipient data.
				return ds.ToString();

			}
			catch (Exception e)
			{
				EventLog.WriteEntry(ToString(), e.Message, EventLogEntryType.Error);
				return "";
			}

		}

		/// <summary>
		/// This returns true only when psPath resolves strictly beneath psDirectory. The trailing
		/// separator stops a sibling folder such as "C:/DownloadX" from matching "C:/Download". The
		/// comparison is case-insensitive, and the directory itself does not count as inside.
		/// </summary>
		private static bool IsPathInDirectory(string psDirectory, string psPath)
		{
			string sBase = Path.GetFullPath(psDirectory);
			if (!sBase.EndsWith(Path.DirectorySeparatorChar.ToString()))
			{
				sBase = sBase + Path.DirectorySeparatorChar;
			}
			string sFull = Path.GetFullPath(psPath);
			return sFull.Length > sBase.Length && sFull.StartsWith(sBase, StringComparison.OrdinalIgnoreCase);
		}

		private void SendMail(string psErrorDesc)
		{


		}
	}
}
