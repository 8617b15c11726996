using System;
using System.Data;
using System.IO;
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
