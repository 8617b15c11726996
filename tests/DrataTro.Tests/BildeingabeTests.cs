/*
 * Drives the picture entry form through its private combo boxes, buttons and fields by reflection,
 * the way a user would. Each test gets a fresh competition, the standard register and a form
 * docked into a shown window. Meldungen captures message box texts and supplies the answers. The
 * callback passed to the form records every program event it raises. An author must be chosen in
 * the order land, district, group, author, because each combo is filled from the one before it.
 * Dispose closes the window before the competition's two databases.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DrataTro.forms;
using EvvaTor;
using Xunit;

namespace DrataTro.Tests
{
    /// <summary>
    /// Die Bildeingabe (BildeingabeForm) so bedient, wie ein Nutzer es tut: Land, Bezirk, Gruppe und
    /// Autor wählen, Einträge machen, den Autor wechseln, Einsendungen importieren.
    /// Register: TestUmgebung.Register.Standard (DE: Rheinland, Bayern; AT: Wien).
    /// </summary>
    public class BildeingabeTests : IDisposable
    {
        private readonly Wettbewerb wtb;
        private readonly TALDENOData taldeno;
        private readonly TestUmgebung.Meldungen meldungen;
        private readonly Form fenster;
        private readonly BildeingabeForm form;
        /// <summary>
        /// Actions the form reports to the main window, in the order they are raised; the exit test
        /// compares this exact sequence.
        /// </summary>
        private readonly List<TALDENOProgrammEvent.Action> ereignisse = new List<TALDENOProgrammEvent.Action>();

        public BildeingabeTests()
        {
            wtb = TestUmgebung.NeuerWettbewerb();
            taldeno = TestUmgebung.Register.Standard().Importieren();
            meldungen = new TestUmgebung.Meldungen();
            form = new BildeingabeForm(delegate (TALDENOProgrammEvent e) { ereignisse.Add(e.MyAction); }, wtb, taldeno);
            form.Dock = DockStyle.Fill;
            fenster = new Form();
            fenster.Controls.Add(form);
            // Showing the host window creates the control handles. DoEvents then lets pending
            // messages run, so the combos are filled before the first test reads them.
            fenster.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            fenster.Dispose();
            meldungen.Dispose();
            wtb.closeBilderDB();
            wtb.closeLocalBSWDB();
        }

        private T Feld<T>(string name)
        {
            // Reads a private instance field of the form by name. A misspelt name makes GetField
            // return null, and GetValue on it fails with a NullReferenceException.
            return (T)typeof(BildeingabeForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private void Waehle(string combo, string eintrag)
        {
            // Setting SelectedItem raises the combo's change events, which refill the combos that
            // depend on it.
            Feld<ComboBox>(combo).SelectedItem = eintrag;
            Application.DoEvents();
        }

        private List<string> Eintraege(string combo)
        {
            return Feld<ComboBox>(combo).Items.Cast<object>().Select(o => o.ToString()).ToList();
        }

        private void WaehleAutor(string land, string bezirk, string gruppe, string autor)
        {
            Waehle("comboLand", land);
            Waehle("comboBezirk", bezirk);
            Waehle("comboGruppe", gruppe);
            Waehle("comboAutor", autor);
            // Guards the whole chain. If any step did not fill the next combo, the author is
            // missing from the list and the test fails here, before its real checks.
            Assert.Equal(autor, Feld<ComboBox>("comboAutor").SelectedItem);
        }

        [Fact]
        public void Land_waehlen_fuellt_die_Bezirke_dieses_Landes()
        {
            // The lists come back in alphabetical order. AT has a single district, and its author
            // list is already filled. DE has two districts, so the author combo stays empty until
            // a district and a group are chosen.
            Assert.Equal(new[] { "AT", "DE" }, Eintraege("comboLand"));
            Waehle("comboLand", "AT");
            Assert.Equal(new[] { "Wien" }, Eintraege("comboBezirk"));
            Assert.Equal(new[] { "Gruber Eva" }, Eintraege("comboAutor"));
            Waehle("comboLand", "DE");
            Assert.Equal(new[] { "Bayern", "Rheinland" }, Eintraege("comboBezirk"));
            Assert.Empty(Eintraege("comboAutor"));
            // Browsing the combos alone must not raise any message box.
            Assert.Empty(meldungen.Texte);
        }

        [Fact]
        public void Autorwechsel_mit_Speichern_einer_ungueltigen_Zeile_bleibt_beim_Autor()
        {
            WaehleAutor("DE", "Rheinland", "Fotoclub Köln", "Müller Anna");
            // die neue Zeile bekommt eine Bildgruppe, aber keinen Titel
            Feld<WTBEinsendung>("akEinsendung").Bilder[0].BildGruppeID = "11";
            // Answering Yes makes the author switch try to save the incomplete row. The missing
            // title causes an input error, so the switch is refused: author 1000 stays selected
            // and no row reaches the database.
            meldungen.Antwort = "Yes";
            Waehle("comboAutor", "Schmidt Bernd");

            Assert.Equal(1000, Feld<TALDENOAutor>("akAutor").ID);
            Assert.Equal("Müller Anna", Feld<ComboBox>("comboAutor").SelectedItem);
            Assert.Contains(meldungen.Texte, t => t.StartsWith("Sicherheitsabfrage"));
            Assert.Contains(meldungen.Texte, t => t.StartsWith("Eingabefehler"));
            Assert.Equal(0, wtb.getBilderByAutor(1000).Rows.Count);
        }

        [Fact]
        public void Eingabe_beenden_fragt_einmal_nach_ungesicherten_Eingaben_und_meldet_es_dem_Hauptfenster()
        {
            WaehleAutor("DE", "Rheinland", "Fotoclub Köln", "Müller Anna");
            // The row has both a group and a title but is still unsaved.
            WTBBild bild = Feld<WTBEinsendung>("akEinsendung").Bilder[0];
            bild.BildGruppeID = "11";
            bild.Titel = "Abendrot";
            // Answering No discards the unsaved row instead of saving it, so author 1000 has no
            // rows afterwards.
            meldungen.Antwort = "No";
            Feld<Button>("btnExit").PerformClick();
            Application.DoEvents();

            // "Nein" verwirft die Zeile; das Hauptfenster gleicht ab und zeigt den Wettbewerb
            Assert.Single(meldungen.Texte, t => t.StartsWith("Sicherheitsabfrage"));
            Assert.Equal(0, wtb.getBilderByAutor(1000).Rows.Count);
            // On closing, the form first asks the main window to sync authors and then to show the
            // competition. The assertion checks this order as well as the two entries.
            Assert.Equal(new[] { TALDENOProgrammEvent.Action.SyncAutoren, TALDENOProgrammEvent.Action.ShowWtb }, ereignisse.ToArray());
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void Import_uebernimmt_alle_Eintraege_auch_nach_einer_fehlerhaften_Bilddatei()
        {
            // ein zweiter Wettbewerb mit derselben ID: Eintrag 1 mit einer Datei, die kein Bild ist
            Wettbewerb quelle = TestUmgebung.NeuerWettbewerb();
            // Entry 1 gets a file through the last argument. According to the comment above it is
            // not a picture, so taking it over fails during the import.
            TestUmgebung.NeuesBild(quelle, taldeno, 1000, 1, "11", "Defekt", true);
            TestUmgebung.NeuesBild(quelle, taldeno, 1000, 2, "21", "Ohne Datei");
            // Copies author 1000 into the source competition's local register, then closes both of
            // the source's databases before the form reads its folder.
            quelle.syncTALDENOAutor(1000, taldeno);
            quelle.closeBilderDB();
            quelle.closeLocalBSWDB();

            // wählt im Importdialog alle Autoren und bestätigt
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (WTBIO dialog in Application.OpenForms.OfType<WTBIO>().ToList())
                {
                    FieldInfo alle = typeof(WTBIO).GetField("checkAlle", BindingFlags.NonPublic | BindingFlags.Instance);
                    FieldInfo import = typeof(WTBIO).GetField("btnImport", BindingFlags.NonPublic | BindingFlags.Instance);
                    ((CheckBox)alle.GetValue(dialog)).Checked = true;
                    ((Button)import.GetValue(dialog)).PerformClick();
                }
            };
            timer.Start();
            // The private reader is invoked by reflection with the source folder. The timer must
            // already be running, or the dialog would wait for input.
            typeof(BildeingabeForm).GetMethod("wtbReadImportData", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(form, new object[] { quelle.Pfad });
            timer.Stop();
            timer.Dispose();
            // Taking over the import copies the entries into the open competition. The defective
            // file raises a Programmfehler box, yet the following entry still arrives.
            form.uebernehmeImport();

            // die fehlerhafte Datei wird gemeldet; der Eintrag danach gehört dem Wettbewerb
            Assert.Contains(meldungen.Texte, t => t.StartsWith("Programmfehler"));
            List<string> titel = wtb.getBilderByAutor(1000).Rows.Cast<DataRow>().Select(r => r["BILD_TITEL"].ToString()).ToList();
            Assert.Contains("Ohne Datei", titel);
        }
    }
}
