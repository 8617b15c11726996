/*
 * Wraps one BEZIRKE row and reads each column from it every time a property is read. Numeric
 * columns parse to 0 when empty or not a number, and text columns return the value's ToString.
 * Besides the row it carries a list of group IDs. This class starts the list empty and never fills
 * it, so its content depends entirely on whoever sets or fills GruppenIDs.
 */
using System;
using System.Collections.Generic;

namespace EvvaTor
{
    #region "Bezirk"
    /// <summary>
    /// ein Bezirk aus der Tabelle BEZIRKE
    /// </summary>
    public class TALDENOBezirk
    {
        private System.Data.DataRow row;
        /// <summary>
        /// The list is not derived from the row. It keeps whatever was put into it, even when
        /// groups in the database change.
        /// </summary>
        private List<long> gruppenIDs = new List<long>();
        public TALDENOBezirk(System.Data.DataRow row)
        {
            this.row = row;
        }
        public long ID
        {
            get
            {
                long ivalue = 0;
                // TryParse leaves 0 when BEZ_ID is empty or not numeric.
                long.TryParse(this.row["BEZ_ID"].ToString(), out ivalue);
                return ivalue;
            }
        }
        public string LandID
        {
            get
            {
                // BEZ_LND_ID is the key that AUTOREN_VIEW joins to LAENDER.LND_ID. The address
                // country is the separate BEZ_LAND column, returned by Landcode.
                return this.row["BEZ_LND_ID"].ToString();
            }
        }
        public long Nummer
        {
            get
            {
                long ivalue = 0;
                long.TryParse(this.row["BEZ_NR"].ToString(), out ivalue);
                return ivalue;
            }
        }
        public string NummerAsString
        {
            get
            {
                // Example: 6 becomes "06", the same two-digit form the author numbers use for the
                // district. Numbers above 99 keep all their digits.
                return this.Nummer.ToString().PadLeft(2, '0');
            }
        }
        public string Name
        {
            get
            {
                return this.row["BEZ_NAME"].ToString();
            }
        }
        public string Anrede
        {
            get
            {
                return this.row["BEZ_ANREDE"].ToString();
            }
        }
        public string Titel
        {
            get
            {
                return this.row["BEZ_TITEL"].ToString();
            }
        }
        public string Vorname
        {
            get
            {
                return this.row["BEZ_VNAME"].ToString();
            }
        }
        public string Name1
        {
            get
            {
                return this.row["BEZ_NAME1"].ToString();
            }
        }
        public string Name2
        {
            get
            {
                return this.row["BEZ_NAME2"].ToString();
            }
        }
        public string Strasse
        {
            get
            {
                return this.row["BEZ_STRASSE"].ToString();
            }
        }
        public string Landcode
        {
            get
            {
                return this.row["BEZ_LAND"].ToString();
            }
        }
        public string Plz
        {
            get
            {
                return this.row["BEZ_PLZ"].ToString();
            }
        }
        public string Ort
        {
            get
            {
                return this.row["BEZ_ORT"].ToString();
            }
        }
        public string Ort2
        {
            get
            {
                return this.row["BEZ_ORT2"].ToString();
            }
        }
        public string Tel
        {
            get
            {
                return this.row["BEZ_TEL1"].ToString();
            }
        }
        public string Fax
        {
            get
            {
                return this.row["BEZ_FAX"].ToString();
            }
        }
        public string Mobil
        {
            get
            {
                return this.row["BEZ_MOBIL"].ToString();
            }
        }
        public string Email
        {
            get
            {
                return this.row["BEZ_EMAIL"].ToString();
            }
        }
        /// <summary>
        /// Returns the same DataRow the properties read from, so changes made to it show up in the
        /// next read.
        /// </summary>
        public System.Data.DataRow Row
        {
            get
            {
                return row;
            }
        }
        /// <summary>
        /// The getter hands out the live list, so callers that add to it change this district's
        /// list. The setter replaces the list, and a caller still holding the old list then no
        /// longer sees the district's entries.
        /// </summary>
        public List<long> GruppenIDs
        {
            get
            {
                return gruppenIDs;
            }
            set
            {
                gruppenIDs = value;
            }
        }
    }
    #endregion
}
