/*
 * Appends exceptions to ErrorLog.txt in the application's base directory, each as indented JSON
 * between asterisk banners with a local timestamp. A single lazily built instance is shared; one
 * lock guards its creation and a second serializes writes so entries don't interleave. Failures to
 * open, serialize or write reach the caller.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using Tortara.Framework.ExceptionManagement;
using System.IO;
using Newtonsoft.Json;


namespace Tortara.Framework.ExceptionManagement.Forms
{
	public sealed class ClientExceptionLogFileWriter
	{
		#region Singleton

		private static object syncRootInstance = new Object();
		private static object syncRootWriter = new Object();
		/// <summary>
		/// Volatile so the unlocked null check in Instance never sees a reference to a half-built
		/// object.
		/// </summary>
		private static volatile ClientExceptionLogFileWriter instance;
		private static string debugFileName = AppDomain.CurrentDomain.BaseDirectory + "ErrorLog.txt";
		private FileInfo logFile;

		private ClientExceptionLogFileWriter()
		{
			logFile = new FileInfo(debugFileName);
		}

		public static ClientExceptionLogFileWriter Instance
		{
			get
			{
				if (instance == null)
				{
					lock (syncRootInstance)
					{
						// Checked again inside the lock because two threads can both pass the
						// outer check; only the first to enter creates the instance.
						if (instance == null)
							instance = new ClientExceptionLogFileWriter();

					}
				}
				return instance;
			}
		}

		public void WriteErrorLogEntry(Exception exceptionToLog)
		{
			try
			{
				lock (syncRootWriter)
				{
					// Append creates a missing file and writes at its end; the file is reopened
					// for each entry.
					using (FileStream fs = System.IO.File.Open(debugFileName, FileMode.Append, FileAccess.Write))
					{
						string extra = "**************************************************************************" + Environment.NewLine +
										"**Exception logged at: " + DateTime.Now.ToString() + Environment.NewLine +
										"**************************************************************************" + Environment.NewLine;

						string exceptionString = "";
						// Serialized by its runtime type, so a TortaraException keeps its own members
						// and any other exception is written as well.
						exceptionString = JsonConvert.SerializeObject(exceptionToLog, Formatting.Indented, new JsonSerializerSettings
						{
							MissingMemberHandling = MissingMemberHandling.Ignore,
							ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
							NullValueHandling = NullValueHandling.Ignore
						});

						extra = extra + exceptionString + Environment.NewLine +
								   "**************************************************************************" + Environment.NewLine +
								   "**************************************************************************" + Environment.NewLine;
						using (StreamWriter sw = new StreamWriter(fs))
						{
							sw.Write(extra);
						}
					}
				}

			}
			catch (Exception)
			{
				throw;
			}
		}
		#endregion Singleton
	}
}
