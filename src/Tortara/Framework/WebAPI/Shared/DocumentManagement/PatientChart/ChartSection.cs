/*
 * Holds one chart section: its id, type, tab, retrieval procedure name, header text, load flag,
 * sequence and subtype text. ChartSectionCollection.FilterByTabID groups sections by ChartTabID,
 * and ICloneable.Clone, reachable only through an ICloneable cast, copies part of the state into a
 * new section.
 */
using System;

namespace Tortara.Framework.WebAPI.Shared.DocumentManagement.PatientChart
{
    public class ChartSection : ICloneable
    {
        private int _chartSectionID;
        private int _chartSectionTypeID;
        private string _chartSectionTypeDescription;
        private int _chartTabID;
        private string _chartTabName;
        private int _chartSectionTypeKeyID;
        private string _sectionListRetrieveProcedure;
        private string _sectionHeaderDescription;
        private bool _sectionLoaded;
        private double _chartSectionSequence;
        private string _chartSectionSubTypeDescription;

        /// <summary>
        /// Set by neither the constructor nor Clone, so it stays 0 unless assigned directly.
        /// </summary>
        public int ModifiedBy { get; set; }

        /// <summary>
        /// Leaves ids at 0, strings null and SectionLoaded false; Clone builds its copy through
        /// this constructor.
        /// </summary>
        public ChartSection() { }

        /// <summary>
        /// Constructor
        /// </summary>
        public ChartSection(int piChartSectionID, int piChartSectionTypeID, string psChartSectionTypeDescription, int piChartTabID, string psChartTabName, int piChartSectionTypeKeyID, string psSectionListRetrieveProcedure, string psSectionHeaderDescription)
        {
            // The eight-argument constructor sets everything except ModifiedBy,
            // ChartSectionSequence and ChartSectionSubTypeDescription, which keep their defaults.
            this.ChartSectionID = piChartSectionID;
            this.ChartSectionTypeID = piChartSectionTypeID;
            this.ChartSectionTypeDescription = psChartSectionTypeDescription;
            this.ChartTabID = piChartTabID;
            this.ChartTabName = psChartTabName;
            this.ChartSectionTypeKeyID = piChartSectionTypeKeyID;
            this.SectionListRetrieveProcedure = psSectionListRetrieveProcedure;
            this.SectionHeaderDescription = psSectionHeaderDescription;
            // Only repeats the default, so a constructed section reports SectionLoaded as false.
            this.SectionLoaded = false;
        }

        public int ChartSectionID
        {
            get { return _chartSectionID; }
            set { _chartSectionID = value; }
        }

        public int ChartSectionTypeID
        {
            get { return _chartSectionTypeID; }
            set { _chartSectionTypeID = value; }
        }

        public string ChartSectionTypeDescription
        {
            get { return _chartSectionTypeDescription; }
            set { _chartSectionTypeDescription = value; }
        }

        /// <summary>
        /// ChartSectionCollection.FilterByTabID matches sections on this value.
        /// </summary>
        public int ChartTabID
        {
            get { return _chartTabID; }
            set { _chartTabID = value; }
        }

        public string ChartTabName
        {
            get { return _chartTabName; }
            set { _chartTabName = value; }
        }

        public int ChartSectionTypeKeyID
        {
            get { return _chartSectionTypeKeyID; }
            set { _chartSectionTypeKeyID = value; }
        }

        public string SectionListRetrieveProcedure
        {
            get { return _sectionListRetrieveProcedure; }
            set { _sectionListRetrieveProcedure = value; }
        }

        public string SectionHeaderDescription
        {
            get { return _sectionHeaderDescription; }
            set { _sectionHeaderDescription = value; }
        }

        /// <summary>
        /// Clone copies this flag, so a cloned section keeps the source's loaded state.
        /// </summary>
        public bool SectionLoaded
        {
            get { return _sectionLoaded; }
            set { _sectionLoaded = value; }
        }

        /// <summary>
        /// Stored as a double; neither constructor sets it and Clone does not copy it.
        /// </summary>
        public double ChartSectionSequence
        {
            get { return _chartSectionSequence; }
            set { _chartSectionSequence = value; }
        }

        public string ChartSectionSubTypeDescription
        {
            get { return _chartSectionSubTypeDescription; }
            set { _chartSectionSubTypeDescription = value; }
        }

        #region ICloneable Members

        /// <summary>
        /// Copies nine of the twelve properties; ModifiedBy, ChartSectionSequence and
        /// ChartSectionSubTypeDescription are 0, 0 and null in the copy. For example a section with
        /// sequence 2.5 clones to one with sequence 0.
        /// </summary>
        object ICloneable.Clone()
        {
            return new ChartSection
            {
                ChartSectionID = this.ChartSectionID,
                ChartSectionTypeKeyID = this.ChartSectionTypeKeyID,
                ChartSectionTypeDescription = this.ChartSectionTypeDescription,
                ChartSectionTypeID = this.ChartSectionTypeID,
                ChartTabName = this.ChartTabName,
                ChartTabID = this.ChartTabID,
                SectionListRetrieveProcedure = this.SectionListRetrieveProcedure,
                SectionHeaderDescription = this.SectionHeaderDescription,
                SectionLoaded = this.SectionLoaded
            };
        }

        #endregion
    }
}
