using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using EvvaTor;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DrataTro.Tests
{
    /// <summary>
    /// Hilfen der Tests: ein leerer Ordner je Test und die Autorendatenbank darin.
    /// </summary>
    internal static class TestUmgebung
    {
        public static string NeuerOrdner()
        {
            string dir = Path.Combine(Path.GetTempPath(), "dratatro-test", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        // ---- Wettbewerb, Autorenregister und Meldungen (UebersichtTests) ----

        /// <summary>
        /// schreibt eine Ausschreibung (.wtb, Format WTBXml): Themen 1 Natur, 2 Mensch (je 4),
        /// Kategorien 1 Farbe, 2 Monochrom, Bildgruppen 11, 12, 21, 22; mit Jugend (18)
        /// </summary>
        public static string WtbDatei(string ordner, DateTime adatum)
        {
            string datei = Path.Combine(ordner, "Test.wtb");
            string d = adatum.ToString("yyyy-MM-dd");
            File.WriteAllText(datei,
                "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<Wettbewerb>"
                + "<ID>TEST2025</ID><Titel>Testwettbewerb 2025</Titel><KurzTitel>Test2025</KurzTitel>"
                + "<EDatum>" + d + "</EDatum><JDatum1>" + d + "</JDatum1><JDatum2>" + d + "</JDatum2><ADatum>" + d + "</ADatum>"
                + "<Jugend>true</Jugend><JAge>18</JAge><Juroren>3</Juroren><Zaehlmodus>Thema</Zaehlmodus>"
                + "<Thema ID=\"1\" Anzahl=\"4\">Natur</Thema><Thema ID=\"2\" Anzahl=\"4\">Mensch</Thema>"
                + "<Kategorie ID=\"1\" Datei=\"false\">Farbe</Kategorie><Kategorie ID=\"2\" Datei=\"false\">Monochrom</Kategorie>"
                + "<Gruppe ID=\"11\">Natur - Farbe</Gruppe><Gruppe ID=\"12\">Natur - Monochrom</Gruppe>"
                + "<Gruppe ID=\"21\">Mensch - Farbe</Gruppe><Gruppe ID=\"22\">Mensch - Monochrom</Gruppe>"
                + "</Wettbewerb>");
            return datei;
        }

        /// <summary>
        /// legt einen Wettbewerb im Temp-Modus an (Ordner WTB in einem neuen Ordner)
        /// </summary>
        public static Wettbewerb NeuerWettbewerb(DateTime adatum)
        {
            string ordner = NeuerOrdner();
            DrataTro.Properties.Settings.Default.ERRORLOG = Path.Combine(ordner, "Fehler.log");
            // Der Ordner wird vorher angelegt: wtbCreate setzt bei einem neuen Ordner nach Create()
            // noch Attributes, und das wirft unter Mono FileNotFoundException (DirectoryInfo merkt
            // sich "existiert nicht" aus dem Exists davor).
            string wtbordner = Path.Combine(ordner, "WTB");
            Directory.CreateDirectory(wtbordner);
            return new DrataTro.data.WTBLoader().wtbCreate(WtbDatei(ordner, adatum), wtbordner, true);
        }

        /// <summary>
        /// legt ein Bild an und speichert es im Wettbewerb
        /// </summary>
        public static WTBBild NeuesBild(Wettbewerb wtb, long autorid, long lfnr, string bildgruppe, string titel)
        {
            WTBBild bild = new WTBBild(lfnr, lfnr, autorid, wtb, wtb.LocalTALDENO, false);
            bild.BildGruppeID = bildgruppe;
            bild.Titel = titel;
            wtb.saveBild(bild);
            return bild;
        }

        /// <summary>
        /// Daten eines globalen Autorenregisters: vier DataTables, als DataTable-XML mit Schema
        /// geschrieben und über BSWdb.importXml (1..4) eingelesen
        /// </summary>
        public class Register
        {
            private static readonly string[] adresse = { "ANREDE", "TITEL", "VNAME", "NAME1", "NAME2", "STRASSE", "LAND", "PLZ", "ORT", "ORT2", "TEL1", "FAX", "MOBIL", "EMAIL" };
            public DataTable Laender = Tabelle("LAENDER", "LND_", new[] { "ID", "NAME" }, 16);
            public DataTable Bezirke = Tabelle("BEZIRKE", "BEZ_", new[] { "ID", "LND_ID", "NR", "NAME" }, 18);
            public DataTable Gruppen = Tabelle("GRUPPEN", "GRP_", new[] { "ID", "BEZ_ID", "NR", "NAME" }, 18);
            // importAutoren liest Spalte 17 als Geburtsdatum und 18 als Änderungsdatum
            // (die Tabelle AUTOREN hat AUT_CHANGE_DATE vor AUT_GEBURTSDATUM).
            public DataTable Autoren = Tabelle("AUTOREN", "AUT_", new[] { "ID", "GRP_ID", "NR", "ANREDE", "TITEL", "VNAME", "NAME1", "NAME2", "STRASSE", "LAND", "PLZ", "ORT", "ORT2", "TEL1", "FAX", "MOBIL", "EMAIL", "GEBURTSDATUM", "CHANGE_DATE", "DEL_DATE" }, 20);

            private static DataTable Tabelle(string name, string praefix, string[] erste, int anzahl)
            {
                DataTable t = new DataTable(name);
                foreach (string s in erste) t.Columns.Add(praefix + s);
                for (int i = 0; t.Columns.Count < anzahl; i++)
                    if (!t.Columns.Contains(praefix + adresse[i])) t.Columns.Add(praefix + adresse[i]);
                return t;
            }
            private static object[] Zeile(int anzahl, params object[] erste)
            {
                object[] z = new object[anzahl];
                for (int i = 0; i < anzahl; i++) z[i] = i < erste.Length ? Convert.ToString(erste[i]) : "";
                return z;
            }
            public Register Land(string id, string name) { Laender.Rows.Add(Zeile(16, id, name)); return this; }
            public Register Bezirk(long id, string land, long nr, string name) { Bezirke.Rows.Add(Zeile(18, id, land, nr, name)); return this; }
            public Register Gruppe(long id, long bezid, long nr, string name) { Gruppen.Rows.Add(Zeile(18, id, bezid, nr, name)); return this; }
            /// <param name="geburtsdatum">yyyyMMdd oder ""</param>
            public Register Autor(long id, long grpid, long nr, string name1, string vorname, string geburtsdatum)
            {
                object[] z = Zeile(20, id, grpid, nr, "", "", vorname, name1, "", "Hauptstr. " + id, "DE", "12345", "Musterstadt");
                z[17] = geburtsdatum;
                z[18] = "20240101";
                Autoren.Rows.Add(z);
                return this;
            }
            /// <summary>
            /// schreibt die vier XML-Dateien, legt die Datenbank an und importiert sie
            /// </summary>
            public TALDENOData Importieren(string ordner)
            {
                string db = Path.Combine(ordner, "Autoren.db");
                TALDENOData taldeno = new TALDENOData(db, true);
                BSWdb bswdb = new BSWdb(db);
                DataTable[] tabellen = { Laender, Bezirke, Gruppen, Autoren };
                for (int i = 0; i < 4; i++)
                {
                    string xml = Path.Combine(ordner, tabellen[i].TableName + ".xml");
                    tabellen[i].WriteXml(xml, XmlWriteMode.WriteSchema);
                    bswdb.importXml(xml, i + 1);
                }
                taldeno.readTALDENOData();
                return taldeno;
            }
        }

        /// <summary>
        /// schließt jede Meldung (MessageBox) des Programms, während er läuft, und merkt sich
        /// ihren Text, damit ein Fehler den Test nicht anhält
        /// </summary>
        public class Meldungen : IDisposable
        {
            public readonly List<string> Texte = new List<string>();
            private readonly Timer timer = new Timer();
            public Meldungen()
            {
                timer.Interval = 100;
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in new List<Form>(ListeOffen()))
                    {
                        if (f.GetType().FullName.Contains("MessageBox"))
                        {
                            Texte.Add(f.Text + ": " + MeldungsText(f));
                            f.Close();
                        }
                    }
                };
                timer.Start();
            }
            private static IEnumerable<Form> ListeOffen()
            {
                foreach (Form f in Application.OpenForms) yield return f;
            }
            private static string MeldungsText(Form f)
            {
                var feld = f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                return feld == null ? "" : Convert.ToString(feld.GetValue(f));
            }
            public void Dispose()
            {
                timer.Stop();
                timer.Dispose();
            }
        }
    }
}
