/*
 * Shows the pictures of one submission as rows of a DataGridView, bound through a BindingSource
 * over a WTBBildBinding built from Einsendung.Bilder. The constructor builds a fixed set of
 * columns in configGrid, and the picture-group combo takes its entries from the competition's
 * WtbGruppen. showGrid binds a submission and resetGrid unbinds it. getSelectedRows,
 * setSelectedRows, selectBild and the CellValueChanged handler assume that row position i is
 * picture i of Einsendung.Bilder, and they translate between row positions and LfNr or Bildnummer
 * on that basis. setEditable switches columns, permissions and row style between an editable look
 * and a grey read-only look, and the methods that read Einsendung need showGrid to have run first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DrataTro
{
    /// <summary>
    /// Klasse BildeingabeGrid
    /// </summary>
    public class BildeingabeGrid : System.Windows.Forms.DataGridView
    {
        /// <summary>
        /// Created once in the constructor and kept for the life of the control; showGrid only
        /// replaces its DataSource.
        /// </summary>
        private System.Windows.Forms.BindingSource bildBindingSource;
        /// <summary>
        /// Rebuilt on every showGrid call around the shown submission's picture list, and set to
        /// null by resetGrid.
        /// </summary>
        private WTBBildBinding bildBindingList;
        /// <summary>
        /// The submission currently shown; it is null after construction and after resetGrid, and
        /// the selection methods index its Bilder by row position.
        /// </summary>
        private WTBEinsendung Einsendung;
        /// <summary>
        /// Supplies WtbGruppen, which is both the combo's data source and the list used to turn a
        /// displayed group name back into its ID.
        /// </summary>
        private Wettbewerb wtb;

        private System.Windows.Forms.DataGridViewTextBoxColumn lfnrText;
        private System.Windows.Forms.DataGridViewTextBoxColumn bildnummerText;
        private System.Windows.Forms.DataGridViewTextBoxColumn titelText;
        private System.Windows.Forms.DataGridViewImageColumn photoIcon;
        private System.Windows.Forms.DataGridViewImageColumn thumbnail;
        private System.Windows.Forms.DataGridViewImageColumn statusIcon;
        private System.Windows.Forms.DataGridViewComboBoxColumn themenCombo;

        /// <summary>
        /// Light grey on dark grey; setEditable uses it as RowsDefaultCellStyle while editing is
        /// off.
        /// </summary>
        private DataGridViewCellStyle importStyle;
        private DataGridViewCellStyle editStyle;
        /// <summary>
        /// Error messages go to WTBDelegates.WriteToErrorLog through this delegate.
        /// </summary>
        private WriteToWTBErrolog ERR = new WriteToWTBErrolog(WTBDelegates.WriteToErrorLog);
        /// <summary>
        /// Starts as true, so the setEditable call at the end of configGrid leaves a new grid
        /// editable.
        /// </summary>
        private bool editable = true; 
        /// <summary>
        /// Gibt die Eigentschaft für sind Änderungen zulässsig ist
        /// </summary>
        public bool Editable { get => editable; }

        /// <summary>
        /// Konktruktor für das steuerelement
        /// </summary>
        /// <param name="wtb"></param>
        /// <param name="size"></param>
        public BildeingabeGrid(Wettbewerb wtb , Size size)
        {
            // editStyle refers to the grid's own DefaultCellStyle object, so switching back to
            // editable rows restores the default look.
            editStyle = this.DefaultCellStyle;
            importStyle = new DataGridViewCellStyle();
            importStyle.BackColor = Color.LightGray;
            importStyle.ForeColor = Color.DarkGray;
            this.wtb = wtb;

            this.bildBindingSource = new System.Windows.Forms.BindingSource();

            // The size is set before the columns are built.
            this.Size = size;
            // The columns must exist before the handler below runs, because it compares against
            // themenCombo and setEditable changes these column objects.
            this.configGrid();
            this.CellValueChanged += new DataGridViewCellEventHandler(themenCombo_CellValueChanged);
            this.Update();
        }

        /// <summary>
        /// Mono meldet den Klick auf einen Zeilenkopf nicht als RowHeaderMouseClick; er wird hier
        /// nachgereicht, damit die markierte Zeile gelöscht werden kann.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // Only clicks that land on a row header are passed on, with column index -1 for the
            // header, as DataGridView uses it.
            HitTestInfo hit = HitTest(e.X, e.Y);
            if (hit.Type == DataGridViewHitTestType.RowHeader)
            {
                OnRowHeaderMouseClick(new DataGridViewCellMouseEventArgs(-1, hit.RowIndex, e.X, e.Y, e));
            }
        }

        /// <summary>
        /// Mono schreibt beim Combo der Bildgruppe den angezeigten Text statt der ID in das Bild;
        /// hier wird daraus wieder die ID der Bildgruppe.
        /// </summary>
        private void themenCombo_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // The handler ignores the combo's cells outside a picture row, including the new-row
            // placeholder whose index equals Bilder.Count, and ignores every other column.
            if (Einsendung == null || e.RowIndex < 0 || e.RowIndex >= Einsendung.Bilder.Count || Columns[e.ColumnIndex] != themenCombo)
            {
                return;
            }
            WTBBild bild = Einsendung.Bilder[e.RowIndex];
            // The stored value is looked up by long group name; if it already holds an ID,
            // normally no name matches, grp stays null and the value is left unchanged.
            WTBGruppe grp = wtb.WtbGruppen.Find(delegate(WTBGruppe g) { return g.WtbGruppennameLang == bild.BildGruppeID; });
            if (grp != null)
            {
                // The ID is written straight into the bound WTBBild, not through the cell.
                bild.BildGruppeID = grp.ID;
            }
        }

        /// <summary>
        /// Festlegung des Einetragbarkeit des Steuerelements
        /// </summary>
        /// <param name="editable"></param>
        public void setEditable(bool editable)
        {
            // The flag is stored first because the parameterless setEditable reads the field.
            this.editable = editable;
            this.setEditable();
        }
        /// <summary>
        /// Gibt eine Liste der "ausgewählten" Bilder als  Listenned (lfdnr)
        /// </summary>
        /// <returns></returns>
        public List<long> getSelectedRows()
        {
            // The result holds LfNr values, not row indices, and is empty when no row is selected.
            List<long> lfNummern = new List<long>();
            foreach (DataGridViewRow sel in SelectedRows)
            {
                // This skips the new-row placeholder, which can exist while editable is true
                // because AllowUserToAddRows is then on.
                if (sel.Index < Einsendung.Bilder.Count)
                {
                    lfNummern.Add(Einsendung.Bilder[sel.Index].LfNr);
                }
            }
            return lfNummern;
        }

        /// <summary>
        /// Parameter dient dazu die Bild in Steuerelement auszuwählen, die mit der Übergegeben Liste überstimmen.
        /// </summary>
        /// <param name="lfNummern"></param>
        public void setSelectedRows(List<long> lfNummern)
        {
            // The empty catch below ends the method quietly on any exception, for example when
            // Einsendung is null, and rows selected up to that point stay selected.
            try
            {
                for (int i = 0; i < Einsendung.Bilder.Count; i++)
                {
                    foreach (long nr in lfNummern)
                    {
                        // Each wanted number is cast to int before it is compared with LfNr.
                        int k = (int)nr;
                        if (Einsendung.Bilder[i].LfNr == k)
                        {
                            this.Rows[i].Selected = true;
                            // Stops at the first matching number for this row, so the work is rows
                            // times wanted numbers.
                            break;
                        }
                    }
                }
                this.Update();
            }
            catch { }
        }

        /// <summary>
        /// Anzeige wird gelöscht
        /// </summary>
        public void resetGrid()
        {
            this.Einsendung = null;
            this.bildBindingList = null;
            // Removing the DataSource removes all rows; bildBindingSource keeps its old list until
            // the next showGrid.
            this.DataSource = null;
            this.Update();
        }

        /// <summary>
        /// zeigt die Bilder der Einsendung im Steuerelement an, die Angabe selrows ist evntuell ohne Bedeutung
        /// </summary>
        /// <param name="Einsendung"></param>
        /// <param name="selRows"></param>
        public void showGrid(WTBEinsendung Einsendung, List<long> selRows)
        {
            try
            {
                // selRows is not used here; this overload only rebinds and refreshes.
                showGrid(Einsendung);
                this.Update();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Steuerelement erhält den neuen Inhalt, der in Einsendung gehalten wird
        /// </summary>
        /// <param name="Einsendung"></param>
        public void showGrid(WTBEinsendung Einsendung)
        {
            try
            {
                // Unbinds the old content first so the new wrapper list is bound to a grid with no
                // old rows.
                this.resetGrid();
                this.Einsendung = Einsendung;
                // A fresh wrapper is made on every call over the submission's own Bilder list.
                bildBindingList = new WTBBildBinding(Einsendung.Bilder);
                bildBindingSource.DataSource = bildBindingList;
                // Since AutoGenerateColumns is false, only the configured columns appear, each
                // filled from the property named by its DataPropertyName.
                DataSource = bildBindingSource;
                this.Update();
            }catch(InvalidOperationException ex)
            {
                // An InvalidOperationException is logged and not rethrown, so Einsendung can
                // already point to the new submission while the grid is not fully bound.
                ERR.Invoke("Fehler in showGrid\n" + ex.Message, ex, false);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Es wird die Zeile markiert, die das angegebene Bild enthält (Bildnummer)
        /// </summary>
        /// <param name="bildnr"></param>
        public void selectBild(string bildnr)
        {
            // Selects the first row whose Bildnummer equals bildnr; with no match the selection
            // stays unchanged.
            for (int i = 0; i < Einsendung.Bilder.Count; i++)
            {
                if (Einsendung.Bilder[i].Bildnummer == bildnr)
                {
                    Rows[i].Selected = true;
                    this.Update();
                    return;
                }
            }
        }
        /// <summary>
        /// Festlegung der Einetragbarkeit 
        /// </summary>
        private void setEditable()
        {
            // The editable branch sets Enabled to true, while the read-only branch leaves Enabled
            // as it is.
            if (editable)
            {
                // The action icon column is shown only while editing is allowed.
                photoIcon.Visible = true;
                themenCombo.ReadOnly = false;
                titelText.ReadOnly = false;
                AllowUserToAddRows = true;
                AllowUserToDeleteRows = true;
                Enabled = true;
                ReadOnly = false;
                // editStyle is the grid's own DefaultCellStyle, so this restores the normal look.
                RowsDefaultCellStyle = editStyle;
            }
            else
            {
                photoIcon.Visible = false;
                themenCombo.ReadOnly = true;
                titelText.ReadOnly = true;
                AllowUserToAddRows = false;
                AllowUserToDeleteRows = false;

                RowsDefaultCellStyle = importStyle;
                ReadOnly = true;
            }
        }
         /// <summary>
        /// Konfiguration des Steuerelements mit Darstellung des Anpassungsmöglichkeit
        /// </summary>
        private void configGrid()
        {
            try
            {
                // Removes any existing columns so the fixed column set is built fresh.
                this.Columns.Clear();
                // This is only temporary: setEditable at the end sets AllowUserToAddRows to true
                // while editable is true.
                this.AllowUserToAddRows = false;
                this.AutoGenerateColumns = false;
                AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;

                // A header click selects one whole row, which is what SelectedRows in
                // getSelectedRows reports.
                this.SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
                this.MultiSelect = false;

                BackgroundColor = Color.Gainsboro;
                BorderStyle = BorderStyle.None;
                ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;

                //Lfnr Text
                lfnrText = new DataGridViewTextBoxColumn();
                lfnrText.DataPropertyName = "ShowNr";
                lfnrText.HeaderText = "Nr.";
                lfnrText.ReadOnly = true;
                lfnrText.Width = 24;
                lfnrText.MinimumWidth = 24;
                lfnrText.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                lfnrText.CellTemplate.Style.ForeColor = Color.Black;
                this.Columns.Add(this.lfnrText);
                //Bildnummer Text
                bildnummerText = new DataGridViewTextBoxColumn();
                bildnummerText.DataPropertyName = "Bildnummer";
                bildnummerText.HeaderText = "Bildnummer";
                bildnummerText.Width = 134;
                bildnummerText.MinimumWidth = 130;
                bildnummerText.ReadOnly = true;
                bildnummerText.CellTemplate.Style.ForeColor = Color.Black;
                this.Columns.Add(this.bildnummerText);

                //ThemenCombo
                themenCombo = new DataGridViewComboBoxColumn();
                // Each cell stores a group ID in BildGruppeID and shows the matching
                // WtbGruppennameLang.
                themenCombo.DataSource = wtb.WtbGruppen;
                themenCombo.FlatStyle = FlatStyle.Flat;
                themenCombo.DataPropertyName = "BildGruppeID";
                themenCombo.ValueMember = "ID";
                themenCombo.DisplayMember = "WtbGruppennameLang";
                themenCombo.Width = 190;
                themenCombo.MinimumWidth = 180;
                themenCombo.HeaderText = "Bildgruppe";
                themenCombo.CellTemplate.Style.ForeColor = Color.Black;
                this.Columns.Add(this.themenCombo);

                //Titel Text
                titelText = new DataGridViewTextBoxColumn();
                titelText.DataPropertyName = "Titel";
                titelText.HeaderText = "Titel";
                titelText.Width = 200;
                titelText.MinimumWidth = 120;
                // Limits a typed title to 40 characters.
                titelText.MaxInputLength = 40;
                titelText.CellTemplate.Style.ForeColor = Color.Black;
                this.Columns.Add(this.titelText);


                //Photo Icon

                this.photoIcon = new DataGridViewImageColumn(false);
                photoIcon.CellTemplate = new DataGridViewImageCellBlank(false);
                // With NullValue set to null, a picture without an action icon shows an empty cell
                // instead of the default error image.
                photoIcon.DefaultCellStyle.NullValue = null;
                photoIcon.DataPropertyName = "BildActionIcon";
                this.photoIcon.Width = 40;
                this.photoIcon.MinimumWidth = 36;
                this.Columns.Add(this.photoIcon);

                //thumbnail

                thumbnail = new DataGridViewImageColumn();
                // As with the action icon, the cell template is DataGridViewImageCellBlank, and
                // the null value is cleared so a missing thumbnail stays blank.
                thumbnail.CellTemplate = new DataGridViewImageCellBlank(false);
                thumbnail.HeaderText = "Bildvorschau";
                thumbnail.DefaultCellStyle.NullValue = null;
                thumbnail.DataPropertyName = "Thumbnail";
                thumbnail.Width = 120;
                thumbnail.MinimumWidth = 120;
                this.Columns.Add(this.thumbnail);

                // A third image column, bound to BildStatusIcon, again with an empty null value.
                statusIcon = new DataGridViewImageColumn();
                statusIcon.CellTemplate = new DataGridViewImageCellBlank(false);
                statusIcon.DefaultCellStyle.NullValue = null;
                statusIcon.DataPropertyName = "BildStatusIcon";
                statusIcon.Width = 38;
                statusIcon.MinimumWidth = 32;
                this.Columns.Add(this.statusIcon);

                //Sichtbarkeit der Combofelder im Grid festlegen
                this.setEditable();
            }
            catch (Exception e)
            {
                // Errors while building the columns are logged instead of thrown, so the
                // constructor still returns a control.
                ERR.Invoke("Fehler beim Aufbau der Tabelle", e, true);
            }
        }
        /// <summary>
        /// Steuerelement leeren
        /// </summary>
        private void hideBilder()
        {
            DataSource = null;
        }

        #region Vom Designer generierter Code

        /// <summary>
        /// Initialisieren der Komponenten
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            this.BackgroundColor = System.Drawing.Color.Silver;
            this.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Red;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.GridColor = System.Drawing.Color.Gray;
            this.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.Silver;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.Size = new System.Drawing.Size(830, 568);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
