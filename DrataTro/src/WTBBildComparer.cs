/*
 * Builds a sortable data-binding list of competition pictures, plus two comparers. When a bound
 * grid asks for a sort, ApplySortCore passes the column's property and direction to a
 * WTBBildComparer, reorders the items and signals a full reset so the grid redraws.
 * WTBBildnummerComparer orders by picture number alone, without any binding.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace DrataTro
{
    public class WTBBildBinding : BindingList<WTBBild>
    {
        bool isSorted;
        public WTBBildBinding(List<WTBBild> bildListe)
            : base(bildListe)
        {
        }
        /// <summary>
        /// Sorts the wrapped List in place, so the list passed to the constructor is reordered too.
        /// The Reset event with index -1 makes bound controls reload every row.
        /// </summary>
        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            (Items as List<WTBBild>).Sort(new WTBBildComparer(prop, (direction.Equals(ListSortDirection.Descending))));
            isSorted = true;
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }
        protected override bool SupportsSortingCore
        {
            get
            {return true; }
        }
        protected override bool SupportsSearchingCore
        {
            get
            { return false; }
        }

        protected override bool IsSortedCore
        {
            get { return isSorted; }
        }

        /// <summary>
        /// Only clears the flag; the items keep their current order.
        /// </summary>
        protected override void RemoveSortCore()
        {
            isSorted = false;
        }
    }
    internal class WTBBildComparer : IComparer<WTBBild>
    {
        private bool sortDescending;
        private PropertyDescriptor sortProperty;

        public WTBBildComparer(PropertyDescriptor prop, bool desc)
        {
            sortDescending = desc;
            sortProperty = prop;
        }
        // Compare two instances.
        public int Compare(WTBBild b1, WTBBild b2)
        {
            // Property names match case-insensitively. Any column not listed compares every pair
            // as equal (0), and List.Sort is not stable, so such rows may still swap places.
            switch (sortProperty.Name.ToLower())
            {
                case "bildnummer":
                    return this.CompareItem(b1.Bildnummer,b2.Bildnummer);
                case "bildgruppe":
                    return this.CompareItem(b1.Bildnummer,b2.Bildnummer);
                case "lfnr":
                    return this.CompareItem(b1.LfNr, b2.LfNr);
                case "themaid":
                    return this.CompareItem(b1.ThemaID, b2.ThemaID);
                case "isjugend":
                    return this.CompareItem(b1.isJugend, b2.isJugend);
                case "titel":
                    return this.CompareItem(b1.Titel, b2.Titel);
                case "datei":
                    return this.CompareItem(b1.Datei, b2.Datei);
                case "autorname":
                    return this.CompareItem(b1.Autorname, b2.Autorname);
                case "autorvorname":
                    return this.CompareItem(b1.Autorvorname, b2.Autorvorname);
            }
            return 0;
        }
        int CompareItem<T>(T firstItem, T secondItem) where T : IComparable
        {
            // Descending only flips the sign, e.g. a result of -1 becomes 1.
            int result = firstItem.CompareTo(secondItem);
            if (!sortDescending)
                return result;
            else
                return result * -1;
        }
    }
    /// <summary>
    /// sortiert Bilder nach der Bildnummer
    /// </summary>
    internal class WTBBildnummerComparer : IComparer<WTBBild>
    {
        public int Compare(WTBBild b1, WTBBild b2)
        {
            // Ordinal comparison uses character codes rather than culture rules, so an uppercase
            // "A" (65) sorts before a lowercase "a" (97).
            return string.Compare(b1.Bildnummer, b2.Bildnummer, StringComparison.Ordinal);
        }
    }
}
