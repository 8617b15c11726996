/*
 * Checks two forms against a competition created from a fixed call-for-entries XML and a
 * two-author register. WTBInfo counts pictures and authors and builds an info text.
 * PrintformBildzettel prints one slip per saved picture. The print test reaches the private
 * printDocument and zettel fields by reflection and counts the pages through its own PrintPage
 * handler.
 */
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using DrataTro.forms;
using EvvaTor;
using Xunit;

namespace DrataTro.Tests
{
    /// <summary>
    /// Wettbewerbsinfo und Bildzettel an einem im Temp-Modus angelegten Wettbewerb mit
    /// einem kleinen Autorenregister.
    /// </summary>
    public class FormenTests
    {
        /// <summary>
        /// Reads a private instance field by name from any object.
        /// </summary>
        private static object Feld(object o, string name)
        {
            return o.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// Describes counting mode Gruppe, two themes with their counts, two categories of which
        /// Digital requires a file, and three picture groups. The info test looks for these values
        /// in the text.
        /// </summary>
        private const string Ausschreibung =
            "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n" +
            "<Wettbewerb><ID>WTB-2025-07</ID><Titel>Landesfotoschau 2025</Titel><KurzTitel>LFS25</KurzTitel>" +
            "<EDatum>2025-03-15</EDatum><JDatum1>2025-04-05</JDatum1><JDatum2>2025-04-06</JDatum2><ADatum>2025-05-10</ADatum>" +
            "<Jugend>true</Jugend><JAge>18</JAge><Juroren>3</Juroren><Zaehlmodus>Gruppe</Zaehlmodus>" +
            "<Thema ID=\"1\" Anzahl=\"4\">Natur</Thema><Thema ID=\"2\" Anzahl=\"6\">Frei</Thema>" +
            "<Kategorie ID=\"1\" Datei=\"false\">Farbe</Kategorie><Kategorie ID=\"3\" Datei=\"true\">Digital</Kategorie>" +
            "<Gruppe ID=\"11\">Natur - Farbe</Gruppe><Gruppe ID=\"13\">Natur - Digital</Gruppe><Gruppe ID=\"21\">Frei - Farbe</Gruppe>" +
            "</Wettbewerb>";

        private Wettbewerb wtb;
        private TALDENOData taldeno;

        public FormenTests()
        {
            string wtbfile = Path.Combine(TestUmgebung.NeuerOrdner(), "LFS25.wtb");
            File.WriteAllText(wtbfile, Ausschreibung);
            // The competition is created from a file in a new folder, so every test starts without
            // pictures.
            wtb = TestUmgebung.WettbewerbAnlegen(wtbfile);

            // Register: DE, Bezirk 05, Gruppe 07, Autoren 012 und 013
            taldeno = new TestUmgebung.Register().Land("DE", "Deutschland").Bezirk(1, "DE", 5, "Bezirk Nord")
                .Gruppe(1, 1, 7, "Fotoclub Hafen")
                .Autor(1, 1, 12, "Berger", "Anna", "19700101").Autor(2, 1, 13, "Krause", "Ben", "19800101")
                .Importieren();
        }

        [Fact]
        public void WTBInfo_zeigt_Ausschreibung_und_Anzahl_der_Bilder_und_Autoren()
        {
            TestUmgebung.NeuesBild(wtb, taldeno, 1, 1, "11", "Morgennebel");
            TestUmgebung.NeuesBild(wtb, taldeno, 1, 2, "21", "Hafenkran");
            TestUmgebung.NeuesBild(wtb, taldeno, 2, 1, "11", "Reiher");

            WTBInfo info = new WTBInfo(wtb);

            // Three pictures come from two authors: author 1 has two and author 2 has one.
            Assert.Equal(3, info.AnzahlBilder);
            Assert.Equal(2, info.AnzahlAutoren);
            string text = info.Infotext;
            Assert.Contains("Landesfotoschau 2025", text);
            Assert.Contains("WTB-2025-07", text);
            // The ISO dates of the XML appear in day.month.year form.
            Assert.Contains("15.03.2025", text);
            Assert.Contains("10.05.2025", text);
            Assert.Contains("Altersgrenze 18", text);
            // Counting mode Gruppe is shown as a per-group count. The themes follow with their
            // counts, the categories with their file flag, and the groups with id and title.
            Assert.Contains("je Bildgruppe", text);
            Assert.Contains("Natur (4)", text);
            Assert.Contains("Frei (6)", text);
            Assert.Contains("Digital (mit Bilddatei)", text);
            Assert.Contains("13  Natur - Digital", text);
            Assert.Contains("Eingesandte Bilder:  3", text);
            Assert.Contains("Beteiligte Autoren:  2", text);
        }

        [Fact]
        public void Bildzettel_ein_Zettel_je_gespeichertem_Bild_acht_je_Seite()
        {
            List<WTBBild> bilder = new List<WTBBild>();
            for (int i = 1; i <= 9; i++)
            {
                // Nine saved pictures: odd running numbers go to group 11 and even ones to group
                // 21.
                bilder.Add(TestUmgebung.NeuesBild(wtb, taldeno, 1, i, i % 2 == 0 ? "21" : "11", "Bild " + i));
            }
            // eine neue, leere Zeile wie im Grid: bekommt keinen Zettel
            bilder.Add(new WTBBild(10, 10, 1, wtb, taldeno, false));
            TALDENOAutor autor = taldeno.getAutorByID(1);
            TALDENOGruppe gruppe = taldeno.getGruppeByID(autor.GruppenID);
            TALDENOBezirk bezirk = taldeno.getBezirkByID(gruppe.BezirkID);
            TALDENOLand land = taldeno.getLandByID(bezirk.LandID);

            using (PrintformBildzettel form = new PrintformBildzettel(bilder, wtb, land, bezirk, gruppe, autor))
            {
                PrintDocument doc = (PrintDocument)Feld(form, "printDocument");
                int seiten = 0;
                bool weitere = false;
                doc.PrintPage += delegate (object s, PrintPageEventArgs e) { seiten++; weitere = e.HasMorePages; };
                // PreviewPrintController renders the pages without a printer, and Print runs the
                // PrintPage handler once per page.
                doc.PrintController = new PreviewPrintController();
                doc.Print();

                Assert.Equal(9, ((List<WTBBild>)Feld(form, "zettel")).Count);
                // Nine slips at eight per page need two pages, the second holding one slip. The
                // last page reports no further page.
                Assert.Equal(2, seiten);
                Assert.False(weitere);
            }
            // die Liste des Aufrufers behält ihre Reihenfolge
            Assert.Equal(10, bilder[9].LfNr);
        }
    }
}
