/*
 * Exports a competition for selected authors through the WTBExportBar dialog, then unpacks the
 * archive and loads it as a new competition. Its rows, picture files and local register are then
 * compared with the source. TempExport is the staging folder under the temp path. The tests check
 * that it is gone after each export and that stale content in it is not carried into the archive.
 * Further tests cover the error path with a missing picture file, and call the archive helpers
 * compressFolder, compressWTBFile and decompressZip directly.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DrataTro.data;
using DrataTro.forms;
using EvvaTor;
using Xunit;

namespace DrataTro.Tests
{
    /// <summary>
    /// Export über WTBExportBar (wie WTBIO ihn aufruft) und Rückweg wie beim Import in
    /// BildeingabeForm: decompressZip, loadWtbFromPath, readLocalTALDENO.
    /// </summary>
    public class ExportTests
    {
        private static string TempExport
        {
            // GetTempPath returns its path with a trailing separator, so plain concatenation gives
            // a folder directly under temp.
            get { return Path.GetTempPath() + "bswexport"; }
        }

        /// <summary>
        /// Register: Land DE, Bezirk 5 (ID 50), Gruppen 7 (ID 70) und 8 (ID 80), Autoren 101 (Nr 12)
        /// und 102 (Nr 13) in Gruppe 7, 103 (Nr 1) in Gruppe 8
        /// </summary>
        private static TALDENOData RegisterMitDreiAutoren()
        {
            return new TestUmgebung.Register().Land("DE", "Deutschland").Bezirk(50, "DE", 5, "Bezirk Fünf")
                .Gruppe(70, 50, 7, "Gruppe Sieben").Gruppe(80, 50, 8, "Gruppe Acht")
                .Autor(101, 70, 12, "Albers", "Anna").Autor(102, 70, 13, "Berg", "Bernd").Autor(103, 80, 1, "Conrad", "Clara")
                .Importieren();
        }

        [Fact]
        public void Export_zweier_Autoren_enthaelt_genau_deren_Einsendungen_Bilder_und_Autoren()
        {
            string ordner = TestUmgebung.NeuerOrdner();
            TALDENOData taldeno = RegisterMitDreiAutoren();
            // The register keeps authors in ID order, and the later key comparisons depend on that
            // order.
            Assert.Equal(new long[] { 101, 102, 103 }, taldeno.Autoren.Keys.ToArray());
            Wettbewerb wtb = TestUmgebung.NeuerWettbewerb("WTB-TEST-2025");
            // Five rows are created: two for author 101, one for 102 and two for 103. The last row
            // of 103 has no file, so four files exist.
            TestUmgebung.NeuesBild(wtb, taldeno, 101, 1, "11", "Abendrot", true);
            TestUmgebung.NeuesBild(wtb, taldeno, 101, 2, "21", "Brücke", true);
            TestUmgebung.NeuesBild(wtb, taldeno, 102, 1, "11", "Wald", true);
            TestUmgebung.NeuesBild(wtb, taldeno, 103, 1, "12", "Möwe", true);
            TestUmgebung.NeuesBild(wtb, taldeno, 103, 2, "22", "Ohne Datei");
            DataTable quelle = wtb.getAlleBilder();
            Assert.Equal(5, quelle.Rows.Count);
            Assert.Equal(4, Directory.GetFiles(wtb.Bildpfad).Length);

            // ein alter Exportordner darf nichts in den neuen Export tragen
            Directory.CreateDirectory(TempExport + "/Bilder");
            File.WriteAllText(TempExport + "/Bilder/alt.jpg", "alt");

            string exportfile = Path.Combine(ordner, "Test2025.wtz");
            DialogResult dr;
            // Only authors 101 and 103 are exported. ShowDialog runs the export and returns OK on
            // success.
            using (WTBExportBar wtbex = new WTBExportBar(exportfile, taldeno, wtb, new List<long> { 101, 103 }))
            {
                dr = wtbex.ShowDialog();
            }
            Assert.Equal(DialogResult.OK, dr);
            Assert.True(File.Exists(exportfile));
            // The staging folder is removed after packing.
            Assert.False(Directory.Exists(TempExport));

            string ziel = TestUmgebung.NeuerOrdner() + Path.DirectorySeparatorChar;
            // The archive unpacks into a bswexport folder below the target, and that folder is
            // loaded as a competition. readLocalTALDENO must succeed for the register checks
            // further down.
            TALDENODateiFunction.decompressZip(exportfile, ziel, delegate (string msg) { });
            Wettbewerb importwtb = new WTBLoader().loadWtbFromPath(ziel + "bswexport");
            Assert.True(importwtb.readLocalTALDENO());

            Assert.Equal(wtb.ID, importwtb.ID);
            Assert.Equal("WTB-TEST-2025", importwtb.WtbID);
            Assert.Equal(wtb.Titel, importwtb.Titel);

            // Einsendungen: genau die der Autoren 101 und 103, mit denselben IDs und Werten
            DataTable export = importwtb.getAlleBilder();
            // The expected rows are the source rows without author 102, in source order: 5 minus 1
            // gives 4.
            List<DataRow> erwartet = quelle.Rows.Cast<DataRow>()
                .Where(r => (long)r["AUT_ID"] != 102).ToList();
            Assert.Equal(4, erwartet.Count);
            Assert.Equal(erwartet.Count, export.Rows.Count);
            string[] spalten = { "BILD_ID", "BILD_LFNR", "BILD_NUMMER", "AUT_ID", "BILD_THEMA_ID", "BILD_KAT_ID",
                                 "BILD_GRUPPE_ID", "BILD_TITEL", "BILD_DATEI", "BILD_JUGEND" };
            // Compares each listed column as text, row by row, so the export must keep both the
            // row order and the ids.
            for (int i = 0; i < erwartet.Count; i++)
            {
                foreach (string spalte in spalten)
                {
                    Assert.Equal(erwartet[i][spalte].ToString(), export.Rows[i][spalte].ToString());
                }
            }
            Assert.Equal(new long[] { 101, 103 },
                importwtb.getBeteiligteAutorenIDs("order by AUT_ID").Rows.Cast<DataRow>().Select(r => (long)r[0]).ToArray());

            // Bilder: genau die benannten Dateien, mit gleichem Inhalt
            List<string> dateien = erwartet.Select(r => r["BILD_DATEI"].ToString()).Where(d => d.Length > 0).ToList();
            Assert.Equal(3, dateien.Count);
            // The imported picture folder must hold exactly these files: none missing, and no
            // extra ones such as the stale alt.jpg.
            Assert.Equal(dateien.OrderBy(d => d),
                Directory.GetFiles(importwtb.Bildpfad).Select(f => Path.GetFileName(f)).OrderBy(d => d));
            foreach (string datei in dateien)
            {
                Assert.Equal(File.ReadAllBytes(wtb.Bildpfad + "\\" + datei),
                             File.ReadAllBytes(importwtb.Bildpfad + "\\" + datei));
            }

            // lokales Register: genau die beiden Autoren mit Gruppe, Bezirk und Land
            TALDENOData lokal = importwtb.LocalTALDENO;
            Assert.Equal(new long[] { 101, 103 }, lokal.Autoren.Keys.ToArray());
            Assert.Equal("Albers", lokal.getAutorByID(101).Name1);
            // The register number joins the land, the district 05, the group 07 and the author
            // 012. Author 103, in group 8 with number 1, gives the second value.
            Assert.Equal("DE0507012", lokal.getAutorByID(101).TALDENONummer);
            Assert.Equal("Conrad", lokal.getAutorByID(103).Name1);
            Assert.Equal("DE0508001", lokal.getAutorByID(103).TALDENONummer);
            // Only the groups, the district and the land used by the two exported authors are
            // carried over.
            Assert.Equal(new long[] { 70, 80 }, lokal.Gruppen.Keys.ToArray());
            Assert.Equal(new long[] { 50 }, lokal.Bezirke.Keys.ToArray());
            Assert.Equal(new string[] { "DE" }, lokal.Laender.Keys.ToArray());

            // der Wettbewerb selbst bleibt unverändert
            Assert.Equal(5, wtb.getAlleBilder().Rows.Count);
            Assert.Equal(4, Directory.GetFiles(wtb.Bildpfad).Length);
            importwtb.closeBilderDB();
            importwtb.closeLocalBSWDB();
        }

        [Fact]
        public void Export_mit_fehlender_Bilddatei_meldet_Fehler_und_raeumt_auf()
        {
            string ordner = TestUmgebung.NeuerOrdner();
            TALDENOData taldeno = RegisterMitDreiAutoren();
            Wettbewerb wtb = TestUmgebung.NeuerWettbewerb();
            WTBBild bild = TestUmgebung.NeuesBild(wtb, taldeno, 101, 1, "11", "Abendrot", true);
            // The file is deleted while its row still names it, which makes the export fail.
            File.Delete(bild.FullDateiname);
            string log = Path.Combine(ordner, "Fehler.log");
            // Errors are logged to a file in the test folder, so the log text can be checked
            // afterwards.
            DrataTro.Properties.Settings.Default.ERRORLOG = log;

            // schließt die Fehlermeldung (ERR zeigt sie als MessageBox "Programmfehler")
            List<string> meldungen = new List<string>();
            // The error box is modal. This timer ticks on the message loop, records each form
            // titled Programmfehler and closes it; otherwise the box would wait for a click.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f.Text == "Programmfehler")
                    {
                        meldungen.Add(f.Text);
                        f.Close();
                    }
                }
            };
            timer.Start();

            string exportfile = Path.Combine(ordner, "Test2025.wtz");
            DialogResult dr;
            using (WTBExportBar wtbex = new WTBExportBar(exportfile, taldeno, wtb, new List<long> { 101 }))
            {
                dr = wtbex.ShowDialog();
            }
            timer.Stop();
            timer.Dispose();

            // The failed export ends with Abort after exactly one error box and a log entry. It
            // leaves behind neither an archive nor the staging folder.
            Assert.Equal(DialogResult.Abort, dr);
            Assert.Single(meldungen);
            Assert.Contains("nicht vorhanden", File.ReadAllText(log));
            Assert.False(File.Exists(exportfile));
            Assert.False(Directory.Exists(TempExport));
        }

        /// <summary>
        /// ein Ordner direkt unter der Wurzel: sein Elternpfad "/" endet schon mit dem Trenner
        /// </summary>
        [Fact]
        public void Sicherung_eines_Ordners_direkt_unter_der_Wurzel_behaelt_die_Pfade()
        {
            // A folder with a unique name, placed directly under the root of the temp path's
            // drive.
            string quelle = Path.Combine(Path.GetPathRoot(Path.GetTempPath()), "dratatro-test-" + System.Guid.NewGuid().ToString("N"));
            try
            {
                Directory.CreateDirectory(Path.Combine(quelle, "Bilder"));
                File.WriteAllText(Path.Combine(quelle, "Test.wtb"), "<Wettbewerb/>");
                File.WriteAllText(Path.Combine(quelle, "Bilder", "1.jpg"), "Bild");
                string ordner = TestUmgebung.NeuerOrdner();
                // Packs the folder and unpacks it elsewhere. The folder's own name must come back
                // as the top level, with its relative paths intact.
                TALDENODateiFunction.compressFolder(quelle, Path.Combine(ordner, "Sicherung.wtz"));

                string ziel = TestUmgebung.NeuerOrdner() + Path.DirectorySeparatorChar;
                TALDENODateiFunction.decompressZip(Path.Combine(ordner, "Sicherung.wtz"), ziel, delegate (string msg) { });
                string name = Path.GetFileName(quelle);
                Assert.Equal("<Wettbewerb/>", File.ReadAllText(Path.Combine(ziel, name, "Test.wtb")));
                Assert.Equal("Bild", File.ReadAllText(Path.Combine(ziel, name, "Bilder", "1.jpg")));
            }
            finally
            {
                // Removed in finally, so it goes even when an assertion fails, since it lies
                // directly under the root.
                Directory.Delete(quelle, true);
            }
        }

        /// <summary>
        /// /dev/full steht für eine volle Platte: die kleinen Archive liegen bis zum Schließen im
        /// Puffer, erst das Schließen scheitert
        /// </summary>
        [Fact]
        public void Packen_auf_volle_Platte_meldet_den_Fehler_beim_Schliessen()
        {
            string ordner = TestUmgebung.NeuerOrdner();
            string datei = Path.Combine(ordner, "Test.wtb");
            File.WriteAllText(datei, "<Wettbewerb/>");

            // Both the folder variant and the single-file variant must raise the write error as an
            // IOException instead of returning normally.
            Assert.Throws<IOException>(() => TALDENODateiFunction.compressFolder(ordner, "/dev/full"));
            Assert.Throws<IOException>(() => TALDENODateiFunction.compressWTBFile(datei, "/dev/full"));
        }
    }
}
