/*
 * Operates the EinsendungUebersicht form like a user, reaching its private controls and click
 * handlers through reflection. It selects country, district and group, ticks picture groups and
 * youth filters, and then lists entries, lists authors or prints. The constructor builds a contest
 * with youth scoring and a cutoff of 1 June 2025, and a register of six authors, five of whom are
 * synced into the contest's local register. It saves ten pictures and then shows the form. xUnit
 * creates a new instance for each test and disposes it afterwards, so every test starts from this
 * state. Meldungen closes and records any message boxes, and most tests end by asserting that none
 * appeared.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DrataTro.forms;
using EvvaTor;
using Xunit;

namespace DrataTro.Tests
{
    /// <summary>
    /// Die Einsendeliste (EinsendungUebersicht) so bedient, wie ein Nutzer es tut:
    /// Auswahl Land/Bezirk/Gruppe, Bildgruppen, Jugend; Anzeigen, Autoren, Druck.
    /// Wettbewerb (Stichtag 1.6.2025, mit Jugend), Register DE mit Bezirk 05 "Nordbezirk"
    /// (Gruppen 01 "Fotoclub Nord", 02 "Lichtbild Nord") und 07 "Suedbezirk" (Gruppe 01 "Foto Sued").
    /// Einsendungen (E = erwachsen, J = Jugend):
    ///   Adler (Nord 01, E): 11, 11, 21    Berg (Nord 01, J): 11, 12    Clar (Nord 02, E): 22
    ///   Dorn (Sued 01, E): 11, 12, 12     Eck (Sued 01, J): 21         Fink (Sued 01): keine
    /// </summary>
    public class UebersichtTests : IDisposable
    {
        private readonly Wettbewerb wtb;
        private readonly TALDENOData taldeno;
        private readonly TestUmgebung.Meldungen meldungen;
        private readonly EinsendungUebersicht form;

        public UebersichtTests()
        {
            // With youth on, SchreibeWtb writes JAge 18. Ages are taken at ADatum 2025-06-01, so
            // Berg (born 2012) and Eck (born 2010) count as youth and the other authors as adults.
            wtb = TestUmgebung.NeuerWettbewerb(jugend: true, adatum: new DateTime(2025, 6, 1));
            // District IDs 1 and 2 carry the numbers 5 and 7. Group IDs 11, 12 and 21 only
            // coincide with the picture group IDs "11", "12" and "21" and are unrelated to them.
            taldeno = new TestUmgebung.Register()
                .Land("DE", "Deutschland")
                .Bezirk(1, "DE", 5, "Nordbezirk").Bezirk(2, "DE", 7, "Suedbezirk")
                .Gruppe(11, 1, 1, "Fotoclub Nord").Gruppe(12, 1, 2, "Lichtbild Nord").Gruppe(21, 2, 1, "Foto Sued")
                .Autor(101, 11, 1, "Adler", "Anna", "19700315").Autor(102, 11, 2, "Berg", "Ben", "20120501")
                .Autor(103, 12, 1, "Clar", "Carl", "19800101").Autor(201, 21, 1, "Dorn", "Dora", "19650707")
                .Autor(202, 21, 2, "Eck", "Emil", "20100909").Autor(203, 21, 3, "Fink", "Fritz", "19900101")
                .Importieren();
            // Fink (203) is left out, so the local register holds five authors.
            wtb.syncTALDENOData(new List<long> { 101, 102, 103, 201, 202 }, taldeno);

            // Pictures refer to the contest's local register. The arguments are author ID, running
            // number, picture group and title. Adler's first picture becomes "DE-11-0501001-01":
            // country, picture group 11, district 05, group 01, author 001 and running number 01.
            TestUmgebung.NeuesBild(wtb, wtb.LocalTALDENO, 101, 1, "11", "Wald");
            TestUmgebung.NeuesBild(wtb, wtb.LocalTALDENO, 101, 2, "11", "Wiese");
            TestUmgebung.NeuesBild(wtb, wtb.LocalTALDENO, 101, 3, "21", "Markt");
            TestUmgebung.NeuesBild(wtb, wtb.LocalTALDENO, 102, 1, "11", "Bach");
            TestUmgebung.NeuesBild(wtb, wtb.LocalTALDENO, 102, 2, "12", "Nebel");
            TestUmgebung.NeuesBild(wtb, wtb.LocalTALDENO, 103, 1, "22", "Portrait");
            TestUmgebung.NeuesBild(wtb, wtb.LocalTALDENO, 201, 1, "11", "Berg");
            TestUmgebung.NeuesBild(wtb, wtb.LocalTALDENO, 201, 2, "12", "Fels");
            TestUmgebung.NeuesBild(wtb, wtb.LocalTALDENO, 201, 3, "12", "Eis");
            TestUmgebung.NeuesBild(wtb, wtb.LocalTALDENO, 202, 1, "21", "Freunde");

            // Started before the form, so message boxes raised while the form loads are caught as
            // well.
            meldungen = new TestUmgebung.Meldungen();
            form = new EinsendungUebersicht(null, wtb, taldeno);
            form.Show();
            // Lets the form's load handling fill the combo boxes before the tests read them.
            Application.DoEvents();
        }

        public void Dispose()
        {
            // The IsDisposed check avoids a second Dispose. The contest's picture database is
            // closed last.
            if (!form.IsDisposed) form.Dispose();
            meldungen.Dispose();
            wtb.closeBilderDB();
        }

        // ---- Bedienung ----

        private T Feld<T>(string name)
        {
            // Reads a private instance field by name. An unknown name makes GetField return null,
            // and the call then fails with NullReferenceException, so the names must match the
            // form's fields.
            return (T)typeof(EinsendungUebersicht).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private void Klick(string handler)
        {
            // Calls a private event handler by name with the form as sender, as a button click
            // would. It then processes pending messages so the grid and labels are updated.
            typeof(EinsendungUebersicht).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(form, new object[] { form, EventArgs.Empty });
            Application.DoEvents();
        }

        private void Waehle(string combo, string eintrag)
        {
            // Setting SelectedItem raises the combo's selection events, so dependent combos
            // refresh as they do after a user's choice.
            Feld<ComboBox>(combo).SelectedItem = eintrag;
            Application.DoEvents();
        }

        private List<string> Eintraege(string combo)
        {
            return Feld<ComboBox>(combo).Items.Cast<object>().Select(o => o.ToString()).ToList();
        }

        /// <summary>setzt die Haken der Bildgruppen (nur die genannten an)</summary>
        private void Bildgruppen(params string[] ids)
        {
            // Every control in flowPanel is cast to CheckBox, so the panel must hold only
            // checkboxes. Each checkbox's text is a picture group ID.
            foreach (CheckBox chk in Feld<FlowLayoutPanel>("flowPanel").Controls)
                chk.Checked = ids.Contains(chk.Text);
        }

        private void Jugend(bool nur, bool ohne)
        {
            // The order matters because the two boxes exclude each other. nur is set first and
            // ohne second, so Jugend(true, true) would end with only ohne checked.
            Feld<CheckBox>("checkNurJugend").Checked = nur;
            Feld<CheckBox>("checkOhneJugend").Checked = ohne;
        }

        /// <summary>die Bildnummern der angezeigten Einsendungen</summary>
        private List<string> Liste()
        {
            // The grid is the first control of panelGrid. The show handler puts a
            // BildgridOhneThumbs there, and its rows are bound to WTBBild objects.
            DataGridView grid = (DataGridView)Feld<Panel>("panelGrid").Controls[0];
            Assert.IsType<BildgridOhneThumbs>(grid);
            return grid.Rows.Cast<DataGridViewRow>().Select(r => ((WTBBild)r.DataBoundItem).Bildnummer).ToList();
        }

        /// <summary>die Statistik unten: Bildgruppe (oder "Summe") -> "Erw.: n|Jgd.: n"</summary>
        private Dictionary<string, string> Statistik()
        {
            // Each panel in panelBottom is one block. Its first control's text is the key, such as
            // "11" or "Summe". The other controls are count labels, with whitespace collapsed and
            // joined by "|", as in "Erw.: 3|Jgd.: 1".
            Dictionary<string, string> d = new Dictionary<string, string>();
            foreach (Control panel in Feld<FlowLayoutPanel>("panelBottom").Controls)
            {
                List<string> t = panel.Controls.Cast<Control>().Select(c => Regex.Replace(c.Text, @"\s+", " ")).ToList();
                d[t[0]] = string.Join("|", t.Skip(1));
            }
            return d;
        }

        /// <summary>die Zeilen der Autorenliste als "Land Bez Bezirk Grp Gruppe Nr Name Vorname"</summary>
        private List<string> Autorenliste()
        {
            // The authors handler puts a TALDENOAutorGrid there, and its cell values are joined by
            // spaces. Group and district names contain spaces, so later checks take the
            // second-to-last word as the surname.
            DataGridView grid = (DataGridView)Feld<Panel>("panelGrid").Controls[0];
            Assert.IsType<TALDENOAutorGrid>(grid);
            return grid.Rows.Cast<DataGridViewRow>()
                .Select(r => string.Join(" ", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value))).ToList();
        }

        private void KeineMeldung()
        {
            // Meldungen records the title and text of every message box it closed.
            Assert.Empty(meldungen.Texte);
        }

        // ---- Auswahl ----

        [Fact]
        public void Auswahl_Land_Bezirk_Gruppe_fuellt_die_Listen_darunter()
        {
            // ein Land: vorgewählt; zwei Bezirke: "alle" ist gewählt, Gruppen nur "alle"
            Assert.Equal("DE", Feld<ComboBox>("comboLand").SelectedItem);
            // The entries for "all" begin with a space. DE is preselected because it is the only
            // country.
            Assert.Equal(new[] { " Alle Bezirke", "Nordbezirk", "Suedbezirk" }, Eintraege("comboBezirk"));
            Assert.Equal(" Alle Bezirke", Feld<ComboBox>("comboBezirk").SelectedItem);
            // The number combo shows two spaces while no single district is chosen.
            Assert.Equal("  ", Feld<ComboBox>("comboBeznr").SelectedItem);
            // Without a chosen district, only the all-groups entry is offered.
            Assert.Equal(new[] { " Alle Gruppen" }, Eintraege("comboGruppe"));

            // Bezirk nach Namen: Nummer folgt, die Gruppen des Bezirks stehen zur Wahl
            Waehle("comboBezirk", "Nordbezirk");
            // District number 5 is shown with two digits, and the name and number combos follow
            // each other.
            Assert.Equal("05", Feld<ComboBox>("comboBeznr").SelectedItem);
            Assert.Equal(new[] { " Alle Gruppen", "Fotoclub Nord", "Lichtbild Nord" }, Eintraege("comboGruppe"));
            Assert.Equal(new[] { "  ", "01", "02" }, Eintraege("comboGrpnr"));
            Assert.Equal(" Alle Gruppen", Feld<ComboBox>("comboGruppe").SelectedItem);

            // Gruppe nach Nummer: Name folgt
            Waehle("comboGrpnr", "02");
            Assert.Equal("Lichtbild Nord", Feld<ComboBox>("comboGruppe").SelectedItem);
            // Choosing a group also sets the form's current group object akGruppe.
            Assert.Equal("Lichtbild Nord", Feld<TALDENOGruppe>("akGruppe").Name);

            // Bezirk nach Nummer: eine Gruppe allein ist gleich gewählt
            Waehle("comboBeznr", "07");
            // Suedbezirk has a single group, so no all-groups entry is offered and Foto Sued is
            // chosen together with number 01.
            Assert.Equal("Suedbezirk", Feld<ComboBox>("comboBezirk").SelectedItem);
            Assert.Equal(new[] { "Foto Sued" }, Eintraege("comboGruppe"));
            Assert.Equal("Foto Sued", Feld<ComboBox>("comboGruppe").SelectedItem);
            Assert.Equal("01", Feld<ComboBox>("comboGrpnr").SelectedItem);

            // zurück auf alle Bezirke
            Waehle("comboBezirk", " Alle Bezirke");
            // Choosing all districts leaves no current district object.
            Assert.Null(Feld<TALDENOBezirk>("akBezirk"));
            Assert.Equal("  ", Feld<ComboBox>("comboBeznr").SelectedItem);

            // die Bildgruppen des Wettbewerbs als Haken, alle gesetzt; Jugend: beide aus
            Assert.Equal(new[] { "11", "12", "21", "22" },
                Feld<FlowLayoutPanel>("flowPanel").Controls.Cast<CheckBox>().Select(c => c.Text));
            // The checkboxes follow the order of the contest's picture groups and start checked.
            Assert.All(Feld<FlowLayoutPanel>("flowPanel").Controls.Cast<CheckBox>(), c => Assert.True(c.Checked));

            // "nur" und "ohne Jugend" schließen einander aus
            Feld<CheckBox>("checkNurJugend").Checked = true;
            // Checking one youth box unchecks the other.
            Feld<CheckBox>("checkOhneJugend").Checked = true;
            Assert.False(Feld<CheckBox>("checkNurJugend").Checked);
            Feld<CheckBox>("checkNurJugend").Checked = true;
            Assert.False(Feld<CheckBox>("checkOhneJugend").Checked);
            KeineMeldung();
        }

        // ---- Anzeigen ----

        [Fact]
        public void Anzeigen_listet_Einsendungen_mit_Zahlen_je_Bildgruppe_und_Summe()
        {
            // alles: 10 Einsendungen, erst Erwachsene, dann Jugend, je nach Bildnummer
            Klick("btnShow_Click");
            // Adults (Adler, Clar, Dorn) are expected before youth (Berg, Eck), each part ordered
            // by picture number as text. The picture group therefore decides before the district:
            // Dorn's DE-11-0701001-01 comes before DE-12 pictures and before Adler's
            // DE-21-0501001-03.
            Assert.Equal(new[] {
                "DE-11-0501001-01", "DE-11-0501001-02", "DE-11-0701001-01", "DE-12-0701001-02", "DE-12-0701001-03",
                "DE-21-0501001-03", "DE-22-0502001-01",
                "DE-11-0501002-01", "DE-12-0501002-02", "DE-21-0701002-01" }, Liste());
            // Group 11 has adult pictures from Adler (2) and Dorn (1) and one youth picture from
            // Berg. The sum across all groups is 7 adult and 3 youth entries.
            Assert.Equal(new Dictionary<string, string> {
                { "11", "Erw.: 3|Jgd.: 1" }, { "12", "Erw.: 2|Jgd.: 1" }, { "21", "Erw.: 1|Jgd.: 1" },
                { "22", "Erw.: 1|Jgd.: 0" }, { "Summe", "Erw.: 7|Jgd.: 3" } }, Statistik());
            Assert.Equal("Einsendungen zur Testwettbewerb 2025", Feld<Label>("labelHead").Text);

            // Bezirk
            Waehle("comboBezirk", "Nordbezirk");
            // Changing the selection clears the statistics until the list is shown again.
            Assert.Empty(Statistik());
            Klick("btnShow_Click");
            // In Nordbezirk, Adler has 3 pictures, Berg 2 and Clar 1. "-05" is the district number
            // inside each picture number.
            Assert.Equal(6, Liste().Count);
            Assert.All(Liste(), n => Assert.Contains("-05", n));
            Assert.Equal("Erw.: 4|Jgd.: 2", Statistik()["Summe"]);
            // In Nord, group 12 holds only Berg's youth picture.
            Assert.Equal("Erw.: 0|Jgd.: 1", Statistik()["12"]);

            // Gruppe im Bezirk
            Waehle("comboGruppe", "Lichtbild Nord");
            Klick("btnShow_Click");
            // Lichtbild Nord has only Clar's one adult picture.
            Assert.Equal(new[] { "DE-22-0502001-01" }, Liste());
            Assert.Equal("Erw.: 1|Jgd.: 0", Statistik()["Summe"]);

            // anderer Bezirk, nur zwei Bildgruppen
            Waehle("comboBezirk", "Suedbezirk");
            // Choosing Suedbezirk also picks its single group, Foto Sued. With only 12 and 21
            // ticked, Dorn's two pictures in 12 and Eck's picture in 21 remain.
            Bildgruppen("12", "21");
            Klick("btnShow_Click");
            Assert.Equal(new[] { "DE-12-0701001-02", "DE-12-0701001-03", "DE-21-0701002-01" }, Liste());
            // Only ticked picture groups get a statistics block, followed by the sum.
            Assert.Equal(new[] { "12", "21", "Summe" }, Statistik().Keys);
            Assert.Equal("Erw.: 2|Jgd.: 1", Statistik()["Summe"]);

            // alle Bezirke, alle Bildgruppen, nur Jugend
            Waehle("comboBezirk", " Alle Bezirke");
            Bildgruppen("11", "12", "21", "22");
            Jugend(true, false);
            Klick("btnShow_Click");
            Assert.Equal(new[] { "DE-11-0501002-01", "DE-12-0501002-02", "DE-21-0701002-01" }, Liste());
            // When only youth is shown, each block carries only the youth count.
            Assert.Equal("Jgd.: 1", Statistik()["11"]);
            Assert.Equal("Jgd.: 3", Statistik()["Summe"]);
            Assert.Equal("Einsendungen zur Testwettbewerb 2025, nur Jugend", Feld<Label>("labelHead").Text);

            // ohne Jugend, Bezirk Nord
            Jugend(false, true);
            // Selected by number this time. Nord without youth leaves Adler's three pictures and
            // Clar's one.
            Waehle("comboBeznr", "05");
            Klick("btnShow_Click");
            Assert.Equal(new[] { "DE-11-0501001-01", "DE-11-0501001-02", "DE-21-0501001-03", "DE-22-0502001-01" }, Liste());
            // Adler has two pictures in 11, and Berg's youth picture is left out.
            Assert.Equal("Erw.: 2", Statistik()["11"]);
            Assert.Equal("Erw.: 4", Statistik()["Summe"]);
            Assert.Equal("Einsendungen zur Testwettbewerb 2025, ohne Jugend", Feld<Label>("labelHead").Text);
            KeineMeldung();
        }

        [Fact]
        public void Sortieren_nach_Spalte_meldet_der_Anzeige_die_neue_Reihenfolge()
        {
            Klick("btnShow_Click");
            DataGridView grid = (DataGridView)Feld<Panel>("panelGrid").Controls[0];
            BindingSource quelle = (BindingSource)grid.DataSource;
            // This local list is separate from the class's meldungen field.
            List<System.ComponentModel.ListChangedType> meldungen = new List<System.ComponentModel.ListChangedType>();
            quelle.ListChanged += (s, e) => meldungen.Add(e.ListChangedType);
            // Sorting through the BindingSource must report a Reset so the grid redraws. Sorted
            // ascending by title, Bach comes first of the ten titles.
            quelle.Sort = "Titel";
            Assert.Contains(System.ComponentModel.ListChangedType.Reset, meldungen);
            Assert.Equal("Bach", ((WTBBild)quelle[0]).Titel);
        }

        // ---- Autoren ----

        [Fact]
        public void Autoren_listet_die_Autoren_der_gefilterten_Einsendungen()
        {
            // alle: jeder Autor mit Einsendungen einmal, Fink (ohne Einsendung) nicht
            Klick("btnAutoren_Click");
            // Both sides are sorted, so only the set of rows counts. Each author with entries
            // appears once, and Fink, who was never synced and has no pictures, does not appear.
            Assert.Equal(new[] {
                "DE 05 Nordbezirk 01 Fotoclub Nord 001 Adler Anna",
                "DE 07 Suedbezirk 01 Foto Sued 001 Dorn Dora",
                "DE 05 Nordbezirk 02 Lichtbild Nord 001 Clar Carl",
                "DE 05 Nordbezirk 01 Fotoclub Nord 002 Berg Ben",
                "DE 07 Suedbezirk 01 Foto Sued 002 Eck Emil" }.OrderBy(s => s), Autorenliste().OrderBy(s => s));
            Assert.Equal("Autoren zur Testwettbewerb 2025", Feld<Label>("labelHead").Text);
            // The author grid is shown read-only.
            Assert.True(((DataGridView)Feld<Panel>("panelGrid").Controls[0]).ReadOnly);

            // Bezirk Nord
            Waehle("comboBezirk", "Nordbezirk");
            Klick("btnAutoren_Click");
            // The second-to-last word of each row is the surname.
            Assert.Equal(new[] { "Adler", "Berg", "Clar" }, Autorenliste().Select(z => z.Split(' ')[z.Split(' ').Length - 2]).OrderBy(s => s));

            // nur Bildgruppe 22
            Bildgruppen("22");
            Klick("btnAutoren_Click");
            // Only Clar has a picture in 22.
            Assert.Equal(new[] { "DE 05 Nordbezirk 02 Lichtbild Nord 001 Clar Carl" }, Autorenliste());

            // Sued, nur Jugend
            Bildgruppen("11", "12", "21", "22");
            // Suedbezirk combined with youth leaves only Eck, and the label gains the filter
            // suffix.
            Waehle("comboBezirk", "Suedbezirk");
            Jugend(true, false);
            Klick("btnAutoren_Click");
            Assert.Equal(new[] { "DE 07 Suedbezirk 01 Foto Sued 002 Eck Emil" }, Autorenliste());
            Assert.Equal("Autoren zur Testwettbewerb 2025, nur Jugend", Feld<Label>("labelHead").Text);

            // alle Bezirke, ohne Jugend
            Waehle("comboBezirk", " Alle Bezirke");
            Jugend(false, true);
            Klick("btnAutoren_Click");
            // Without youth, Berg and Eck drop out.
            Assert.Equal(new[] { "Adler", "Clar", "Dorn" }, Autorenliste().Select(z => z.Split(' ')[z.Split(' ').Length - 2]).OrderBy(s => s));
            KeineMeldung();
        }

        // ---- Druck ----

        /// <summary>
        /// baut das Druckformular wie btnPrint_Click/btnPreview_Click aus der aktuellen Auswahl
        /// und druckt es in eine PreviewPrintController: Seitenzahl
        /// </summary>
        private int Drucken(out PrintformEinsendungUebersicht druck)
        {
            // Builds the constructor arguments from the form's private state. These are the ticked
            // picture group IDs, the youth filter, the current country, district and group, and
            // the text returned by whereTaldeno.
            BindingFlags bf = BindingFlags.NonPublic | BindingFlags.Instance;
            Type t = typeof(EinsendungUebersicht);
            druck = new PrintformEinsendungUebersicht(wtb, wtb.LocalTALDENO,
                (List<string>)t.GetProperty("GruppenIDListe", bf).GetValue(form),
                (EinsendungUebersicht.Jugendfilter)t.GetProperty("jugendFilter", bf).GetValue(form),
                Feld<TALDENOLand>("akLand"), Feld<TALDENOBezirk>("akBezirk"), Feld<TALDENOGruppe>("akGruppe"),
                (string)t.GetMethod("whereTaldeno", bf).Invoke(form, null));
            PrintDocument doc = (PrintDocument)typeof(PrintformEinsendungUebersicht).GetField("printDocument", bf).GetValue(druck);
            // PreviewPrintController renders pages into images instead of sending them to a
            // printer. Its page info holds one entry per printed page.
            PreviewPrintController vorschau = new PreviewPrintController();
            doc.PrintController = vorschau;
            doc.Print();
            return vorschau.GetPreviewPageInfo().Length;
        }

        private static T DruckFeld<T>(PrintformEinsendungUebersicht druck, string name)
        {
            return (T)typeof(PrintformEinsendungUebersicht).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(druck);
        }

        private static string DruckStatistik(PrintformEinsendungUebersicht druck)
        {
            // Renders each statistics entry as "group:adult/youth" in dictionary order.
            var st = DruckFeld<Dictionary<string, WTBGruppenStatistik>>(druck, "statistik");
            return string.Join(" ", st.Select(kv => kv.Key + ":" + kv.Value.AnzahlErw + "/" + kv.Value.AnzahlJgd));
        }

        /// <summary>die letzte Zeile der Statistik endet über dem unteren Rand (Margins.Bottom) der Seite</summary>
        private static void StatistikUeberDemRand(PrintformEinsendungUebersicht druck, string fall)
        {
            // The line height is measured with the print form's first font on a 1×1 bitmap. y is
            // the point where printing stopped, so the last line must end no lower than the paper
            // height minus the bottom margin.
            PageSettings ps = DruckFeld<PrintDocument>(druck, "printDocument").DefaultPageSettings;
            int zeile;
            using (Graphics g = Graphics.FromImage(new Bitmap(1, 1)))
                zeile = (int)g.MeasureString("J", DruckFeld<Font[]>(druck, "font")[0]).Height;
            int y = DruckFeld<int>(druck, "y");
            Assert.True(y + zeile <= ps.PaperSize.Height - ps.Margins.Bottom, fall + ": letzte Zeile bei " + y);
        }

        [Fact]
        public void Druck_mit_Statistik_zaehlt_Einsendungen_Autoren_und_Seiten()
        {
            PrintformEinsendungUebersicht druck;

            // alles: je Bildgruppe Erwachsene und Jugend, 2 jugendliche und 3 erwachsene Autoren
            int seiten = Drucken(out druck);
            // The counts per picture group are the same as on screen.
            Assert.Equal("11:3/1 12:2/1 21:1/1 22:1/0", DruckStatistik(druck));
            // The youth authors are Berg and Eck, and the adult authors are Adler, Clar and Dorn.
            Assert.Equal(2L, DruckFeld<long>(druck, "autorJZ"));
            Assert.Equal(3L, DruckFeld<long>(druck, "autorEZ"));
            Assert.True(seiten >= 2, "Seiten: " + seiten);
            // The print form's own page counter must match the number of pages the preview
            // controller received.
            Assert.Equal(seiten, DruckFeld<int>(druck, "pagenumber"));
            // Each print form is disposed before the next selection is printed.
            druck.Dispose();

            // Bezirk Sued: die Einsendungen füllen Seite 1, die Statistik rückt auf Seite 2
            Waehle("comboBezirk", "Suedbezirk");
            seiten = Drucken(out druck);
            // Exactly two pages. The check below ensures that the statistics on page 2 still end
            // within the page.
            Assert.Equal(2, seiten);
            StatistikUeberDemRand(druck, "Bezirk Sued");
            // All four picture groups appear, including 22 with no entries. Dorn has 1 picture in
            // 11 and 2 in 12, and Eck has 1 in 21.
            Assert.Equal("11:1/0 12:2/0 21:0/1 22:0/0", DruckStatistik(druck));
            Assert.Equal(1L, DruckFeld<long>(druck, "autorJZ"));
            Assert.Equal(1L, DruckFeld<long>(druck, "autorEZ"));
            druck.Dispose();

            // Bezirk Nord, Gruppe Fotoclub Nord, nur Jugend, Bildgruppen 11 und 12
            Waehle("comboBezirk", "Nordbezirk");
            Waehle("comboGruppe", "Fotoclub Nord");
            Bildgruppen("11", "12");
            Jugend(true, false);
            seiten = Drucken(out druck);
            // Only Berg's two pictures are printed, on a single page.
            Assert.Equal(1, seiten);
            Assert.Equal("11:0/1 12:0/1", DruckStatistik(druck));
            Assert.Equal(1L, DruckFeld<long>(druck, "autorJZ"));
            // autorEZ is still 1 under the youth-only filter. This matches Adler, the one adult in
            // Fotoclub Nord with a picture in 11 or 12.
            Assert.Equal(1L, DruckFeld<long>(druck, "autorEZ"));
            druck.Dispose();
            KeineMeldung();
        }

        [Fact]
        public void Druckvorschau_zeigt_alle_Seiten_und_schliesst()
        {
            // der Nutzer klickt "Druckvorschau"; die Vorschau rechnet die Seiten, dann
            // schließt er sie (Abbrechen, kein Druck)
            int seiten = -1;
            // Both start at -1, so an unchanged value shows that the dialog was not handled.
            long jugendAutoren = -1;
            // The timer finds and closes the preview dialog while btnPreview_Click is still
            // running inside Klick. WinForms timer ticks keep firing in the dialog's message loop.
            Timer timer = new Timer { Interval = 200 };
            // After 30 seconds, the page count is read and the dialog is closed even if the
            // preview is not done, so the test fails instead of hanging.
            DateTime ende = DateTime.Now.AddSeconds(30);
            timer.Tick += (s, e) =>
            {
                PrintPreviewDialog dlg = Application.OpenForms.OfType<PrintPreviewDialog>().FirstOrDefault();
                if (dlg == null) return;
                // The dialog's Document leads back to the print form through its PrintPage
                // handler.
                PrintformEinsendungUebersicht druck = DruckformVon(dlg.Document);
                jugendAutoren = DruckFeld<long>(druck, "autorJZ");
                if (jugendAutoren < 0 && DateTime.Now < ende) return;   // Vorschau noch nicht fertig
                seiten = DruckFeld<int>(druck, "pagenumber");
                dlg.DialogResult = DialogResult.Cancel;
                dlg.Close();
            };
            timer.Start();
            Klick("btnPreview_Click");
            timer.Stop();
            // Two youth authors, Berg and Eck, as in the direct print.
            Assert.Equal(2L, jugendAutoren);
            Assert.True(seiten >= 2, "Seiten: " + seiten);
            KeineMeldung();
        }

        /// <summary>das Druckformular, dessen PrintPage-Handler am Dokument hängt</summary>
        private static PrintformEinsendungUebersicht DruckformVon(PrintDocument doc)
        {
            // PrintDocument keeps its handlers in private delegate fields. The first delegate
            // whose target is a PrintformEinsendungUebersicht gives the print form.
            foreach (FieldInfo f in typeof(PrintDocument).GetFields(BindingFlags.NonPublic | BindingFlags.Instance))
            {
                Delegate d = f.GetValue(doc) as Delegate;
                if (d != null && d.Target is PrintformEinsendungUebersicht)
                    return (PrintformEinsendungUebersicht)d.Target;
            }
            // Reached when no handler of that print form is attached to the document.
            throw new InvalidOperationException("Druckformular nicht gefunden");
        }
    }
}
