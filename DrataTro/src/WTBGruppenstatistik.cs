/*
 * Holds picture counts for one competition group: the group, fixed at construction, plus separate
 * adult and youth counters. Both counters start at zero and callers change them through the public
 * properties.
 */
using DrataTro;
using EvvaTor;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace DrataTro
{
    public class WTBGruppenStatistik
    {
        /// <summary>
        /// Set only in the constructor and exposed read-only through wtbGruppe.
        /// </summary>
        private WTBGruppe grp;
        private int anzahlErw, anzahlJgd;
        public WTBGruppenStatistik(WTBGruppe grp)
        {
            this.grp = grp;
            this.anzahlErw = 0;
            this.anzahlJgd = 0;
        }
        /// <summary>
        /// WettbewerbsGruppe
        /// </summary>
        public WTBGruppe wtbGruppe
        {
            get { return grp; }
        }
        /// <summary>
        /// Anzahl der Erwachsenenbilder
        /// </summary>
        public int AnzahlErw
        {
            get { return anzahlErw; }
            set { anzahlErw = value; }
        }
        /// <summary>
        /// Anzahl der Jugendbilder
        /// </summary>
        public int AnzahlJgd
        {
            get { return anzahlJgd; }
            set { anzahlJgd = value; }
        }
    }
}
