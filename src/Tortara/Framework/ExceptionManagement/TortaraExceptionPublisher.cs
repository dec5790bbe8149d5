/*
 * Publishes an exception as a plain-text report and as JSON. The report is built from the
 * exception and an AdditionalInfo collection, and it opens with a general section whose SQL lines
 * appear only for an exception type of "SqlException". It then lists the AdditionalInfo entries
 * and ends with the stack trace. The same report text serves as the log entry and the email body.
 * AdditionalInfo entries act as switches for saving and mailing, and when that collection is null
 * all of them stay off except the JSON log.
 */
namespace Tortara.Framework.ExceptionManagement
{


    /// <summary>
    /// Summary description for TortaraExceptionPublisher.
    /// </summary>
    public class TortaraExceptionPublisher : IExceptionPublisher
	{
		/// <summary>
		/// Default paths used until a non-empty fileName setting arrives.
		/// </summary>
		string m_LogName = @"C:\ErrorLog.txt";
        string m_jsonLogName = @"C:\TortaraErrorsJson.json";

        string m_OpMail = "";
        string m_smtpMailServer = "";

        string m_clinicName = "";

        public TortaraExceptionPublisher()
        {
        }

        /// <summary>
        /// Appends a text report (only when Tortara.SaveLog is "1"), always appends a JSON entry,
        /// and may email the operator. Settings are copied into fields, so values from an earlier
        /// call persist when later settings omit them.
        /// </summary>
        void IExceptionPublisher.Publish(System.Exception exception, System.Collections.Specialized.NameValueCollection AdditionalInfo, System.Collections.Specialized.NameValueCollection ConfigSettings)
        {
            int i = 0;

            if (ConfigSettings != null)
            {
                if (ConfigSettings["fileName"] != null && ConfigSettings["fileName"].Length > 0)
                {
                    // fileName is concatenated to the application base directory, so it is treated
                    // as relative to that directory.
                    m_LogName = System.AppDomain.CurrentDomain.BaseDirectory + ConfigSettings["fileName"];
                    // Example: "errors.log" gives "errors.json". A name without ".log" leaves both
                    // paths equal, so the text and JSON entries go into one file.
                    m_jsonLogName = m_LogName.Replace(".log", ".json");
                }

                if (ConfigSettings["operatorMail"] != null && ConfigSettings["operatorMail"].Length > 0)
                {
                    m_OpMail = ConfigSettings["operatorMail"];
                }

                if (ConfigSettings["smtpMailServer"] != null && ConfigSettings["smtpMailServer"].Length > 0)
                {
                    m_smtpMailServer = ConfigSettings["smtpMailServer"];
                }

                if (ConfigSettings["clinicName"] != null && ConfigSettings["clinicName"].Length > 0)
                {
                    m_clinicName = ConfigSettings["clinicName"];
                }
            }

            System.Text.StringBuilder strInfoBuilder = new System.Text.StringBuilder();
            System.Text.StringBuilder sbAdditionalInfoKeyCheck = new System.Text.StringBuilder();

            // With no AdditionalInfo, the report holds only the exception information section.
            if (AdditionalInfo != null)
            {
                strInfoBuilder.AppendFormat("{0}=================================================================================================================================", System.Environment.NewLine);
                strInfoBuilder.AppendFormat("{0}General Information", System.Environment.NewLine);
                strInfoBuilder.AppendFormat("{0}-------------------{0}", System.Environment.NewLine);
                strInfoBuilder.AppendFormat("{0}Clinic Name: \t{1}", System.Environment.NewLine, m_clinicName);
                strInfoBuilder.AppendFormat("{0}Error Message: \t{1}", System.Environment.NewLine, exception.Message);
                strInfoBuilder.AppendFormat("{0}Exception Type: {1}", System.Environment.NewLine, AdditionalInfo["Tortara.ExceptionType"]);
                // This is an exact, case-sensitive string comparison.
                if (AdditionalInfo["Tortara.ExceptionType"] == "SqlException")
                {
                    strInfoBuilder.AppendFormat("{0}SQL Error #: \t{1}", System.Environment.NewLine, AdditionalInfo["Tortara.SQLErrorNumber"]);
                    strInfoBuilder.AppendFormat("{0}SQL Severity: \t{1}", System.Environment.NewLine, AdditionalInfo["Tortara.SQLErrorSeverity"]);
                    strInfoBuilder.AppendFormat("{0}SQL State: \t{1}", System.Environment.NewLine, AdditionalInfo["Tortara.SQLErrorState"]);
                    strInfoBuilder.AppendFormat("{0}SQL Line #: \t{1}", System.Environment.NewLine, AdditionalInfo["Tortara.SQLErrorLineNumber"]);

                }


                strInfoBuilder.AppendFormat("{0}{0}Additional Info:", System.Environment.NewLine);
                strInfoBuilder.AppendFormat("{0}----------------", System.Environment.NewLine);

                // Enumerating a NameValueCollection yields its keys in order, and i follows the
                // same position in AllKeys. Get joins several values under one key with commas.
                foreach (string strInfo in AdditionalInfo)
                {
                    sbAdditionalInfoKeyCheck.Append(AdditionalInfo.AllKeys[i]);
                    i++;
                    //we don't want to see additional info we use internally
                    if (sbAdditionalInfoKeyCheck.Length < 10 || sbAdditionalInfoKeyCheck.ToString(0, 10) != "Tortara")
                    {
                        strInfoBuilder.AppendFormat("{0}{1}: \t{2}", System.Environment.NewLine, strInfo, AdditionalInfo.Get(strInfo));
                    }
                    // Empties the builder so the next key is checked on its own.
                    sbAdditionalInfoKeyCheck.Remove(0, sbAdditionalInfoKeyCheck.Length);//reset for next pass

                }


            }



            // Always appended. An exception that was never thrown has a null StackTrace, which
            // formats as an empty section.
            strInfoBuilder.AppendFormat("{0}{0}Exception Information{0}---------------------{0}{1}", System.Environment.NewLine, exception.StackTrace);
            if (AdditionalInfo != null && AdditionalInfo["Tortara.SaveLog"] == "1")
            {
                // FileMode.Append creates the file if it is missing and writes at its end. This
                // mode only allows FileAccess.Write.
                using (System.IO.FileStream fs = System.IO.File.Open(m_LogName, System.IO.FileMode.Append, System.IO.FileAccess.Write))
                {
                    using (System.IO.StreamWriter sw = new System.IO.StreamWriter(fs))
                    {
                        sw.Write(strInfoBuilder.ToString());
                    }
                }
            }


            using (System.IO.FileStream fs = System.IO.File.Open(m_jsonLogName, System.IO.FileMode.Append, System.IO.FileAccess.Write))
            {
                string jsonString = "";
                if (exception is TortaraException)
                {
                    // ReferenceLoopHandling.Ignore skips any property that would lead back to an
                    // object already being written, instead of throwing.
                    jsonString = Newtonsoft.Json.JsonConvert.SerializeObject((TortaraException)exception, Newtonsoft.Json.Formatting.Indented, new Newtonsoft.Json.JsonSerializerSettings { MissingMemberHandling = Newtonsoft.Json.MissingMemberHandling.Ignore, ReferenceLoopHandling = Newtonsoft.Json.ReferenceLoopHandling.Ignore });
                }
                else
                {
                    jsonString = Newtonsoft.Json.JsonConvert.SerializeObject(exception, Newtonsoft.Json.Formatting.Indented, new Newtonsoft.Json.JsonSerializerSettings { MissingMemberHandling = Newtonsoft.Json.MissingMemberHandling.Ignore, ReferenceLoopHandling = Newtonsoft.Json.ReferenceLoopHandling.Ignore });

                }
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(fs))
                {
                    // Each call appends one indented JSON object followed by a newline, so the
                    // file holds consecutive objects, not a single JSON array.
                    sw.Write(jsonString + System.Environment.NewLine);
                }
            }



            //seperate exception mail message
            if (AdditionalInfo != null && AdditionalInfo["Tortara.SendEmail"] == "1" && m_OpMail.Length > 0)
            {
                // Mail requires a remembered operator address from this call or an earlier one.
                // The report is mailed even when it was not written to the text log, and the
                // subject's clinic name is empty if it was never configured.
                string messageSubject = string.Format("Exception Notification - {0}", m_clinicName);
                string messageBody = strInfoBuilder.ToString();
                SendSMTPMail("errors@mailer.example", "<SMTP_PASSWORD>", m_smtpMailServer, "error-reports@mailer.example", m_OpMail, messageSubject, messageBody);
            }

        }




        /// <summary>
        /// Any failure in building or sending the mail is rethrown wrapped as a TortaraException,
        /// so it leaves Publish after both log files have been written.
        /// </summary>
        private void SendSMTPMail(string mailUserName, string mailUserPassword, string smtpServer, string fromEmailAddr, string toEmailAddr, string messageSubject, string messageBody)
        {
            try
            {
                System.Net.Mail.SmtpClient oSendClient = new System.Net.Mail.SmtpClient(smtpServer);
                oSendClient.Credentials = new System.Net.NetworkCredential(mailUserName, mailUserPassword);
                System.Net.Mail.MailMessage oMessage = new System.Net.Mail.MailMessage(fromEmailAddr, toEmailAddr, messageSubject, messageBody);

                oSendClient.Send(oMessage);
            }
            catch (System.Exception ex)
            {
                // The empty message makes the wrapper use ex.Message, and the wrapper records this
                // class and method as its frame.
                throw new TortaraException("", "TortaraExceptionPublisher", "SendSMTPMail", ex);
            }

        }

     }

}
