/*
 * Wraps one row of AUTOREN_VIEW and reads each value from it every time a property is read, so a
 * change to the row shows up in the next read. Numeric properties parse the column text and give 0
 * when it is empty or not a number. Text properties return the value's ToString. Country, district
 * and group numbers come from the view's joins, and the number properties combine them with the
 * author number.
 */
using System;
using System.Globalization;

namespace EvvaTor
{
    #region "Autor"
    /// <summary>
    /// ein Autor aus der Sicht AUTOREN_VIEW
    /// </summary>
    public class TALDENOAutor
    {
        /// <summary>
        /// The row passed in is kept as it is. Edits made through Row therefore change what every
        /// property returns.
        /// </summary>
        private System.Data.DataRow row;
        public TALDENOAutor(System.Data.DataRow row)
        {
            this.row = row;
        }
        public long ID
        {
            get
            {
                long ivalue = 0;
                // TryParse sets ivalue to 0 when it fails, so an empty or DBNull column reads as
                // 0.
                long.TryParse(this.row["AUT_ID"].ToString(), out ivalue);
                return ivalue;
            }
        }
        public long GruppenID
        {
            get
            {
                long ivalue = 0;
                long.TryParse(this.row["AUT_GRP_ID"].ToString(), out ivalue);
                return ivalue;
            }
        }
        public long Nummer
        {
            get
            {
                long ivalue = 0;
                long.TryParse(this.row["AUT_NR"].ToString(), out ivalue);
                return ivalue;
            }
        }
        public string NummerAsString
        {
            get
            {
                // Example: 12 becomes "012". Numbers above 999 keep all their digits, so the width
                // grows.
                return this.Nummer.ToString().PadLeft(3, '0');
            }
        }
        public string Anrede
        {
            get
            {
                return this.row["AUT_ANREDE"].ToString();
            }
        }
        public string Titel
        {
            get
            {
                return this.row["AUT_TITEL"].ToString();
            }
        }
        public string Vorname
        {
            get
            {
                return this.row["AUT_VNAME"].ToString();
            }
        }
        public string Name1
        {
            get
            {
                return this.row["AUT_NAME1"].ToString();
            }
        }
        public string Name2
        {
            get
            {
                return this.row["AUT_NAME2"].ToString();
            }
        }
        public string Strasse
        {
            get
            {
                return this.row["AUT_STRASSE"].ToString();
            }
        }
        public string Landcode
        {
            get
            {
                return this.row["AUT_LAND"].ToString();
            }
        }
        public string Plz
        {
            get
            {
                return this.row["AUT_PLZ"].ToString();
            }
        }
        public string Ort
        {
            get
            {
                return this.row["AUT_ORT"].ToString();
            }
        }
        public string Ort2
        {
            get
            {
                return this.row["AUT_ORT2"].ToString();
            }
        }
        public string Tel
        {
            get
            {
                return this.row["AUT_TEL1"].ToString();
            }
        }
        public string Fax
        {
            get
            {
                return this.row["AUT_FAX"].ToString();
            }
        }
        public string Mobil
        {
            get
            {
                return this.row["AUT_MOBIL"].ToString();
            }
        }
        public string Email
        {
            get
            {
                return this.row["AUT_EMAIL"].ToString();
            }
        }
        public string LandID
        {
            get
            {
                // This is LND_ID from the joined LAENDER row, not the address field AUT_LAND. In
                // the demo data Landcode is "D" while LandID is "DE".
                return this.row["LND_ID"].ToString();
            }
        }
        public long BezirkNummer
        {
            get
            {
                long ivalue = 0;
                long.TryParse(this.row["BEZ_NR"].ToString(), out ivalue);
                return ivalue;
            }
        }
        public long GruppenNummer
        {
            get
            {
                long ivalue = 0;
                long.TryParse(this.row["GRP_NR"].ToString(), out ivalue);
                return ivalue;
            }
        }
        public string Gruppenname
        {
            get
            {
                return this.row["GRP_NAME"].ToString();
            }
        }
        public string Bezirkname
        {
            get
            {
                return this.row["BEZ_NAME"].ToString();
            }
        }
        public string ChangeDateAsString
        {
            get
            {
                return this.row["AUT_CHANGE_DATE"].ToString();
            }
        }
        public string GeburtstagAsDBString
        {
            get
            {
                return this.row["AUT_GEBURTSDATUM"].ToString();
            }
        }
        /// <summary>
        /// Geburtsdatum, DateTime.MinValue wenn keines eingetragen ist
        /// </summary>
        public DateTime Geburtsdatum
        {
            get
            {
                DateTime datum;
                // Only exactly eight digits in yyyyMMdd form are accepted. An empty value or any
                // other format falls through to MinValue.
                if (DateTime.TryParseExact(this.GeburtstagAsDBString, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out datum))
                {
                    return datum;
                }
                return DateTime.MinValue;
            }
        }
        /// <summary>
        /// ist der Autor am Stichtag jünger als 18 Jahre
        /// </summary>
        public bool isJugend(DateTime stichtag)
        {
            // An author without a known birth date never counts as youth.
            if (this.Geburtsdatum == DateTime.MinValue)
            {
                return false;
            }
            // The author counts as youth while the 18th birthday still lies after the reference
            // day. On the birthday itself both values are equal, so the result is false.
            return this.Geburtsdatum.AddYears(18) > stichtag;
        }
        /// <summary>
        /// TALDENO-Nummer, z.B. DE0507012
        /// </summary>
        public string TALDENONummer
        {
            get
            {
                // District and group are padded to two digits and the author number to three.
                // Country DE with district 5, group 7 and author 12 gives "DE" + "05" + "07" +
                // "012". Values above 99 or 999 make the number longer.
                return this.LandID + this.BezirkNummer.ToString().PadLeft(2, '0')
                    + this.GruppenNummer.ToString().PadLeft(2, '0') + this.NummerAsString;
            }
        }
        /// <summary>
        /// TALDENO-Nummer lesbar, z.B. DE 0507 012
        /// </summary>
        public string TALDENONummerLesbar
        {
            get
            {
                return this.LandID + " " + this.BezirkNummer.ToString().PadLeft(2, '0')
                    + this.GruppenNummer.ToString().PadLeft(2, '0') + " " + this.NummerAsString;
            }
        }
        /// <summary>
        /// Returns the same DataRow this object reads from, not a copy.
        /// </summary>
        public System.Data.DataRow Row
        {
            get
            {
                return row;
            }
        }
    }
    #endregion
}
