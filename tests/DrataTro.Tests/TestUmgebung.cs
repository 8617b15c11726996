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

        // Spalten der vier Tabellen in Tabellenreihenfolge (TALDENOAutorCreateDatabase)
        private static readonly string[] adresse = { "ANREDE", "TITEL", "VNAME", "NAME1", "NAME2", "STRASSE", "LAND", "PLZ", "ORT", "ORT2", "TEL1", "FAX", "MOBIL", "EMAIL" };
        public static readonly string[] LaenderSpalten = new[] { "LND_ID", "LND_NAME" }.Concat(adresse.Select(s => "LND_" + s)).ToArray();
        public static readonly string[] BezirkeSpalten = new[] { "BEZ_ID", "BEZ_LND_ID", "BEZ_NR", "BEZ_NAME" }.Concat(adresse.Select(s => "BEZ_" + s)).ToArray();
        public static readonly string[] GruppenSpalten = new[] { "GRP_ID", "GRP_BEZ_ID", "GRP_NR", "GRP_NAME" }.Concat(adresse.Select(s => "GRP_" + s)).ToArray();
        public static readonly string[] AutorenSpalten = new[] { "AUT_ID", "AUT_GRP_ID", "AUT_NR" }.Concat(adresse.Select(s => "AUT_" + s))
            .Concat(new[] { "AUT_CHANGE_DATE", "AUT_GEBURTSDATUM", "AUT_DEL_DATE" }).ToArray();

        /// <summary>
        /// schreibt eine DataTable-XML-Datei mit Schema (Textspalten); fehlende Werte am Zeilenende bleiben leer
        /// </summary>
        public static string SchreibeTabelle(string datei, string tabelle, string[] spalten, params string[][] zeilen)
        {
            DataTable dt = new DataTable(tabelle);
            foreach (string s in spalten) dt.Columns.Add(s, typeof(string));
            foreach (string[] z in zeilen)
            {
                DataRow row = dt.NewRow();
                for (int i = 0; i < spalten.Length; i++) row[i] = i < z.Length ? z[i] : "";
                dt.Rows.Add(row);
            }
            dt.WriteXml(datei, XmlWriteMode.WriteSchema);
            return datei;
        }

        /// <summary>
        /// eine Autorenzeile: ID, Gruppe, Nr, Name, Vorname, Landcode, Änderungsdatum, Geburtsdatum (yyyyMMdd)
        /// </summary>
        public static string[] Autor(string id, string grp, string nr, string name, string vorname, string land, string change, string geburt)
        {
            string[] z = Enumerable.Repeat("", AutorenSpalten.Length).ToArray();
            z[0] = id; z[1] = grp; z[2] = nr; z[5] = vorname; z[6] = name; z[9] = land;
            z[Array.IndexOf(AutorenSpalten, "AUT_CHANGE_DATE")] = change;
            z[Array.IndexOf(AutorenSpalten, "AUT_GEBURTSDATUM")] = geburt;
            return z;
        }

        /// <summary>
        /// Register mit DE (Bezirke 05: Gruppen 07, 08; 06: Gruppe 01) und AT (Bezirk 01: Gruppe 03).
        /// Autor 1000 ist DE 0507 012 (Anna Müller, geb. 15.03.2000).
        /// </summary>
        public static void ImportiereRegister(string db, string ordner, params string[][] weitereAutoren)
        {
            string[][] autoren = new[]
            {
                Autor("1000", "100", "12", "Müller", "Anna", "D", "20240101", "20000315"),
                Autor("1001", "100", "13", "Schmidt", "Bernd", "D", "", ""),
                Autor("1002", "101", "1", "Weber", "Clara", "D", "", "19700101"),
                Autor("1003", "110", "5", "Huber", "Dieter", "D", "", ""),
                Autor("1004", "200", "2", "Gruber", "Eva", "A", "", ""),
            }.Concat(weitereAutoren).ToArray();
            string[] dateien =
            {
                SchreibeTabelle(Path.Combine(ordner, "LAENDER.xml"), "LAENDER", LaenderSpalten,
                    new[] { "DE", "Deutschland" }, new[] { "AT", "Österreich" }),
                SchreibeTabelle(Path.Combine(ordner, "BEZIRKE.xml"), "BEZIRKE", BezirkeSpalten,
                    new[] { "10", "DE", "5", "Rheinland" }, new[] { "11", "DE", "6", "Bayern" }, new[] { "20", "AT", "1", "Wien" }),
                SchreibeTabelle(Path.Combine(ordner, "GRUPPEN.xml"), "GRUPPEN", GruppenSpalten,
                    new[] { "100", "10", "7", "Fotoclub Köln" }, new[] { "101", "10", "8", "Foto Bonn" },
                    new[] { "110", "11", "1", "Lichtbild München" }, new[] { "200", "20", "3", "Wien Mitte" }),
                SchreibeTabelle(Path.Combine(ordner, "AUTOREN.xml"), "AUTOREN", AutorenSpalten, autoren),
            };
            EvvaTor.BSWdb bswdb = new EvvaTor.BSWdb(db);
            for (int i = 0; i < dateien.Length; i++) bswdb.importXml(dateien[i], i + 1);
            bswdb.CloseDB();
        }

        /// <summary>
        /// legt im Ordner Autoren.db an, importiert das Testregister und liest es ein
        /// </summary>
        public static EvvaTor.TALDENOData NeuesRegister(string ordner, params string[][] weitereAutoren)
        {
            string db = Path.Combine(ordner, "Autoren.db");
            EvvaTor.TALDENOData taldeno = new EvvaTor.TALDENOData(db, true);
            ImportiereRegister(db, ordner, weitereAutoren);
            taldeno.readTALDENOData();
            return taldeno;
        }

        /// <summary>
        /// schreibt eine Ausschreibungsdefinition (.wtb) im Format von WTBXml
        /// </summary>
        public static string SchreibeWtb(string datei, string id)
        {
            File.WriteAllText(datei,
                "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<Wettbewerb>\n"
                + "  <ID>" + id + "</ID>\n  <Titel>Landesfotowettbewerb 2024</Titel>\n  <KurzTitel>LFW24</KurzTitel>\n"
                + "  <EDatum>2024-03-31</EDatum>\n  <JDatum1>2024-04-13</JDatum1>\n  <JDatum2>2024-04-14</JDatum2>\n"
                + "  <ADatum>2024-06-01</ADatum>\n  <Jugend>true</Jugend>\n  <JAge>18</JAge>\n  <Juroren>5</Juroren>\n"
                + "  <Zaehlmodus>Gruppe</Zaehlmodus>\n"
                + "  <Thema ID=\"1\" Anzahl=\"4\">Natur</Thema>\n  <Thema ID=\"2\" Anzahl=\"2\">Mensch</Thema>\n"
                + "  <Kategorie ID=\"1\" Datei=\"false\">Farbe</Kategorie>\n  <Kategorie ID=\"2\" Datei=\"true\">Digital</Kategorie>\n"
                + "  <Gruppe ID=\"11\">Natur - Farbe</Gruppe>\n  <Gruppe ID=\"22\">Mensch - Digital</Gruppe>\n"
                + "</Wettbewerb>\n");
            return datei;
        }

        /// <summary>
        /// schreibt eine Ausschreibung (.wtb, Format WTBXml) mit zwei Themen, zwei Kategorien und
        /// den vier Gruppen 11, 12, 21, 22 in den Ordner
        /// </summary>
        public static string AusschreibungSchreiben(string ordner, string id)
        {
            string datei = Path.Combine(ordner, "Testwettbewerb.wtb");
            File.WriteAllText(datei,
                "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<Wettbewerb>"
                + "<ID>" + id + "</ID><Titel>Testwettbewerb 2025</Titel><KurzTitel>Test2025</KurzTitel>"
                + "<EDatum>2025-03-01</EDatum><JDatum1>2025-03-15</JDatum1><JDatum2>2025-03-16</JDatum2>"
                + "<ADatum>2025-05-01</ADatum><Jugend>false</Jugend><JAge>0</JAge><Juroren>3</Juroren>"
                + "<Zaehlmodus>Thema</Zaehlmodus>"
                + "<Thema ID=\"1\" Anzahl=\"4\">Natur</Thema><Thema ID=\"2\" Anzahl=\"4\">Frei</Thema>"
                + "<Kategorie ID=\"1\" Datei=\"false\">Farbe</Kategorie><Kategorie ID=\"2\" Datei=\"false\">Monochrom</Kategorie>"
                + "<Gruppe ID=\"11\">Natur - Farbe</Gruppe><Gruppe ID=\"12\">Natur - Monochrom</Gruppe>"
                + "<Gruppe ID=\"21\">Frei - Farbe</Gruppe><Gruppe ID=\"22\">Frei - Monochrom</Gruppe>"
                + "</Wettbewerb>\n");
            return datei;
        }

        /// <summary>
        /// legt einen Wettbewerb im Temp-Modus an: Ausschreibung in ordner, Daten in ordner/wtb
        /// </summary>
        public static Wettbewerb WettbewerbAnlegen(string ordner)
        {
            string wtbfile = AusschreibungSchreiben(ordner, "WTB-TEST-2025");
            return new DrataTro.data.WTBLoader().wtbCreate(wtbfile, Path.Combine(ordner, "wtb"), true);
        }

        /// <summary>
        /// schreibt eine Tabelle des Registers als DataTable-XML mit Schema (wie importXml sie liest),
        /// Spalten in der Reihenfolge der Tabelle in dbdatei; fehlende Werte einer Zeile bleiben leer
        /// </summary>
        public static void RegisterTabelleSchreiben(string dbdatei, string tabelle, string xmldatei, params object[][] zeilen)
        {
            BSWSQLite sqlite = new BSWSQLite(dbdatei);
            DataTable info = sqlite.executeQuery("pragma table_info(" + tabelle + ")");
            sqlite.close();
            DataTable dt = new DataTable(tabelle);
            foreach (DataRow spalte in info.Rows)
                dt.Columns.Add(spalte["name"].ToString(), typeof(string));
            foreach (object[] zeile in zeilen)
            {
                DataRow row = dt.NewRow();
                for (int i = 0; i < dt.Columns.Count; i++)
                    row[i] = i < zeile.Length ? zeile[i].ToString() : "";
                dt.Rows.Add(row);
            }
            dt.WriteXml(xmldatei, XmlWriteMode.WriteSchema);
        }

        /// <summary>
        /// globales Register in ordner/Register.db über importXml: Land DE, Bezirk 5 (ID 50),
        /// Gruppen 7 (ID 70) und 8 (ID 80), Autoren 101 (Nr 12) und 102 (Nr 13) in Gruppe 7,
        /// 103 (Nr 1) in Gruppe 8
        /// </summary>
        public static TALDENOData RegisterMitDreiAutoren(string ordner)
        {
            string db = Path.Combine(ordner, "Register.db");
            TALDENOData taldeno = new TALDENOData(db, true);
            string[] dateien = { "LAENDER", "BEZIRKE", "GRUPPEN", "AUTOREN" };
            RegisterTabelleSchreiben(db, "LAENDER", Path.Combine(ordner, "LAENDER.xml"),
                new object[] { "DE", "Deutschland" });
            RegisterTabelleSchreiben(db, "BEZIRKE", Path.Combine(ordner, "BEZIRKE.xml"),
                new object[] { 50, "DE", 5, "Bezirk Fünf" });
            RegisterTabelleSchreiben(db, "GRUPPEN", Path.Combine(ordner, "GRUPPEN.xml"),
                new object[] { 70, 50, 7, "Gruppe Sieben" },
                new object[] { 80, 50, 8, "Gruppe Acht" });
            RegisterTabelleSchreiben(db, "AUTOREN", Path.Combine(ordner, "AUTOREN.xml"),
                new object[] { 101, 70, 12, "Frau", "", "Anna", "Albers", "", "Weg 1", "DE", "11111", "Adorf" },
                new object[] { 102, 70, 13, "Herr", "", "Bernd", "Berg", "", "Weg 2", "DE", "22222", "Bdorf" },
                new object[] { 103, 80, 1, "Frau", "Dr.", "Clara", "Conrad", "", "Weg 3", "DE", "33333", "Cdorf" });
            BSWdb bswdb = new BSWdb(db);
            for (int i = 0; i < dateien.Length; i++)
                bswdb.importXml(Path.Combine(ordner, dateien[i] + ".xml"), i + 1);
            taldeno.readTALDENOData();
            return taldeno;
        }

        /// <summary>
        /// speichert eine Einsendung über WTBBild und wtb.saveBild; mitDatei legt vorher eine kleine
        /// Datei in Bildpfad, die beim Setzen der Gruppe auf die Bildnummer umbenannt wird
        /// </summary>
        public static WTBBild EinsendungAnlegen(Wettbewerb wtb, TALDENOData taldeno, long autid, long lfnr, string gruppe, string titel, bool mitDatei)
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
            public DataTable Autoren = Tabelle("AUTOREN", "AUT_", new[] { "ID", "GRP_ID", "NR", "ANREDE", "TITEL", "VNAME", "NAME1", "NAME2", "STRASSE", "LAND", "PLZ", "ORT", "ORT2", "TEL1", "FAX", "MOBIL", "EMAIL", "CHANGE_DATE", "GEBURTSDATUM", "DEL_DATE" }, 20);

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
                z[17] = "20240101";
                z[18] = geburtsdatum;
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
        /// <summary>
        /// Wettbewerb im Temp-Modus mit Register: Themen 1 (Anzahl 2) und 2 (Anzahl 1),
        /// Kategorien 1 und 2, Bildgruppen 11, 12, 21, 22; im Register Land DE,
        /// Bezirk 05, Gruppe 07 und Autor 012 (ID 1), also Bildnummern DE-gg-0507012-nn.
        /// </summary>
        /// <param name="zaehlmodus">"Thema" oder "Gruppe"</param>
        public static Wettbewerb NeuerTestwettbewerb(string zaehlmodus, out EvvaTor.TALDENOData taldeno)
        {
            string dir = NeuerOrdner();
            string wtbfile = Path.Combine(dir, "test.wtb");
            File.WriteAllText(wtbfile,
                "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<Wettbewerb><ID>T-1</ID><Titel>Testwettbewerb</Titel>"
                + "<KurzTitel>Test</KurzTitel><EDatum>2026-03-01</EDatum><JDatum1>2026-03-10</JDatum1>"
                + "<JDatum2>2026-03-11</JDatum2><ADatum>2026-04-01</ADatum><Jugend>false</Jugend><JAge>0</JAge>"
                + "<Juroren>3</Juroren><Zaehlmodus>" + zaehlmodus + "</Zaehlmodus>"
                + "<Thema ID=\"1\" Anzahl=\"2\">Natur</Thema><Thema ID=\"2\" Anzahl=\"1\">Mensch</Thema>"
                + "<Kategorie ID=\"1\" Datei=\"false\">Farbe</Kategorie><Kategorie ID=\"2\" Datei=\"false\">Schwarzweiß</Kategorie>"
                + "<Gruppe ID=\"11\">Natur - Farbe</Gruppe><Gruppe ID=\"12\">Natur - Schwarzweiß</Gruppe>"
                + "<Gruppe ID=\"21\">Mensch - Farbe</Gruppe><Gruppe ID=\"22\">Mensch - Schwarzweiß</Gruppe></Wettbewerb>");
            // der Ordner wird vorher angelegt: unter Mono wirft wtbCreate beim Setzen der Attribute
            // eines Ordners, den es selbst neu anlegt (FileNotFoundException)
            string wtbdir = Directory.CreateDirectory(Path.Combine(dir, "wtb")).FullName;
            Wettbewerb wtb = new DrataTro.data.WTBLoader().wtbCreate(wtbfile, wtbdir, true);

            string db = Path.Combine(dir, "Autoren.db");
            taldeno = new EvvaTor.TALDENOData(db, true);
            EvvaTor.BSWdb bswdb = new EvvaTor.BSWdb(db);
            bswdb.importXml(registerXml(dir, "LAENDER", 16, "DE", "Deutschland"), 1);
            bswdb.importXml(registerXml(dir, "BEZIRKE", 18, "1", "DE", "5", "Bezirk Fünf"), 2);
            bswdb.importXml(registerXml(dir, "GRUPPEN", 18, "1", "1", "7", "Gruppe Sieben"), 3);
            bswdb.importXml(registerXml(dir, "AUTOREN", 20, "1", "1", "12", "Frau", "", "Anna", "Meier"), 4);
            taldeno.readTALDENOData();
            return wtb;
        }

        /// <summary>
        /// schreibt eine Tabelle mit einer Zeile als DataTable-XML mit Schema (wie importXml sie liest)
        /// </summary>
        private static string registerXml(string dir, string tabelle, int spalten, params string[] werte)
        {
            DataTable dt = new DataTable(tabelle);
            for (int i = 0; i < spalten; i++)
            {
                dt.Columns.Add("C" + i.ToString(), typeof(string));
            }
            DataRow row = dt.NewRow();
            for (int i = 0; i < spalten; i++)
            {
                row[i] = i < werte.Length ? werte[i] : "";
            }
            dt.Rows.Add(row);
            string file = Path.Combine(dir, tabelle + ".xml");
            dt.WriteXml(file, XmlWriteMode.WriteSchema);
            return file;
        }
    }
}
