/*
 * Keeps chart sections in a bindable list and can produce a sub-list for one tab.
 */
using System;
using System.ComponentModel;

namespace Tortara.Framework.WebAPI.Shared.DocumentManagement.PatientChart
{
    /// <summary>
    /// Summary description for ChartSectionCollection.
    /// </summary>
    public class ChartSectionCollection: BindingList<ChartSection>
    {
        private string CLASS_NAME = "ChartSectionCollection"; 

        public ChartSectionCollection() { }

        /// <summary>
        /// Walks the underlying Items in order and adds each section whose ChartTabID matches to a
        /// new collection, so both lists share the same ChartSection objects; with no match it
        /// returns an empty collection, and the catch rethrows unchanged.
        /// </summary>
        public ChartSectionCollection FilterByTabID(int tabID)
        {
            try
            {

                ChartSectionCollection chartSectionCollection = new ChartSectionCollection();

                foreach (ChartSection item in this.Items)
                {
                    if (item.ChartTabID == tabID)
                    {
                        chartSectionCollection.Add(item);
                    }
                }

                return chartSectionCollection;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
