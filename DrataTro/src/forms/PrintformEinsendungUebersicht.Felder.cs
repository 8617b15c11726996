/*
 * Holds the form's shared state: the constructor inputs (competition, group ids, filter, scope,
 * raw SQL condition), the prepared row list and statistics, and the pagination cursor kept between
 * PrintPage calls.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using EvvaTor;
namespace DrataTro.forms
{
    public partial class PrintformEinsendungUebersicht : Form
    {
        private bool previewstate = true;
        private List<string> gruppenidliste;
        private Dictionary<string, WTBGruppenStatistik> statistik;
        private long autorEZ = -1, autorJZ = -1, autorAZ = -1;
        private bool statistikprint,pagebreak;
        /// <summary>
        /// pagenumber and zeilenindex persist between page callbacks, while y and x are recomputed
        /// for each page.
        /// </summary>
        private int pagenumber, zeilenindex, hardX, hardY, y;
        private int[] x;
        private List<PrintZeile> printZeilen;
        private Font[] font;
        private string whereTaldeno = "";
        private Brush brush;
        private Pen pen;

        private EinsendungUebersicht.Jugendfilter jugendfilter;
        private Wettbewerb wtb;
        private WriteToWTBErrolog ERR = new WriteToWTBErrolog(WTBDelegates.WriteToErrorLog);
        string headerZeile = "";
        TALDENOLand akLand;
        TALDENOBezirk akBezirk;
        TALDENOGruppe akGruppe;
        TALDENOData taldeno;
        bool isJugend,hasJugend;
 

    }
}
