/*
 * Keeps a list of GenericControlType items and adds lookup, removal and membership tests keyed by
 * ControlTypeId. Each test searches the whole list with SingleOrDefault, so it expects at most one
 * item per id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace Tortara.Framework.WebAPI.Shared
{
    public class GenericControlTypeCollection : List<GenericControlType>
    {
        #region MEMBERS
        private string CLASS_NAME = "GenericRootCollection";
        #endregion

        #region CONSTRUCTOR
        public GenericControlTypeCollection()
        {

        }
        #endregion

        #region METHODS
        public GenericControlType GetTypeByID(int id)
        {
            try
            {
                // Returns null when no item has the id. SingleOrDefault throws
                // InvalidOperationException if two or more items share the id, and throw passes
                // that exception on unchanged.
                return this.Where(i => i.ControlTypeId == id).SingleOrDefault();
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public void Remove(int ControlTypeId)
        {
            try
            {
                GenericControlType removeItem = this.Where(i => i.ControlTypeId == ControlTypeId).SingleOrDefault();

                if (removeItem != null)
                {
                    // The id was matched first, so this calls List.Remove with the found object.
                    // An absent id leaves the list untouched.
                    this.Remove(removeItem);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        public bool Contains(int ControlTypeId)
        {
            try
            {
                // Uses the same single-match search as GetTypeByID, so duplicate ids throw here
                // instead of returning true.
                GenericControlType foundItem = this.Where(i => i.ControlTypeId == ControlTypeId).SingleOrDefault();

                if (foundItem != null)
                {
                    return true;
                }

                return false;
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
    }
}
