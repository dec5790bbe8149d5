/*
 * Holds one stored password record for a user, with its dates and policy day counts, and keeps the
 * password only in encrypted form, decrypting it on request through CryptoService.
 * IsPasswordExpired and DaysInUse both count whole local calendar days from LatestInUseStartDate
 * to today. That date must be set before either is called, or reading its Value throws
 * InvalidOperationException.
 */
#region USING DIRECTIVES
using System;
using Tortara.Framework.Cryptography;
#endregion


namespace Tortara.Framework.WebAPI.Shared
{
    public class Password
    {
        #region DATA ELEMENTS

        private const String CLASS_NAME = "Password";

        private DateTime? _latestInUseStartDate;
        public DateTime? LatestInUseStartDate
        {
            get { return _latestInUseStartDate; }
            set { _latestInUseStartDate = value; }
        }

        private int _userId;
        public int UserID
        {
            get { return _userId; }
            set { _userId = value; }
        }

        private int _id;
        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        private int _oldID;
        public int OldPasswordID
        {
            get { return _oldID; }
            set { _oldID = value; }
        }

        /// <summary>
        /// Only stored; nothing here reads it.
        /// </summary>
        public int ReuseDays;

        /// <summary>
        /// Zero means the password never expires, because IsPasswordExpired returns false for it.
        /// </summary>
        public int ExpirationDays;

        private bool _required;
        public bool RequireChangeAtLogin
        {
            get { return _required; }
            set { _required = value; }
        }

        private DateTime? _create;
        public DateTime? CreateDate
        {
            get { return _create; }
            set { _create = value; }
        }

        private DateTime? _lastused;
        public DateTime? LastusedDate
        {
            get { return _lastused; }
            set { _lastused = value; }
        }

        public String EncryptedPassword { get; set; }

        #endregion


        #region CONSTRUCTORS

        public Password()
        {
        }

        /// <param name="daysForExpiration"></param>
        /// <param name="daysForReuse"></param>
        public Password(int daysForExpiration, int daysForReuse)
        {
            ExpirationDays = daysForExpiration;
            ReuseDays = daysForReuse;
        }

        #endregion

        #region INSTANCE METHODS

        public String GetDecryptedPassword()
        {
            try
            {
                // Fetches the key and decrypts on every call; no plain text is kept on the object.
                return CryptoService.Decrypt(CryptoService.GetEncryptionKey(), EncryptedPassword);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public bool IsPasswordExpired()
        {
            try
            {
                // Date drops the time of day, so a start at 23:59 yesterday and a check at 00:01
                // today give 1 day.
                TimeSpan difference = DateTime.Now.Date - LatestInUseStartDate.Value.Date;

                int days = difference.Days;

                if (ExpirationDays != 0)
                {
                    // With ExpirationDays 90, day 89 is not expired and day 90 is; a start date in
                    // the future gives negative days and never counts as expired.
                    if ((days >= ExpirationDays) && (ExpirationDays != 0))
                        return true;
                    else
                        return false;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        public int DaysInUse()
        {
            try
            {
                TimeSpan difference = DateTime.Now.Date - LatestInUseStartDate.Value.Date;

                // This is 0 on the start day itself and negative if the start date is in the
                // future.
                return (difference.Days);
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
    }
}
