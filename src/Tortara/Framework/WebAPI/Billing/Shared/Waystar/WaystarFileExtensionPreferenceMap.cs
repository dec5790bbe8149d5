using System;
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Billing.Shared.Waystar
{
    public static class WaystarFileExtensionPreferenceMap
    {
        #region Format Description Constants

        /*
         * Format descriptions for billing formats.
         */

        private const string FD_INST_CLAIMS = "837I";
        private const string FD_PROF_CLAIMS = "837P";

        #endregion

        #region Formatted Description to Preference Name Mapping

        /// <summary>
        /// Contains the mapping from format description to preference name.
        /// </summary>
        private static IDictionary<string, string> _mappings;
        /// <summary>
        /// The mapping from format description to preference name.
        /// </summary>
        private static IDictionary<string, string> Mappings
        {
            get
            {
                // The dictionary is created on first use; the static constructor's first Add goes
                // through here, so the map exists before any public member runs.
                if (_mappings == null)
                {
                    _mappings = new Dictionary<string, string>();
                }

                return _mappings;
            }
        }

        #endregion

        #region Helper Properties

        /// <summary>
        /// The key is looked up on every read, so removing the "837I" mapping makes this property
        /// throw KeyNotFoundException.
        /// </summary>
        public static string InstitutionalClaims => GetMappingPreferenceName(FD_INST_CLAIMS);

        public static string ProfessionalClaims => GetMappingPreferenceName(FD_PROF_CLAIMS);

        #endregion

        #region Constructors

        /// <summary>
        /// Populates the mappings between format description and preference name.
        /// </summary>
        static WaystarFileExtensionPreferenceMap()
        {
            /*
             * Add billing mappings.
             */
            Mappings.Add("837I 5010", "WaystarExtension_InstitutionalClaims");
            // The versioned and the bare description map to the same preference name, so either
            // spelling resolves. Keys compare case-sensitively under the default comparer.
            Mappings.Add(FD_INST_CLAIMS, "WaystarExtension_InstitutionalClaims");

            Mappings.Add("837P 5010", "WaystarExtension_ProfessionalClaims");
            Mappings.Add(FD_PROF_CLAIMS, "WaystarExtension_ProfessionalClaims");
        }

        #endregion

        #region Mapping Methods

        /// <summary>
        /// Register a custom mapping between the given format description and preference name.
        /// </summary>
        /// <param name="formatDescription">The format description.</param>
        /// <param name="preferenceName">The preference name.</param>
        public static void RegisterMapping(string formatDescription, string preferenceName)
        {
            // Whitespace-only values are rejected too and still raise ArgumentNullException.
            if (string.IsNullOrWhiteSpace(formatDescription))
            {
                throw new ArgumentNullException(nameof(formatDescription));
            }

            if (string.IsNullOrWhiteSpace(preferenceName))
            {
                throw new ArgumentNullException(nameof(preferenceName));
            }

            // Dictionary.Add throws ArgumentException for a key already present, including the
            // four added in the static constructor, so remove a key first to replace it.
            Mappings.Add(formatDescription, preferenceName);
        }

        /// <summary>
        /// Removes a mapping from format description to preference name.
        /// </summary>
        /// <param name="formatDescription">The format description of the mapping to remove.</param>
        public static void RemoveMapping(string formatDescription)
            => Mappings.Remove(formatDescription);

        /// <summary>
        /// Gets the corresponding preference name for the given format description.
        /// </summary>
        /// <remarks>If no mapping exists for the given format description then an exception will be thrown.</remarks>
        /// <param name="formatDescription">The format description to get the preference name for.</param>
        /// <returns>The preference name for the format description.</returns>
        public static string GetMappingPreferenceName(string formatDescription)
            => Mappings[formatDescription];

        #endregion
    }
}
