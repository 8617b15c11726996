/*
 * Lets the user choose an author through four pairs of combo boxes (land, district, group,
 * author), loads that author's picture entries for the current contest into a grid, and saves,
 * deletes, prints or imports them. The fields akLand, akBezirk, akGruppe and akAutor hold the
 * current selection, and akEinsendung holds the submission the grid shows. The flag updating makes
 * the event handlers return while code refills combos or the grid. Combos fill from the top down
 * (updateComboData, fillBezirkCombo, fillGruppenCombo, fillAutorCombo), and setBezirk, setGruppe
 * and setAutor call askForSave before they switch. An import goes from wtbImportPrepare or the
 * folder button through wtbReadImportData, startImport and importiereEinsendung, then per author
 * through uebernehmeImport or btnIgnore_Click into afterImport, and ends in beendeImport.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using EvvaTor;
using DrataTro.data;
using DrataTro.forms;


namespace DrataTro
{
    public partial class BildeingabeForm : UserControl
    {
        #region variablendefinitionen
        /// <summary>
        /// Address data for lands, districts, groups and authors; every combo lookup goes through
        /// its getXByID and getXByYID methods.
        /// </summary>
        TALDENOData taldeno;
        /// <summary>
        /// Current selection chain from land down to author; clearing one level through the
        /// clearTALDENO methods also clears every level below it.
        /// </summary>
        TALDENOLand akLand;
        TALDENOBezirk akBezirk;
        TALDENOGruppe akGruppe;
        TALDENOAutor akAutor;
        /// <summary>
        /// The author's own submission in the current contest. addNewEntry reads its Max and
        /// newBildrow even while akEinsendung points at an import submission.
        /// </summary>
        WTBEinsendung Einsendung;
        /// <summary>
        /// Read-only submission built from the import contest for the author being imported; it is
        /// null outside an import.
        /// </summary>
        WTBEinsendung importEinsendung;
        /// <summary>
        /// The submission the grid currently shows: the same object as Einsendung in normal entry,
        /// importEinsendung during an import preview.
        /// </summary>
        WTBEinsendung akEinsendung;
        Wettbewerb wtb;
        BildeingabeGrid bildGrid;
        /// <summary>
        /// Starting folder of the picture file dialog; the constructor empties it when the saved
        /// folder no longer exists.
        /// </summary>
        string lastBildpfad;
        /// <summary>
        /// True while code refills combos or rebinds the grid, so that SelectedIndexChanged and row
        /// validation handlers return without acting on programmatic changes.
        /// </summary>
        bool updating;
        /// <summary>
        /// One-shot flags, one per combo pair: they are set before code changes SelectedItem, and
        /// the next SelectedIndexChanged handler of that pair clears the flag and returns.
        /// </summary>
        bool comboBezirkUpdating;
        bool comboGruppenUpdating;
        bool comboAutorUpdating;

        TALDENOProgrammEventHandler programHandler;
        /// <summary>
        /// Row index last chosen through a row header click; -1 means no row is chosen, and
        /// btnDel_Click does nothing then.
        /// </summary>
        int selectedRowIndex = -1;
        private WriteToWTBErrolog ERR = new WriteToWTBErrolog(WTBDelegates.WriteToErrorLog);
        /// <summary>
        /// Handed to every WTBEinsendung this control creates, so their count checks can show or
        /// hide the error bar through falscheAnzahlAnzeige.
        /// </summary>
        FalscheAnzahlHandler falscheAnzahlHandler;
        public string bildpfad;
        /// <summary>
        /// Callback for decompressZip; myupdate only pumps the message queue, which keeps the form
        /// painting while the archive unpacks.
        /// </summary>
        private MyUpdateHandler myUpdate = new MyUpdateHandler(myupdate);
        #region import
        /// <summary>
        /// Folder the wtz archive is unpacked into (the temp path plus "bswexport"); clearTempdir
        /// deletes it when the import ends.
        /// </summary>
        string tempdirname;
        /// <summary>
        /// Authors chosen in the import dialog, processed in list order at importIndex; an entry
        /// may be null, and importiereEinsendung skips it with a warning.
        /// </summary>
        List<TALDENOAutor> ImportAutoren;
        Wettbewerb importwtb;
        /// <summary>
        /// importAnzahl is the number of chosen authors, and importIndex is the zero-based position
        /// of the current one; afterImport raises importIndex by one.
        /// </summary>
        int importAnzahl;
        int importIndex;
        /// <summary>
        /// True from the first imported author until beendeImport, so setAutor leaves the entry
        /// buttons disabled.
        /// </summary>
        bool importing;
        #endregion import
        #endregion variablendefinitionen

        #region konstruktor
        /// <summary>
        /// Builds the layout, creates the picture grid inside panelGrid, wires the grid events,
        /// hides the error, import and unpacking panels, and fills the combos; the grid and the
        /// entry buttons stay disabled until an author is chosen.
        /// </summary>
        public BildeingabeForm(TALDENOProgrammEventHandler programHandler, Wettbewerb wtb, TALDENOData bswdata)
        {
            try
            {
                InitializeComponent();
                // The folder import button is shown only when the running application's product
                // name matches this exact string.
                if (Application.ProductName == "TALDENOJury")
                {
                    btnOrdnerImport.Visible = true;
                }
                else
                {
                    btnOrdnerImport.Visible = false;
                }
                this.programHandler = programHandler;
                programHandler += new TALDENOProgrammEventHandler(taldenoProgrammEventHandler);
                falscheAnzahlHandler = new FalscheAnzahlHandler(falscheAnzahlAnzeige);
                taldeno = bswdata;
                this.wtb = wtb;
                // The grid starts with the panel's size and is then docked to fill it.
                bildGrid = new BildeingabeGrid(wtb, panelGrid.Size);
                bildGrid.Dock = DockStyle.Fill;

                bildGrid.RowValidated += new DataGridViewCellEventHandler(bildGrid_RowValidated);
                bildGrid.RowValidating += new DataGridViewCellCancelEventHandler(bildGrid_RowValidating);
                bildGrid.UserDeletedRow += new DataGridViewRowEventHandler(bildGrid_UserDeletedRow);
                bildGrid.UserDeletingRow += new DataGridViewRowCancelEventHandler(bildGrid_UserDeletingRow);
                bildGrid.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(bildGrid_CellMouseDoubleClick);
                bildGrid.RowHeaderMouseClick += new DataGridViewCellMouseEventHandler(bildGrid_RowHeaderMouseClick);
                bildGrid.RowHeaderMouseDoubleClick +=new DataGridViewCellMouseEventHandler(bildGrid_RowHeaderMouseDoubleClick);
                bildGrid.CellValidated += new DataGridViewCellEventHandler(bildGrid_CellValidated);
                bildGrid.DataError += new DataGridViewDataErrorEventHandler(bildGrid_DataError);
                panelGrid.Controls.Add(bildGrid);
                // setAutor enables the grid once an author and their submission are loaded.
                bildGrid.Enabled = false;
                bildpfad = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                // The last picture folder comes from the user settings; it falls back to an empty
                // string so the file dialog uses its own default folder.
                lastBildpfad = Properties.Settings.Default.LastPictureImportPath;
                if (!Directory.Exists(lastBildpfad))
                {
                    lastBildpfad = "";
                }
                einsendeButtonFreigabe(false);
                labelTitel.Text = "Einsendungen zur " + wtb.Titel;
                labelErrorMsg.Text = "";
                panelErrorMsg.Visible = false;
                labelJugend.Visible = false;
                panelImport.Visible = false;
                panelDecompress.Visible = false;
                // When only one land exists, updateComboData selects it, and the same rule repeats
                // at district and group level.
                updateComboData();

            }
            catch (Exception ex)
            {
                // Any failure during construction is only shown in a message box, so the control
                // can remain partly set up.
                MessageBox.Show(ex.Message);
            }
        }
        #endregion konstruktor

        #region eingabe
        /// <summary>
        /// Called through falscheAnzahlHandler by a submission's count check; it shows the red bar
        /// at the bottom with the message when the composition is wrong and hides it otherwise.
        /// </summary>
        private void falscheAnzahlAnzeige(FalscheAnzahlStruct falscheAnzahlStruct)
        {
            if (falscheAnzahlStruct.isFalsch)
            {
                labelErrorMsg.Text = "Falsche Zusammenstellung: " + falscheAnzahlStruct.msg;
                panelErrorMsg.Visible = true;
            }
            else
            {
                labelErrorMsg.Text = "";
                panelErrorMsg.Visible = false;
            }
        }
        #region eventhandler
        /// <summary>
        /// Row header double clicks and single clicks both record the row that btnDel_Click will
        /// delete.
        /// </summary>
        private void bildGrid_RowHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            selectedRowIndex = e.RowIndex;
        }
        private void bildGrid_RowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            selectedRowIndex = e.RowIndex;
        }
        #endregion eventhandler

        #region anzeige
        /// <summary>
        /// Walks from the author up through group and district to land and refills the combos, but
        /// does not call setAutor, so the grid is not reloaded; the import uses this while the grid
        /// shows the import submission.
        /// </summary>
        private void showAutor(TALDENOAutor autor)
        {
            try
            {
                akAutor = autor;
                akGruppe = taldeno.getGruppeByID(akAutor.GruppenID);
                akBezirk = taldeno.getBezirkByID(akGruppe.BezirkID);
                akLand = taldeno.getLandByID(akBezirk.LandID);
                updateComboData();
            }
            catch (Exception ee)
            {
                ERR.Invoke("Fehler bei Anzeige der Autoren", ee, true);
            }
        }
        /// <summary>
        /// Unlike the private overload, this one also calls setAutor, which asks to save the
        /// current input and then loads the author's submission into the grid.
        /// </summary>
        public void showAutor(long autorID)
        {
            try
            {
                akAutor = taldeno.getAutorByID(autorID);
                akGruppe = taldeno.getGruppeByID(akAutor.GruppenID);
                akBezirk = taldeno.getBezirkByID(akGruppe.BezirkID);
                akLand = taldeno.getLandByID(akBezirk.LandID);
                updateComboData();
                setAutor(akAutor);
            }
            catch (Exception e)
            {
                ERR.Invoke("Fehler bei Anzeige der Autoren", e, true);
            }
        }
        /// <summary>
        /// Same as the overload above, then selects the grid row whose picture number matches
        /// bildnr.
        /// </summary>
        public void showAutor(long autorID, string bildnr)
        {
            try
            {
                akAutor = taldeno.getAutorByID(autorID);
                akGruppe = taldeno.getGruppeByID(akAutor.GruppenID);
                akBezirk = taldeno.getBezirkByID(akGruppe.BezirkID);
                akLand = taldeno.getLandByID(akBezirk.LandID);
                updateComboData();
                setAutor(akAutor);
                bildGrid.selectBild(bildnr);
            }
            catch (Exception e)
            {
                ERR.Invoke("Fehler bei Anzeige der Autoren", e, true);
            }
        }

        /// <summary>
        /// After a cell in column index 2 is edited, the count check runs again so the error bar
        /// follows the new value; exceptions from the check are ignored so editing can go on.
        /// </summary>
        private void bildGrid_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            if (updating)
            {
                return;
            }

            if (e.ColumnIndex == 2)
            {
                try
                {
                    Einsendung.checkAnzahl();
                }
                catch (FalscheAnzahlException)
                {

                }
                catch (Exception)
                {
                }
            }
        }
        /// <summary>
        /// Rebuilds the land combo and then cascades down through fillBezirkCombo. The flag
        /// updating is set so the combo handlers ignore the selection changes made here.
        /// </summary>
        private void updateComboData()
        {
            try
            {
                updating = true;

                comboLand.Items.Clear();
                comboLand.SelectedIndex = -1;
                comboLand.SelectedIndex = -1;

                foreach (KeyValuePair<string, TALDENOLand> pair in taldeno.Laender)
                {
                    comboLand.Items.Add(pair.Value.ID);
                }
                // With no land chosen and exactly one land present, that land is chosen
                // automatically; with two or more, the user must pick one.
                if (akLand == null)
                {
                    if (taldeno.Laender.Count == 1)
                    {
                        akLand = taldeno.Laender.Values[0];
                    }
                }

                if (akLand != null)
                {
                    string s = akLand.ID;

                    if (comboLand.Items.Contains(s))
                    {
                        comboLand.SelectedItem = s;
                    }

                    fillBezirkCombo();

                }
                else
                {
                    // Without a land, all lower combos are emptied so no stale district, group or
                    // author stays visible.
                    comboBeznr.Items.Clear();
                    comboBezirk.Items.Clear();
                    comboGrpnr.Items.Clear();
                    comboGruppe.Items.Clear();
                    comboAutnr.Items.Clear();
                    comboAutor.Items.Clear();
                }
                updating = false;
            }
            catch (Exception e)
            {
                ERR.Invoke("Programmfehler beim Einlesen der Autorendaten.", e, true);
            }
        }
        /// <summary>
        /// Fills the district number combo (number padded to two digits, 5 becomes "05") and the
        /// district name combo. Both are sorted, so their indexes need not match, and every lookup
        /// matches by string instead of index.
        /// </summary>
        private void fillBezirkCombo()
        {
            try
            {
                comboBeznr.Items.Clear();
                comboBezirk.Items.Clear();
                comboBeznr.SelectedIndex = -1;
                comboBezirk.SelectedIndex = -1;

                if (akLand == null)
                {
                    return;
                }
                foreach (TALDENOBezirk bwsBezirk in taldeno.getBezirkeByLandID(akLand.ID))
                {
                    comboBeznr.Items.Add(bwsBezirk.Nummer.ToString().PadLeft(2, '0'));
                    comboBezirk.Items.Add(bwsBezirk.Name);
                }
                // A land with exactly one district gets that district selected automatically.
                if (akBezirk == null)
                {
                    if (akLand.BezirkeIDs.Count == 1)
                    {
                        akBezirk = taldeno.getBezirkByID(akLand.BezirkeIDs[0]);
                        comboBezirk.SelectedItem = akBezirk.Name;
                        comboBeznr.SelectedItem = akBezirk.Nummer.ToString().PadLeft(2, '0');
                    }
                }
                if (akBezirk != null)
                {
                    comboBezirk.SelectedItem = akBezirk.Name;
                    comboBeznr.SelectedItem = akBezirk.Nummer.ToString().PadLeft(2, '0');
                    fillGruppenCombo();

                }
                else
                {
                    comboGrpnr.Items.Clear();
                    comboGruppe.Items.Clear();
                    comboAutnr.Items.Clear();
                    comboAutor.Items.Clear();

                }
            }
            catch (Exception e)
            {
                ERR.Invoke("Fehler beim Einlesen der Autorendaten", e, true);
            }
        }
        /// <summary>
        /// Same scheme as fillBezirkCombo, one level down: group numbers padded to two digits and
        /// group names, with automatic choice when the district has exactly one group.
        /// </summary>
        private void fillGruppenCombo()
        {
            try
            {
                comboGrpnr.Items.Clear();
                comboGruppe.Items.Clear();
                comboGrpnr.SelectedIndex = -1;
                comboGruppe.SelectedIndex = -1;


                if (akBezirk == null)
                {
                    return;
                }

                foreach (TALDENOGruppe bwsGruppe in taldeno.getGruppenByBezirkID(akBezirk.ID))
                {
                    comboGrpnr.Items.Add(bwsGruppe.Nummer.ToString().PadLeft(2, '0'));
                    comboGruppe.Items.Add(bwsGruppe.Name);
                }

                if (akGruppe == null)
                {
                    if (akBezirk.GruppenIDs.Count == 1)
                    {
                        akGruppe = taldeno.getGruppeByID(akBezirk.GruppenIDs[0]);

                    }
                }
                if (akGruppe != null)
                {

                    comboGruppe.SelectedItem = akGruppe.Name;
                    comboGrpnr.SelectedItem = akGruppe.Nummer.ToString().PadLeft(2, '0');
                    fillAutorCombo();
                }
                else
                {

                    comboAutnr.Items.Clear();
                    comboAutor.Items.Clear();
                }

            }
            catch (Exception e)
            {
                ERR.Invoke("Fehler bei Einlesen der Autorendaten", e, true);
            }
        }
        /// <summary>
        /// Fills the author number combo (three digits, 7 becomes "007") and the name combo, whose
        /// text comes from autorEntry with the entry count, and then restores the current author if
        /// there is one.
        /// </summary>
        private void fillAutorCombo()
        {
            try
            {
                comboAutnr.Items.Clear();
                comboAutor.Items.Clear();
                if (akGruppe == null)
                {
                    return;
                }
                foreach (TALDENOAutor bwsAutor in taldeno.getAutorenByGruppenID(akGruppe.ID))
                {
                    comboAutnr.Items.Add(bwsAutor.Nummer.ToString().PadLeft(3, '0'));
                    comboAutor.Items.Add(autorEntry(bwsAutor));
                }
                // The drop-down height follows the item count, at least 1 and at most 20: with 0
                // authors it is 1, with 12 it is 12, with 35 it is 20.
                if (comboAutnr.Items.Count < 1)
                {
                    comboAutor.MaxDropDownItems = 1;
                    comboAutnr.MaxDropDownItems = 1;
                }
                else if (comboAutor.Items.Count < 20)
                {
                    comboAutor.MaxDropDownItems = comboAutor.Items.Count;
                    comboAutnr.MaxDropDownItems = comboAutor.Items.Count;
                }
                else
                {
                    comboAutor.MaxDropDownItems = 20;
                    comboAutnr.MaxDropDownItems = 20;
                }
                // The name item must equal autorEntry(akAutor) exactly, count suffix included, for
                // the selection to take effect.
                if (akAutor != null)
                {
                    comboAutnr.SelectedItem = akAutor.NummerAsString;
                    comboAutor.SelectedItem = autorEntry(akAutor);
                }
                else
                {
                    // With no author chosen, the grid is kept disabled.
                    bildGrid.Enabled = false;
                }
            }
            catch (Exception e)
            {
                ERR.Invoke("Fehler bei Einlesen der Autorendaten.", e, true);
            }
        }
        /// <summary>
        /// Refills the author combos so the count suffix reflects a save or a deletion; updating
        /// keeps the handlers from treating the reselection as a user choice, and nested calls
        /// return at once.
        /// </summary>
        private void updateAutorCombo()
        {
            if (updating == true)
            {
                return;
            }
            updating = true;
            fillAutorCombo();
            updating = false;
        }
        /// <summary>
        /// Builds "Name1 Vorname" plus, for authors with entries in this contest, two spaces and
        /// the count in parentheses, e.g. 3 entries give "Name Vorname  (3)";
        /// comboAutor_SelectedIndexChanged strips that suffix again.
        /// </summary>
        private string autorEntry(TALDENOAutor autor)
        {
            if (autor == null)
            {
                return "";
            }
            int anzahl = wtb.EntriesByAutor(autor.ID);
            string s = "";

            if (anzahl > 0)
            {
                s = s + "  (" + anzahl.ToString() + ")";
            }
            return autor.Name1 + " " + autor.Vorname + s;
        }


        #endregion anzeige

        #region actions
        /// <summary>
        /// The clear methods cascade downward and do not ask to save; setBezirk and setGruppe call
        /// askForSave before they clear.
        /// </summary>
        private void clearTALDENOLand()
        {
            akLand = null;
            comboLand.Items.Clear();
            clearTALDENOBezirk();
        }
        private void clearTALDENOBezirk()
        {
            akBezirk = null;
            comboBezirk.Items.Clear();
            comboBeznr.Items.Clear();
            clearTALDENOGruppe();
        }
        private void clearTALDENOGruppe()
        {
            akGruppe = null;
            comboGrpnr.Items.Clear();
            comboGruppe.Items.Clear();
            clearTALDENOAutor();
        }
        /// <summary>
        /// Besides emptying the author combos, this drops all three submission references, empties
        /// and disables the grid, hides the youth label and disables the entry buttons.
        /// </summary>
        private void clearTALDENOAutor()
        {
            akAutor = null;
            labelJugend.Visible = false;
            comboAutnr.Items.Clear();
            comboAutor.Items.Clear();
            Einsendung = null;
            akEinsendung = null;
            importEinsendung = null;
            bildGrid.resetGrid();
            bildGrid.Enabled = false;
            einsendeButtonFreigabe(false);
        }
        #region bilder
        /// <summary>
        /// Handles a double click on the file column of a row: an entry with a file loses its file
        /// reference, after a confirmation when the file exists on disk and at once when it is
        /// missing, while an entry without a file gets one through loadBild. The file on disk is
        /// not deleted here.
        /// </summary>
        private void bildiconclick(int index)
        {
            if(akEinsendung.NurLesen)
            {
                return;
            }
            try
            {
                Cursor = Cursors.WaitCursor;
                WTBBild bild = akEinsendung.Bilder[index];
                // Rows without a picture number, such as the blank new row, get no file.
                if (bild.Bildnummer.Length < 1)
                {
                    return;
                }
                if (bild.Datei.Length > 0)
                {
                    if (File.Exists(wtb.Bildpfad + @"\" + bild.Datei))
                    {
                        if (MessageBox.Show("Soll die Bilddatei " + bild.Datei + " entfernt werden?", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                        {
                            bild.Datei = "";
                        }
                    }
                    else
                    {
                        bild.Datei = "";
                    }
                }
                else
                {
                    string s = loadBild(bild);
                    // The picked file's name without extension becomes the title only when the
                    // entry has no title yet.
                    if (bild.Titel.Length < 1)
                    {
                        bild.Titel = s;
                    }
                }
                Cursor = Cursors.Default;

            }
            catch (Exception e)
            {
                Cursor = Cursors.Default;
                ERR.Invoke("Fehler beim Laden oder Löschen der Bilddatei", e, true);
            }
            // Columns 5, 6 and 4 are redrawn so the file state shows at once.
            bildGrid.UpdateCellValue(5, index);
            bildGrid.UpdateCellValue(6, index);
            bildGrid.UpdateCellValue(4, index);
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Lets the user pick a JPEG, copies it into the contest picture folder under the picture
        /// number plus the lower-case extension (picture 1203 from "x.JPG" becomes "1203.jpg") with
        /// overwriting, and records the file name only when the copy reports success.
        /// </summary>
        public string loadBild(WTBBild bild)
        {
            try
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Filter = "JPEG (*.JPEG, *.JPG)|*.jpg;*.jpeg";
                ofd.InitialDirectory = lastBildpfad;
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    string loadName = ofd.FileName;
                    ofd.Dispose();
                    FileInfo fh = new FileInfo(loadName);
                    if (fh.Exists)
                    {
                        // The folder of the picked file is stored in the user settings as the next
                        // starting folder.
                        Properties.Settings.Default.LastPictureImportPath = fh.Directory.FullName;
                        FileInfo copyTo = new FileInfo(wtb.Bildpfad + @"\" + bild.Bildnummer + fh.Extension.ToLower());
                        Cursor = Cursors.WaitCursor;
                        if (TALDENOBildFunctions.CopyPicture(fh, copyTo, true, 60000))
                        {
                            bild.Datei = copyTo.Name;
                        }
                        Cursor = Cursors.Default;
                    }
                    // Returns the picked file's base name even when the copy failed; cancel and
                    // errors return an empty string.
                    return Path.GetFileNameWithoutExtension(ofd.FileName);
                }
                else
                {
                    Cursor = Cursors.Default;
                    return string.Empty;
                }
            }
            catch (Exception e)
            {
                ERR.Invoke("Die Bilddatei konnte nicht geladen werden.", e, true);
                Cursor = Cursors.Default;
                return string.Empty;
            }
        }
        /// <summary>
        /// Saves the current submission only when an author is chosen and the submission is
        /// writable. The count check runs first, so a wrong composition is refused before anything
        /// is written. Count and data errors are shown in a message box and nothing is thrown, so
        /// callers that must know the result look at mustBeSaved afterwards.
        /// </summary>
        private void saveBilder()
        {
            if (akAutor == null || akEinsendung == null || akEinsendung.NurLesen)
            {
                return;
            }
            try
            {
                akEinsendung.checkAnzahl();
                akEinsendung.saveBilder();
                // After saving, the author's data is synchronised with the address data.
                wtb.syncTALDENOAutor(akAutor.ID, taldeno);
            }
            catch (FalscheAnzahlException fae)
            {
                falscheEingabeMessageBox("Falsche Zusammenstellung", fae.Message);
            }
            catch (FalscheBilddatenException fbe)
            {
                falscheEingabeMessageBox("Eingabefehler", fbe.Message);
            }
            catch (Exception e)
            {
                ERR.Invoke("Fehler beim Speichern ", e, true);
            }

        }
        /// <summary>
        /// Creates a fresh submission for the current author from the contest's stored data;
        /// returns null when no author is chosen or when reading fails.
        /// </summary>
        private WTBEinsendung readEntries(bool nurlesen)
        {
            if (akAutor == null)
            {
                return null;
            }
            WTBEinsendung einsendung = null;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                einsendung = new WTBEinsendung(wtb, taldeno, akAutor, falscheAnzahlHandler);
                einsendung.getBilder(true);
                this.Cursor = Cursors.Default;
                return einsendung;
            }
            catch (Exception e)
            {
                ERR.Invoke("Fehler beim Einlesen der Bilddaten", e, true);
            }
            return einsendung;
        }

        /// <summary>
        /// Sorts and redraws the current submission. Writable submissions get a blank row for the
        /// next entry, and the selected rows are kept across the redraw. updating is set so that
        /// row validation events raised during rebinding are ignored.
        /// </summary>
        private void showBildEntries()
        {
            updating = true;
            try
            {
                if (akEinsendung != null)
                {
                    akEinsendung.sortiereBilder();
                    if (!akEinsendung.NurLesen)
                    {
                        List<long> selectedRows = bildGrid.getSelectedRows();
                        addNewEntry();
                        bildGrid.showGrid(akEinsendung, selectedRows);
                    }
                    else
                    {
                        bildGrid.showGrid(akEinsendung);
                    }

                }
                updating = false;
            }
            catch (Exception e)
            {
                ERR.Invoke("Fehler beim Anzeigen der Bilder: ", e, true);
                updating = false;
            }
        }
        /// <summary>
        /// Appends at most one blank entry row, and only while the submission is writable, below
        /// Einsendung.Max and free of invalid entries; e.g. with Max 4 and 4 entries, no blank row
        /// is added.
        /// </summary>
        private void addNewEntry()
        {
            if (akEinsendung == null || akEinsendung.NurLesen || akEinsendung.Bilder.Count >= Einsendung.Max)
            {
                return;
            }
            if (akEinsendung.hasNewEntry)
            {
                return;
            }
            if (akEinsendung.hasInvalidEntries)
            {
                return;
            }
            akEinsendung.Bilder.Add(Einsendung.newBildrow());
        }
        /// <summary>
        /// Returns true when the caller may leave the current submission, and false when the user
        /// cancelled or the input could not be saved. With a wrong count, the user can only discard
        /// or stay, because such a submission cannot be saved. Read-only or missing submissions
        /// never ask.
        /// </summary>
        private bool askForSave()
        {
            bool answer = false;
            bool needsave = false;
            if (akEinsendung == null || akEinsendung.NurLesen)
            {
                return true;
            }
            // With a wrong count, saving is not offered; OK discards the input and leaves, Cancel
            // keeps the user on the submission.
            if (akEinsendung.FalscheAnzahl)
            {
                if(MessageBox.Show("Die Einsendung enthält ungültige Einträge." +
                    "\n\"Ok\" schließt die Eingabe ohne Speichern.","Fehlerhafte Eingaben", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
                {
                    return true;
                }
                return false;
            }
            
            // The question appears only when at least one entry is marked as needing a save.
            foreach(WTBBild bild in akEinsendung.Bilder)
            {
                if(bild.mustBeSaved)
                {
                    needsave = true;
                }
            }
            if(!needsave)
            {
                return true;
            }
            DialogResult dr = MessageBox.Show("Achtung! Ungesicherte Eingaben.\nSpeichern?", "Sicherheitsabfrage", MessageBoxButtons.YesNoCancel);
            if (dr == DialogResult.Cancel)
            {
                return false;
            }
            if (dr == DialogResult.Yes)
            {
                answer = true;
            }
            else
            {
                answer = false;
            }
            // On No, picture files copied for unsaved entries are deleted and the author is
            // synchronised again before leaving.
            if (!answer)
            {
                foreach (WTBBild bild in akEinsendung.Bilder)
                {
                    if (bild.mustDeleteOnCancel)
                    {
                        FileInfo fi = new FileInfo(wtb.Bildpfad + @"\" + bild.Datei);
                        if (fi.Exists)
                        {
                            fi.Delete();
                        }
                    }
                }
                wtb.syncTALDENOAutor(akAutor.ID, taldeno);
                return true;
            }
            else
            {
                // saveBilder swallows its errors, so leaving is allowed only when no entry still
                // needs a save afterwards.
                saveBilder();
                return !akEinsendung.Bilder.Exists(b => b.mustBeSaved);
            }
        }
        /// <summary>
        /// Entry point for the host before it closes this control; true means the control may
        /// close.
        /// </summary>
        public bool askForClose()
        {
            if (askForSave())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Shows OK and Cancel, but the answer is not used.
        /// </summary>
        private void falscheEingabeMessageBox(string titeltext, string msg)
        {
            MessageBox.Show(msg, titeltext, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
        }


        #endregion bilder
        #endregion actions
        #endregion eingabe
        #region events

        #region mainform
        /// <summary>
        /// Host event: if the user stays on unsaved input the event is cancelled, otherwise the
        /// control disposes itself. Any exception also cancels.
        /// </summary>
        private void taldenoProgrammEventHandler(TALDENOProgrammEvent e)
        {
            try
            {
                if (!askForSave())
                {
                    e.Cancel = true;
                }
                if (!e.Cancel)
                {
                    Dispose();
                }
            }
            catch (FalscheAnzahlException ex)
            {
                falscheEingabeMessageBox("Fehlerhafte Zusammenstellung", "Einsendung kann nicht gespeichert werden:\n" + ex.Message);
                e.Cancel = true;
            }
            catch (FalscheBilddatenException)
            {
                e.Cancel = true;
            }
            catch (Exception ee)
            {
                ERR.Invoke("Programmfehler", ee, true);
                e.Cancel = true;
            }
        }

        #endregion mainform

        /// <summary>
        /// When the user leaves a row and the composition is valid, that row alone is saved at
        /// once, and the author combo refreshes its entry count. Errors go to the error log with
        /// the flag false.
        /// </summary>
        private void bildGrid_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {
            if(akEinsendung == null || updating || akEinsendung.NurLesen)
            {
                return;
            }
            try
            {
                akEinsendung.checkAnzahl();
                if (!akEinsendung.FalscheAnzahl)
                {
                    akEinsendung.saveBild(akEinsendung.Bilder[e.RowIndex]);
                    updateAutorCombo();
                }
            }
            catch (Exception ex)
            {
                ERR.Invoke("Fehler beim Speichern", ex, false);
            }
        }
        /// <summary>
        /// Redraws after a row was accepted, so a new blank row appears once the previous blank row
        /// has been filled.
        /// </summary>
        private void bildGrid_RowValidated(object sender, DataGridViewCellEventArgs e)
        {
            if(updating || akEinsendung == null || akEinsendung.NurLesen)
            {
                return;
            }
            showBildEntries();
        }
        /// <summary>
        /// Column indexes follow the layout of BildeingabeGrid: index 4 toggles the picture file,
        /// index 5 opens the picture in a window.
        /// </summary>
        private void bildGrid_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if (!bildGrid.Editable || akEinsendung.NurLesen)
                {
                    return;
                }
                if (e.ColumnIndex == 4)
                {
                    bildiconclick(e.RowIndex);
                }
                if (e.ColumnIndex == 5)
                {
                    new forms.Bildanzeige(akEinsendung.Bilder[e.RowIndex]).Show();
                }
            }
            catch (Exception ex)
            {
                ERR.Invoke("Fehler bei Eingabe", ex, true);
            }
        }

        /// <summary>
        /// Removes the entry from the submission before the grid drops the row; errors are
        /// swallowed so the grid still completes the deletion.
        /// </summary>
        private void bildGrid_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                if (!bildGrid.Editable || akEinsendung.NurLesen)
                {
                    return;
                }
                akEinsendung.removeBildEntry(e.Row.Index, false);
                updateAutorCombo();
            }
            catch
            {
            }

        }
        private void bildGrid_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            // Mono raises this event also when the grid drops its blank new row on rebinding.
            if(updating || akEinsendung == null || akEinsendung.NurLesen)
            {
                return;
            }
            // After a deletion, the local address data is synchronised, the count checked again
            // and the grid redrawn.
            akEinsendung.syncLocalTALDENO();
            akEinsendung.checkAnzahl();
            showBildEntries();
        }
        /// <summary>
        /// Handling DataError, even with an empty body, keeps the grid from showing its default
        /// error dialog.
        /// </summary>
        private void bildGrid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }
        /// <summary>
        /// Saving is followed by a redraw, so saved rows lose their pending state and a blank row
        /// is offered again.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            saveBilder();
            showBildEntries();
        }
        /// <summary>
        /// After a confirmed exit, the local author data is merged into the global data before the
        /// host is told to synchronise authors and show the contest, so the host sees the merged
        /// data; then the control disposes itself.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            try
            {
                if (askForSave())
                {
                    wtb.syncTALDENOLocalToGlobal(taldeno);
                    programHandler(new TALDENOProgrammEvent(TALDENOProgrammEvent.Action.SyncAutoren));
                    programHandler(new TALDENOProgrammEvent(TALDENOProgrammEvent.Action.ShowWtb));
                    Dispose();
                }
            }
            catch(FalscheAnzahlException fae)
            {
                falscheEingabeMessageBox("Fehlerhafte Zusammenstellung", "Einsendung kann nicht gespeichert werden:\n" + fae.Message);
            }
            catch (FalscheBilddatenException)
            {
            }
            catch (Exception ee)
            {
                ERR.Invoke("Programmfehler", ee, true);
            }
        }
        /// <summary>
        /// Deletes the row chosen through a row header and resets the choice, so each deletion
        /// needs a new row header click; then it synchronises, rechecks the count and redraws.
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            if (!bildGrid.Editable || akEinsendung == null || akEinsendung.NurLesen || selectedRowIndex < 0)
            {
                return;
            }
            try
            {
                akEinsendung.removeBildEntry(selectedRowIndex,true);
                updateAutorCombo();
                selectedRowIndex = -1;
                akEinsendung.syncLocalTALDENO();
                akEinsendung.checkAnzahl();
                showBildEntries();
            }
            catch (Exception ee)
            {
                ERR.Invoke("Fehler beim Löschen des Eintrags", ee, true);
            }
        }
        /// <summary>
        /// Bound to the button under the picture slip heading: saves first, then opens the slip
        /// print form modally. The button is enabled only once an author is chosen; without a
        /// submission the call fails into the error log.
        /// </summary>
        private void btnListe_Click(object sender, EventArgs e)
        {
            try
            {
                saveBilder();
                new PrintformBildzettel(akEinsendung.Bilder, wtb, akLand, akBezirk, akGruppe, akAutor).ShowDialog();

            }
            catch (Exception ee)
            {
                ERR.Invoke("Fehler beim Drucken der Bildliste", ee, true);
            }
        }
        /// <summary>
        /// Saves first, then shows a print preview of the picture list for the current author.
        /// </summary>
        private void btnPreviewListe_Click(object sender, EventArgs e)
        {
            try
            {
                saveBilder();
                new PrintformBildliste(akEinsendung.Bilder, wtb, akLand, akBezirk, akGruppe, akAutor).preview();
            }
            catch (Exception ee)
            {
                ERR.Invoke("Fehler bei Druckvorschau", ee, true);
            }
        }
        /// <summary>
        /// Prints the list from a freshly read submission instead of the grid's objects, so the
        /// printout matches the stored state after the save question.
        /// </summary>
        private void btnPrintListe_Click(object sender, EventArgs e)
        {
            try
            {
                if (akEinsendung == null || akAutor == null)
                {
                    return;
                }
                if (!askForSave())
                {
                    return;
                }
                new PrintformBildliste(readEntries(false).Bilder, wtb, akLand, akBezirk, akGruppe, akAutor).printpage();
            }
            catch (Exception ee)
            {
                ERR.Invoke("Fehler beim Drucken der Bildliste", ee, true);
            }
        }
        #region infoclicks
        /// <summary>
        /// The contest info window opens non-modally.
        /// </summary>
        private void btnInfo_Click(object sender, EventArgs e)
        {
            new WTBInfoForm(new WTBInfo(wtb)).Show();
        }
        #endregion infoclicks

        #region comboevents
        #region crosscombos
        /// <summary>
        /// Finds the land whose ID equals the chosen item, clears district, group and author, then
        /// fills the districts of the new land.
        /// </summary>
        private void comboLand_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                foreach (TALDENOLand bwsLand in taldeno.Laender.Values)
                {
                    if (bwsLand.ID == comboLand.SelectedItem.ToString())
                    {
                        clearTALDENOBezirk();
                        akLand = bwsLand;
                        fillBezirkCombo();
                        break;
                    }
                }
            }
            catch (Exception ee)
            {
                ERR.Invoke("Fehler bei Darstellung der TALDENO Daten", ee, true);
            }
        }
        /// <summary>
        /// Matches the chosen padded number against each district of the current land; a pending
        /// comboBezirkUpdating flag is consumed instead.
        /// </summary>
        private void comboBeznr_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                if (comboBezirkUpdating == true)
                {
                    comboBezirkUpdating = false;
                    return;
                }
                foreach (long id in akLand.BezirkeIDs)
                {
                    TALDENOBezirk bwsBezirk = taldeno.getBezirkByID(id);
                    if (bwsBezirk.Nummer.ToString().PadLeft(2, '0') == comboBeznr.SelectedItem.ToString())
                    {

                        setBezirk(bwsBezirk);
                        break;
                    }
                }
            }
            catch (Exception ee)
            {
                ERR.Invoke("Fehler bei Darstellung der TALDENO-Daten", ee, true);
            }
        }
        /// <summary>
        /// Same as the number combo, but matches the district name.
        /// </summary>
        private void comboBezirk_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                if (comboBezirkUpdating == true)
                {
                    comboBezirkUpdating = false;
                    return;
                }
                foreach (long bwsid in akLand.BezirkeIDs)
                {
                    TALDENOBezirk bwsBezirk = taldeno.getBezirkByID(bwsid);
                    if (bwsBezirk.Name == comboBezirk.SelectedItem.ToString())
                    {

                        setBezirk(bwsBezirk);
                        break;
                    }
                }
            }
            catch (Exception ee)
            {
                ERR.Invoke("Fehler bei Darstellung der TALDENO Daten", ee, true);
            }
        }
        /// <summary>
        /// Switches district after askForSave; if the user stays, both district combos are set back
        /// to the current district under the flag. Exceptions are rethrown to the calling combo
        /// handler, which logs them.
        /// </summary>
        private void setBezirk(TALDENOBezirk bezirk)
        {
            try
            {
                if (akEinsendung != null && akAutor != null && !akEinsendung.NurLesen)
                {
                    if (!askForSave())
                    {
                        comboBezirkUpdating = true;
                        comboBezirk.SelectedItem = akBezirk.Name;
                        comboBeznr.SelectedItem = akBezirk.Nummer.ToString().PadLeft(2, '0');
                        return;
                    }
                }
                // Clearing comes before assigning akBezirk, because the clearing cascade only
                // touches group and author.
                clearTALDENOGruppe();
                akBezirk = bezirk;
                comboBezirkUpdating = true;
                comboBezirk.SelectedItem = bezirk.Name;
                comboBeznr.SelectedItem = bezirk.Nummer.ToString().PadLeft(2, '0');
                fillGruppenCombo();
            }
            catch (Exception e)
            {

                throw e;
            }
        }

        /// <summary>
        /// Matches the padded group number against the groups of the current district.
        /// </summary>
        private void comboGrpnr_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                if (comboGruppenUpdating == true)
                {
                    comboGruppenUpdating = false;
                    return;
                }
                foreach (long bwsid in akBezirk.GruppenIDs)
                {
                    TALDENOGruppe bwsGruppe = taldeno.getGruppeByID(bwsid);
                    if (bwsGruppe.Nummer.ToString().PadLeft(2, '0') == comboGrpnr.SelectedItem.ToString())
                    {

                        setGruppe(bwsGruppe);
                        break;
                    }
                }
            }
            catch (Exception ee)
            {
                ERR.Invoke("Fehler bei Darstellung der TALDENO Daten", ee, true);
            }
        }
        /// <summary>
        /// Matches the group name against the groups of the current district.
        /// </summary>
        private void comboGruppe_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                if (comboGruppenUpdating == true)
                {
                    comboGruppenUpdating = false;
                    return;
                }
                foreach (long bwsid in akBezirk.GruppenIDs)
                {
                    TALDENOGruppe bwsGruppe = taldeno.getGruppeByID(bwsid);
                    if (bwsGruppe.Name == comboGruppe.SelectedItem.ToString())
                    {

                        setGruppe(bwsGruppe);
                        break;
                    }
                }
            }
            catch (Exception ee)
            {
                ERR.Invoke("Fehler bei Darstellung der TALDENO Daten", ee, true);
            }
        }
        /// <summary>
        /// Same pattern as setBezirk one level down: askForSave, restore the old group on refusal,
        /// otherwise clear the author level, select the new group and fill its authors.
        /// </summary>
        private void setGruppe(TALDENOGruppe gruppe)
        {
            try
            {
                if (akEinsendung != null && akAutor != null && !akEinsendung.NurLesen)
                {
                    if (!askForSave())
                    {
                        comboGruppenUpdating = true;
                        comboGrpnr.SelectedItem = akGruppe.Nummer.ToString().PadLeft(2, '0');
                        comboGruppe.SelectedItem = akGruppe.Name;
                        return;
                    }
                }
                clearTALDENOAutor();
                comboGruppenUpdating = true;
                comboGrpnr.SelectedItem = gruppe.Nummer.ToString().PadLeft(2, '0');
                comboGruppe.SelectedItem = gruppe.Name;
                akGruppe = gruppe;
                fillAutorCombo();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Matches the three-digit author number against the authors of the current group.
        /// </summary>
        private void comboAutnr_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                if (comboAutorUpdating == true)
                {
                    comboAutorUpdating = false;
                    return;
                }
                foreach (long id in akGruppe.AutorenIDs)
                {
                    TALDENOAutor autor = taldeno.getAutorByID(id);
                    if (autor.Nummer.ToString().PadLeft(3, '0') == comboAutnr.SelectedItem.ToString())
                    {

                        setAutor(autor);
                        break;
                    }
                }
            }
            catch (Exception ee)
            {
                ERR.Invoke("Fehler bei Darstellung der TALDENO-Daten", ee, true);
            }
        }
        /// <summary>
        /// Strips the count suffix before comparing, e.g. "Name Vorname  (3)" becomes "Name
        /// Vorname"; the first author of the group with that exact name is taken.
        /// </summary>
        private void comboAutor_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                if (comboAutorUpdating == true)
                {
                    comboAutorUpdating = false;
                    return;
                }
                foreach (long id in akGruppe.AutorenIDs)
                {
                    TALDENOAutor autor = taldeno.getAutorByID(id);
                    string s = comboAutor.SelectedItem.ToString();
                    if (s.EndsWith(")") && s.Contains("  ("))
                    {
                        s = s.Substring(0, s.IndexOf("  ("));
                    }
                    if (autor.Name1 + " " + autor.Vorname == s)
                    {

                        setAutor(autor);
                        break;
                    }
                }
            }
            catch (Exception ee)
            {
                ERR.Invoke("Fehler bei Darstellung der TALDENO-Daten", ee, true);
            }
        }
        /// <summary>
        /// Loads an author into the grid after askForSave; a wrong count or bad picture data keeps
        /// the current author and restores both author combos. Otherwise it resets and enables the
        /// grid, sets the youth label, selects the author in both combos under the flag, reads the
        /// submission and redraws.
        /// </summary>
        private void setAutor(TALDENOAutor autor)
        {
            try
            {
                bool weiter = true;
                if (akEinsendung != null && akAutor != null && !akEinsendung.NurLesen)
                {
                    try
                    {
                        weiter = askForSave();
                    }
                    catch (FalscheAnzahlException fae)
                    {
                        falscheEingabeMessageBox("Fehlerhafte Zusammenstellung", "Einsendung kann nicht gespeichert werden:\n" + fae.Message);
                        weiter = false;
                    }
                    catch (FalscheBilddatenException)
                    {
                        weiter = false;
                    }
                    catch (Exception e)
                    {
                        throw e;
                    }
                    if (!weiter)
                    {
                        comboAutorUpdating = true;
                        comboAutnr.SelectedItem = akAutor.Nummer.ToString().PadLeft(3, '0');
                        comboAutor.SelectedItem = autorEntry(akAutor);
                        return;
                    }
                }
                bildGrid.resetGrid();
                bildGrid.Enabled = true;
                labelJugend.Visible = false;
                
                comboAutorUpdating = true;

                akAutor = autor;
                if(wtb.hasJugend)
                {
                    // The youth label shows when the birth date plus JAge years lies after ADatum,
                    // i.e. the author has not yet reached JAge on that date; with JAge 18, an
                    // author aged 16 on ADatum is marked.
                    if(akAutor.Geburtsdatum.AddYears(wtb.JAge) > wtb.ADatum)
                    {
                        labelJugend.Visible = true;
                    }
                }
                comboAutnr.SelectedItem = akAutor.Nummer.ToString().PadLeft(3, '0');
                comboAutor.SelectedItem = autorEntry(akAutor);
                // From here Einsendung and akEinsendung are the same object, the author's own
                // writable submission.
                Einsendung = readEntries(false);
                akEinsendung = Einsendung;
                showBildEntries();
                if(!importing)
                {
                    einsendeButtonFreigabe(true);
                }
                comboAutorUpdating = false;
            }
            catch (Exception e)
            {
                ERR.Invoke("Fehler bei Anzeigen des Autors", e, true);
            }
        }
        #endregion crosscombos
        #endregion comboevents

        #region buttonfreigabe
        /// <summary>
        /// Enables or disables the delete, save and three print buttons together; the import and
        /// info buttons are not affected.
        /// </summary>
        private void einsendeButtonFreigabe(bool freigabe)
        {
            btnDel.Enabled = freigabe;
            btnPrintListe.Enabled = freigabe;
            btnPreviewListe.Enabled = freigabe;
            btnDruck.Enabled = freigabe;
            btnSave.Enabled = freigabe;
        }
        #endregion buttonfreigabe

        #region import
        /// <summary>
        /// Processes the author at importIndex: a missing author or one without entries is reported
        /// and skipped through afterImport. Otherwise the import submission is read, checked and
        /// shown read-only, and the author's existing submission in the current contest is loaded
        /// into Einsendung so that uebernehmeImport can replace it.
        /// </summary>
        private void importiereEinsendung()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // Past the last author the import ends here.
                if (importIndex >= importAnzahl)
                {
                    beendeImport();
                    this.Cursor = Cursors.Default;
                    return;
                }
                akAutor = ImportAutoren[importIndex];
                if (akAutor == null)
                {
                    // The message counts from 1, so importIndex 0 reads as author 1.
                    MessageBox.Show("Für den Autor " + (importIndex + 1).ToString() + " der Importliste sind keine Daten vorhanden." +
                        "\nBitte an den Adressverwalter wenden!", "Fehlender Autor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    afterImport();
                    this.Cursor = Cursors.Default;
                    return;
                }
                importwtb.syncTALDENOAutor(akAutor.ID, taldeno);
                importing = true;
                // The import submission uses the import contest and its local address data;
                // marking it read-only makes the grid handlers and the save paths skip it.
                importEinsendung = new WTBEinsendung(importwtb, importwtb.LocalTALDENO, akAutor, falscheAnzahlHandler);
                importEinsendung.NurLesen = true;
                importEinsendung.getBilder(true);
                importEinsendung.checkAnzahl();
                importEinsendung.checkBilder();

                if (importEinsendung.Bilder.Count <= 0)
                {
                    MessageBox.Show("Für Autor\n" + akAutor.TALDENONummerLesbar + " " + akAutor.Vorname + " " + akAutor.Name1
                        + "\nwurden keine Werke eingegeben.");
                    afterImport();
                    this.Cursor = Cursors.Default;
                    return;
                }
                
                // Only the combos follow the imported author; the grid keeps showing the import
                // submission.
                showAutor(akAutor);
                akEinsendung = importEinsendung;
                bildGrid.setEditable(false);
                bildGrid.showGrid(importEinsendung);
                Einsendung = new WTBEinsendung(wtb, taldeno, akAutor, falscheAnzahlHandler);
                Einsendung.getBilder(true);
                afterReadImport();
                this.Cursor = Cursors.Default;
            }
            catch (Exception e)
            {
                this.Cursor = Cursors.Default;
                ERR.Invoke("Fehler beim Import:\n" + e.ToString(), e, true);
            }
        }
        /// <summary>
        /// Takes over the shown imported pictures. The author's existing entries are deleted first.
        /// Each file is copied without overwriting, and the user is asked only when the file
        /// already exists. A missing or failing file is reported, and the loop goes on with the
        /// next picture.
        /// </summary>
        public void uebernehmeImport()
        {
            try
            {
                // Existing entries of the author are removed before the imported ones replace
                // them.
                if (Einsendung.Bilder.Count > 0)
                {
                    Einsendung.deleteBildEntries();
                }
                foreach (WTBBild bild in importEinsendung.Bilder)
                {
                    if (bild.Datei.Length > 0)
                    {
                        try
                        {
                            // The copy refuses to overwrite; WTBBildExistsException leads to the
                            // overwrite question, with No as the default answer.
                            TALDENOBildFunctions.CopyPicture(importwtb.Bildpfad + @"\" + bild.Datei, wtb.Bildpfad + @"\" + bild.Datei, false, 6000);
                        }
                        catch (WTBBildExistsException exp)
                        {
                            if (MessageBox.Show(exp.Message + "\nÜberschreiben?", "Biddatei bereits vorhanden", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                            {
                                TALDENOBildFunctions.CopyPicture(importwtb.Bildpfad + @"\" + bild.Datei, wtb.Bildpfad + @"\" + bild.Datei, true, 6000);
                            }
                        }
                        catch (WTBBildNotExistsException exp)
                        {
                            ERR.Invoke(exp.Message, exp, true);
                        }
                        catch (Exception e)
                        {
                            ERR.Invoke(e.Message, e, true);
                        }
                    }
                    // Each imported entry is detached from the import contest: start number reset
                    // to -1, bound to the current contest and marked as new before the list is
                    // saved there.
                    bild.StartNr = -1;
                    bild.wtb = wtb;
                    bild.isNew = true;
                }
                panelGrid.Invalidate();
                // The imported list object itself becomes the author's submission list.
                Einsendung.Bilder = importEinsendung.Bilder;
                Einsendung.saveBilder();
                akEinsendung = Einsendung;
                bildGrid.setEditable(true);
                bildGrid.showGrid(akEinsendung);
                panelGrid.Update();
                afterImport();
            }
            catch (Exception e)
            {
                ERR.Invoke("Fehler beim Import", e, true);
            }
        }
        /// <summary>
        /// Maps the import failures to messages: differing contest IDs and authors missing from the
        /// database stop the import with a message box, the others go to the error log.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            try
            {
                wtbImportPrepare();
            }
            catch (WTBWrongIDException)
            {
                MessageBox.Show("Wettbewerb-IDs stimmen nicht überein", "Fehler beim Import", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (TALDENOAutorNotinDBException exi)
            {
                MessageBox.Show(exi.Message + "\nDer Import wird abgebrochen.", "Fehlende Autoren", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (WTBCancelException exc)
            {
                ERR.Invoke(exc.Message, exc, true);
            }
            catch (WTBLoadException exl)
            {
                ERR.Invoke(exl.Message, exl, true);
            }
            catch (Exception ex)
            {
                ERR.Invoke("Fehler beim Import", ex, true);
            }
        }

        /// <summary>
        /// Lets the user pick a wtz archive, unpacks it into the temp path with a running progress
        /// bar, and reads the contest from the "bswexport" folder there. The extension check is
        /// case-sensitive, so a name ending in ".WTZ" is refused. The finally block hides the
        /// progress panel and resets the cursor on every path.
        /// </summary>
        private void wtbImportPrepare()
        {
            try
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.DefaultExt = "*.wtz";
                ofd.Filter = "Importdatei (*.wtz)|*.wtz";
                ofd.InitialDirectory = Properties.Settings.Default.LastImportDir;
                ofd.Title = "Importdatei auswählen";

                if(ofd.ShowDialog() == DialogResult.OK)
                {
                    if(ofd.FileName.EndsWith(".wtz"))
                    {
                        labelImport.Text="Entpacke wtz-Datei...";
                        panelDecompress.Visible = true;
                        Cursor = Cursors.WaitCursor;
                        // myUpdate pumps messages while unpacking, so the marquee bar keeps
                        // moving.
                        TALDENODateiFunction.decompressZip(ofd.FileName, Path.GetTempPath(), myUpdate);
                        panelDecompress.Visible = false;
                        Cursor = Cursors.Default;
                        tempdirname = Path.GetTempPath();
                        tempdirname += "bswexport";
                        wtbReadImportData(tempdirname);   //name des Verzeichnisses, in welches entpackt wird
                    }
                    else
                    {
                        MessageBox.Show("Falsches Dateiformat");
                    }
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                panelDecompress.Visible = false;
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Loads the import contest from a folder and merges its local author data into the global
        /// data. It refuses the import when the contest IDs differ, before anything is merged. On
        /// cancel or error, the import databases are closed.
        /// </summary>
        private void wtbReadImportData(string importdir)
        {
            try
            {
                WTBLoader wtbl = new WTBLoader();
                importwtb = wtbl.loadWtbFromPath(importdir);
                if (importwtb.WtbID != wtb.WtbID)
                {
                    throw new WTBWrongIDException("Wettberwerb-IDs stimmen nicht überein");
                }
                // The import's local address data is merged into the global data before the dialog
                // opens, so the dialog can list the import's authors.
                importwtb.readLocalTALDENO();
                importwtb.syncTALDENOLocalToGlobal(taldeno);
                WTBIO dia = new WTBIO(taldeno,importwtb, WTBIO.IODirection.import);
                DialogResult dr = dia.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    ImportAutoren = dia.SelectedAutoren;
                    importAnzahl = ImportAutoren.Count;
                    importIndex = 0;
                    // The import starts only when at least one author was chosen.
                    if (importIndex < importAnzahl)
                    {
                        startImport();
                    }
                }
                else
                {
                    importwtb.closeLocalBSWDB();
                    importwtb.closeBilderDB();
                    importwtb = null;
                }
            }
            catch (Exception exc)
            {
                if (importwtb != null)
                {
                    importwtb.closeLocalBSWDB();
                    importwtb.closeBilderDB();
                }
                ERR.Invoke("Fehler beim Lesen der Importdatei:\n" + exc.Message, exc, true);
            }
            finally
            {
                GC.Collect();
            }
        }
        /// <summary>
        /// Imports a contest folder directly instead of an archive. The contest's own folder is
        /// refused by exact string comparison, and afterwards the parent of the chosen folder is
        /// stored as the next start folder, e.g. "D:\Import\Wtb1" stores "D:\Import".
        /// </summary>
        private  void btnOrdnerImport_Click(object sender,EventArgs e)
        {
            try
            {
                FolderBrowserDialog fbd = new FolderBrowserDialog();
                string s = Properties.Settings.Default.LastImportDir;
                // A trailing backslash is added to a non-empty start path before the dialog uses
                // it.
                if(s.Length>0 && !s.EndsWith(@"\"))
                {
                    s += @"\";
                }
                fbd.SelectedPath = s;
                fbd.Description = "Ordner mit Wettbewerbsdaten auswählen";
                if (fbd.ShowDialog() == DialogResult.OK)
                {
                     s = fbd.SelectedPath;
                    fbd.Dispose();
                    if (Directory.Exists(s))
                    {
                        if (s.Equals(wtb.Pfad))
                        {
                            MessageBox.Show("Der Pfad des Import-Ordners ist mit dem Wettbewerbsordner identisch.\nDer Vorgang wird abgegbrochen.");
                            return;
                        }
                        
                        wtbReadImportData(s);
                        s = s.Substring(0, s.LastIndexOf('\\'));
                        Properties.Settings.Default.LastImportDir = s;
                    }
                }
            }
            catch (Exception exc)
            {
                ERR.Invoke("Fehler beim Importieren eines Wettbewerbsordners:\n" + exc.ToString(), exc, true);
            }
        }
        /// <summary>
        /// Deletes the unpacked pictures one by one, showing each failure, and then the whole
        /// unpacking folder recursively.
        /// </summary>
        private void clearTempdir()
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                DirectoryInfo tdi = new DirectoryInfo(tempdirname + @"\Bilder");
                if(tdi.Exists)
                {
                    FileInfo[] lfi = tdi.GetFiles();
                    for(int i =0; i<lfi.Length;i++)
                    {
                        try
                        {
                            lfi[i].Delete();
                        }
                        catch(Exception e)
                        {
                            MessageBox.Show(e.ToString());
                        }
                    }
                }
                tdi = new DirectoryInfo(tempdirname);
                if(tdi.Exists)
                {
                    tdi.Delete(true);
                }
            }
            catch(Exception exc)
            {
                MessageBox.Show(exc.ToString());
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Locks all combos and the import button and shows the import panel, then reads the first
        /// chosen author.
        /// </summary>
        private void startImport()
        {
            btnImport.Enabled = false;
            panelImport.Visible = true;
            comboLand.Enabled = false;
            comboBezirk.Enabled = false;
            comboBeznr.Enabled = false;
            comboGrpnr.Enabled = false;
            comboGruppe.Enabled = false;
            comboAutor.Enabled = false;
            comboAutnr.Enabled = false;
            btnImportCancel.Visible = true;
            labelImport.Text = "Importiere " + importIndex.ToString() + " von "
                + importAnzahl.ToString();

            preReadImport();
            importiereEinsendung();
        }
        /// <summary>
        /// Resets the import panel for reading the next author: the grid is unbound, the entry
        /// buttons disabled, and only the next-author button stays visible.
        /// </summary>
        private void preReadImport()
        {
            labelImport.Invalidate();
            einsendeButtonFreigabe(false);
            bildGrid.DataSource = null;
            btnContImport.Visible = true;
            btnImportOk.Visible = false;
            btnIgnore.Visible = false;
            // importIndex counts from 0, so the label adds 1: index 0 of 5 reads "Importiere 1 von
            // 5".
            labelImport.Text = "Importiere " + (importIndex +1).ToString()+ " von " + importAnzahl.ToString();
            labelImport.Update();
        }
        /// <summary>
        /// Swaps to the take-over and ignore buttons once an author's import pictures are shown,
        /// and warns when the author already has pictures in this contest, because taking over
        /// deletes them.
        /// </summary>
        private void afterReadImport()
        {
            btnContImport.Visible = false;
            btnImportOk.Visible = true;
            btnIgnore.Visible = true;
            if (Einsendung.Bilder.Count > 0)
            {
                MessageBox.Show("Für " + akAutor.Name1 + " " + akAutor.Vorname + " sind bereits Bilder gespeichert.",
                "Achtung", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            btnImportOk.Focus();
        }
        /// <summary>
        /// Moves to the next author. After the last one, e.g. importIndex reaching 3 of 3, the
        /// import ends; otherwise the user starts the next author with the focused next-author
        /// button.
        /// </summary>
        private void afterImport()
        {
            einsendeButtonFreigabe(true);
            btnContImport.Visible = true;
            btnImportOk.Visible = false;
            btnIgnore.Visible = false;
            importIndex++;
            if (importIndex >= importAnzahl)
            {
                MessageBox.Show("Import abgeschlossen");
                beendeImport();
                return;
            }
            btnContImport.Focus();
        }
        /// <summary>
        /// Ends the import: closes the import databases, reloads the global and the local address
        /// data and merges them, refills the combos so they show the merged data, unlocks the
        /// controls, deletes the unpacked folder and makes the grid editable again.
        /// </summary>
        private void beendeImport()
        {
            
            importwtb.closeLocalBSWDB();
            importwtb.closeBilderDB();
            importwtb = null;
            ImportAutoren.Clear();
            taldeno.readTALDENOData();
            wtb.LocalTALDENO.readTALDENOData();
            wtb.syncTALDENOLocalToGlobal(taldeno);

            updateComboData();

            panelImport.Visible = false;
            btnImport.Enabled = true;
            comboLand .Enabled = true;
            comboBezirk .Enabled = true;
            comboBeznr .Enabled = true;
            comboGrpnr .Enabled = true;
            comboGruppe .Enabled = true;
            comboAutor .Enabled = true;
            comboAutnr .Enabled = true;
            importwtb = null;
            importEinsendung = null;
            importing = false;
            einsendeButtonFreigabe(true);
            clearTempdir();
            bildGrid.setEditable(true);
        }

        /// <summary>
        /// Reads and shows the next author at the current importIndex.
        /// </summary>
        private void btnContImport_Click(object sender, EventArgs e)
        {
            labelImport.Text = "Importiere " + (importIndex +1).ToString() + " von "
            + importAnzahl.ToString();
            importiereEinsendung();
        }

        /// <summary>
        /// Takes over the shown pictures; uebernehmeImport then advances through afterImport.
        /// </summary>
        private void btnImportOk_Click(object sender, EventArgs e)
        {
            uebernehmeImport();
        }

        /// <summary>
        /// Skips the author: clears the author display and the submissions, then advances.
        /// </summary>
        private void btnIgnore_Click(object sender, EventArgs e)
        {
            clearTALDENOAutor();
            afterImport();
        }

        /// <summary>
        /// If the grid still shows an import submission, the author's own submission is reloaded as
        /// editable before the import ends.
        /// </summary>
        private void btnImportCancel_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Import abgebrochen");
            if (akEinsendung != null)
            {
                if (akEinsendung.Equals(importEinsendung))
                {
                    bildGrid.resetGrid();
                    bildGrid.setEditable(true);
                    if (akAutor != null)
                    {
                        setAutor(akAutor);
                    }
                }
            }
            beendeImport();
        }
        /// <summary>
        /// Ignores the message and only processes pending window messages, which keeps the form
        /// responsive during the unpacking call.
        /// </summary>
        private static void myupdate(string msg)
        {
            Application.DoEvents();
        }
    }
    #endregion import
    #endregion events
}
