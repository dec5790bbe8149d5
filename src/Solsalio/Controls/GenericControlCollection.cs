/*
 * Holds GenericControl items in a list that can also be looked up by PropertyId, as a string
 * through the indexer or as an int through Remove and Contains. Each lookup scans the whole list
 * with SingleOrDefault, so if more than one item has the same PropertyId the lookup throws rather
 * than choosing one. Remove and Contains report failures as a TortaraException and add this class
 * and method to its CallStack.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;

namespace Solsalio.Controls
{
    public class GenericControlCollection : List<GenericControl>
    {

        #region declare variables
        /// <summary>
        /// Class name that Remove and Contains record in the TortaraException call stack.
        /// </summary>
        private string CLASS_NAME = "GenericControlCollection";
        #endregion

        public GenericControl this[string PropertyId]
        {
            get
            {
                // Compares the text of PropertyId, so the key "42" finds the item whose PropertyId
                // is 42; returns null when nothing matches.
                return this.Where(i => (i.PropertyId).ToString() == PropertyId).SingleOrDefault();
            }
            set
            {
                GenericControl gc = this.Where(i => (i.PropertyId).ToString() == PropertyId).SingleOrDefault();
                if (gc != null)
                {
                    // Get index in collection 
                    int index = this.IndexOf(gc);
                    // Replaces the item in place through the base integer indexer, so it keeps its
                    // position; the setter never adds an item, and a missing key throws below.
                    this[index] = value;
                }
                else
                {
                    throw new Exception("Item with PropertyID " + PropertyId + " was not found in collection");
                }
            }
        }
        /// <summary>
        /// Constructor
        /// </summary>
        public GenericControlCollection()
        {
        }
        /// <summary>
        /// Removes an item from the list
        /// </summary>
        public void Remove(int PropertyId)
        {
            const string METHOD_NAME = "Remove";
            try
            {
                GenericControl gc = this.Where(i => i.PropertyId == PropertyId).SingleOrDefault();
                if (gc != null)
                {
                    this.Remove(gc);
                }
            }
            catch (TortaraException ex)
            {
                // An existing TortaraException keeps its data and only gains this frame before it
                // is rethrown.
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Exception ex)
            {
                // Any other failure, such as duplicate PropertyIds making SingleOrDefault throw,
                // is wrapped with an empty message.
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        ///  Return a value determining whether the list contains item with a set propertyId
        /// </summary>
        public bool Contains(int PropertyId)
        {
            const string METHOD_NAME = "Contains";

            try
            {
                bool Contains = false;
                GenericControl gc = this.Where(i => i.PropertyId == PropertyId).SingleOrDefault();
                if (gc != null)
                {
                    Contains = true;
                }

                return Contains;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

    }
}
