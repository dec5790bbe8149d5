/*
 * Keeps preparations in a list and adds lookup, replacement and presence tests by lID, a retrieved
 * flag, and a copy that shares the elements. ID lookups go through SingleOrDefault, so a missing
 * lID gives null and a duplicate lID throws InvalidOperationException.
 */
using Tortara.Framework.ExceptionManagement;
using System;
using System.Linq;
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Preparation
{
    public class PreparationCollection : List<Preparation>, ICloneable
    {
        private const string CLASS_NAME = "PreparationCollection";
        #region indexer
        public Preparation this[long lID]
        {
            get
            {
                return this.Where(p => p.lID == lID).SingleOrDefault<Preparation>();
            }
            set
            {
                // With no match, IndexOf gets null and returns -1 when no null element is stored,
                // and base[-1] then throws ArgumentOutOfRangeException. The setter only replaces
                // an element and never adds one.
                var tPreparation = this.Where(p => p.lID == lID).SingleOrDefault<Preparation>();
                int iIDx = IndexOf(tPreparation);
                base[iIDx] = value;
            }
        }
        #endregion
        #region Public Properties
        /// <summary>
        /// Defaults to false. Clone does not copy it, so a copy starts false.
        /// </summary>
        private bool mbIsRetrieved = false;
        public bool IsRetrieved
        {
            get
            {
                return mbIsRetrieved;
            }
            set
            {
                mbIsRetrieved = value;
            }
        }
        #endregion


        #region Public Methods
        public bool Contains(long lID)
        {
            try
            {
                var tPreparation = this.Where(p => p.lID == lID).SingleOrDefault<Preparation>();
                if (tPreparation != null)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Searches the collection passed in, not this one, and returns its first element with a
        /// matching lID. With no match it returns a fresh Preparation rather than null, duplicates
        /// do not throw here, and a null collection throws NullReferenceException at the foreach.
        /// </summary>
        public Preparation GetIndex(long lID, PreparationCollection poPreparationCollection)
        {
            Preparation oPreparation = new Preparation();
            try
            {
                foreach (Preparation tPreparation in poPreparationCollection)
                {
                    if (tPreparation.lID == lID)
                    {
                        oPreparation = tPreparation;
                        break;
                    }
                }
                return oPreparation;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        
        public object Clone()
        {
            try
            {
                // The new list holds the same Preparation references, so editing an element
                // through the copy also changes the original. Only membership is independent.
                PreparationCollection oPreparationCollection = new PreparationCollection();
                for (int i = 0; i < this.Count; i++)
                {
                    oPreparationCollection.Add(base[i]);
                }
                return oPreparationCollection;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        #endregion
    }
}
