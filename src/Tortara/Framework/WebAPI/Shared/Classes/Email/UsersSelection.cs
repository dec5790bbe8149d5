/*
 * A selection-form collection of users that can be cloned. CreateUser maps a data row into a
 * UserSelection, and Clone builds a new collection holding the same items.
 */
using System;
using System.Data;
using Tortara.Framework.WebAPI.Core.Shared;

namespace Tortara.Framework.WebAPI.Shared.Classes.Email
{
    public class UsersSelection : SelectionFormCollection, ICloneable
    {
        private string CLASS_NAME = "UsersSelection";

        public UsersSelection() : base() { }

        private UserSelection CreateUser(DataRow dr, int jobRoleId)
        {

            try
            {
                // Convert.ToString turns DBNull into an empty string. ShortDescription is not set
                // and stays null.
                return new UserSelection()
                {
                    Key = Convert.ToString(dr["key_id"]),
                    DisplayId = Convert.ToString(dr["id"]),
                    Description = Convert.ToString(dr["description"]),
                    JobRoleID = jobRoleId
                };
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// A shallow clone: the new collection holds the same item instances, so editing an item
        /// through either collection changes both.
        /// </summary>
        public object Clone()
        {
            try
            {
                UsersSelection newUsers = new UsersSelection();

                foreach (SelectionFormItem sfi in this)
                {
                    newUsers.Add(sfi);
                }

                return newUsers;
            }
            catch (Exception)
            {
                throw;
            }
        }

    }
}
