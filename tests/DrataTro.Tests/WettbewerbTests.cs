/*
 * Tests creating a competition from a .wtb definition file and opening existing competition
 * folders, with TestUmgebung supplying temporary folders, definition files and register data.
 * Competitions are compared through the single string that Definition builds, so a folder loaded
 * back must match both the source file and the object returned by wtbCreate. Further tests check
 * that folders whose definition has another ID, or that hold no competition data, fail to load.
 * Others check that a definition survives a write and read unchanged, and that syncing one author
 * copies its group, district and country.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DrataTro.data;
using EvvaTor;
using Xunit;

namespace DrataTro.Tests
{
    /// <summary>
    /// Wettbewerbe: aus einer .wtb-Definition anlegen, einen bestehenden öffnen
    /// </summary>
    public class WettbewerbTests
    {
        /// <summary>
        /// Flattens a competition into one pipe-joined string so two instances compare in a single
        /// Assert.Equal; dates keep only yyyy-MM-dd, so time parts are ignored, and themes,
        /// categories and groups are joined in list order, so a reordering makes the strings
        /// differ.
        /// </summary>
        private static string Definition(Wettbewerb w)
        {
            return string.Join("|", w.ID, w.Titel, w.KurzTitel, w.EDatum.ToString("yyyy-MM-dd"), w.JDatum1.ToString("yyyy-MM-dd"),
                w.JDatum2.ToString("yyyy-MM-dd"), w.ADatum.ToString("yyyy-MM-dd"), w.hasJugend, w.JAge, w.JurorZ, w.AnzahlMode,
                string.Join(",", w.Themen.Select(t => t.ThemaID + ":" + t.Thema + ":" + t.Anzahl)),
                string.Join(",", w.Kategorien.Select(k => k.ID + ":" + k.Kategorie + ":" + k.FileNeeded)),
                string.Join(",", w.WtbGruppen.Select(g => g.ID + ":" + g.Name)));
        }

        [Fact]
        public void wtbCreate_im_Tempmodus_und_wieder_laden()
        {
            string wtbfile = TestUmgebung.SchreibeWtb(Path.Combine(TestUmgebung.NeuerOrdner(), "lfw24.wtb"), "WTB-2024-01",
                "Gruppe", jugend: true, anzahl2: 2);
            string ordner = Path.Combine(TestUmgebung.NeuerOrdner(), "LFW24");

            // The third argument is true, the mode the test name calls Tempmodus.
            Wettbewerb neu = new WTBLoader().wtbCreate(wtbfile, ordner, true);
            Assert.True(File.Exists(Path.Combine(ordner, "Bilder.db")));
            Assert.True(File.Exists(Path.Combine(ordner, "Autoren.db")));
            Assert.True(Directory.Exists(Path.Combine(ordner, "Bilder")));

            Wettbewerb geladen = new WTBLoader().loadWtbFromPath(ordner);
            Assert.Equal(Wettbewerb.WtbStatus.Installed, geladen.getStatus());
            Assert.Equal(ordner, geladen.Pfad);
            // Xml holds only the file name; the definition now lies in the competition folder
            // under its source name, which the next test relies on when it deletes it there.
            Assert.Equal("lfw24.wtb", geladen.Xml);
            Assert.Equal(Definition(new WTBXml().readDefinition(wtbfile)), Definition(geladen));
            // Comparing against both the source file and the created object shows that create and
            // load agree with the definition.
            Assert.Equal(Definition(neu), Definition(geladen));

            // ein zweites Schreiben der Wettbewerbsdaten ersetzt Themen und Kategorien
            neu.writeDBInfo();
            // Bilder.db is opened directly; two rows each after the second writeDBInfo show that
            // themes and categories were replaced, not appended.
            EvvaTor.BSWSQLite db = new EvvaTor.BSWSQLite(Path.Combine(ordner, "Bilder.db"));
            Assert.Equal(2, db.executeQuery("select * from THEMEN").Rows.Count);
            Assert.Equal(2, db.executeQuery("select * from KATEGORIEN").Rows.Count);
            db.close();
        }

        [Fact]
        public void Ordner_eines_anderen_Wettbewerbs_ist_WrongID()
        {
            string ordner = Path.Combine(TestUmgebung.NeuerOrdner(), "LFW24");
            string quelle = TestUmgebung.SchreibeWtb(Path.Combine(TestUmgebung.NeuerOrdner(), "lfw24.wtb"), "WTB-2024-01");
            // The new competition's database is closed before files in its folder are changed.
            new WTBLoader().wtbCreate(quelle, ordner, true).closeBilderDB();

            // die Definition im Ordner gehört nun zu einem anderen Wettbewerb
            File.Delete(Path.Combine(ordner, "lfw24.wtb"));
            string fremd = TestUmgebung.SchreibeWtb(Path.Combine(ordner, "fremd.wtb"), "WTB-2024-02");

            // The definition with ID WTB-2024-02 reads with status WrongID, and loading the folder
            // built for WTB-2024-01 then throws.
            Assert.Equal(Wettbewerb.WtbStatus.WrongID, new WTBXml().readDefinition(fremd).getStatus());
            Assert.Throws<WTBLoadException>(() => new WTBLoader().loadWtbFromPath(ordner));
        }

        [Fact]
        public void Ordner_ohne_Wettbewerbsdaten_wird_nicht_geladen()
        {
            string leer = TestUmgebung.NeuerOrdner();
            Assert.Throws<WTBLoadException>(() => new WTBLoader().loadWtbFromPath(leer));

            // A folder holding only a definition, without the databases that wtbCreate writes, is
            // still rejected.
            string nurDefinition = TestUmgebung.NeuerOrdner();
            TestUmgebung.SchreibeWtb(Path.Combine(nurDefinition, "lfw24.wtb"), "WTB-2024-01");
            Assert.Throws<WTBLoadException>(() => new WTBLoader().loadWtbFromPath(nurDefinition));
        }

        [Fact]
        public void writeDefinition_und_readDefinition_behalten_jeden_Wert()
        {
            Wettbewerb w = new Wettbewerb();
            w.ID = "WTB-2025-07";
            // Ampersand and angle brackets check that characters special in XML survive the round
            // trip.
            w.Titel = "Jugend & Natur <2025>";
            w.KurzTitel = "JN25";
            w.EDatum = new DateTime(2025, 2, 28);
            w.JDatum1 = new DateTime(2025, 3, 8);
            w.JDatum2 = new DateTime(2025, 3, 9);
            w.ADatum = new DateTime(2025, 5, 17);
            w.hasJugend = true;
            w.JAge = 21;
            w.JurorZ = 4;
            // Mode "Gruppe" must read back as Zaehlmodus.ByGruppe, as asserted below.
            w.setZmode("Gruppe");
            w.Themen.Add(new WTBThema { ThemaID = "1", Thema = "Natur", Anzahl = 3 });
            w.Themen.Add(new WTBThema { ThemaID = "2", Thema = "Stadt", Anzahl = 1 });
            w.Kategorien.Add(new WTBKategorie { ID = "1", Kategorie = "Farbe", FileNeeded = false });
            w.Kategorien.Add(new WTBKategorie { ID = "3", Kategorie = "Digital", FileNeeded = true });
            w.WtbGruppen.Add(new WTBGruppe { ID = "11", Name = "Natur - Farbe" });
            w.WtbGruppen.Add(new WTBGruppe { ID = "23", Name = "Stadt - Digital" });

            string ordner = TestUmgebung.NeuerOrdner();
            string datei = Path.Combine(ordner, "jn25.wtb");
            new WTBXml().writeDefinition(datei, w);
            Wettbewerb gelesen = new WTBXml().readDefinition(datei);

            Assert.Equal(Definition(w), Definition(gelesen));
            Assert.Equal(Wettbewerb.Zaehlmodus.ByGruppe, gelesen.AnzahlMode);
            Assert.Equal("jn25.wtb", gelesen.Xml);
            // Pfad is the folder that holds the definition file.
            Assert.Equal(ordner, gelesen.Pfad);
        }

        [Fact]
        public void syncTALDENOData_kopiert_Autor_mit_Gruppe_Bezirk_und_Land()
        {
            // The standard register is expected to link author 1000 to group 100, district 10 and
            // country DE.
            TALDENOData global = TestUmgebung.Register.Standard().Importieren();
            Wettbewerb wtb = TestUmgebung.NeuerWettbewerb();

            // Only one author ID is synced, so the local data must hold exactly that author and
            // the group, district and country it points to, as the exact key lists below assert.
            wtb.syncTALDENOData(new List<long> { 1000 }, global);

            TALDENOData lokal = wtb.LocalTALDENO;
            Assert.Equal(new long[] { 1000 }, lokal.Autoren.Keys);
            Assert.Equal(new long[] { 100 }, lokal.Gruppen.Keys);
            Assert.Equal(new long[] { 10 }, lokal.Bezirke.Keys);
            Assert.Equal(new[] { "DE" }, lokal.Laender.Keys);
            Assert.Equal(new long[] { 1000 }, lokal.getAutorenByLandID("DE").Select(a => a.ID));

            TALDENOAutor g = global.getAutorByID(1000), l = lokal.getAutorByID(1000);
            Assert.Equal(g.TALDENONummer, l.TALDENONummer);
            // Fields are compared as arrays so one assertion covers name, country code, birthday
            // and change date.
            Assert.Equal(new[] { g.Vorname, g.Name1, g.Landcode, g.GeburtstagAsDBString, g.ChangeDateAsString },
                         new[] { l.Vorname, l.Name1, l.Landcode, l.GeburtstagAsDBString, l.ChangeDateAsString });
            Assert.Equal(global.getGruppeByID(100).Name, lokal.getGruppeByID(100).Name);
            Assert.Equal(global.getBezirkByID(10).Name, lokal.getBezirkByID(10).Name);
            Assert.Equal(global.getLandByID("DE").Landname, lokal.getLandByID("DE").Landname);
        }
    }
}
