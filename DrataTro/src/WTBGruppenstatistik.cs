using DrataTro;
using EvvaTor;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace DrataTro
{
    /// <summary>
    /// Picture counts of one competition group, kept separately for adults and youth; both start at
    /// 0.
    /// </summary>
    public class WTBGruppenStatistik
    {
        private WTBGruppe grp;
        private int ze, zj;
        public WTBGruppenStatistik(WTBGruppe grp)
        {
            this.grp = grp;
            this.ze = 0;
            this.zj = 0;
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
            get { return ze; }
            set { ze = value; }
        }
        /// <summary>
        /// Anzahl der Jugendbilder
        /// </summary>
        public int AnzahlJgd
        {
            get { return zj; }
            set { zj = value; }
        }
    }
}
