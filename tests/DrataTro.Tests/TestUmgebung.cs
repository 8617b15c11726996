using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EvvaTor;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DrataTro.Tests
{
    /// <summary>
    /// Hilfen der Tests: ein leerer Ordner je Test, Ausschreibung und Wettbewerb, Bilder,
    /// ein Autorenregister und das Schließen von Meldungen.
    /// </summary>
    internal static class TestUmgebung
    {
        public static string NeuerOrdner()
        {
            string dir = Path.Combine(Path.GetTempPath(), "dratatro-test", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// schreibt eine Ausschreibung (.wtb, Format WTBXml) "Testwettbewerb 2025" (Test2025): Themen 1 Natur
        /// und 2 Mensch, Kategorien 1 Farbe und 2 Monochrom (ohne Bilddatei), Bildgruppen 11, 12, 21, 22
        /// </summary>
        /// <param name="zaehlmodus">"Thema" oder "Gruppe"</param>
        /// <param name="jugend">mit Jugendwertung bis 18, gerechnet am ADatum</param>
        /// <param name="adatum">ADatum, sonst der 1.5.2025</param>
        /// <param name="anzahl1">erlaubte Bilder in Thema 1</param>
        /// <param name="anzahl2">erlaubte Bilder in Thema 2</param>
        public static string SchreibeWtb(string datei, string id = "TEST2025", string zaehlmodus = "Thema",
            bool jugend = false, DateTime? adatum = null, int anzahl1 = 4, int anzahl2 = 4)
        {
            File.WriteAllText(datei,
                "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<Wettbewerb>"
                + "<ID>" + id + "</ID><Titel>Testwettbewerb 2025</Titel><KurzTitel>Test2025</KurzTitel>"
                + "<EDatum>2025-03-01</EDatum><JDatum1>2025-03-15</JDatum1><JDatum2>2025-03-16</JDatum2>"
                + "<ADatum>" + (adatum ?? new DateTime(2025, 5, 1)).ToString("yyyy-MM-dd") + "</ADatum>"
                + "<Jugend>" + (jugend ? "true" : "false") + "</Jugend><JAge>" + (jugend ? 18 : 0) + "</JAge>"
                + "<Juroren>3</Juroren><Zaehlmodus>" + zaehlmodus + "</Zaehlmodus>"
                + "<Thema ID=\"1\" Anzahl=\"" + anzahl1 + "\">Natur</Thema><Thema ID=\"2\" Anzahl=\"" + anzahl2 + "\">Mensch</Thema>"
                + "<Kategorie ID=\"1\" Datei=\"false\">Farbe</Kategorie><Kategorie ID=\"2\" Datei=\"false\">Monochrom</Kategorie>"
                + "<Gruppe ID=\"11\">Natur - Farbe</Gruppe><Gruppe ID=\"12\">Natur - Monochrom</Gruppe>"
                + "<Gruppe ID=\"21\">Mensch - Farbe</Gruppe><Gruppe ID=\"22\">Mensch - Monochrom</Gruppe>"
                + "</Wettbewerb>\n");
            return datei;
        }

        /// <summary>
        /// legt einen Wettbewerb nach SchreibeWtb im Temp-Modus in einem neuen Ordner an
        /// </summary>
        public static Wettbewerb NeuerWettbewerb(string id = "TEST2025", string zaehlmodus = "Thema",
            bool jugend = false, DateTime? adatum = null, int anzahl1 = 4, int anzahl2 = 4)
        {
            string datei = Path.Combine(NeuerOrdner(), "Test.wtb");
            return WettbewerbAnlegen(SchreibeWtb(datei, id, zaehlmodus, jugend, adatum, anzahl1, anzahl2));
        }

        /// <summary>
        /// legt den Wettbewerb einer Ausschreibung im Temp-Modus an, Daten im Ordner wtb neben ihr;
        /// das Fehlerlog kommt in denselben Ordner
        /// </summary>
        public static Wettbewerb WettbewerbAnlegen(string wtbdatei)
        {
            string ordner = Path.GetDirectoryName(wtbdatei);
            DrataTro.Properties.Settings.Default.ERRORLOG = Path.Combine(ordner, "Fehler.log");
            return new DrataTro.data.WTBLoader().wtbCreate(wtbdatei, Path.Combine(ordner, "wtb"), true);
        }

        /// <summary>
        /// speichert ein Bild über WTBBild und wtb.saveBild; mitDatei legt vorher eine kleine Datei
        /// in Bildpfad, die beim Setzen der Gruppe auf die Bildnummer umbenannt wird
        /// </summary>
        public static WTBBild NeuesBild(Wettbewerb wtb, TALDENOData taldeno, long autid, long lfnr, string gruppe, string titel, bool mitDatei = false)
        {
            WTBBild bild = new WTBBild(lfnr, lfnr, autid, wtb, taldeno, false);
            bild.Titel = titel;
            if (mitDatei)
            {
                string datei = "neu_" + autid + "_" + lfnr + ".jpg";
                File.WriteAllText(wtb.Bildpfad + "\\" + datei, "Bild " + titel);
                bild.Datei = datei;
            }
            bild.BildGruppeID = gruppe;
            wtb.saveBild(bild);
            return bild;
        }

        /// <summary>
        /// ein globales Autorenregister: die vier Tabellen als DataTable-XML mit Schema, Spalten in
        /// Tabellenreihenfolge (TALDENOAutorCreateDatabase), über BSWdb.importXml (1..4) eingelesen
        /// </summary>
        public class Register
        {
            private static readonly string[] adresse = { "ANREDE", "TITEL", "VNAME", "NAME1", "NAME2", "STRASSE", "LAND", "PLZ", "ORT", "ORT2", "TEL1", "FAX", "MOBIL", "EMAIL" };
            private readonly DataTable laender = Tabelle("LAENDER", "LND_", new[] { "ID", "NAME" });
            private readonly DataTable bezirke = Tabelle("BEZIRKE", "BEZ_", new[] { "ID", "LND_ID", "NR", "NAME" });
            private readonly DataTable gruppen = Tabelle("GRUPPEN", "GRP_", new[] { "ID", "BEZ_ID", "NR", "NAME" });
            // importAutoren liest Spalte 17 als Änderungs-, 18 als Geburtsdatum
            private readonly DataTable autoren = Tabelle("AUTOREN", "AUT_", new[] { "ID", "GRP_ID", "NR" }, "CHANGE_DATE", "GEBURTSDATUM", "DEL_DATE");

            private static DataTable Tabelle(string name, string praefix, string[] erste, params string[] letzte)
            {
                DataTable t = new DataTable(name);
                foreach (string s in erste.Concat(adresse).Concat(letzte))
                    t.Columns.Add(praefix + s, typeof(string));
                return t;
            }
            /// <summary>fügt eine Zeile an: die ersten Werte nach Spalten, der Rest leer</summary>
            private static DataRow Zeile(DataTable t, params object[] erste)
            {
                DataRow z = t.NewRow();
                for (int i = 0; i < t.Columns.Count; i++) z[i] = i < erste.Length ? Convert.ToString(erste[i]) : "";
                t.Rows.Add(z);
                return z;
            }

            public Register Land(string id, string name) { Zeile(laender, id, name); return this; }
            public Register Bezirk(long id, string land, long nr, string name) { Zeile(bezirke, id, land, nr, name); return this; }
            public Register Gruppe(long id, long bezid, long nr, string name) { Zeile(gruppen, id, bezid, nr, name); return this; }
            /// <param name="nr">Autorennummer, für den Importtest auch ein Text</param>
            /// <param name="geburtsdatum">yyyyMMdd oder ""</param>
            /// <param name="aenderung">Änderungsdatum yyyyMMdd oder ""</param>
            /// <param name="landcode">AUT_LAND der Anschrift</param>
            public Register Autor(long id, long grpid, object nr, string name1, string vorname,
                string geburtsdatum = "", string aenderung = "", string landcode = "DE")
            {
                DataRow z = Zeile(autoren, id, grpid, nr);
                z["AUT_VNAME"] = vorname;
                z["AUT_NAME1"] = name1;
                z["AUT_STRASSE"] = "Hauptstr. " + id;
                z["AUT_LAND"] = landcode;
                z["AUT_PLZ"] = "12345";
                z["AUT_ORT"] = "Musterstadt";
                z["AUT_CHANGE_DATE"] = aenderung;
                z["AUT_GEBURTSDATUM"] = geburtsdatum;
                return this;
            }

            /// <summary>
            /// DE (Bezirke 05 Rheinland: Gruppen 07, 08; 06 Bayern: Gruppe 01) und AT (Bezirk 01 Wien: Gruppe 03),
            /// Autoren 1000 bis 1004 mit Landcode D bzw. A. Autor 1000 ist DE 0507 012 (Anna Müller,
            /// geb. 15.03.2000, geändert 01.01.2024).
            /// </summary>
            public static Register Standard()
            {
                return new Register()
                    .Land("DE", "Deutschland").Land("AT", "Österreich")
                    .Bezirk(10, "DE", 5, "Rheinland").Bezirk(11, "DE", 6, "Bayern").Bezirk(20, "AT", 1, "Wien")
                    .Gruppe(100, 10, 7, "Fotoclub Köln").Gruppe(101, 10, 8, "Foto Bonn")
                    .Gruppe(110, 11, 1, "Lichtbild München").Gruppe(200, 20, 3, "Wien Mitte")
                    .Autor(1000, 100, 12, "Müller", "Anna", "20000315", "20240101", "D")
                    .Autor(1001, 100, 13, "Schmidt", "Bernd", landcode: "D")
                    .Autor(1002, 101, 1, "Weber", "Clara", "19700101", landcode: "D")
                    .Autor(1003, 110, 5, "Huber", "Dieter", landcode: "D")
                    .Autor(1004, 200, 2, "Gruber", "Eva", landcode: "A");
            }

            /// <summary>
            /// schreibt die vier XML-Dateien in einen neuen Ordner, legt dort Autoren.db an,
            /// importiert sie und liest das Register ein
            /// </summary>
            public TALDENOData Importieren()
            {
                string ordner = Schreiben(NeuerOrdner());
                string db = Path.Combine(ordner, "Autoren.db");
                TALDENOData taldeno = new TALDENOData(db, true);
                BSWdb bswdb = new BSWdb(db);
                DataTable[] tabellen = { laender, bezirke, gruppen, autoren };
                for (int i = 0; i < tabellen.Length; i++)
                {
                    bswdb.importXml(Path.Combine(ordner, tabellen[i].TableName + ".xml"), i + 1);
                }
                bswdb.CloseDB();
                taldeno.readTALDENOData();
                return taldeno;
            }

            /// <summary>
            /// schreibt LAENDER.xml, BEZIRKE.xml, GRUPPEN.xml und AUTOREN.xml in den Ordner
            /// </summary>
            public string Schreiben(string ordner)
            {
                foreach (DataTable t in new[] { laender, bezirke, gruppen, autoren })
                {
                    t.WriteXml(Path.Combine(ordner, t.TableName + ".xml"), XmlWriteMode.WriteSchema);
                }
                return ordner;
            }
        }

        /// <summary>
        /// schließt jede Meldung (MessageBox) des Programms, während er läuft, und merkt sich
        /// ihren Text, damit ein Fehler den Test nicht anhält
        /// </summary>
        public class Meldungen : IDisposable
        {
            public readonly List<string> Texte = new List<string>();
            /// <summary>Schaltfläche, mit der eine Meldung beantwortet wird (z. B. "Yes"); ohne sie wird sie geschlossen</summary>
            public string Antwort;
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
                            Button b = f.Controls.OfType<Button>().FirstOrDefault(k => k.Text == Antwort);
                            if (b != null) b.PerformClick(); else f.Close();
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
