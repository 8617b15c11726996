/*
 * Tests the author register TALDENOData on data built by TestUmgebung.Register.Standard(): two
 * countries, three districts, four groups and five authors. These are written as four XML tables
 * and imported into a new Autoren.db in a fresh folder, so no test sees another test's deletions.
 * The tests check the hierarchy after import, the upward cascades of deleteBezirk and
 * deleteGruppe, and lookups by numbers and by identifier string. They also check the composed
 * author number, the youth rule and how malformed import values are stored.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using EvvaTor;
using Xunit;

namespace DrataTro.Tests
{
    /// <summary>
    /// Autorenregister (EvvaTor): Import, Hierarchie, Löschen mit Kaskade, Suche nach Nummern
    /// </summary>
    public class RegisterTests
    {
        [Fact]
        public void Import_der_vier_Tabellen_ergibt_die_Hierarchie()
        {
            TALDENOData taldeno = TestUmgebung.Register.Standard().Importieren();

            // AT comes before DE although Standard adds DE first, so the list is expected in a
            // fixed order rather than in insertion order.
            Assert.Equal(new[] { "AT", "DE" }, taldeno.getTaldenoLaender().Select(l => l.ID));
            Assert.Equal("Deutschland", taldeno.getLandByID("DE").Landname);
            Assert.Equal(new long[] { 10, 11 }, taldeno.getBezirkeByLandID("DE").Select(b => b.ID));
            Assert.Equal(new long[] { 100, 101 }, taldeno.getGruppenByBezirkID(10).Select(g => g.ID));
            // Gathered across districts: 1000 and 1001 sit in group 100 and 1002 in group 101,
            // both in district 10, and 1003 sits in group 110 of district 11.
            Assert.Equal(new long[] { 1000, 1001, 1002, 1003 }, taldeno.getAutorenByLandID("DE").Select(a => a.ID));
            Assert.Equal(new long[] { 1004 }, taldeno.getAutorenByBezirkID(20).Select(a => a.ID));

            TALDENOAutor anna = taldeno.getAutorByID(1000);
            Assert.Equal("Anna", anna.Vorname);
            Assert.Equal("Müller", anna.Name1);
            // Landcode is the address column AUT_LAND ("D"). It is separate from the country ID
            // "DE", which the author reaches through group and district.
            Assert.Equal("D", anna.Landcode);
            // Names are resolved upward: GRP_ID 100 gives "Fotoclub Köln", and that group's BEZ_ID
            // 10 gives "Rheinland".
            Assert.Equal("Fotoclub Köln", anna.Gruppenname);
            Assert.Equal("Rheinland", anna.Bezirkname);
            // Both dates keep the yyyyMMdd form of the import rows.
            Assert.Equal("20240101", anna.ChangeDateAsString);
            Assert.Equal("20000315", anna.GeburtstagAsDBString);
        }

        [Fact]
        public void Beschaedigte_Registerdatei_wird_als_Fehler_gemeldet()
        {
            string db = Path.Combine(TestUmgebung.NeuerOrdner(), "Autoren.db");
            // A file that exists but holds only text must be refused when it is opened.
            File.WriteAllText(db, "keine SQLite-Datenbank, sondern Text");
            using (new TestUmgebung.Meldungen())
            {
                // öffnen, wie das Hauptfenster eine vorhandene Registerdatei öffnet, und anlegen
                Assert.ThrowsAny<Exception>(() => new TALDENOData(db, false));
                // Passing true, as Importieren does, must throw as well when the file already
                // exists with foreign content.
                Assert.ThrowsAny<Exception>(() => new TALDENOData(db, true));
            }
        }

        [Fact]
        public void deleteBezirk_loescht_Gruppen_und_Autoren_und_das_leere_Land()
        {
            TALDENOData taldeno = TestUmgebung.Register.Standard().Importieren();

            // District 10 takes groups 100 and 101 and authors 1000 to 1002 with it. DE keeps
            // district 11, so both countries stay. Keys are compared as sequences, so the
            // remaining entries must also keep their order.
            taldeno.deleteBezirk(taldeno.getBezirkByID(10));
            Assert.Equal(new long[] { 11, 20 }, taldeno.Bezirke.Keys);
            Assert.Equal(new long[] { 110, 200 }, taldeno.Gruppen.Keys);
            Assert.Equal(new long[] { 1003, 1004 }, taldeno.Autoren.Keys);
            Assert.Equal(new[] { "AT", "DE" }, taldeno.Laender.Keys);

            // letzter Bezirk von AT: das Land geht mit
            taldeno.deleteBezirk(taldeno.getBezirkByID(20));
            // District 20 was the only district of AT, so AT, group 200 and author 1004 go as
            // well.
            Assert.Equal(new[] { "DE" }, taldeno.Laender.Keys);
            Assert.Equal(new long[] { 110 }, taldeno.Gruppen.Keys);
            Assert.Equal(new long[] { 1003 }, taldeno.Autoren.Keys);
        }

        [Fact]
        public void deleteGruppe_loescht_Autoren_und_den_leeren_Bezirk_samt_Land()
        {
            TALDENOData taldeno = TestUmgebung.Register.Standard().Importieren();

            // Only author 1002 was in group 101. District 10 stays because group 100 remains.
            taldeno.deleteGruppe(taldeno.getGruppeByID(101));
            Assert.Equal(new long[] { 100, 110, 200 }, taldeno.Gruppen.Keys);
            Assert.Equal(new long[] { 1000, 1001, 1003, 1004 }, taldeno.Autoren.Keys);
            Assert.Equal(new long[] { 10, 11, 20 }, taldeno.Bezirke.Keys);

            // einzige Gruppe des einzigen Bezirks von AT
            taldeno.deleteGruppe(taldeno.getGruppeByID(200));
            // Group 200 was the only group of district 20, which was the only district of AT, so
            // the cascade climbs two levels and also removes 1004.
            Assert.Equal(new long[] { 10, 11 }, taldeno.Bezirke.Keys);
            Assert.Equal(new[] { "DE" }, taldeno.Laender.Keys);
            Assert.DoesNotContain(1004L, taldeno.Autoren.Keys);
        }

        [Fact]
        public void Suche_nach_Nummern_und_Kennung()
        {
            TALDENOData taldeno = TestUmgebung.Register.Standard().Importieren();

            // The arguments are country, district number, group number and author number. DE with
            // 5 leads to district 10, 7 leads to group 100, and 12 leads to author 1000.
            Assert.Equal(1000, taldeno.getAutorByNr("DE", 5, 7, 12).ID);
            Assert.Null(taldeno.getAutorByNr("DE", 5, 7, 99));
            Assert.Equal(101, taldeno.getGruppeByNr("DE", 5, 8).ID);
            // Group number 8 exists only under district 5, so under district 6 the lookup finds
            // nothing.
            Assert.Null(taldeno.getGruppeByNr("DE", 6, 8));
            Assert.Equal(11, taldeno.getBezirkByNr("DE", 6).ID);
            // A missing district in a known country gives null. An unknown country such as CH
            // throws KeyNotFoundException instead.
            Assert.Null(taldeno.getBezirkByNr("AT", 5));
            Assert.Throws<KeyNotFoundException>(() => taldeno.getBezirkByNr("CH", 1));

            // The identifier is the country ID followed by a two-digit district number and a
            // two-digit group number: DE, 05, 08 selects group 101, and DE06 selects district 11.
            Assert.Equal(101, taldeno.getGruppeByTALDENOKennung("DE0508").ID);
            Assert.Equal(200, taldeno.getGruppeByTALDENOKennung("AT0103").ID);
            Assert.Equal(11, taldeno.getBezirkByTALDENOKennung("DE06").ID);
        }

        [Fact]
        public void TALDENONummer_und_lesbare_Form()
        {
            TALDENOData taldeno = TestUmgebung.Register.Standard().Importieren();

            TALDENOAutor anna = taldeno.getAutorByID(1000);
            // The number is the country, then the district (5) in two digits, the group (7) in two
            // digits and the author number (12) in three digits. The readable form splits it with
            // spaces into 11 characters.
            Assert.Equal("DE0507012", anna.TALDENONummer);
            Assert.Equal("DE 0507 012", anna.TALDENONummerLesbar);
            // WTBIO liest 12 Zeichen der Listenzeile und entfernt die Leerzeichen
            Assert.Equal(anna.TALDENONummer, (anna.TALDENONummerLesbar + " ").Substring(0, 12).Replace(" ", ""));
            // Author 1004 gives AT, district 1, group 3 and number 2.
            Assert.Equal("AT0103002", taldeno.getAutorByID(1004).TALDENONummer);
        }

        [Fact]
        public void isJugend_gilt_bis_zum_18_Geburtstag()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("AUT_GEBURTSDATUM", typeof(string));
            // Authors can be built directly from a DataRow. Here the table holds only
            // AUT_GEBURTSDATUM.
            TALDENOAutor jung = new TALDENOAutor(dt.Rows.Add("20000315"));
            TALDENOAutor ohne = new TALDENOAutor(dt.Rows.Add(""));

            // The limit is exclusive: youth ends on the 18th birthday itself.
            Assert.True(jung.isJugend(new DateTime(2018, 3, 14)));   // 17 Jahre
            Assert.False(jung.isJugend(new DateTime(2018, 3, 15)));  // 18. Geburtstag
            // An empty birth date gives DateTime.MinValue and is not counted as youth.
            Assert.False(ohne.isJugend(new DateTime(2018, 3, 14)));
            Assert.Equal(DateTime.MinValue, ohne.Geburtsdatum);
        }

        [Fact]
        public void Import_speichert_falsches_Datum_leer_und_falsche_Nummer_als_0()
        {
            // Author 1005 has the number "x1", the birth date "19851345" with month 13, and the
            // change date "2024-01-01" with dashes. None of these fit the expected forms.
            TALDENOData taldeno = TestUmgebung.Register.Standard()
                .Autor(1005, 100, "x1", "Falsch", "Fritz", "19851345", "2024-01-01", "D").Importieren();

            TALDENOAutor fritz = taldeno.getAutorByID(1005);
            // Instead of failing the import, the bad number is stored as 0 and both bad dates as
            // empty strings.
            Assert.Equal(0, fritz.Nummer);
            Assert.Equal("", fritz.GeburtstagAsDBString);
            Assert.Equal("", fritz.ChangeDateAsString);
            Assert.False(fritz.isJugend(new DateTime(2000, 1, 1)));
        }
    }
}
