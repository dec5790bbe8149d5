using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;


namespace Tortara.Framework.WebAPI.Billing.Shared
{
    /// <summary>
    /// Represents the different payer responsibilities for the 837. Primary (P), Secondary (S), and Tertiary (T) are explicit.  
    /// The rest are not - payer is provided as an index in a collection.
    /// </summary>
    public sealed class SBR01Collection : IDictionary<string, BillingPayer>, IList<BillingPayer>
    {
        /// <summary>
        /// This is the first int position that addresses the unordered list. Positions 0 to 11 map
        /// to ordered identifiers, so position 12 is unordered index 0 and 13 is index 1. It must
        /// stay one past the last explicit position handled by MapPayerPosition.
        /// </summary>
        private const int UNORDERED_OFFSET = 12;
        /// <summary>
        /// Represents a Primary payer.
        /// </summary>
        public const string Primary = "P";
        /// <summary>
        /// Represents a secondary payer.
        /// </summary>
        public const string Secondary = "S";
        /// <summary>
        /// Represents a tertiary payer.
        /// </summary>
        public const string Tertiary = "T";
        /// <summary>
        /// Represents a 4th payer.
        /// </summary>
        public const string PayerResponsibility_Four = "A";
        /// <summary>
        /// Represents a 5th payer.
        /// </summary>
        public const string PayerResponsibility_Five = "B";
        /// <summary>
        /// Represents a 6th payer.
        /// </summary>
        public const string PayerResponsibility_Six = "C";
        /// <summary>
        /// Represents a 7th payer.
        /// </summary>
        public const string PayerResponsibility_Seven = "D";
        /// <summary>
        /// Represents a 8th payer.
        /// </summary>
        public const string PayerResponsibility_Eight = "E";
        /// <summary>
        /// Represents a 9th payer.
        /// </summary>
        public const string PayerResponsibility_Nine = "F";
        /// <summary>
        /// Represents a 10th payer.
        /// </summary>
        public const string PayerResponsibility_Ten = "G";
        /// <summary>
        /// Represents a 11th payer.
        /// </summary>
        public const string PayerResponsibility_Eleven = "H";
        /// <summary>
        /// Represents the unordered group of payers.  Unordered payers are explicitly accessed by the position they were inserted into the collection - 1 indexed.
        /// </summary>
        public const string Unordered = "U";

        private Dictionary<string, BillingPayer> _payers;
        private List<BillingPayer> _unorderedPayers;
        /// <summary>
        /// Created lazily on first access, so both backing stores are never null once read through
        /// these properties.
        /// </summary>
        private Dictionary<string, BillingPayer> InternalPayers
        {
            get
            {
                if (_payers == null)
                {
                    _payers = new Dictionary<string, BillingPayer>();
                }
                return _payers;
            }
        }
        private List<BillingPayer> UnorderedPayers
        {
            get
            {
                if (_unorderedPayers == null)
                {
                    _unorderedPayers = new List<BillingPayer>();
                }
                return _unorderedPayers;
            }
        }
        bool ICollection<BillingPayer>.IsReadOnly { get { return false; } }
        bool ICollection<KeyValuePair<string, BillingPayer>>.IsReadOnly { get { return false; } }

        /// <summary>
        /// Gets the number of ordered payers
        /// </summary>
        public int Count
        {
            // Counts only ordered payers. Enumerating as BillingPayer also yields the unordered
            // payers counted by UnorderedCount.
            get { return InternalPayers.Count; }
        }
        /// <summary>
        /// Gets the number of unordered payers
        /// </summary>
        public int UnorderedCount
        {
            get { return UnorderedPayers.Count; }
        }


        #region IDictionary
        ICollection<string> IDictionary<string, BillingPayer>.Keys
        {
            get { return InternalPayers.Keys; }
        }
        ICollection<BillingPayer> IDictionary<string, BillingPayer>.Values
        {
            get { return InternalPayers.Values; }
        }


        /// <summary>
        /// Access an ordered payer by Primary (P), Secondary (S), Tertiary (T), or payer role (A,B,C,D,E,F,G,H)
        /// </summary>
        /// <remarks>
        /// You cannot access Unordered payers via the use of identifiers.  You must use the index (as received from the index). 
        /// This indexer is primarily for backwards compatability with code that was written to only understand P, S, T.
        /// </remarks>
        public BillingPayer this[string key]
        {
            get
            {
                ValidateIdentifier(key);
                // "U" names the whole unordered group, not one payer, so it can't be read or
                // written through a single key.
                if (String.Equals(FormatIdentifier(key), Unordered, StringComparison.InvariantCultureIgnoreCase))
                {
                    throw new InvalidOperationException("Cannot access unordered payers by their identifier.");
                }
                // A valid but absent ordered identifier throws KeyNotFoundException.
                return InternalPayers[FormatIdentifier(key)];
            }
            set
            {
                ValidateIdentifier(key);
                if (String.Equals(FormatIdentifier(key), Unordered, StringComparison.InvariantCultureIgnoreCase))
                {
                    throw new InvalidOperationException("Cannot access unordered payers by their identifier.");
                }
                // Setting replaces any existing payer, unlike Add, which throws on a duplicate
                // identifier.
                InternalPayers[FormatIdentifier(key)] = value;
            }
        }

        /// <summary>
        /// Access a payer by index (numerical position in collection).  Negative positions are not accepted.
        /// 1 - Primary, 2 Secondary, 3 Tertiary, 4 Fourth, 5 Fifth, ...  Positions are not inherently ordered and exist simply as indices.
        /// </summary>
        /// <remarks>Positions 0 through 11 map to the ordered payers, 0 being treated as the 1st (Primary) payer.
        /// Positions of 12 and above address the unordered payers in the order they were added.</remarks>
        public BillingPayer this[int payerPosition]
        {
            get
            {
                BillingPayer toReturn = null;
                if (!String.Equals(MapPayerPosition(payerPosition), Unordered, StringComparison.InvariantCultureIgnoreCase))
                {
                    // Goes through the string indexer, so a missing ordered payer throws
                    // KeyNotFoundException rather than returning null.
                    toReturn = this[MapPayerPosition(payerPosition)];
                }
                else
                {
                    // Position 12 reads unordered index 0. An unordered index past the end throws
                    // from the list indexer.
                    toReturn = UnorderedPayers[payerPosition - UNORDERED_OFFSET];
                }

                return toReturn;
            }
            set
            {
                if (!String.Equals(MapPayerPosition(payerPosition), Unordered, StringComparison.InvariantCultureIgnoreCase))
                {
                    this[MapPayerPosition(payerPosition)] = value;
                }
                else
                {
                    UnorderedPayers[payerPosition - UNORDERED_OFFSET] = value;
                }
            }
        }
        #endregion



        /// <summary>
        /// Constructs an empty collection of payers
        /// </summary>
        public SBR01Collection()
        { }

        /// <summary>
        /// Constructs a collection of unordered payers from the list
        /// </summary>
        /// <param name="payers">Sequential list of payers</param>
        public SBR01Collection(IEnumerable<BillingPayer> payers)
            : this()
        {
            if (payers == null)
            {
                throw new ArgumentNullException("payers");
            }

            foreach (BillingPayer payer in payers)
            {
                this.Add(payer);
            }
        }

        /// <summary>
        /// Constructs an collection of payers from the index/payer pair list.
        /// </summary>
        /// <param name="payers">Sequential list of payers</param>
        public SBR01Collection(IEnumerable<KeyValuePair<int, BillingPayer>> payers)
            : this()
        {
            if (payers == null)
            {
                throw new ArgumentNullException("payers");
            }

            int index = 1; // takes into account that we start a 1, not 0
            // Keys are used only to sort. Each entry takes the next position from 1 up, whatever
            // its key value. So keys 5, 9 and 40 become P, S and T. The 12th entry and later map
            // to U and are appended as unordered. Duplicate keys do not throw here.
            foreach (var payerEntry in payers.OrderBy(kvp => kvp.Key))
            {
                this.Add(MapPayerPosition(index), payerEntry.Value);
                index++;
            }
        }

        /// <summary>
        /// Adds an unordered payer
        /// </summary>
        /// <param name="payer"></param>
        public void Add(BillingPayer payer)
        {
            if (payer == null) { throw new ArgumentNullException("payer"); }
            // Plain Add always appends to the unordered list, never to the next ordered slot.
            Add(Unordered, payer);
        }

        /// <summary>
        /// Adds a payer to the collection (not necessarily explicitly ordered).
        /// </summary>
        /// <param name="identifier">
        /// An identifier of who the payer is.  Use P = Primary, S = Secondary, T = Tertiary, A/B/C/D/E/F/G/H ... 
        /// Unordered payers (use "U") will be fetch based on the order that they were entered.
        /// </param>
        /// <param name="payer">The payer details to add.</param>
        public void Add(string identifier, BillingPayer payer)
        {
            // Blank identifiers get ArgumentNullException here, before ValidateIdentifier would
            // raise ArgumentException.
            if (String.IsNullOrWhiteSpace(identifier))
            {
                throw new ArgumentNullException("identifier");
            }
            if (payer == null)
            {
                throw new ArgumentNullException("payer");
            }

            ValidateIdentifier(identifier);

            if (!String.Equals(FormatIdentifier(identifier), Unordered, StringComparison.InvariantCultureIgnoreCase))
            {
                // Dictionary.Add throws ArgumentException when the identifier is already present.
                InternalPayers.Add(FormatIdentifier(identifier), payer);
            }
            else
            {
                UnorderedPayers.Add(payer);
            }
        }

        /// <summary>
        /// Removes an ordered payer based on an explicit identifier.
        /// </summary>
        /// <param name="identifier"></param>
        /// <remarks>Unordered payers cannot be removed this way.</remarks>
        public bool Remove(string identifier)
        {
            bool foundAndRemoved = false;
            ValidateIdentifier(identifier);
            // "U" passes validation but removes nothing and returns false.
            if (!String.Equals(FormatIdentifier(identifier), Unordered, StringComparison.InvariantCultureIgnoreCase))
            {
                foundAndRemoved = InternalPayers.Remove(FormatIdentifier(identifier));
            }
            return foundAndRemoved;

        }

        /// <summary>
        /// Removes an unordered payer.  Later unordered payers move up one position.
        /// </summary>
        public bool Remove(BillingPayer payer)
        {
            // Removal shifts later unordered payers down one index. An int position held before
            // the call can then address a different payer.
            return UnorderedPayers.Remove(payer);
        }

        /// <summary>
        /// Implements IList for unordered payers.
        /// </summary>
        int IList<BillingPayer>.IndexOf(BillingPayer item)
        {
            // These IList members index the unordered list from 0, not from UNORDERED_OFFSET as
            // the int indexer does.
            return UnorderedPayers.IndexOf(item);
        }
        /// <summary>
        /// Implements IList for unordered payers.
        /// </summary>
        void IList<BillingPayer>.Insert(int index, BillingPayer item)
        {
            UnorderedPayers.Insert(index, item);
        }
        /// <summary>
        /// Implements IList for unordered payers.
        /// </summary>
        void IList<BillingPayer>.RemoveAt(int index)
        {
            UnorderedPayers.RemoveAt(index);
        }
        /// <summary>
        /// Implements IList for unordered payers.
        /// </summary>
        bool ICollection<BillingPayer>.Contains(BillingPayer item)
        {
            return UnorderedPayers.Contains(item);
        }
        /// <summary>
        /// Implements IList for unordered payers.
        /// </summary>
        void ICollection<BillingPayer>.CopyTo(BillingPayer[] array, int arrayIndex)
        {
            UnorderedPayers.CopyTo(array, arrayIndex);
        }

        #region IDictionary
        bool IDictionary<string, BillingPayer>.ContainsKey(string key)
        {
            return this.ContainsPayer(key);
        }
        /// <summary>
        /// Determines whether the dictionary contains an explicit ordered payer, based on a specific identifier (P, S, T, or payer codes A/B/C/D/E/F/G/H)
        /// </summary>
        /// <remarks>
        /// To see if ANY unordered payers exist, use "U" as the key.
        /// To see if a specific numbered payer is present, use the MapPayerPosition() to get the identifier based on a number/index.
        /// For example, Containskey(MapPayerPosition(4)) will express if there is a 4th payer.
        /// An invalid identifier returns false.
        /// </remarks>
        public bool ContainsPayer(string identifier)
        {
            // Invalid identifiers are swallowed, so this returns false instead of throwing. The
            // indexer and Add throw on the same input.
            bool isFound = false;
            bool isValid = false;

            try
            {
                ValidateIdentifier(identifier);
                isValid = true;
            }
            catch
            {
                isValid = false;
            }
            finally
            {
                if (isValid)
                {
                    // "U" answers whether any unordered payer exists at all. It never answers
                    // whether a particular numbered payer exists.
                    if (!String.Equals("U", FormatIdentifier(identifier), StringComparison.InvariantCultureIgnoreCase))
                    {

                        if (InternalPayers.ContainsKey(FormatIdentifier(identifier)))
                        {
                            isFound = true;
                        }
                    }
                    else
                    {
                        // this is explicitly for unordered payers...checks IF there are any, not that part #5 exists,
                        // if so, that's handled through the explicit payer map.
                        isFound = UnorderedPayers.Any();
                    }
                }
            }

            return isFound;
        }
        /// <summary>
        /// Clears the entire collection, including unordered payers.
        /// </summary>
        public void Clear()
        {
            InternalPayers.Clear();
            UnorderedPayers.Clear();
        }
        /// <summary>
        /// Translates a (zero or one index based) payer position to a payer idenfitier code.  
        /// </summary>
        /// <param name="payerPosition">Numeric representation of who pays 1st... 2nd ... and subsequent</param>
        /// <returns>P, S, T, A, B, C, D, E, F, G, H, or U</returns>
        /// <remarks>
        /// Identifiers are 1 indexed for explicit identifiers.
        /// If a payer position is not explicitly supported, it will simply be unordered.  
        /// As such, a payer may only be assigned a position up to 11 and all other values will be treated as unordered.
        /// </remarks>
        public static string MapPayerPosition(int payerPosition)
        {
            string payerResponsibility = string.Empty;

            // Zero and one both mean the first payer, so callers may count from either. Only
            // negatives are rejected.
            if (payerPosition == 0)
            {
                payerPosition = 1; // means 1st payer, for explicitly specified
            }
            else if (payerPosition < 0)
            {
                throw new ArgumentOutOfRangeException("payerPosition");
            }

            switch (payerPosition)
            {
                case 1:
                    payerResponsibility = Primary;
                    break;
                case 2:
                    payerResponsibility = Secondary;
                    break;
                case 3:
                    payerResponsibility = Tertiary;
                    break;
                case 4:
                    payerResponsibility = PayerResponsibility_Four;
                    break;
                case 5:
                    payerResponsibility = PayerResponsibility_Five;
                    break;
                case 6:
                    payerResponsibility = PayerResponsibility_Six;
                    break;
                case 7:
                    payerResponsibility = PayerResponsibility_Seven;
                    break;
                case 8:
                    payerResponsibility = PayerResponsibility_Eight;
                    break;
                case 9:
                    payerResponsibility = PayerResponsibility_Nine;
                    break;
                case 10:
                    payerResponsibility = PayerResponsibility_Ten;
                    break;
                case 11:
                    payerResponsibility = PayerResponsibility_Eleven;
                    break;
                // Any position of 12 or more falls here. Callers can't tell position 12 from 500
                // by the identifier alone.
                default:
                    payerResponsibility = Unordered;
                    break;
            }
            return payerResponsibility;
        }
        /// <summary>
        /// Gets the next ordered position identifier for adding to the collection.
        /// </summary>
        public string GetNextPayerPosition()
        {
            // This assumes ordered payers were added contiguously from P. With P and S held this
            // returns T; with 11 payers held it returns U.
            return MapPayerPosition(InternalPayers.Count + 1);
        }
        /// <summary>
        /// Gets what index (payer identifier) a given payer is at.  Returns "U" for unordered payers.
        /// </summary>
        /// <remarks>As a convenience, if a payer is both ordered and unordered, it will be return explicitly based on ID (not "U").
        /// It is not advisable to put a payer in BOTH sets at the same time.  THis is purely a convenience method.</remarks>
        /// <returns>The ordered payer identifier, or U for unordered payers.</returns>
        public string GetPayerPosition(BillingPayer payer)
        {
            if (payer == null)
            {
                throw new ArgumentNullException("payer");
            }

            // A payer found in neither set also returns "U", the same as a payer that is truly
            // unordered.
            string toReturn = Unordered;
            bool isFound = false;

            // Payers are matched by NaturalId, not by reference, so a different instance with the
            // same NaturalId is found.
            if (InternalPayers.Values.Where(bp => bp.NaturalId == payer.NaturalId).Any() ||
                UnorderedPayers.Where(bp => bp.NaturalId == payer.NaturalId).Any())
            {

                // Ordered entries are searched first, so a payer held in both sets reports its
                // ordered identifier.
                foreach (KeyValuePair<string, BillingPayer> kvp in InternalPayers)
                {
                    if (kvp.Value.NaturalId == payer.NaturalId)
                    {
                        toReturn = kvp.Key;
                        isFound = true;
                        break;
                    }
                }

                if (!isFound && UnorderedPayers.Where(bp => bp.NaturalId == payer.NaturalId).Any())
                {
                    toReturn = Unordered;
                }
            }

            return toReturn;
        }



        private string FormatIdentifier(string value)
        {
            // Upper-cases and trims, so " s" and "S" reach the same entry. Null or blank input is
            // returned as it is and then rejected by ValidateIdentifier.
            return (String.IsNullOrWhiteSpace(value)) ? value : value.ToUpper().Trim();
        }
        /// <summary>
        /// Throws ArgumentException listing every accepted identifier. Because the value is
        /// formatted before the case-sensitive List.Contains, lower-case input passes.
        /// </summary>
        private void ValidateIdentifier(string value)
        {
            StringBuilder sb = new StringBuilder();
            List<string> validIdentifiers = new List<string>() { Primary, Secondary, Tertiary, PayerResponsibility_Four, PayerResponsibility_Five, PayerResponsibility_Six, PayerResponsibility_Seven, PayerResponsibility_Eight, PayerResponsibility_Nine, PayerResponsibility_Ten, PayerResponsibility_Eleven, Unordered };
            if (String.IsNullOrWhiteSpace(value) || !validIdentifiers.Contains(FormatIdentifier(value)))
            {
                sb.Append("Invalid identifier. Valid identifiers are ");
                for (int i = 0; i < validIdentifiers.Count; i++)
                {
                    if (i == validIdentifiers.Count - 1)
                    {
                        sb.Append("and " + validIdentifiers[i] + ".");
                    }
                    else
                    {
                        sb.Append(validIdentifiers[i] + ", ");
                    }
                }
                throw new ArgumentException(sb.ToString(), "value");
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return ((IEnumerable<BillingPayer>)this).GetEnumerator();
        }

        IEnumerator<KeyValuePair<string, BillingPayer>> IEnumerable<KeyValuePair<string, BillingPayer>>.GetEnumerator()
        {
            // Dictionary enumeration yields ordered payers only, with no guaranteed position
            // order.
            return InternalPayers.GetEnumerator();
        }

        /// <summary>
        /// Yields ordered payers by position (1 P through 11 H), then unordered payers in insertion
        /// order, keyed from UNORDERED_OFFSET upward. Every unordered key is therefore larger than
        /// every ordered key, so ordered payers always come first. Missing ordered positions are
        /// skipped, not yielded as null.
        /// </summary>
        IEnumerator<BillingPayer> IEnumerable<BillingPayer>.GetEnumerator()
        {
            SortedList<int, BillingPayer> orderedPayers = new SortedList<int, BillingPayer>();

            if (InternalPayers.Any())
            {
                // Only positions 1 to 11 are probed. Position 0 would map to P again and add P
                // twice.
                for (int i = 1; i < UNORDERED_OFFSET; i++)
                {
                    if (ContainsPayer(MapPayerPosition(i)))
                    {
                        orderedPayers.Add(i, this[i]);
                    }
                }
            }

            if (UnorderedPayers.Any())
            {
                for (int i = 0; i < UnorderedPayers.Count; i++)
                {
                    // For example, with P and S held and two unordered payers, the keys are 1, 2,
                    // 12 and 13.
                    orderedPayers.Add(i + UNORDERED_OFFSET, UnorderedPayers[i]);
                }
            }

            foreach (BillingPayer payer in orderedPayers.OrderBy(kvp => kvp.Key).Select(p => p.Value))
            {
                yield return payer;
            }
        }

        bool IDictionary<string, BillingPayer>.TryGetValue(string key, out BillingPayer value)
        {
            return InternalPayers.TryGetValue(key, out value);
        }

        void ICollection<KeyValuePair<string, BillingPayer>>.Add(KeyValuePair<string, BillingPayer> item)
        {
            ((ICollection<KeyValuePair<string, BillingPayer>>)InternalPayers).Add(item);
        }

        bool ICollection<KeyValuePair<string, BillingPayer>>.Contains(KeyValuePair<string, BillingPayer> item)
        {
            return ((ICollection<KeyValuePair<string, BillingPayer>>)InternalPayers).Contains(item);

        }

        void ICollection<KeyValuePair<string, BillingPayer>>.CopyTo(KeyValuePair<string, BillingPayer>[] array, int arrayIndex)
        {
            ((ICollection<KeyValuePair<string, BillingPayer>>)InternalPayers).CopyTo(array, arrayIndex);
        }

        bool ICollection<KeyValuePair<string, BillingPayer>>.Remove(KeyValuePair<string, BillingPayer> item)
        {
            return ((ICollection<KeyValuePair<string, BillingPayer>>)InternalPayers).Remove(item);
        }

        #endregion


        /// <summary>
        /// Gets the identifier of the payer (i.e. Primary, Secondary, Tertiary, or empty string) for a payer, based on a natural id. 
        /// Naturals ids are well-known, permanent static identifiers like Primary, Secondary, Tertiary, and Unknown.
        /// </summary>
        /// <param name="naturalId"></param>
        /// <remarks>It is very inadvisable to use this with anything besides the well known PayerPosition identifiers.  Any payers beyond Tertiary cannot be found.</remarks>
        /// <returns>P, S, or T for Primary,Secondary,Tertiary payers, otherwise string empty.</returns>
        public static string GetIdentifierFromNaturalId(int naturalId)
        {
            // Only these three natural ids are mapped. Every other value, including later payer
            // positions, returns an empty string.
            switch (naturalId)
            {
                case 27:
                    return SBR01Collection.Primary;
                case 28:
                    return SBR01Collection.Secondary;
                case 29:
                    return SBR01Collection.Tertiary;
                default:
                    return String.Empty;

            }
        }
    }
}
