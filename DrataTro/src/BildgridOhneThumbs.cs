/*
 * Lists pictures without thumbnails, bound to the List<WTBBild> given at construction, with
 * columns for picture number, raw group ID, title, file, author surname and first name, and a
 * youth flag. The constructor only builds the columns; showGrid must be called to bind the list
 * and make the grid visible. Each showGrid call wraps the same list in a new WTBBildBinding, so
 * changes to the list appear on the next call. The group column shows BildGruppeID as plain text,
 * not the group name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DrataTro
{
    /// <summary>
    /// Klasse BildgridOhneThumbs
    /// </summary>
    public class BildgridOhneThumbs:DataGridView
    {
        /// <summary>
        /// Created once in the constructor; showGrid replaces its DataSource.
        /// </summary>
        private System.Windows.Forms.BindingSource bndBildBindingSource;
        private WTBBildBinding bildBindingList;
        /// <summary>
        /// The list is kept by reference, and row index i is used as index i into it.
        /// </summary>
        private List<WTBBild> Bilder;

        /// <summary>
        /// Konstruktor für das Steuerelement BildgridOhneThumbs mit der Liste der Bilder
        /// </summary>
        /// <param name="bilder"></param>
        public BildgridOhneThumbs(List<WTBBild> bilder)
        {
            this.bndBildBindingSource = new System.Windows.Forms.BindingSource();

            this.Bilder = bilder;


            this.configGrid();
        }
        /// <summary>
        /// zeigt die übergebene Liste an.
        /// </summary>
        public void showGrid()
        {
            // These are set again on every call; AllowUserToAddRows is switched off here, not in
            // configGrid.
            this.AllowUserToAddRows = false;
            this.AutoGenerateColumns = false;
           

            // A new wrapper over the same list on each call.
            bildBindingList = new WTBBildBinding(Bilder);
            bndBildBindingSource.DataSource = bildBindingList;
            DataSource = bndBildBindingSource;
            // The grid is made visible once it is bound.
            this.Visible = true;
        }
        /// <summary>
        /// Doppelklick auf den Zeilenkopf ermittelt das Bild der Zeile mit Autor und Bildnummer
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BildgridOhneThumbs_RowHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // The clicked row index is used directly as the index into Bilder, which relies on the
            // rows being in list order.
            WTBBild bild = Bilder[e.RowIndex];
        }
        /// <summary>
        /// Konfiguration des Steuerelements
        /// </summary>
        private void configGrid()
        {
            try
            {
                // Starts from an empty column set; with AutoGenerateColumns off, only the columns
                // added below are shown.
                this.Columns.Clear();
                this.AutoGenerateColumns = false;

                // A narrow row header of 24 pixels.
                RowHeadersWidth = 24;
                // The handler is attached once here, in configGrid.
                RowHeaderMouseDoubleClick += BildgridOhneThumbs_RowHeaderMouseDoubleClick;
                //Bildnummer Text
                DataGridViewTextBoxColumn bildnummerText = new DataGridViewTextBoxColumn();
                bildnummerText.DataPropertyName = "Bildnummer";
                bildnummerText.HeaderText = "Bildnummer";
                bildnummerText.Width = 120;
                bildnummerText.ReadOnly = true;
                this.Columns.Add(bildnummerText);

                DataGridViewTextBoxColumn GruppeText = new DataGridViewTextBoxColumn();
                // The group ID is shown as centred text; unlike the number, file, name and youth
                // columns, this column is not set to ReadOnly.
                GruppeText.DataPropertyName = "BildGruppeID";
                GruppeText.HeaderText = "Grp.";
                GruppeText.Width = 46;
                GruppeText.MinimumWidth = 46;
                GruppeText.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.Columns.Add(GruppeText);

                //Titel Text
                DataGridViewTextBoxColumn titelText = new DataGridViewTextBoxColumn();
                titelText.DataPropertyName = "Titel";
                titelText.HeaderText = "Titel";
                titelText.Width = 200;
                titelText.MinimumWidth = 120;
                // Like the group column, the title column is not ReadOnly, and typed input is
                // limited to 40 characters.
                titelText.MaxInputLength = 40;
                this.Columns.Add(titelText);


                DataGridViewTextBoxColumn DateiText = new DataGridViewTextBoxColumn();
                DateiText.DataPropertyName = "Datei";
                DateiText.HeaderText = "Datei";
                DateiText.ReadOnly = true;
                DateiText.Width = 120;
                DateiText.MinimumWidth = 100;
                this.Columns.Add(DateiText);

                DataGridViewTextBoxColumn NameText = new DataGridViewTextBoxColumn();
                NameText.DataPropertyName = "Autorname";
                NameText.HeaderText = "Name";
                NameText.ReadOnly = true;
                NameText.Width = 120;
                NameText.MinimumWidth = 120;
                this.Columns.Add(NameText);

                DataGridViewTextBoxColumn vornText = new DataGridViewTextBoxColumn();
                vornText.DataPropertyName = "Autorvorname";
                vornText.HeaderText = "Vorname";
                vornText.ReadOnly = true;
                vornText.Width = 120;
                vornText.MinimumWidth = 90;
                this.Columns.Add(vornText);

                DataGridViewCheckBoxColumn jugendCheck = new DataGridViewCheckBoxColumn();
                // Shows the isJugend value as a check box that cannot be edited.
                jugendCheck.DataPropertyName = "isJugend";
                jugendCheck.HeaderText = "Jgd.";
                jugendCheck.ReadOnly = true;
                jugendCheck.Width = 50;
                jugendCheck.MinimumWidth = 40;
                this.Columns.Add(jugendCheck);
            }
            catch(Exception ex)
            {
                // Any error while building the columns reaches the caller of the constructor.
                throw ex;
            }
        }
    }
}
