using System;
using System.Data;
using System.IO;
using System.Linq;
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
    }
}
