/*
 * A DataGridView that fills itself from a list of TALDENOAutor. The Show properties choose the
 * optional columns and must be set before showAutoren is called, because each call rebuilds all
 * columns and rows. Number, name and first name are always shown, after the country, district and
 * group columns and before the address columns.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace EvvaTor
{
    #region "Autorenliste"
    /// <summary>
    /// zeigt eine Liste von Autoren, eine schreibgeschützte Zeile je Autor:
    /// Nummer, Name, Vorname und die eingeschalteten Spalten
    /// </summary>
    public class TALDENOAutorGrid : DataGridView
    {
        /// <summary>
        /// Changing a flag has no effect on the grid until the next showAutoren call.
        /// </summary>
        public bool ShowLandID { get; set; }
        public bool ShowBezirkNr { get; set; }
        public bool ShowBezirkname { get; set; }
        public bool ShowGruppeNr { get; set; }
        public bool ShowGruppenName { get; set; }
        public bool ShowAdresse { get; set; }

        public TALDENOAutorGrid()
        {
            this.ReadOnly = true;
            this.AllowUserToAddRows = false;
            this.AllowUserToDeleteRows = false;
            this.RowHeadersVisible = false;
            this.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
        }

        /// <summary>
        /// baut die Spalten nach den Show-Schaltern und füllt eine Zeile je Autor
        /// </summary>
        /// <param name="autoren">die anzuzeigenden Autoren, in dieser Reihenfolge</param>
        public void showAutoren(List<TALDENOAutor> autoren)
        {
            this.Rows.Clear();
            // Columns are removed as well as rows, so that flags changed since the last call take
            // effect.
            this.Columns.Clear();
            if (ShowLandID) this.Columns.Add("LandID", "Land");
            if (ShowBezirkNr) this.Columns.Add("BezirkNr", "Bez.-Nr.");
            if (ShowBezirkname) this.Columns.Add("Bezirkname", "Bezirk");
            if (ShowGruppeNr) this.Columns.Add("GruppeNr", "Gr.-Nr.");
            if (ShowGruppenName) this.Columns.Add("Gruppenname", "Gruppe");
            this.Columns.Add("Nummer", "Nr.");
            this.Columns.Add("Name1", "Name");
            this.Columns.Add("Vorname", "Vorname");
            if (ShowAdresse)
            {
                this.Columns.Add("Strasse", "Straße");
                this.Columns.Add("Landcode", "Land");
                this.Columns.Add("Plz", "PLZ");
                this.Columns.Add("Ort", "Ort");
            }
            foreach (TALDENOAutor autor in autoren)
            {
                // Values are added under the same conditions and in the same order as the columns
                // above. Each cell lands under its header only while both lists stay in step.
                List<object> zeile = new List<object>();
                if (ShowLandID) zeile.Add(autor.LandID);
                // Example: district number 5 is shown as "05".
                if (ShowBezirkNr) zeile.Add(autor.BezirkNummer.ToString().PadLeft(2, '0'));
                if (ShowBezirkname) zeile.Add(autor.Bezirkname);
                if (ShowGruppeNr) zeile.Add(autor.GruppenNummer.ToString().PadLeft(2, '0'));
                if (ShowGruppenName) zeile.Add(autor.Gruppenname);
                zeile.Add(autor.NummerAsString);
                zeile.Add(autor.Name1);
                zeile.Add(autor.Vorname);
                if (ShowAdresse)
                {
                    zeile.Add(autor.Strasse);
                    zeile.Add(autor.Landcode);
                    zeile.Add(autor.Plz);
                    zeile.Add(autor.Ort);
                }
                // Rows.Add returns the index of the new row, which is used to mark that row
                // read-only in addition to the grid's own ReadOnly setting.
                int i = this.Rows.Add(zeile.ToArray());
                this.Rows[i].ReadOnly = true;
            }
        }
    }
    #endregion
}
