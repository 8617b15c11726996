using System;
using System.Data;
using System.IO;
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
    }
}
