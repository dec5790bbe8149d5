/*
 * Holds one signature line of a chart item: description, image bytes, signer, date, validation
 * text and grid position. Two read-only properties build display text from SignedBy,
 * SigDescription and Validation, and ICloneable.Clone makes a shallow copy.
 */
using System;

namespace Tortara.Framework.WebAPI.Shared.DocumentManagement.PatientChart
{
    public class ChartSignatureItem : ICloneable
    {
        private string _sigDescription;
        private Byte[] _imageData;
        private DateTime _signedDate;
        private string _signedBy;
        private Boolean _digitallySigned;
        private string _validation;
        private int _rowOrder;
        private int _column;
        private int _signatureObjectDetailID;

        public ChartSignatureItem() { }

        public string SigDescription
        {
            get { return _sigDescription; }
            set { _sigDescription = value; }
        }

        public byte[] ImageData
        {
            get { return _imageData; }
            set { _imageData = value; }
        }

        public DateTime SignedDate
        {
            get { return _signedDate; }
            set { _signedDate = value; }
        }

        public string SignedBy
        {
            get { return _signedBy; }
            set { _signedBy = value; }
        }

        public Boolean DigitallySigned
        {
            get { return _digitallySigned; }
            set { _digitallySigned = value; }
        }

        public string Validation
        {
            get { return _validation; }
            set { _validation = value; }
        }

        public int RowOrder
        {
            get { return _rowOrder; }
            set { _rowOrder = value; }
        }

        public int Column
        {
            get { return _column; }
            set { _column = value; }
        }

        public int SignatureObjectDetailID
        {
            get { return _signatureObjectDetailID; }
            set { _signatureObjectDetailID = value; }
        }

        /// <summary>
        /// Returns an empty string when SignedBy is null; otherwise with SignedBy X and Validation
        /// Y it returns "Digitally Signed by X with Y". It keys off SignedBy, not the
        /// DigitallySigned flag, so an empty SignedBy still produces the text.
        /// </summary>
        public string DigitallySignedText
        {
            get
            {
                string digitallySignedText = "";

                if (this.SignedBy != null)
                {
                    digitallySignedText = "Digitally Signed by " + this.SignedBy + " with " + this.Validation;
                }

                return digitallySignedText;
            }
        }

        /// <summary>
        /// With SigDescription D, a null SignedBy gives D alone and SignedBy X gives "D - X"; a
        /// null description yields null when unsigned and " - X" when signed.
        /// </summary>
        public string SignatureLineText
        {
            get
            {
                string signatureLineText = "";

                if (this.SignedBy == null)
                {
                    signatureLineText = this.SigDescription;
                }
                else
                {
                    signatureLineText = this.SigDescription + " - " + this.SignedBy;
                }

                return signatureLineText;
            }
        }

        #region ICloneable Members

        /// <summary>
        /// Copies all nine fields, but the ImageData array is shared, so changing its bytes through
        /// one item changes the other.
        /// </summary>
        object ICloneable.Clone()
        {
            return new ChartSignatureItem
            {
                SigDescription = this.SigDescription,
                ImageData = this.ImageData,
                SignedDate = this.SignedDate,
                SignedBy = this.SignedBy,
                DigitallySigned = this.DigitallySigned,
                Validation = this.Validation,
                RowOrder = this.RowOrder,
                Column = this.Column,
                SignatureObjectDetailID = this.SignatureObjectDetailID
            };
        }

        #endregion
    }
}
