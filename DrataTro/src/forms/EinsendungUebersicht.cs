/*
 * Lets the user select a competition's submissions by location, category and youth status, then
 * lists the matching pictures with per-category counts, or the distinct authors behind them, and
 * hands the same filters to printing. Paired number and name combos for Land, Bezirk and Gruppe
 * set akLand, akBezirk and akGruppe, which whereTaldeno turns into a LIKE condition on
 * BILD_NUMMER. The category checkboxes built by configMenu and the two youth checkboxes supply the
 * rest of the WHERE clause. The constructor fills the combos before the checkboxes exist. Showing
 * results runs clearForm, then loadBilder, then showBildEntries.
 */
using EvvaTor;
using DrataTro.data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace DrataTro.forms
{
    public partial class EinsendungUebersicht : Form
    {
        /// <summary>
        /// Passed to the print form and read by showStatistik to decide which counts to show; the
        /// jugendFilter property derives it from the two youth checkboxes.
        /// </summary>
        internal enum Jugendfilter { mitJugend = 0, ohneJugend = 1, nurJugend = 2 }
        /// <summary>
        /// Extra combo entry meaning that no district is chosen. Handlers compare item text to this
        /// exact string, leading space included, and no district has it as its name, so selecting
        /// it leaves akBezirk null.
        /// </summary>
        private static String alleBezirke = " Alle Bezirke";
        /// <summary>
        /// Same role for groups: selecting it leaves akGruppe null.
        /// </summary>
        private static String alleGruppen = " Alle Gruppen";
        private Wettbewerb wtb;
        /// <summary>
        /// Pictures from the last Show. Null means nothing is loaded, which makes showBildEntries
        /// do nothing; clearForm resets it to null.
        /// </summary>
        private List<WTBBild> Bilder;
        /// <summary>
        /// One checkbox per competition category, in the order of wtb.WtbGruppen; only the checked
        /// ones restrict queries and printing.
        /// </summary>
        private List<CheckBox> Filter;
        /// <summary>
        /// Adult and youth picture counts per category ID, rebuilt on every load; showStatistik
        /// draws one column per entry.
        /// </summary>
        private Dictionary<String,WTBGruppenStatistik> GruppenStatistik;
        private TALDENOData taldeno;
        /// <summary>
        /// Current location selection. A null district or group means the whole land or the whole
        /// district, and whereTaldeno narrows the match only as far as these are set.
        /// </summary>
        private TALDENOLand akLand;
        private TALDENOBezirk akBezirk;
        private TALDENOGruppe akGruppe;
        /// <summary>
        /// Error sink used by the catch blocks here; it receives a message, the exception and a
        /// flag that is passed as true throughout.
        /// </summary>
        private WriteToWTBErrolog ERR;
        private TALDENOProgrammEventHandler programmEventHandler;
        /// <summary>
        /// Bold font shared by the statistics titles; each showStatistik call creates a new one and
        /// clearForm disposes it.
        /// </summary>
        private Font fontTitle;
        /// <summary>
        /// Set while updateData refills the combos, so that every selection handler returns at once
        /// instead of reacting to the programmatic changes.
        /// </summary>
        private bool updating;
        /// <summary>
        /// One-shot guard. setBezirk sets it before selecting both district combos, and the first
        /// district handler that fires clears it and returns, so the mirrored change does not run
        /// the lookup a second time.
        /// </summary>
        private bool comboBezirkUpdating;
        /// <summary>
        /// The same one-shot guard for the two group combos, set by setGruppe.
        /// </summary>
        private bool comboGruppenUpdating;

        /// <summary>
        /// Nur Jugend wins if both boxes are checked. The CheckedChanged handlers below uncheck the
        /// other box, so at most one is normally set, and neither set means no youth restriction.
        /// </summary>
        private Jugendfilter jugendFilter
        {
            get
            {
                if (checkNurJugend.Checked) return Jugendfilter.nurJugend;
                if (checkOhneJugend.Checked) return Jugendfilter.ohneJugend;
                else return Jugendfilter.mitJugend;
            }
        }
        /// <summary>
        /// Stores the competition and its local data, fills the location combos and the category
        /// checkboxes, and sets the heading; any failure is logged instead of rethrown.
        /// </summary>
        public EinsendungUebersicht(TALDENOProgrammEventHandler programHandler, Wettbewerb wtb, TALDENOData bswdata)
        {
            InitializeComponent();
            // Created before the try, so clearForm and configMenu find a dictionary even if a
            // later step fails.
            this.GruppenStatistik = new Dictionary<string, WTBGruppenStatistik>();
            try
            {
                this.wtb = wtb;
                this.taldeno =wtb.LocalTALDENO;
                this.programmEventHandler = programHandler;
                this.ERR = new WriteToWTBErrolog(WTBDelegates.WriteToErrorLog);
                // The combos are filled first. configMenu then builds the category checkboxes that
                // loadBilder, btnAutoren_Click and GruppenIDListe iterate.
                updateData();
                configMenu();
                this.labelHead.Text = "Einsendeliste für " + wtb.Titel;
            }
            catch(Exception exc)
            {
                ERR("Programmfehler", exc, true);
            }
        }

        /// <summary>
        /// Checking one youth box clears the other. Unchecking does nothing, so both may end up
        /// unchecked, which means all pictures.
        /// </summary>
        private void checkNurJugend_CheckedChanged(object sender, EventArgs e)
        {
            if (checkNurJugend.Checked) checkOhneJugend.Checked = false;
        }

        private void checkOhneJugend_CheckedChanged(object sender, EventArgs e)
        {
            if (checkOhneJugend.Checked) checkNurJugend.Checked = false;
        }

        /// <summary>
        /// Resolves the chosen group name within the current district and mirrors it into the
        /// number combo through setGruppe.
        /// </summary>
        private void comboGruppe_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.updating) return;
                if (this.comboGruppenUpdating)
                {
                    comboGruppenUpdating = false;
                    return;
                }
                this.akGruppe = null;
                // The "all groups" entry leaves akGruppe null, which drops the group part from
                // whereTaldeno.
                if (comboGruppe.SelectedItem.ToString() == alleGruppen)
                {
                    setGruppe(akGruppe);
                    return;
                }
                // Names are matched by exact text, and the first group of akBezirk with that name
                // wins. No match leaves akGruppe null, which is handled like all groups.
                foreach (long id in this.akBezirk.GruppenIDs)
                {
                    TALDENOGruppe o = this.taldeno.getGruppeByID(id);
                    if (o.Name == comboGruppe.SelectedItem.ToString())
                    {
                        akGruppe = o;
                        break;
                    }
                }
                setGruppe(akGruppe);
            }
            catch(Exception exc)
            {
                this.ERR("Fehler bei Darstellung der TALDENODaten:"+exc.Message, exc, true);
            }
        }

        /// <summary>
        /// Mirror of the name handler, keyed by the two-digit number: group 7 is shown and matched
        /// as "07", and the two-space entry is the all-groups row.
        /// </summary>
        private void comboGrpnr_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.updating) return;
                if (this.comboGruppenUpdating)
                {
                    comboGruppenUpdating = false;
                    return;
                }
                this.akGruppe = null;
                if(comboGrpnr.SelectedItem.ToString()=="  ")
                {
                    setGruppe(akGruppe);
                    return;
                }
                foreach (long id in this.akBezirk.GruppenIDs)
                {
                    TALDENOGruppe o = this.taldeno.getGruppeByID(id);
                    if (o.Nummer.ToString().PadLeft(2, '0') == comboGrpnr.SelectedItem.ToString())
                    {
                        akGruppe = o;
                        break;
                    }
                }
                setGruppe(akGruppe);
            }
            catch (Exception exc)
            {
                this.ERR("Fehler bei Darstellung der TALDENODaten:" + exc.Message, exc, true);
            }
        }
        /// <summary>
        /// Syncs both group combos to one group, or to the all entries for null, and clears the
        /// shown results. Trace: the user picks "07" in the number combo. The flag is set,
        /// assigning the number combo its current value fires no event, and assigning the name
        /// combo its new name fires comboGruppe_SelectedIndexChanged, which consumes the flag and
        /// returns.
        /// </summary>
        private void setGruppe(TALDENOGruppe gruppe)
        {
            try
            {
                this.comboGruppenUpdating = true;
                if (gruppe == null)
                {
                    // The two-space item stands for all groups in the number combo.
                    this.comboGrpnr.SelectedItem = "  ";
                    this.comboGruppe.SelectedItem = alleGruppen;
                }
                else
                {
                    this.comboGrpnr.SelectedItem = gruppe.Nummer.ToString().PadLeft(2, '0');
                    this.comboGruppe.SelectedItem = gruppe.Name;
                }
                this.clearForm();
            }
            catch(Exception exc)
            {
                throw exc;
            }
        }
        /// <summary>
        /// Looks up the chosen district name among akLand's districts. The all-districts entry
        /// matches none, so akBezirk stays null and setBezirk switches to whole-land mode.
        /// </summary>
        private void comboBezirk_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.updating) return;
                if(this.comboBezirkUpdating)
                {
                    this.comboBezirkUpdating = false;
                    return;
                }
                this.akBezirk = null;
                foreach(long id in this.akLand.BezirkeIDs)
                {
                    TALDENOBezirk o = this.taldeno.getBezirkByID(id);
                    if(o.Name==comboBezirk.SelectedItem.ToString())
                    {
                        this.akBezirk = o;
                        break;
                    }
                }
                setBezirk(akBezirk);      
            }
            catch(Exception exc)
            {
                this.ERR("Fehler bei Darstellung der TALDENODaten:" + exc.Message, exc, true);
            }
        }

        /// <summary>
        /// Number variant: compares NummerAsString with the item text, which fillBezirkCombo builds
        /// as the number padded to two digits, so both must format the number alike for a match.
        /// </summary>
        private void comboBeznr_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.updating) return;
                if (this.comboBezirkUpdating)
                {
                    this.comboBezirkUpdating = false;
                    return;
                }
                this.akBezirk = null;
                foreach (long id in this.akLand.BezirkeIDs)
                {
                    TALDENOBezirk o = this.taldeno.getBezirkByID(id);
                    if (o.NummerAsString.Equals(comboBeznr.SelectedItem.ToString()))
                    {
                        this.akBezirk = o;
                        break;
                    }
                }
                setBezirk(akBezirk);
            }
            catch (Exception exc)
            {
                this.ERR("Fehler bei Darstellung der TALDENODaten:" + exc.Message, exc, true);
            }
        }
        /// <summary>
        /// Changing the district drops the previous group choice and the shown results. With a
        /// district, its groups are reloaded; with null, both group combos are left empty.
        /// </summary>
        private void setBezirk(TALDENOBezirk bezirk)
        {
            try
            {
                this.akGruppe = null;
                this.comboGruppe.Items.Clear();
                this.comboGrpnr.Items.Clear();
                this.clearForm();
                // Set just before the two assignments, so the mirrored combo's handler swallows
                // the change instead of calling back into setBezirk.
                this.comboBezirkUpdating = true;
                if (bezirk == null)
                {
                    comboBezirk.SelectedItem = alleBezirke;
                    comboBeznr.SelectedItem = "  ";
                }
                else
                {
                    comboBezirk.SelectedItem = bezirk.Name;
                    comboBeznr.SelectedItem = bezirk.Nummer.ToString().PadLeft(2, '0');
                    this.fillGruppenCombo();
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }
        /// <summary>
        /// Matches the selected text to a land ID, resets district and group, and refills the
        /// district combos. Because updating is false here, the assignments in fillBezirkCombo can
        /// re-enter the district handlers.
        /// </summary>
        private void comboLand_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.updating) return;
                foreach(TALDENOLand o in taldeno.Laender.Values)
                {
                    if(o.ID==comboLand.SelectedItem.ToString())
                    {
                        this.akLand = o;
                        this.akBezirk = null;
                        this.akGruppe = null;
                        this.fillBezirkCombo();
                        break;
                    }
                }
            }
            catch(Exception exc)
            {
                this.ERR("Programmfehler\n", exc,true);
            }

        }
        /// <summary>
        /// Refills the land combo from taldeno and reselects akLand if it is still listed. Without
        /// a land, all lower combos are emptied.
        /// </summary>
        private void updateData()
        {
            try
            {
                // Suppresses all selection handlers until the end; fillBezirkCombo and
                // fillGruppenCombo run inside this window when called from here.
                this.updating = true;
                comboLand.Items.Clear();
                comboLand.SelectedIndex = -1;
                comboLand.SelectedIndex = -1;
                
                foreach (TALDENOLand taldenoLand in this.taldeno.Laender.Values)
                {
                    comboLand.Items.Add(taldenoLand.ID);
                }
                // With exactly one land there is nothing to choose, so that land becomes the
                // selection.
                if (akLand == null && this.taldeno.Laender.Count == 1)
                {
                    akLand = this.taldeno.Laender.Values[0];
                }
                if (akLand != null)
                {
                    string o = akLand.ID;
                    if (comboLand.Items.Contains(o))
                    {
                        comboLand.SelectedItem = o;
                    }
                    fillBezirkCombo();
                }
                else
                {
                    comboBeznr.Items.Clear();
                    comboBezirk.Items.Clear();
                    comboGrpnr.Items.Clear();
                    comboGruppe.Items.Clear();
                }
                this.updating = false;
            }
            catch(Exception exc)
            {
                this.ERR("Fehler bei der Darstellung der TALDENO-Daten.\n", exc, true);
            }
        }
        /// <summary>
        /// Fills both district combos from akLand: the number combo gets each number padded to two
        /// digits, and the name combo gets each name.
        /// </summary>
        private void fillBezirkCombo()
        {
            try
            {
                this.comboBeznr.Items.Clear();
                this.comboBezirk.Items.Clear();
                this.comboBeznr.SelectedIndex = -1;
                this.comboBezirk.SelectedIndex = -1;
                if (akLand == null) return;
                // The all-districts entries exist only with more than one district; a single
                // district is selected directly.
                if (akLand.BezirkeIDs.Count > 1)
                {
                    this.comboBezirk.Items.Add(alleBezirke);
                    this.comboBeznr.Items.Add("  ");
                }
                foreach (long bezID in akLand.BezirkeIDs)
                {
                    TALDENOBezirk o = this.taldeno.getBezirkByID(bezID);
                    this.comboBeznr.Items.Add(o.Nummer.ToString().PadLeft(2, '0'));
                    this.comboBezirk.Items.Add(o.Name);
                }
                // Example: a land with districts 3 and 12 and no district chosen lists "  ", "03",
                // "12" and the names, and starts on "  " and the all entry.
                if (akBezirk == null)
                {
                    if (akLand.BezirkeIDs.Count == 1)
                    {
                        akBezirk = this.taldeno.getBezirkByID(akLand.BezirkeIDs[0]);
                        this.comboBezirk.SelectedItem = akBezirk.Name;
                        this.comboBeznr.SelectedItem = akBezirk.Nummer.ToString().PadLeft(2, '0');
                    }
                    else
                    {
                        this.comboBezirk.SelectedItem = alleBezirke;
                        this.comboBeznr.SelectedItem = "  ";
                    }
                }
                if (akBezirk != null)
                {
                    this.comboBezirk.SelectedItem = akBezirk.Name;
                    this.comboBeznr.SelectedItem = akBezirk.Nummer.ToString().PadLeft(2, '0');
                    this.fillGruppenCombo();
                }
                else
                {
                    // Without a district there is no group list, so only the all-groups entries
                    // are offered and selected.
                    this.comboGrpnr.Items.Clear();
                    this.comboGruppe.Items.Clear();
                    this.akGruppe = null;
                    this.comboGrpnr.Items.Add("  ");
                    this.comboGruppe.Items.Add(alleGruppen);
                    this.comboGrpnr.SelectedItem = "  ";
                    this.comboGruppe.SelectedItem = alleGruppen;
                }
            }
            catch(Exception exc)
            {
                this.ERR("Fehler bei Darstellung der TALDENODaten\n", exc, true);
            }
        }
        /// <summary>
        /// Same pattern for the groups of akBezirk. akGruppe is cleared first, so a single group is
        /// selected automatically and several groups start on the all-groups entry.
        /// </summary>
        private void fillGruppenCombo()
        {
            try
            {
                this.comboGrpnr.Items.Clear();
                this.comboGruppe.Items.Clear();
                this.comboGrpnr.SelectedIndex = -1;
                this.comboGruppe.SelectedIndex = -1;
                this.akGruppe = null;
                if (akBezirk == null) return;
                if (akBezirk.GruppenIDs.Count>1)
                {
                    this.comboGrpnr.Items.Add("  ");
                    this.comboGruppe.Items.Add(alleGruppen);
                }
                foreach(long gruppenID in akBezirk.GruppenIDs)
                {
                    TALDENOGruppe o = this.taldeno.getGruppeByID(gruppenID);
                    this.comboGrpnr.Items.Add(o.Nummer.ToString().PadLeft(2, '0'));
                    this.comboGruppe.Items.Add(o.Name);
                }
                if(akGruppe == null)
                {
                    if (akBezirk.GruppenIDs.Count == 1)
                    {
                        akGruppe = this.taldeno.getGruppeByID(akBezirk.GruppenIDs[0]);
                    }
                    else
                    {
                        this.comboGrpnr.SelectedItem = "  ";
                        this.comboGruppe.SelectedItem = alleGruppen;
                    }
                }
                if (akGruppe != null )
                {
                    this.comboGruppe.SelectedItem = akGruppe.Name;
                    this.comboGrpnr.SelectedItem = akGruppe.Nummer.ToString().PadLeft(2, '0');
                }
            }
            catch (Exception exc)
            {
                this.ERR("Fehler bei Darstellung der TALDENODaten\n", exc, true);
            }
        }
        /// <summary>
        /// Adds one checked checkbox per competition category to flowPanel, labelled with the
        /// category ID, and seeds GruppenStatistik with a new entry for it. Later code takes the
        /// first two characters of the label as the category ID, so IDs need at least two
        /// characters.
        /// </summary>
        private void configMenu()
        {
            Filter = new List<CheckBox>();
            this.GruppenStatistik.Clear();
            foreach (WTBGruppe o in wtb.WtbGruppen)
            {
                CheckBox chk = new CheckBox();
                chk.Text = o.ID;
                chk.Checked = true;
                chk.Margin = new Padding(21, 0, 3, 0);
                chk.AutoSize = true;
                chk.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                chk.FlatStyle = FlatStyle.Flat;

                this.GruppenStatistik.Add(o.ID, new WTBGruppenStatistik(o));
                
                Filter.Add(chk);
                flowPanel.Controls.Add(chk);
            }
        }
        private static String sqlText(String value)
        {
            // Escapes a value for a single-quoted SQL literal by doubling quotes, e.g. O'Neil
            // becomes O''Neil; null is returned unchanged.
            return value == null ? value : value.Replace("'", "''");
        }
        /// <summary>
        /// Builds the WHERE clause from the checked categories, the location pattern and the youth
        /// boxes, loads the rows through wtb.getBilder and counts pictures per category.
        /// GruppenStatistik must be empty on entry, as clearForm leaves it, because Add throws on a
        /// category that is already present.
        /// </summary>
        private void loadBilder(string whereTaldeno)
        {
            try
            {
                String filter = "";
                String whereJugend = "";
                String title = "";
                Bilder = new List<WTBBild>();
                title= "Einsendungen zur " + wtb.Titel;
                // Each checked category adds a quoted ID and a fresh statistics entry; with
                // categories A1 and B2 checked, the list becomes 'A1','B2'.
                foreach (CheckBox chk in this.Filter)
                {
                    if (chk.Checked)
                    {
                        if (filter.Length > 0) filter += ",";
                        filter += "'" + sqlText(chk.Text.Substring(0,2)) + "'";
                        foreach(WTBGruppe g in wtb.WtbGruppen)
                        {
                            if (g.ID == chk.Text.Substring(0, 2))
                            {
                                this.GruppenStatistik.Add(g.ID, new WTBGruppenStatistik(g));
                            }
                        }
                    }
                }
                if(filter.Length>0)
                {
                    // Example with land X and no district: BILD_GRUPPE_ID IN ('A1','B2') AND
                    // BILD_NUMMER like 'X-%'.
                    filter = "BILD_GRUPPE_ID IN (" + filter + ")";
                    if (whereTaldeno.Length > 0)
                        filter = filter + " AND " + whereTaldeno;
                }
                else
                {
                    // No category and no location: a condition true for every row, so "where" and
                    // the youth filter's AND still have their left side.
                    filter = whereTaldeno.Length > 0 ? whereTaldeno : "(1=1)";
                }
                // Youth status is compared with the text '1': nur Jugend keeps only those rows,
                // and ohne Jugend keeps all others.
                if(checkNurJugend.Checked)
                {
                    whereJugend += "AND BILD_JUGEND='1'";
                }else if(checkOhneJugend.Checked)
                {
                    whereJugend += " AND BILD_JUGEND !='1'";
                }
                // Rows come back sorted by BILD_JUGEND, then by picture number.
                filter = "where " + filter + whereJugend + " order by BILD_JUGEND, BILD_NUMMER";
                DataTable dt = this.wtb.getBilder(filter);
                foreach(DataRow dr in dt.Rows)
                {
                    WTBBild x = new WTBBild(dr, wtb, wtb.LocalTALDENO,false);
                    // Rows whose author cannot be resolved are neither listed nor counted.
                    if (x.TaldenoAutor != null) 
                    { 
                        Bilder.Add(x);
                        // With no category checked, the query has no category restriction and no
                        // key exists, so every picture is listed but none is counted.
                        if (GruppenStatistik.ContainsKey(x.BildGruppeID))
                        {
                            if (x.isJugend)
                            {
                                GruppenStatistik[x.BildGruppeID].AnzahlJgd++;
                            }
                            else
                            {
                                GruppenStatistik[x.BildGruppeID].AnzahlErw++;
                            }
                        }
                    }
                }
                if (checkNurJugend.Checked)
                {
                    title += ", nur Jugend";
                }
                else if (checkOhneJugend.Checked)
                {
                    title += ", ohne Jugend";
                }
                labelHead.Text = title;
            }
            catch(Exception exc)
            {
                throw exc;
            }
        }
        /// <summary>
        /// Replaces the grid panel's content with a new grid over Bilder, then redraws the counts;
        /// a null Bilder leaves the panel as it is.
        /// </summary>
        private void showBildEntries()
        {
            if(this.Bilder!=null)
            {
                try
                {
                    this.clearGridPanel();
                    BildgridOhneThumbs grid = new BildgridOhneThumbs(this.Bilder);
                    grid.Dock = DockStyle.Fill;
                    panelGrid.Controls.Add(grid);
                    grid.showGrid();
                    showStatistik();
                }
                catch (Exception exc)
                {
                    this.ERR("Fehler bei Darstellung der TALDENODaten:\n" + exc.Message, exc,true);
                }
            }
        }
        /// <summary>
        /// Disposes the current grid before removing it, so each Show or author list starts from an
        /// empty panel.
        /// </summary>
        private void clearGridPanel()
        {
            foreach(Control o in this.panelGrid.Controls)
            {
                o.Dispose();
            }
            panelGrid.Controls.Clear();
        }
        /// <summary>
        /// Adds one column per category to panelBottom, plus a final Summe column. Totals sum the
        /// adult and youth counts of every entry regardless of the filter; the filter only decides
        /// which lines appear: nur Jugend shows Jgd only, ohne Jugend shows Erw only, and otherwise
        /// both are shown.
        /// </summary>
        private void showStatistik()
        {
            int anzahlErw = 0;
            int anzahlJugend = 0;
            
            // Shared by every title label drawn in this call; clearForm disposes it together with
            // those labels.
            fontTitle = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            foreach (KeyValuePair<string,WTBGruppenStatistik> o in this.GruppenStatistik)
            {
                WTBGruppenStatistik value = o.Value;
                FlowLayoutPanel panel = new FlowLayoutPanel();
                panel.Margin = new Padding(6, 3, 6, 3);
                panel.FlowDirection = FlowDirection.TopDown;
                Label lblTitel = new Label();
                lblTitel.Font = fontTitle;
                lblTitel.AutoSize = true;
                lblTitel.Location = new Point(2, 2);
                lblTitel.Margin = new Padding(2);
                lblTitel.Text = value.wtbGruppe.ID;
                panel.Controls.Add(lblTitel);

                Label lblWert = new Label();
                lblWert.Margin = new Padding(2);
                lblWert.Location = new Point(2, 2);
                lblWert.AutoSize = true;
                anzahlJugend += value.AnzahlJgd;
                anzahlErw += value.AnzahlErw;
                // Example: a category with 3 adult pictures and 1 youth picture, under no youth
                // filter, shows "Erw.:    3" and "Jgd.:    1", with each number padded to four
                // characters.
                if (this.jugendFilter == Jugendfilter.nurJugend)
                {
                    lblWert.Text = "Jgd.: " + value.AnzahlJgd.ToString().PadLeft(4);
                    panel.Controls.Add(lblWert);
                }
                else
                {
                    lblWert.Text = "Erw.: " + value.AnzahlErw.ToString().PadLeft(4);
                    panel.Controls.Add(lblWert);
                    if (this.jugendFilter != Jugendfilter.ohneJugend)
                    {
                        Label lblJugend = new Label();
                        lblJugend.AutoSize = true;
                        lblJugend.Text = "Jgd.: " + value.AnzahlJgd.ToString().PadLeft(4);
                        lblJugend.Margin = new Padding(2);
                        lblJugend.Location = new Point(2, 2);

                        panel.Controls.Add(lblJugend);
                    }
                }
                
                panel.AutoSize = true;

                panelBottom.Controls.Add(panel);
            }
            {
                // The summary column uses the same layout, filled with the totals gathered in the
                // loop.
                FlowLayoutPanel panel = new FlowLayoutPanel();
                panel.Margin = new Padding(6, 3, 6, 3);
                panel.FlowDirection = FlowDirection.TopDown;
                Label lblTitelSumme = new Label();
                lblTitelSumme.AutoSize = true;
                lblTitelSumme.Font = fontTitle;
                lblTitelSumme.Location = new Point(2, 2);
                lblTitelSumme.Margin = new Padding(2);
                lblTitelSumme.Text = "Summe";
                panel.Controls.Add(lblTitelSumme);

                Label lblWertSumme = new Label();
                lblWertSumme.Margin = new Padding(2);
                lblWertSumme.Location = new Point(2, 2);
                lblWertSumme.AutoSize = true;
                if (this.jugendFilter == Jugendfilter.nurJugend)
                {
                    lblWertSumme.Text = "Jgd.: " + anzahlJugend.ToString().PadLeft(4);
                    panel.Controls.Add(lblWertSumme);
                }
                else
                {
                    lblWertSumme.Text = "Erw.: " + anzahlErw.ToString().PadLeft(4);
                    panel.Controls.Add(lblWertSumme);
                    if (this.jugendFilter != Jugendfilter.ohneJugend)
                    {
                        Label lblJugend = new Label();
                        lblJugend.Margin = new Padding(2);
                        lblJugend.Location = new Point(2, 2);
                        lblJugend.AutoSize = true;
                        lblJugend.Text = "Jgd.: " + anzahlJugend.ToString().PadLeft(4);

                        panel.Controls.Add(lblJugend);
                    }
                }
                panelBottom.Controls.Add(panel);
            }
        }
        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
            this.Dispose();
        }

        /// <summary>
        /// The order matters: clearForm empties GruppenStatistik and the old columns before
        /// loadBilder adds entries again, and showBildEntries needs the Bilder list that loadBilder
        /// filled.
        /// </summary>
        private void btnShow_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                this.clearForm();
                this.loadBilder(whereTaldeno());
                this.showBildEntries();
                this.Cursor = Cursors.Default;
            }
            catch (Exception exc)
            {
                // Reset here as well, because a failure in loadBilder skips the reset in the try
                // block.
                this.Cursor = Cursors.Default;
                this.ERR("Fehler beim Lesen der Werke:\n" + exc.Message, exc, true);
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // The print form receives the filter state, not the loaded Bilder, so printing
                // follows the current selections even before Show is pressed; the form is disposed
                // right after printing.
                PrintformEinsendungUebersicht printForm = new PrintformEinsendungUebersicht(this.wtb, this.wtb.LocalTALDENO,this.GruppenIDListe, this.jugendFilter,this.akLand, this.akBezirk,this.akGruppe, whereTaldeno());
                printForm.printListe();
                printForm.Dispose();
            }catch(Exception exc)
            {
                this.ERR("Fehler beim Drucken:" + exc.Message, exc, true);
            }
        }

        private void btnPreview_Click(object sender, EventArgs e)
        {
            try
            {
                // Same arguments as for printing, but opens a preview.
                PrintformEinsendungUebersicht printForm = new PrintformEinsendungUebersicht(this.wtb, this.wtb.LocalTALDENO, this.GruppenIDListe, this.jugendFilter, this.akLand, this.akBezirk, this.akGruppe, whereTaldeno());
                printForm.preview();
                printForm.Dispose();
            }
            catch (Exception exc)
            {
                this.ERR("Fehler bei Druckvorschau:" + exc.Message, exc, true);
            }

        }
        /// <summary>
        /// Turns the location selection into a LIKE condition on BILD_NUMMER, or into an empty
        /// string when no land is chosen. Example: land X, a district whose NummerAsString is 03
        /// and a group whose NummerAsString is 12 give BILD_NUMMER like 'X-%-0312%'. A group
        /// requires a district, which holds because groups are offered only from akBezirk.
        /// </summary>
        private String whereTaldeno()
        {
            if (akLand == null) return "";
            String Kriterien = "BILD_NUMMER like '";
            if (this.akGruppe != null)
            {
                Kriterien += sqlText(this.akLand.ID) + "-%-" + this.akBezirk.NummerAsString + this.akGruppe.NummerAsString + "%' ";
            }else if (this.akBezirk != null)
            {
                Kriterien += sqlText(this.akLand.ID) + "-%-" + this.akBezirk.NummerAsString + "%' ";
            }
            else
            {
                Kriterien += sqlText(this.akLand.ID) + "-%'";
            }
            return Kriterien;
        }
        /// <summary>
        /// IDs of the checked categories, taken as the first two characters of each checkbox label,
        /// in the order configMenu created them.
        /// </summary>
        private List<String> GruppenIDListe
        {
            get
            {
                List<string> retval = new List<string>();
                foreach (CheckBox o in this.Filter)
                {
                    if (o.Checked)
                        retval.Add(o.Text.Substring(0, 2));
                }
                return retval;
            }
        }
        /// <summary>
        /// Drops the loaded pictures, the statistics columns and counts, and resets the heading;
        /// the location selection and the grid panel are left untouched.
        /// </summary>
        private void clearForm()
        {
            this.Bilder = null;
            // Counts down because disposing a control removes it from panelBottom.Controls, which
            // would shift the later indices.
            for (int i = this.panelBottom.Controls.Count - 1; i >= 0; i--)
                this.panelBottom.Controls[i].Dispose();
            this.panelBottom.Controls.Clear();
            // The labels that used this font were disposed just above.
            if (this.fontTitle != null) this.fontTitle.Dispose();
            this.labelHead.Text = "Einsendeliste zur " + this.wtb.Titel;
            this.GruppenStatistik.Clear();
        }

        /// <summary>
        /// Lists the distinct authors of all pictures that match the same filters as Show, using a
        /// direct query on the BILDER table instead of getBilder.
        /// </summary>
        private void btnAutoren_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                String filter = "";
                String whereJugend = "";
                String whereTaldeno = "";
                String title = "";
                whereTaldeno = this.whereTaldeno();
                this.Bilder = new List<WTBBild>();
                // clearForm sets Bilder back to null and empties GruppenStatistik, so the category
                // loop below can add its entries without duplicates.
                this.clearForm();
                title = "Autoren zur " + wtb.Titel;
                foreach (CheckBox chk in this.Filter)
                {
                    if (chk.Checked)
                    {
                        if (filter.Length > 0) filter += ",";
                        filter += "'" + sqlText(chk.Text.Substring(0, 2)) + "'";
                        foreach (WTBGruppe g in wtb.WtbGruppen)
                        {
                            if (g.ID == chk.Text.Substring(0, 2))
                            {
                                this.GruppenStatistik.Add(g.ID, new WTBGruppenStatistik(g));
                            }
                        }
                    }
                }
                if (filter.Length > 0)
                {
                    filter = "BILD_GRUPPE_ID IN (" + filter + ")";
                    if (whereTaldeno.Length > 0)
                        filter = filter + " AND " + whereTaldeno;
                }
                else
                {
                    filter = whereTaldeno.Length > 0 ? whereTaldeno : "(1=1)";
                }
                if (checkNurJugend.Checked)
                {
                    whereJugend += "AND BILD_JUGEND='1'";
                }
                else if (checkOhneJugend.Checked)
                {
                    whereJugend += " AND BILD_JUGEND !='1'";
                }
                filter = "where " + filter + whereJugend + " order by BILD_JUGEND, BILD_NUMMER";
                // Only the author IDs are selected; with the example filters this reads select
                // distinct AUT_ID from BILDER where BILD_GRUPPE_ID IN ('A1','B2') AND BILD_NUMMER
                // like 'X-%' order by BILD_JUGEND, BILD_NUMMER.
                string sql = "select distinct AUT_ID from BILDER " + filter;
                if (checkNurJugend.Checked)
                {
                    title += ", nur Jugend";
                }
                else if (checkOhneJugend.Checked)
                {
                    title += ", ohne Jugend";
                }
                this.labelHead.Text = title;
                DataTable dt = this.wtb.Sqlite.executeQuery(sql);
                List<long> autorIDs = new List<long>();
                foreach (DataRow dr in dt.Rows)
                {
                    // The cast expects each AUT_ID as a boxed long; any other type throws and ends
                    // in the catch below.
                    autorIDs.Add((long)dr[0]); 
                }
                // The connection is closed once all rows are read; the author lookups below go
                // through LocalTALDENO.
                this.wtb.Sqlite.close();
                List<TALDENOAutor> autoren = new List<TALDENOAutor>();
                foreach(long id in autorIDs)
                {
                    TALDENOAutor o = this.wtb.LocalTALDENO.getAutorByID(id);
                    if (o != null)
                        autoren.Add(o);
                    else
                    {
                        // One unknown author aborts the whole list. The catch logs it, and the
                        // previous grid stays because the panel is cleared only later.
                        throw new Exception("Autor nicht vorhanden!");
                    }
                }
                // Shows the land, district and group columns but hides addresses.
                TALDENOAutorGrid grid = new TALDENOAutorGrid();
                grid.Dock = DockStyle.Fill;
                grid.ShowLandID = true;
                grid.ShowBezirkNr = true;
                grid.ShowBezirkname = true;
                grid.ShowGruppeNr = true;
                grid.ShowGruppenName = true;
                grid.ShowAdresse = false;
                grid.showAutoren(autoren);
                // The old grid is disposed only after the new grid is filled, just before the new
                // one is added.
                clearGridPanel();
                panelGrid.Controls.Add(grid);
                this.Cursor = Cursors.Default;
            }
            catch(Exception exc)
            {
                this.Cursor = Cursors.Default;
                this.ERR("Fehler beim Lesen der Autoren\n"+exc.Message, exc, true);
            }
        }
    }
}
