/*
 * Filters billable service definitions down to those marked "WS" for a given service header,
 * optionally narrowed to one parent header or to either of two. The regenerate flag picks the
 * column that is tested: RegenAllName when true, GenerateName when false. Each Get overload first
 * calls HasStoredProcedureDefinitions as a guard and returns an empty read-only list when the
 * guard fails, so callers never receive null, even for a null source. When the guard passes, the
 * result is a deferred LINQ query over the source rather than a copied list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Tortara.Framework.WebAPI.Billing.Shared.Extensions
{
    public static class BillableServiceDefinitionExtensions
    {
        /// <summary>
        /// Check whether a billable service definition contains a stored procedure or not
        /// </summary>
        /// <param name="definitions">Billing service definitions</param>
        /// <param name="service">The billable service HDR</param>
        /// <param name="regenerate">Check, by default, the generate column</param>
        /// <returns></returns>
        public static bool HasStoredProcedureDefinitions(
            this IEnumerable<BillableServiceDef> definitions,
            BillableServices service,
            bool regenerate = false)
        {
            var hasStoredProcedures = false;

            // A null or empty source returns false before any filter runs, which also makes the
            // Get overloads tolerate a null source.
            if (definitions != null && definitions.Any())
            {
                // The same header test is applied in both branches. Only the column changes, and
                // "ws" or "Ws" also match because the comparison ignores case.
                if (regenerate)
                {
                    // Because of &&, Equals runs only for definitions whose header matches, so
                    // only those need a non-null RegenAllName. Any stops at the first hit.
                    hasStoredProcedures = definitions
                        .Where(def => def.BillableServiceHdrId == (byte)service && def.RegenAllName.Equals("WS", StringComparison.InvariantCultureIgnoreCase))
                        .Any();
                }
                else
                {
                    // The same short-circuit applies here: only header-matching definitions need a
                    // non-null GenerateName.
                    hasStoredProcedures = definitions
                        .Where(def => def.BillableServiceHdrId == (byte)service && def.GenerateName.Equals("WS", StringComparison.InvariantCultureIgnoreCase))
                        .Any();
                }
            }

            return hasStoredProcedures;
        }

        /// <summary>
        /// Get the billable service definitions that match the billable service HDR
        /// </summary>
        /// <param name="definitions">Billing service definitions</param>
        /// <param name="service">The billable service HDR</param>
        /// <param name="regenerate">By default, fetch the generate column</param>
        /// <returns></returns>
        public static IEnumerable<BillableServiceDef> GetStoredProcedureDefinitions(
            this IEnumerable<BillableServiceDef> definitions,
            BillableServices service,
            bool regenerate = false)
        {
            IEnumerable<BillableServiceDef> results = null;

            // The guard sends a null source, or one with no match, to the empty-list branch
            // instead of filtering it.
            if (HasStoredProcedureDefinitions(definitions, service, regenerate))
            {
                if (regenerate)
                {
                    // Where is deferred, so the source is filtered each time the result is
                    // enumerated, and later changes to the source show up in the result.
                    results = definitions
                        .Where(def => def.BillableServiceHdrId == (byte)service && def.RegenAllName.Equals("WS", StringComparison.InvariantCultureIgnoreCase));
                }
                else
                {
                    results = definitions
                        .Where(def => def.BillableServiceHdrId == (byte)service && def.GenerateName.Equals("WS", StringComparison.InvariantCultureIgnoreCase));
                }
            }
            else { results = new List<BillableServiceDef>().AsReadOnly(); }

            // The result is never null: it is either the query or an empty read-only list.
            return results;
        }

        /// <summary>
        /// Get the billable service definitions that match the billable service HDR and its parent HDR
        /// </summary>
        /// <param name="definitions">Billing service definitions</param>
        /// <param name="service">The billable service HDR</param>
        /// <param name="regenerate">By default, fetch the generate column</param>
        /// <returns></returns>
        public static IEnumerable<BillableServiceDef> GetStoredProcedureDefinitions(
            this IEnumerable<BillableServiceDef> definitions,
            BillableServices service,
            BillableServices parentService,
            bool regenerate = false)
        {
            IEnumerable<BillableServiceDef> results = null;

            // The guard tests only the service header, not the parent, so it can pass while the
            // query below yields nothing. For example, a "WS" definition under parent A passes the
            // guard, but asking for parent B returns an empty sequence.
            if (HasStoredProcedureDefinitions(definitions, service, regenerate))
            {
                if (regenerate)
                {
                    // A definition must match both the service header and the parent header, each
                    // cast to byte for the comparison.
                    results = definitions
                        .Where(def => def.BillableServiceHdrId == (byte)service && def.ParentServiceHdrId == (byte)parentService && def.RegenAllName.Equals("WS", StringComparison.InvariantCultureIgnoreCase));
                }
                else
                {
                    results = definitions
                        .Where(def => def.BillableServiceHdrId == (byte)service && def.ParentServiceHdrId == (byte)parentService && def.GenerateName.Equals("WS", StringComparison.InvariantCultureIgnoreCase));
                }
            }
            else { results = new List<BillableServiceDef>().AsReadOnly(); }

            return results;
        }

        /// <summary>
        /// Works like the single-parent overload but accepts a definition under either
        /// parentService or alternateParentService. Passing the same value twice behaves like that
        /// overload.
        /// </summary>
        public static IEnumerable<BillableServiceDef> GetStoredProcedureDefinitions(
            this IEnumerable<BillableServiceDef> definitions,
            BillableServices service,
            BillableServices parentService,
            BillableServices alternateParentService,
            bool regenerate = false)
        {
            IEnumerable<BillableServiceDef> results = null;

            // As above, the guard ignores both parent headers, so the result can still be empty
            // after it passes.
            if (HasStoredProcedureDefinitions(definitions, service, regenerate))
            {
                if (regenerate)
                {
                    results = definitions
                        .Where(
                            def =>
                                def.BillableServiceHdrId == (byte)service &&
                                (def.ParentServiceHdrId == (byte)parentService ||
                                def.ParentServiceHdrId == (byte)alternateParentService) &&
                                def.RegenAllName.Equals("WS", StringComparison.InvariantCultureIgnoreCase));
                }
                else
                {
                    results = definitions
                        .Where(
                            def =>
                                def.BillableServiceHdrId == (byte)service &&
                                (def.ParentServiceHdrId == (byte)parentService ||
                                def.ParentServiceHdrId == (byte)alternateParentService) &&
                                def.GenerateName.Equals("WS", StringComparison.InvariantCultureIgnoreCase));
                }
            }
            else { results = new List<BillableServiceDef>().AsReadOnly(); }

            return results;
        }
    }
}
