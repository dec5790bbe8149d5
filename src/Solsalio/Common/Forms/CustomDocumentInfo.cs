/*
 * Derives the working-area file names a template document takes at each stage: prepared, filled,
 * merged, signature, FDF and finalized. Each stage name drops the last four characters of
 * TemplateDocumentName, adds a stage prefix with the document id and patient id, and ends in
 * TemplateDocumentExtension, except the FDF name, which always ends in ".fdf". Each full-path
 * property joins WorkingAreaPath to its name with no separator, so that path needs its own
 * trailing one. The finalized name is built once from the clock and then cached, so repeated reads
 * agree.
 */
using System;

namespace Solsalio.Common.Forms
{
    public class CustomDocumentInfo
    {
        #region Public Members
        public int TemplateDocumentID;
        public int patientID;
        /// <summary>
        /// Empty means no template is set, and then every stage name below is "" and every full
        /// path is just WorkingAreaPath.
        /// </summary>
        public string TemplateDocumentName = "";
        public string TemplateDocumentDescription = "";
        public string TemplateDocumentFullPath = "";
        public string TemplateDocumentExtension = "";
        public int TemplateDocumentType;
        public int TemplateDocumentSubtype;
        public int FinalizedDocumentID;
        public int FDFDetailID;
        public string WorkingAreaPath = "";

        public string PreparedFileName
        {
            get
            {
                if (TemplateDocumentName.Length > 0)
                {
                    // For TemplateDocumentName "Intake.pdf", TemplateDocumentID 12, patientID 7
                    // and extension ".pdf" this gives "PREPPED_Intake_DOCID_12_PT_7.pdf"; the
                    // filled, merged and signature names differ only in prefix.
                    return "PREPPED_" + TemplateDocumentName.Substring(0, (TemplateDocumentName.Length - 4)) + "_DOCID_" +
                        TemplateDocumentID.ToString() + "_PT_" + patientID.ToString() + TemplateDocumentExtension;
                }
                else
                {
                    return "";
                }
            }
        }
        /// <summary>
        /// The name is recomputed on every read, so the path follows any later change to the
        /// template fields or the working area.
        /// </summary>
        public string PreparedFullPathName
        {
            get
            {
                return WorkingAreaPath + PreparedFileName;
            }
        }
        public string FilledFileName
        {
            get
            {
                if (TemplateDocumentName.Length > 0)
                {
                    return "FILLED_" + TemplateDocumentName.Substring(0, (TemplateDocumentName.Length - 4)) + "_DOCID_" +
                        TemplateDocumentID.ToString() + "_PT_" + patientID.ToString() + TemplateDocumentExtension;
                }
                else
                {
                    return "";
                }
            }
        }
        public string FilledFullPathName
        {
            get
            {
                return WorkingAreaPath + FilledFileName;
            }
        }
        public string MergedFileName
        {
            get
            {
                if (TemplateDocumentName.Length > 0)
                {
                    return "MERGED_" + TemplateDocumentName.Substring(0, (TemplateDocumentName.Length - 4)) + "_DOCID_" +
                        TemplateDocumentID.ToString() + "_PT_" + patientID.ToString() + TemplateDocumentExtension;
                }
                else
                {
                    return "";
                }
            }
        }
        public string MergedFullPathName
        {
            get
            {
                return WorkingAreaPath + MergedFileName;
            }
        }
        public string SignatureFileName
        {
            get
            {
                if (TemplateDocumentName.Length > 0)
                {
                    return "SIGNATURE_" + TemplateDocumentName.Substring(0, (TemplateDocumentName.Length - 4)) + "_DOCID_" +
                        TemplateDocumentID.ToString() + "_PT_" + patientID.ToString() + TemplateDocumentExtension;
                }
                else
                {
                    return "";
                }
            }
        }
        public string SignatureFullPathName
        {
            get
            {
                return WorkingAreaPath + SignatureFileName;
            }
        }
        public string FDFFileName
        {
            get
            {
                if (TemplateDocumentName.Length > 0)
                {
                    // Unlike the other stage names, the extension is fixed rather than taken from
                    // TemplateDocumentExtension, so the same inputs give
                    // "FDF_Intake_DOCID_12_PT_7.fdf".
                    return "FDF_" + TemplateDocumentName.Substring(0, (TemplateDocumentName.Length - 4)) + "_DOCID_" +
                        TemplateDocumentID.ToString() + "_PT_" + patientID.ToString() + ".fdf";
                }
                else
                {
                    return "";
                }
            }
        }
        public string FDFFullPathName
        {
            get
            {
                return WorkingAreaPath + FDFFileName;
            }
        }
        public string FinalizedFileName
        {
            get
            {
                // The name is built on the first read and stored, so later reads, including those
                // made through FinalizedFullPathName and FinalizedDocumentName, return the same
                // time stamp instead of a new one.
                if (_finalizedFileName.Length == 0)
                {
                    if (TemplateDocumentName.Length > 0)
                    {
                        // Date and time parts are not zero-padded, so minute 5 appears as "_5",
                        // and unlike the stage names this name carries the patient id but not the
                        // document id.
                        _finalizedFileName = TemplateDocumentName.Substring(0, (TemplateDocumentName.Length - 4)) + "_PT_" + patientID.ToString() +
                            "_" + DateTime.Now.Year.ToString() + "_" + DateTime.Now.Month.ToString() + "_" + DateTime.Now.Day.ToString() +
                            "_" + DateTime.Now.Hour.ToString() + "_" + DateTime.Now.Minute.ToString() + "_" + DateTime.Now.Second.ToString() +
                            TemplateDocumentExtension;
                        return _finalizedFileName;
                    }
                    else
                    {
                        // With no template the empty result is not stored, so a read after
                        // TemplateDocumentName is set still builds a name.
                        return "";
                    }
                }
                else
                {
                    return _finalizedFileName;
                }
            }
            set
            {
                // Assigning a name overrides the time-stamped one; assigning "" makes the next
                // read build a fresh one from the current time.
                _finalizedFileName = value;
            }
        }
        public string FinalizedFullPathName
        {
            get
            {
                return WorkingAreaPath + FinalizedFileName;
            }
        }
        public string FinalizedDocumentName
        {
            get
            {
                if (FinalizedFileName.Length > 0)
                {
                    // Cuts at the last '.', so a finalized name ending in ".pdf" comes back
                    // without those four characters; each read goes through the cached
                    // FinalizedFileName, so both calls see the same text.
                    return FinalizedFileName.Substring(0, FinalizedFileName.LastIndexOf("."));
                }
                else
                {
                    return "";
                }
            }
        }
        #endregion
        #region Private Members
        /// <summary>
        /// Empty means the finalized name has not been built yet; FinalizedFileName fills it on
        /// demand.
        /// </summary>
        private string _finalizedFileName = "";
        #endregion
        #region Constructors
        public CustomDocumentInfo()
        {
        }
        #endregion
    }
}
