/*
 * Keeps chart items in a list and can produce a sub-list for one section. FilterBySectionID walks
 * the items in order and adds matches to a new collection, so both collections hold the same
 * ChartItem objects.
 */
using System;

namespace Tortara.Framework.WebAPI.Shared.DocumentManagement.PatientChart
{
    public class ChartItemCollection : System.Collections.Generic.List<ChartItem>
    {
        private string CLASS_NAME = "ChartItemCollection";

        public ChartItemCollection() { }

        /// <summary>
        /// Returns an empty collection when nothing matches; a null entry makes the ParentSectionID
        /// read throw NullReferenceException, which the catch passes on unchanged.
        /// </summary>
        public ChartItemCollection FilterBySectionID(int sectionID)
        {
            try
            {

                ChartItemCollection chartItemCollection = new ChartItemCollection();

                foreach (ChartItem item in this)
                {
                    if (item.ParentSectionID == sectionID)
                    {
                        chartItemCollection.Add(item);
                    }
                }

                return chartItemCollection;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
