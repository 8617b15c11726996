/*
 * Runs a demo of EvvaTor against a new register file. It creates the register, writes four tables
 * as XML files next to it, imports them, and prints the hierarchy. It then renames one group,
 * deletes one district with its groups and authors, prints the hierarchy again and removes the XML
 * files. Each step works on the data left by the step before, so the order of calls in Main
 * matters.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using EvvaTor;

namespace EvvaTorBeispiel
{
    /// <summary>
    /// Beispiel zu EvvaTor: Register anlegen, vier Tabellen importieren, Hierarchie auflisten,
    /// eine Gruppe ändern, einen Bezirk samt Gruppen und Autoren löschen.
    /// Aufruf: EvvaTorBeispiel.exe [Datenbankdatei]
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// These address columns follow the leading columns of every table, in the same order as in
        /// the CREATE statements of TALDENOAutorCreateDatabase.
        /// </summary>
        private static readonly string[] Adresse = { "ANREDE", "TITEL", "VNAME", "NAME1", "NAME2", "STRASSE", "LAND", "PLZ", "ORT", "ORT2", "TEL1", "FAX", "MOBIL", "EMAIL" };

        private static int Main(string[] args)
        {
            // With no argument the file goes to the temp folder. GetFullPath turns a relative
            // argument into an absolute path.
            string db = Path.GetFullPath(args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "EvvaTorBeispiel.db"));
            // Any earlier file is deleted so that each run starts from an empty register.
            if (File.Exists(db)) File.Delete(db);

            // neues, leeres Register anlegen
            TALDENOData taldeno = new TALDENOData(db, true);
            Console.WriteLine("Register angelegt: " + db);

            // die vier Tabellen als DataTable-XML mit Schema schreiben, Spalten in Tabellenreihenfolge
            string[] dateien =
            {
                Tabelle(db, "LAENDER", Spalten("LND_", "ID", "NAME"), new[] { "DE", "Deutschland" }, new[] { "AT", "Österreich" }),
                Tabelle(db, "BEZIRKE", Spalten("BEZ_", "ID", "LND_ID", "NR", "NAME"),
                    new[] { "10", "DE", "5", "Rheinland" }, new[] { "11", "DE", "6", "Bayern" }, new[] { "20", "AT", "1", "Wien" }),
                Tabelle(db, "GRUPPEN", Spalten("GRP_", "ID", "BEZ_ID", "NR", "NAME"),
                    new[] { "100", "10", "7", "Fotoclub Köln" }, new[] { "110", "11", "1", "Lichtbild München" },
                    new[] { "111", "11", "2", "Foto Augsburg" }, new[] { "200", "20", "3", "Wien Mitte" }),
                Tabelle(db, "AUTOREN", Spalten("AUT_", "ID", "GRP_ID", "NR").Concat(new[] { "AUT_CHANGE_DATE", "AUT_GEBURTSDATUM", "AUT_DEL_DATE" }).ToArray(),
                    Autor("1000", "100", "12", "Anna", "Müller", "20000315"), Autor("1001", "100", "13", "Bernd", "Schmidt", ""),
                    Autor("1002", "110", "5", "Clara", "Weber", ""), Autor("1003", "111", "1", "Dieter", "Huber", "19650704"),
                    Autor("1004", "111", "2", "Emil", "Bauer", ""), Autor("1005", "200", "2", "Eva", "Gruber", "")),
            };

            // importieren (Tabellennummer 1 bis 4) und neu einlesen
            BSWdb bswdb = new BSWdb(db);
            // The position in the array gives the table number: LAENDER 1, BEZIRKE 2, GRUPPEN 3,
            // AUTOREN 4.
            for (int i = 0; i < dateien.Length; i++) bswdb.importXml(dateien[i], i + 1);
            // taldeno was created before the import, so it is read again here to pick up the
            // imported rows.
            taldeno.readTALDENOData();
            // In the imported data, group 100 belongs to district 10, which is number 5 of DE, and
            // the group itself has number 7. This is the group that the next lookup,
            // getGruppeByNr("DE", 5, 7), finds.
            Auflisten(taldeno, "Nach dem Import");

            // eine Gruppe ändern: TALDENOGruppe liest ihre DataRow, also die Zeile ändern und speichern
            TALDENOGruppe gruppe = taldeno.getGruppeByNr("DE", 5, 7);
            // The name is changed on the wrapped DataRow, because TALDENOGruppe reads its values
            // from that row. updateGruppe then stores the changed row.
            gruppe.Row["GRP_NAME"] = "Fotoclub Köln 1950 e.V.";
            taldeno.updateGruppe(gruppe);
            // "DE 0507" means district number 05 and group number 07, in the same format that
            // TALDENONummerLesbar uses.
            Console.WriteLine("Gruppe DE 0507 umbenannt.");

            // einen Bezirk samt Gruppen und Autoren löschen
            TALDENOBezirk bezirk = taldeno.getBezirkByNr("DE", 6);
            // District 6 of DE is ID 11 in the imported data. Groups 110 and 111 and authors 1002
            // to 1004 hang below it.
            Console.WriteLine("Lösche Bezirk DE " + bezirk.NummerAsString + " " + bezirk.Name + " mit "
                + bezirk.GruppenIDs.Count + " Gruppen und " + taldeno.getAutorenByBezirkID(bezirk.ID).Count + " Autoren.");
            taldeno.deleteBezirk(bezirk);
            Auflisten(taldeno, "Nach Änderung und Löschen");

            // The register is closed first, and then only the XML files are removed, so the
            // database file stays for inspection.
            taldeno.CloseDB();
            foreach (string f in dateien) File.Delete(f);
            return 0;
        }

        /// <summary>
        /// listet Land > Bezirk > Gruppe > Autor
        /// </summary>
        private static void Auflisten(TALDENOData taldeno, string titel)
        {
            Console.WriteLine();
            // The heading gives the sizes of the four collections. The loops below then walk down
            // level by level and filter each level by the ID of its parent.
            Console.WriteLine(titel + ": " + taldeno.Laender.Count + " Länder, " + taldeno.Bezirke.Count + " Bezirke, "
                + taldeno.Gruppen.Count + " Gruppen, " + taldeno.Autoren.Count + " Autoren");
            foreach (TALDENOLand land in taldeno.getTaldenoLaender())
            {
                Console.WriteLine(land.ID + " " + land.Landname);
                foreach (TALDENOBezirk bez in taldeno.getBezirkeByLandID(land.ID))
                {
                    Console.WriteLine("  Bezirk " + bez.NummerAsString + " " + bez.Name);
                    foreach (TALDENOGruppe grp in taldeno.getGruppenByBezirkID(bez.ID))
                    {
                        Console.WriteLine("    Gruppe " + grp.NummerAsString + " " + grp.Name);
                        foreach (TALDENOAutor aut in taldeno.getAutorenByGruppenID(grp.ID))
                        {
                            // Example: author 1000 has country DE, district number 5, group number
                            // 7 and author number 12, which prints as "DE 0507 012". An author
                            // without a birth date (MinValue) gets no date suffix.
                            Console.WriteLine("      " + aut.TALDENONummerLesbar + "  " + aut.Vorname + " " + aut.Name1
                                + (aut.Geburtsdatum == DateTime.MinValue ? "" : ", geb. " + aut.Geburtsdatum.ToString("dd.MM.yyyy")));
                        }
                    }
                }
            }
            Console.WriteLine();
        }

        /// <summary>
        /// Spaltennamen: Präfix + Anfangsspalten + Adressspalten
        /// </summary>
        private static string[] Spalten(string praefix, params string[] anfang)
        {
            // Example: Spalten("LND_", "ID", "NAME") yields LND_ID, LND_NAME, LND_ANREDE and so on
            // up to LND_EMAIL, which makes 16 names.
            return anfang.Concat(Adresse).Select(s => praefix + s).ToArray();
        }

        /// <summary>
        /// Autorenzeile: ID, Gruppe, Nr, Vorname, Name, Landcode D, Änderungsdatum, Geburtsdatum (yyyyMMdd)
        /// </summary>
        private static string[] Autor(string id, string grp, string nr, string vorname, string name, string geburt)
        {
            // The twenty values follow the AUTOREN column order: ID, group, number, Anrede, Titel,
            // first name, name, Name2, street, then the country code in position 9. Empty address
            // fields follow, then a fixed change date, the birth date and an empty deletion date.
            return new[] { id, grp, nr, "", "", vorname, name, "", "", "D", "", "", "", "", "", "", "", "20240101", geburt, "" };
        }

        /// <summary>
        /// schreibt eine Tabelle als DataTable-XML mit Schema neben die Datenbank; fehlende Werte bleiben leer
        /// </summary>
        private static string Tabelle(string db, string name, string[] spalten, params string[][] zeilen)
        {
            DataTable dt = new DataTable(name);
            foreach (string s in spalten) dt.Columns.Add(s, typeof(string));
            // Short rows are padded with empty strings up to the column count. A LAENDER row with
            // 2 values gets 14 more to fill its 16 columns. A row longer than the column list
            // would make the Repeat count negative, and Repeat then throws.
            foreach (string[] z in zeilen) dt.Rows.Add(z.Concat(Enumerable.Repeat("", spalten.Length - z.Length)).ToArray<object>());
            string datei = db + "." + name + ".xml";
            // WriteSchema stores the column definitions in the file together with the rows.
            dt.WriteXml(datei, XmlWriteMode.WriteSchema);
            return datei;
        }
    }
}
