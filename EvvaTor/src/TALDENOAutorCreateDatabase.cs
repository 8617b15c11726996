/*
 * Creates the SQLite file if it is missing and then runs five statements in order: the four tables
 * LAENDER, BEZIRKE, GRUPPEN and AUTOREN, and after them the view that joins them. Every statement
 * uses "if not exists", so calling createDatabase on an existing file leaves tables, view and data
 * as they are.
 */
using System;
using System.IO;
using System.Data.SQLite;

namespace EvvaTor
{
    #region "Autorendatenbank anlegen"
    /// <summary>
    /// legt die Autorendatenbank mit den Tabellen LAENDER, BEZIRKE, GRUPPEN, AUTOREN
    /// und der Sicht AUTOREN_VIEW an
    /// </summary>
    public class TALDENOAutorCreateDatabase
    {
        /// <summary>
        /// The view uses inner joins from author to group to district to country. An author whose
        /// group, district or country row is missing therefore does not appear in it. AUT_NAME is a
        /// second name for the AUT_NAME1 column.
        /// </summary>
        private static readonly string[] sqlCreate = new string[]
        {
            "create table if not exists LAENDER (LND_ID text primary key, LND_NAME text, LND_ANREDE text, LND_TITEL text, LND_VNAME text, LND_NAME1 text, LND_NAME2 text, LND_STRASSE text, LND_LAND text, LND_PLZ text, LND_ORT text, LND_ORT2 text, LND_TEL1 text, LND_FAX text, LND_MOBIL text, LND_EMAIL text)",
            "create table if not exists BEZIRKE (BEZ_ID integer primary key, BEZ_LND_ID text, BEZ_NR integer, BEZ_NAME text, BEZ_ANREDE text, BEZ_TITEL text, BEZ_VNAME text, BEZ_NAME1 text, BEZ_NAME2 text, BEZ_STRASSE text, BEZ_LAND text, BEZ_PLZ text, BEZ_ORT text, BEZ_ORT2 text, BEZ_TEL1 text, BEZ_FAX text, BEZ_MOBIL text, BEZ_EMAIL text)",
            "create table if not exists GRUPPEN (GRP_ID integer primary key, GRP_BEZ_ID integer, GRP_NR integer, GRP_NAME text, GRP_ANREDE text, GRP_TITEL text, GRP_VNAME text, GRP_NAME1 text, GRP_NAME2 text, GRP_STRASSE text, GRP_LAND text, GRP_PLZ text, GRP_ORT text, GRP_ORT2 text, GRP_TEL1 text, GRP_FAX text, GRP_MOBIL text, GRP_EMAIL text)",
            "create table if not exists AUTOREN (AUT_ID integer primary key, AUT_GRP_ID integer, AUT_NR integer, AUT_ANREDE text, AUT_TITEL text, AUT_VNAME text, AUT_NAME1 text, AUT_NAME2 text, AUT_STRASSE text, AUT_LAND text, AUT_PLZ text, AUT_ORT text, AUT_ORT2 text, AUT_TEL1 text, AUT_FAX text, AUT_MOBIL text, AUT_EMAIL text, AUT_CHANGE_DATE text, AUT_GEBURTSDATUM text, AUT_DEL_DATE text)",
            "create view if not exists AUTOREN_VIEW as select AUTOREN.*, GRP_NR, GRP_NAME, BEZ_ID, BEZ_NR, BEZ_NAME, LND_ID, AUT_NAME1 as AUT_NAME"
                + " from AUTOREN inner join GRUPPEN on AUT_GRP_ID = GRP_ID"
                + " inner join BEZIRKE on GRP_BEZ_ID = BEZ_ID"
                + " inner join LAENDER on BEZ_LND_ID = LND_ID"
        };

        public void createDatabase(string file)
        {
            try
            {
                if (!File.Exists(file))
                {
                    SQLiteConnection.CreateFile(file);
                }
                BSWSQLite sqlite = new BSWSQLite(file);
                foreach (string sql in sqlCreate)
                {
                    // The object returned by each command is closed right away, since these
                    // statements return no rows.
                    sqlite.executeCommand(sql).Close();
                }
                // Any exception inside the try block skips this close.
                sqlite.close();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
    #endregion
}
