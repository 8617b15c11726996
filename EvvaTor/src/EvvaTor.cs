/*
 * Stores a four-level hierarchy of Länder, Bezirke, Gruppen and Autoren in an SQLite file, and
 * reads it back. BSWdb builds every statement as text, escaping quoted values with sqlString, and
 * passes it to BSWSQLite, which owns one connection. Queries reopen that connection if it is
 * closed and close it again afterwards, while commands leave it open, so a BEGIN … COMMIT pair can
 * span several calls. The remove methods delete children before parents inside such a transaction,
 * taking child ID lists from TALDENOLand and TALDENOBezirk objects supplied through TALDENOData.
 * TALDENOLand and TALDENOGruppe are read-only views over a DataRow, and importXml loads positional
 * rows from an XML file with insert or replace.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.IO;
using System.Windows.Forms;

using System.Data.SQLite;

namespace EvvaTor
{
    #region "Autorendatenbankklasse"
    /// <summary>
    /// Klasse zur Datenspeicherung Autoren, Bezirk, Gruppe oder Land in der SQLite Datenbank
    /// </summary>
    public class BSWdb
    {
        /// <summary>
        /// Holds the statement being built; each method assigns it fresh before running it, so its
        /// value never carries over from one call to the next.
        /// </summary>
        private string sqlCmd;
        /// <summary>
        /// Every statement of this class runs through this one wrapper, and so through its single
        /// connection.
        /// </summary>
        private BSWSQLite sqlite;

        /// <summary>
        /// Opens the database at once, so a wrong path fails here with FileNotFoundException, and a
        /// failed open fails with SQLiteException, rather than on the first query.
        /// </summary>
        public BSWdb(string autorenDbfile)
        {
            try
            {
                sqlite = new BSWSQLite(autorenDbfile);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// maskiert einen Wert für die Verwendung in einem SQL-Zeichenkettenliteral
        /// </summary>
        /// <param name="value">Wert</param>
        /// <returns>maskierte Zeichenkette</returns>
        private static string sqlString(object value)
        {
            // Null becomes the empty string, so a null property and an empty one are stored the
            // same way.
            if (value == null)
            {
                return "";
            }
            // Doubling each single quote lets the value sit inside '…' in the statement: a value
            // it's is written as it''s and read back as it's.
            return value.ToString().Replace("'", "''");
        }
        /// <summary>
        /// gibt alle Länder der Autorendatenbank zurück.
        /// </summary>
        /// <returns>DataTable</returns>
        public System.Data.DataTable getLaender()
        {
            try
            {
                // Returns the whole LAENDER table ordered by its text key; executeQuery closes the
                // connection again before returning.
                sqlCmd = "select * from LAENDER order by LND_ID";
                return sqlite.executeQuery(sqlCmd);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// gibt eine Ländereinheit anhand der übergebenen LändeID zurück
        /// </summary>
        /// <param name="id">LAENDER.LND_ID</param>
        /// <returns>TALDENOLand eine Länderinstant</returns>
        public TALDENOLand getLandByID(string id)
        {
            try
            {
                // LND_ID is a text key, so the id is quoted and escaped, unlike the numeric
                // district and group IDs elsewhere.
                sqlCmd = "select * from LAENDER where LND_ID='" + sqlString(id) + "'";
                System.Data.DataTable dt = sqlite.executeQuery(sqlCmd);
                // Only the first matching row is wrapped; a null table or zero rows both fall
                // through to the not-found exception below.
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return new TALDENOLand(dt.Rows[0]);
                    }
                }
                throw new Exception("Kein Land mit ID " + id + " gefunden!");
            }
            catch (System.Exception ex)
            {
                // Rethrows whatever reached it, including the not-found exception raised just
                // above, so callers see that message unchanged.
                throw ex;
            }
        }
        /// <summary>
        /// gibt eine Ländereinheit anhand des übergebenen Ländernamen zurück
        /// </summary>
        /// <param name="name">LAENDER.LND_NAME</param>
        /// <returns>TALDENOLand eine Länderinstant</returns>
        public TALDENOLand getLandByName(string name)
        {
            try
            {
                // Matches LND_NAME against the escaped name as given and uses the first matching
                // row, as getLandByID does.
                sqlCmd = "select * from LAENDER where LND_NAME='" + sqlString(name) + "'";
                System.Data.DataTable dt = sqlite.executeQuery(sqlCmd);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return new TALDENOLand(dt.Rows[0]);
                    }
                }
                throw new Exception("Kein Land " + name + " gefunden!");
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// löscht das übergebene Land. Muss zur Datenbank gehören!
        /// </summary>
        /// <param name="land">TALDENOLand</param>
        /// <param name="taldeno">TALDENOData</param>
        public void removeLand(TALDENOLand land, TALDENOData taldeno)
        {
            try
            {
                // executeCommand keeps the connection open after each success, which keeps this
                // transaction alive across the loop below; the transaction name is only a label.
                sqlite.executeCommand("BEGIN TRANSACTION LANDDEL");
                // District IDs come from the in-memory land object, not from the database, so
                // BezirkeIDs must be filled before this call for authors and groups to be found.
                foreach (long bezID in land.BezirkeIDs)
                {
                    // Each district object is fetched from taldeno only to read its GruppenIDs
                    // list; authors are reached solely through those group IDs.
                    TALDENOBezirk bez = taldeno.getBezirkByID(bezID);
                    foreach (long gruppeID in bez.GruppenIDs)
                    {
                        // Authors go first, then their group rows, so no author is left pointing
                        // at a deleted group at any step.
                        sqlite.executeCommand("delete from AUTOREN where AUT_GRP_ID=" + gruppeID.ToString());
                    }
                    sqlite.executeCommand("delete from GRUPPEN where GRP_BEZ_ID=" + bezID.ToString());
                }
                // Districts are deleted by their land key, not by the listed IDs, so this also
                // removes districts of the land that were missing from BezirkeIDs.
                sqlite.executeCommand("delete from BEZIRKE where BEZ_LND_ID='" + sqlString(land.ID) + "'");
                // The land row goes last, after everything below it.
                sqlite.executeCommand("delete from LAENDER where LND_ID='" + sqlString(land.ID) + "'");
                // Makes every delete of this call permanent together; before this point a closed
                // connection discards them all.
                sqlite.executeCommand("COMMIT TRANSACTION LANDDEL");
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// speichert das übergebene Land in der Datenbank. Überschreibt nicht!
        /// </summary>
        /// <param name="land">TALDENOLand</param>
        public void saveLand(TALDENOLand land)
        {
            try
            {
                // Positional insert, so the values must follow the column order of LAENDER
                // exactly: ID, name, salutation, title, first name, two name lines, street,
                // country code, postcode, two place lines, phone, fax, mobile and email. Unlike
                // the import methods it is a plain insert and never replaces an existing row.
                sqlCmd = "insert into LAENDER values('" + sqlString(land.ID) + "',"
                    + "'" + sqlString(land.Landname) + "'" + ","
                    + "'" + sqlString(land.Anrede) + "'" + ","
                    + "'" + sqlString(land.Titel) + "'" + ","
                    + "'" + sqlString(land.Vorname) + "'" + ","
                    + "'" + sqlString(land.Name1) + "'" + ","
                    + "'" + sqlString(land.Name2) + "'" + ","
                    + "'" + sqlString(land.Strasse) + "'" + ","
                    + "'" + sqlString(land.Landcode) + "'" + ","
                    + "'" + sqlString(land.Plz) + "'" + ","
                    + "'" + sqlString(land.Ort) + "'" + ","
                    + "'" + sqlString(land.Ort2) + "'" + ","
                    + "'" + sqlString(land.Tel) + "'" + ","
                    + "'" + sqlString(land.Fax) + "'" + ","
                    + "'" + sqlString(land.Mobil) + "'" + ","
                    + "'" + sqlString(land.Email) + "'" + ")";
                // A statement error reaches the caller as SQLiteException after executeCommand has
                // closed the connection.
                sqlite.executeCommand(sqlCmd);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// speichert die änderungen des übergebenen Land in der Datenbank.
        /// </summary>
        /// <param name="land">TALDENOLand</param>
        public void updateLand(TALDENOLand land)
        {
            try
            {
                // Rewrites every column except LND_ID from the object, which is also the key that
                // picks the row, so the ID itself can't be changed here. If no row has that ID the
                // update changes nothing and raises no error.
                sqlCmd = "update LAENDER set"
                    + " LND_NAME='" + sqlString(land.Landname) + "'" + ","
                    + " LND_ANREDE='" + sqlString(land.Anrede) + "'" + ","
                    + " LND_TITEL='" + sqlString(land.Titel) + "'" + ","
                    + " LND_VNAME='" + sqlString(land.Vorname) + "'" + ","
                    + " LND_NAME1='" + sqlString(land.Name1) + "'" + ","
                    + " LND_NAME2='" + sqlString(land.Name2) + "'" + ","
                    + " LND_STRASSE='" + sqlString(land.Strasse) + "'" + ","
                    + " LND_LAND='" + sqlString(land.Landcode) + "'" + ","
                    + " LND_PLZ='" + sqlString(land.Plz) + "'" + ","
                    + " LND_ORT='" + sqlString(land.Ort) + "'" + ","
                    + " LND_ORT2='" + sqlString(land.Ort2) + "'" + ","
                    + " LND_TEL1='" + sqlString(land.Tel) + "'" + ","
                    + " LND_FAX='" + sqlString(land.Fax) + "'" + ","
                    + " LND_MOBIL='" + sqlString(land.Mobil) + "'" + ","
                    + " LND_EMAIL='" + sqlString(land.Email) + "'"
                    + " where LND_ID='" + sqlString(land.ID) + "'";
                sqlite.executeCommand(sqlCmd);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        //---------------------Bezirk
        /// <summary>
        /// löscht den übergebenen Bezirk. Muss zur Datenbank gehören!
        /// </summary>
        /// <param name="bezirk">TALDENOBezirk</param>
        /// <param name="taldeno">TALDENOData</param>
        public void removeBezirk(TALDENOBezirk bezirk, TALDENOData taldeno)
        {
            try
            {
                // Same cascade as removeLand, one level lower: authors of each listed group, then
                // the groups, then the district itself.
                sqlite.executeCommand("BEGIN TRANSACTION BEZDEL");
                // GruppenIDs is read from the object, so authors of groups missing from that list
                // are not deleted here.
                foreach (long gruppeID in bezirk.GruppenIDs)
                {
                    sqlite.executeCommand("delete from AUTOREN where AUT_GRP_ID=" + gruppeID.ToString());
                }
                // Groups are removed by their district key, so this removes every group of the
                // district, listed or not.
                sqlite.executeCommand("delete from GRUPPEN where GRP_BEZ_ID=" + bezirk.ID.ToString());
                sqlite.executeCommand("delete from BEZIRKE where BEZ_ID=" + bezirk.ID.ToString());
                // The parent land is looked up through taldeno to decide whether it becomes empty.
                TALDENOLand land = taldeno.getLandByID(bezirk.LandID);
                // A count of 1 means this district was the only one in the land object's list, so
                // the land row is removed as well. The count comes from that in-memory list, not
                // from the database, so the list must include this district for the check to mean
                // "last district".
                if (land.BezirkeIDs.Count == 1)
                {
                    sqlite.executeCommand("delete from LAENDER where LND_ID='" + sqlString(land.ID) + "'");
                }
                // All deletes of this call become permanent together here.
                sqlite.executeCommand("COMMIT TRANSACTION BEZDEL");
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// gibt alle Bezirke als Datatable zurück
        /// </summary>
        /// <returns>DataTable</returns>
        public System.Data.DataTable getBezirke()
        {
            try
            {
                // Returns every district ordered by numeric ID; the connection is closed
                // afterwards.
                sqlCmd = "select * from BEZIRKE order by BEZ_ID";
                return sqlite.executeQuery(sqlCmd);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// speichert den übergebenen Bezirk
        /// </summary>
        /// <param name="bezirk">TALDENOBezirk</param>
        public void saveBezirk(TALDENOBezirk bezirk)
        {
            try
            {
                // Positional insert: the numeric ID and Nummer are written unquoted, the land ID
                // as escaped text, then the contact columns in table order. A plain insert, so an
                // existing row is never replaced.
                sqlCmd = "insert into BEZIRKE values(" + bezirk.ID.ToString() + ","
                    + "'" + sqlString(bezirk.LandID) + "'" + ","
                    + bezirk.Nummer.ToString() + ","
                    + "'" + sqlString(bezirk.Name) + "'" + ","
                    + "'" + sqlString(bezirk.Anrede) + "'" + ","
                    + "'" + sqlString(bezirk.Titel) + "'" + ","
                    + "'" + sqlString(bezirk.Vorname) + "'" + ","
                    + "'" + sqlString(bezirk.Name1) + "'" + ","
                    + "'" + sqlString(bezirk.Name2) + "'" + ","
                    + "'" + sqlString(bezirk.Strasse) + "'" + ","
                    + "'" + sqlString(bezirk.Landcode) + "'" + ","
                    + "'" + sqlString(bezirk.Plz) + "'" + ","
                    + "'" + sqlString(bezirk.Ort) + "'" + ","
                    + "'" + sqlString(bezirk.Ort2) + "'" + ","
                    + "'" + sqlString(bezirk.Tel) + "'" + ","
                    + "'" + sqlString(bezirk.Fax) + "'" + ","
                    + "'" + sqlString(bezirk.Mobil) + "'" + ","
                    + "'" + sqlString(bezirk.Email) + "'" + ")";
                sqlite.executeCommand(sqlCmd);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// speichert die änderungen des übergebenen Bezirk
        /// </summary>
        /// <param name="bezirk">TALDENOBezirk</param>
        public void updateBezirk(TALDENOBezirk bezirk)
        {
            try
            {
                // Also rewrites BEZ_LND_ID, so an update can move the district to another land;
                // the row is chosen by BEZ_ID, which stays unchanged.
                sqlCmd = "update BEZIRKE set BEZ_LND_ID='" + sqlString(bezirk.LandID) + "',"
                    + " BEZ_NR=" + bezirk.Nummer.ToString()
                    + ", BEZ_NAME='" + sqlString(bezirk.Name) + "'"
                    + ", BEZ_ANREDE='" + sqlString(bezirk.Anrede) + "'"
                    + ", BEZ_TITEL='" + sqlString(bezirk.Titel) + "'"
                    + ", BEZ_VNAME='" + sqlString(bezirk.Vorname) + "'"
                    + ", BEZ_NAME1='" + sqlString(bezirk.Name1) + "'"
                    + ", BEZ_NAME2='" + sqlString(bezirk.Name2) + "'"
                    + ", BEZ_STRASSE='" + sqlString(bezirk.Strasse) + "'"
                    + ", BEZ_LAND='" + sqlString(bezirk.Landcode) + "'"
                    + ", BEZ_PLZ='" + sqlString(bezirk.Plz) + "'"
                    + ", BEZ_ORT='" + sqlString(bezirk.Ort) + "'"
                    + ", BEZ_ORT2='" + sqlString(bezirk.Ort2) + "'"
                    + ", BEZ_TEL1='" + sqlString(bezirk.Tel) + "'"
                    + ", BEZ_FAX='" + sqlString(bezirk.Fax) + "'"
                    + ", BEZ_MOBIL='" + sqlString(bezirk.Mobil) + "'"
                    + ", BEZ_EMAIL='" + sqlString(bezirk.Email) + "'"
                    + " where BEZ_ID='" + bezirk.ID.ToString() + "'";
                // Zero matching rows is not an error, so an update for an unknown ID passes
                // silently.
                sqlite.executeCommand(sqlCmd);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        //--------------------Gruppe
        /// <summary>
        /// gibt alle Gruppen des übergebenen Bezirkes zurück
        /// </summary>
        /// <param name="bezid">BEZIRK.BEZ_ID</param>
        /// <returns>DataTable</returns>
        public System.Data.DataTable getGruppenByBezID(long bezid)
        {
            try
            {
                // bezid is a long, so it needs no escaping; groups come back ordered by GRP_ID.
                sqlCmd = "select * from GRUPPEN where GRP_BEZ_ID='" + bezid.ToString() + "' order by GRP_ID";
                return sqlite.executeQuery(sqlCmd);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// gibt alls Gruppen der Datenbank zurück
        /// </summary>
        /// <returns>DataTable</returns>
        public System.Data.DataTable getGruppen()
        {
            try
            {
                // Returns every group of the database ordered by ID.
                sqlCmd = "select * from GRUPPEN  order by GRP_ID";
                return sqlite.executeQuery(sqlCmd);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// löscht die übergebene Gruppe samt Autoren. Muss zur Datenbank gehören!
        /// </summary>
        /// <param name="gruppe">TALDENOGruppe</param>
        public void removeGruppe(TALDENOGruppe gruppe, TALDENOData taldeno)
        {
            try
            {
                // Deletes the group's authors and then the group, then walks upward: the district
                // goes too if this was its only group, and the land too if that district was its
                // only one.
                sqlite.executeCommand("BEGIN TRANSACTION GRPDEL");
                sqlite.executeCommand("delete from AUTOREN where AUT_GRP_ID=" + gruppe.ID.ToString());
                sqlite.executeCommand("delete from GRUPPEN where GRP_ID=" + gruppe.ID.ToString());
                // The district object is fetched from taldeno to read its group list before
                // deciding whether it is now empty.
                TALDENOBezirk bez = taldeno.getBezirkByID(gruppe.BezirkID);
                // Count 1 in the in-memory list means this group was the district's last; the list
                // must still include this group, or an emptied district is kept.
                if (bez.GruppenIDs.Count == 1)
                {
                    sqlite.executeCommand("delete from BEZIRKE where BEZ_ID=" + bez.ID.ToString());
                    TALDENOLand land = taldeno.getLandByID(bez.LandID);
                    // Same rule one level up: the land is removed only when the district just
                    // deleted was the last one in its BezirkeIDs list.
                    if (land.BezirkeIDs.Count == 1)
                    {
                        sqlite.executeCommand("delete from LAENDER where LND_ID='" + sqlString(land.ID) + "'");
                    }
                }
                // Reached only when every delete succeeded; the catch below handles every other
                // path.
                sqlite.executeCommand("COMMIT TRANSACTION GRPDEL");
            }
            catch (System.Exception ex)
            {
                // Any failure undoes every delete made since BEGIN before the exception is passed
                // on. After an SQLite error executeCommand has already closed the connection, which
                // ends the transaction, so ROLLBACK would only fail and hide that error.
                if (!(ex is SQLiteException))
                {
                    sqlite.executeCommand("ROLLBACK TRANSACTION GRPDEL");
                }
                throw ex;
            }
        }
        /// <summary>
        /// speichert den übergebenen Gruppe
        /// </summary>
        /// <param name="gruppe">TALDENOGruppe</param>
        public void saveGruppe(TALDENOGruppe gruppe)
        {
            try
            {
                // Positional insert with three unquoted numbers first (ID, district ID, number),
                // then the escaped text columns in table order.
                sqlCmd = "insert into GRUPPEN values(" + gruppe.ID.ToString() + ","
                    + gruppe.BezirkID.ToString() + ","
                    + gruppe.Nummer.ToString() + ","
                    + "'" + sqlString(gruppe.Name) + "'" + ","
                    + "'" + sqlString(gruppe.Anrede) + "'" + ","
                    + "'" + sqlString(gruppe.Titel) + "'" + ","
                    + "'" + sqlString(gruppe.Vorname) + "'" + ","
                    + "'" + sqlString(gruppe.Name1) + "'" + ","
                    + "'" + sqlString(gruppe.Name2) + "'" + ","
                    + "'" + sqlString(gruppe.Strasse) + "'" + ","
                    + "'" + sqlString(gruppe.Landcode) + "'" + ","
                    + "'" + sqlString(gruppe.Plz) + "'" + ","
                    + "'" + sqlString(gruppe.Ort) + "'" + ","
                    + "'" + sqlString(gruppe.Ort2) + "'" + ","
                    + "'" + sqlString(gruppe.Tel) + "'" + ","
                    + "'" + sqlString(gruppe.Fax) + "'" + ","
                    + "'" + sqlString(gruppe.Mobil) + "'" + ","
                    + "'" + sqlString(gruppe.Email) + "'" + ")";
                sqlite.executeCommand(sqlCmd);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// speichert die änderungen der übergebenen Gruppe
        /// </summary>
        /// <param name="gruppe">TALDENOGruppe</param>
        public void updateGruppe(TALDENOGruppe gruppe)
        {
            try
            {
                // Rewriting GRP_BEZ_ID lets an update move the group to another district; GRP_ID
                // picks the row and is never changed.
                sqlCmd = "update GRUPPEN set GRP_BEZ_ID='" + gruppe.BezirkID.ToString() + "'"
                    + ", GRP_NR=" + gruppe.Nummer.ToString()
                    + ", GRP_NAME='" + sqlString(gruppe.Name) + "'"
                    + ", GRP_ANREDE='" + sqlString(gruppe.Anrede) + "'"
                    + ", GRP_TITEL='" + sqlString(gruppe.Titel) + "'"
                    + ", GRP_VNAME='" + sqlString(gruppe.Vorname) + "'"
                    + ", GRP_NAME1='" + sqlString(gruppe.Name1) + "'"
                    + ", GRP_NAME2='" + sqlString(gruppe.Name2) + "'"
                    + ", GRP_STRASSE='" + sqlString(gruppe.Strasse) + "'"
                    + ", GRP_LAND='" + sqlString(gruppe.Landcode) + "'"
                    + ", GRP_PLZ='" + sqlString(gruppe.Plz) + "'"
                    + ", GRP_ORT='" + sqlString(gruppe.Ort) + "'"
                    + ", GRP_ORT2='" + sqlString(gruppe.Ort2) + "'"
                    + ", GRP_TEL1='" + sqlString(gruppe.Tel) + "'"
                    + ", GRP_FAX='" + sqlString(gruppe.Fax) + "'"
                    + ", GRP_MOBIL='" + sqlString(gruppe.Mobil) + "'"
                    + ", GRP_EMAIL='" + sqlString(gruppe.Email) + "'"
                    + " where GRP_ID='" + gruppe.ID.ToString() + "'";
                sqlite.executeCommand(sqlCmd);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        //-----Autoren
        /// <summary>
        /// gibt alle Autoren des übergebenen Bezirks als DataTable zurück
        /// </summary>
        /// <param name="id">BEZIRKE.BEZ_ID</param>
        /// <returns>DataTable</returns>
        public System.Data.DataTable getAutorenByBezirkID(long id)
        {
            try
            {
                // Reads AUTOREN_VIEW, which carries district and group columns next to each
                // author, so one query filters by district and orders by group number, then author
                // number.
                sqlCmd = "select * from AUTOREN_VIEW where BEZ_ID=" + id.ToString() + " order by GRP_NR, AUT_NR";
                return sqlite.executeQuery(sqlCmd);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// gibt alle Autoren der Datenbank als DataTable zurück
        /// </summary>
        /// <returns>DataTable</returns>
        public System.Data.DataTable getAutoren()
        {
            try
            {
                // No ORDER BY, so row order is left to SQLite.
                sqlCmd = "select * from AUTOREN_VIEW";
                return sqlite.executeQuery(sqlCmd);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// gibt alle Autoren des übergebenen Landes als DataTable zurück
        /// </summary>
        /// <param name="id">LAENDER.LND_ID</param>
        /// <returns>DataTable</returns>
        public System.Data.DataTable getAutorenByLandID(string id)
        {
            try
            {
                // The land key is text, so it is quoted and escaped; rows are ordered by district,
                // then group, then author number.
                sqlCmd = "select * from AUTOREN_VIEW where LND_ID='" + sqlString(id) + "' order by BEZ_NR, GRP_NR, AUT_NR";
                return sqlite.executeQuery(sqlCmd);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// gibt die Adressen des Gruppenleiters und seiner Helfer als DataTable zurück
        /// </summary>
        /// <param name="grpid">GRUPPEN.GRP_ID</param>
        /// <param name="sortitem">TALDENOData.SortColumn</param>
        /// <returns>DataTable</returns>
        public System.Data.DataTable getAutorenByGrpID(long grpid, TALDENOData.SortColumn sortitem)
        {
            try
            {
                string sort;
                // Only SortColumn.Name sorts by AUT_NAME; every other value of the enum falls back
                // to AUT_NR.
                if (sortitem == EvvaTor.TALDENOData.SortColumn.Name)
                {
                    sort = " order by AUT_NAME ";
                }
                else
                {
                    sort = " order by AUT_NR";
                }
                // grpid is a long, so it needs no escaping; the chosen ORDER BY clause is appended
                // at the end.
                sqlCmd = "select * from AUTOREN_VIEW where AUT_GRP_ID='" + grpid.ToString() + "' " + sort;
                return sqlite.executeQuery(sqlCmd);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// löscht den Autoren anhand der übergebenen ID.
        /// </summary>
        /// <param name="id">AUTOREN.AUT_ID</param>
        public void deleteAutorByID(long id)
        {
            try
            {
                // Deletes this one author row only; unlike removeGruppe it removes no parent
                // group, district or land, even if one becomes empty.
                sqlCmd = "delete from AUTOREN where AUT_ID=" + id.ToString();
                sqlite.executeCommand(sqlCmd);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// speichert den übergebenen Autoren in der Datenbank
        /// </summary>
        /// <param name="autor">TALDENOAutor</param>
        public void saveAutor(TALDENOAutor autor)
        {
            try
            {
                // Names its columns explicitly, so it doesn't depend on the table's column order.
                // AUT_NR is written quoted, both dates come from the author's string forms, and
                // AUT_DEL_DATE is set to an empty string.
                sqlCmd = "insert into AUTOREN "
                    + "(AUT_ID, AUT_GRP_ID, AUT_NR, AUT_ANREDE, AUT_TITEL, AUT_VNAME, AUT_NAME1, AUT_NAME2,"
                    + "AUT_STRASSE,AUT_LAND,AUT_PLZ,AUT_ORT,AUT_ORT2,AUT_TEL1,AUT_FAX,AUT_MOBIL,AUT_EMAIL,"
                    + "AUT_CHANGE_DATE,AUT_GEBURTSDATUM,AUT_DEL_DATE)"
                    + " values (" + autor.ID.ToString() + "," + autor.GruppenID.ToString() + ",'" + autor.Nummer.ToString() + "',"
                    + "'" + sqlString(autor.Anrede) + "','" + sqlString(autor.Titel) + "','" + sqlString(autor.Vorname) + "','" + sqlString(autor.Name1) + "','" + sqlString(autor.Name2) + "',"
                    + "'" + sqlString(autor.Strasse) + "','" + sqlString(autor.Landcode) + "','" + sqlString(autor.Plz) + "','" + sqlString(autor.Ort) + "','" + sqlString(autor.Ort2) + "',"
                    + "'" + sqlString(autor.Tel) + "','" + sqlString(autor.Fax) + "','" + sqlString(autor.Mobil) + "','" + sqlString(autor.Email) + "',"
                    + "'" + sqlString(autor.ChangeDateAsString) + "','" + sqlString(autor.GeburtstagAsDBString) + "','')";
                // A plain insert, so an author ID already present is never overwritten here.
                sqlite.executeCommand(sqlCmd);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// speichert änderungen am übergebenen Autoren in der Datenbank
        /// </summary>
        /// <param name="autor">TALDENOAutor</param>
        public void updateAutor(TALDENOAutor autor)
        {
            try
            {
                // Rewrites every column but AUT_ID. This can move the author to another group
                // through AUT_GRP_ID, and every update resets AUT_DEL_DATE to an empty string.
                sqlCmd = "update AUTOREN"
                    + " set AUT_GRP_ID=" + autor.GruppenID.ToString()
                    + ",AUT_NR='" + autor.Nummer.ToString()
                    + "',AUT_ANREDE='" + sqlString(autor.Anrede) + "'"
                    + ", AUT_TITEL='" + sqlString(autor.Titel) + "'"
                    + ", AUT_VNAME='" + sqlString(autor.Vorname) + "'"
                    + ", AUT_NAME1='" + sqlString(autor.Name1) + "'"
                    + ", AUT_NAME2='" + sqlString(autor.Name2) + "'"
                    + ", AUT_STRASSE='" + sqlString(autor.Strasse) + "'"
                    + ", AUT_LAND='" + sqlString(autor.Landcode) + "'"
                    + ", AUT_PLZ='" + sqlString(autor.Plz) + "'"
                    + ", AUT_ORT='" + sqlString(autor.Ort) + "'"
                    + ", AUT_ORT2='" + sqlString(autor.Ort2) + "'"
                    + ", AUT_TEL1='" + sqlString(autor.Tel) + "'"
                    + ", AUT_FAX='" + sqlString(autor.Fax) + "'"
                    + ", AUT_MOBIL='" + sqlString(autor.Mobil) + "'"
                    + ", AUT_EMAIL='" + sqlString(autor.Email) + "'"
                    + ", AUT_CHANGE_DATE='" + sqlString(autor.ChangeDateAsString) + "'"
                    + ", AUT_GEBURTSDATUM='" + sqlString(autor.GeburtstagAsDBString) + "'"
                    + ", AUT_DEL_DATE=''"
                    + " where AUT_ID=" + autor.ID.ToString();
                sqlite.executeCommand(sqlCmd);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        //importXML---------------------------
        /// <summary>
        /// importiert die übergebene XML-Datei.
        /// </summary>
        /// <param name="xmlfilename">Pfade und Name der xml-Datei</param>
        /// <param name="tablenr">Datentabelle (1=Länder, 2=Bezirke, 3=Gruppen, 4=Autoren)</param>
        public void importXml(string xmlfilename, int tablenr)
        {
            try
            {
                // The file is loaded into a fresh DataTable whose columns the import methods below
                // then address only by position, never by name.
                DataTable dt = new DataTable();
                dt.ReadXml(xmlfilename);
                // A tablenr outside 1 to 4 reads the file but writes nothing and raises no error.
                switch (tablenr)
                {
                    case 1:
                        importLaender(dt);
                        break;
                    case 2:
                        importBezirke(dt);
                        break;
                    case 3:
                        importGruppen(dt);
                        break;
                    case 4:
                        importAutoren(dt);
                        break;
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// importiert Ländernamen aus der Datatable.
        /// </summary>
        /// <param name="dt"></param>
        private void importLaender(System.Data.DataTable dt)
        {
            try
            {
                string sql;
                foreach (DataRow dr in dt.Rows)
                {
                    // insert or replace: a row that conflicts with an existing key replaces it, so
                    // the same file can be imported again. XML columns 0 to 15 map in order onto
                    // the LAENDER columns. A file with fewer columns makes ItemArray throw part
                    // way, and the rows already written stay.
                    sql = "insert or replace into LAENDER values "
                        + "('" + sqlString(dr.ItemArray[0].ToString()) + "',"//ID
                        + "'" + sqlString(dr.ItemArray[1].ToString()) + "',"//NAME
                        + "'" + sqlString(dr.ItemArray[2].ToString()) + "',"//ANREDE
                        + "'" + sqlString(dr.ItemArray[3].ToString()) + "',"//Titel
                        + "'" + sqlString(dr.ItemArray[4].ToString()) + "',"//Vorname
                        + "'" + sqlString(dr.ItemArray[5].ToString()) + "',"//Name1
                        + "'" + sqlString(dr.ItemArray[6].ToString()) + "',"//Name2
                        + "'" + sqlString(dr.ItemArray[7].ToString()) + "',"//Strasse
                        + "'" + sqlString(dr.ItemArray[8].ToString()) + "',"//LAND
                        + "'" + sqlString(dr.ItemArray[9].ToString()) + "',"//PLZ
                        + "'" + sqlString(dr.ItemArray[10].ToString()) + "',"//ORT
                        + "'" + sqlString(dr.ItemArray[11].ToString()) + "',"//ORT2
                        + "'" + sqlString(dr.ItemArray[12].ToString()) + "',"//TEL
                        + "'" + sqlString(dr.ItemArray[13].ToString()) + "',"//FAX
                        + "'" + sqlString(dr.ItemArray[14].ToString()) + "',"//MOBIL
                        + "'" + sqlString(dr.ItemArray[15].ToString()) + "'"//EMAIL
                        + ")";
                    // No transaction surrounds the loop, so each row is stored on its own.
                    sqlite.executeCommand(sql);
                    // The connection is closed after every row, so the next executeCommand reopens
                    // it.
                    sqlite.close();
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// importiert Bezirknamen aus der Datatable.
        /// </summary>
        /// <param name="dt"></param>
        private void importBezirke(System.Data.DataTable dt)
        {
            try
            {
                string sql;
                foreach (DataRow dr in dt.Rows)
                {
                    // TryParse leaves 0 when a cell is not a whole number; an empty ID cell is
                    // therefore stored as ID 0, and several such rows all share that one ID.
                    Int64 newID = 0;
                    Int64 newNr = 0;
                    Int64.TryParse(dr.ItemArray[0].ToString(), out newID);
                    Int64.TryParse(dr.ItemArray[2].ToString(), out newNr);

                    // Column 1 is the land key and stays escaped text; the parsed numbers are
                    // written inside quotes as well.
                    sql = "insert or replace into BEZIRKE values "
                        + "('" + newID.ToString() + "'," //ID
                        + "'" + sqlString(dr.ItemArray[1].ToString()) + "'," //LKIDN
                        + "'" + newNr.ToString() + "'," //NR
                        + "'" + sqlString(dr.ItemArray[3].ToString()) + "'," //NAME
                        + "'" + sqlString(dr.ItemArray[4].ToString()) + "'," //ANREDE
                        + "'" + sqlString(dr.ItemArray[5].ToString()) + "'," //Titel
                        + "'" + sqlString(dr.ItemArray[6].ToString()) + "'," //VORNAME
                        + "'" + sqlString(dr.ItemArray[7].ToString()) + "'," //NAME1
                        + "'" + sqlString(dr.ItemArray[8].ToString()) + "',"//Name2
                        + "'" + sqlString(dr.ItemArray[9].ToString()) + "',"//STRASSE
                        + "'" + sqlString(dr.ItemArray[10].ToString()) + "',"//Land
                        + "'" + sqlString(dr.ItemArray[11].ToString()) + "',"//PLZ
                        + "'" + sqlString(dr.ItemArray[12].ToString()) + "',"//ORT
                        + "'" + sqlString(dr.ItemArray[13].ToString()) + "',"//ORT2
                        + "'" + sqlString(dr.ItemArray[14].ToString()) + "',"//TEL
                        + "'" + sqlString(dr.ItemArray[15].ToString()) + "',"//FAX
                        + "'" + sqlString(dr.ItemArray[16].ToString()) + "',"//MOBIL
                        + "'" + sqlString(dr.ItemArray[17].ToString()) + "'" //EMAIL
                        + ")";
                    // Each row is stored and the connection closed before the next one, as in
                    // importLaender.
                    sqlite.executeCommand(sql);
                    sqlite.close();
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// importiert Gruppennamen aus der Datatable.
        /// </summary>
        /// <param name="dt"></param>
        private void importGruppen(System.Data.DataTable dt)
        {
            try
            {
                string sql;
                foreach (DataRow dr in dt.Rows)
                {
                    Int64 newID = 0;
                    Int64 newNr = 0;
                    Int64 newBezID = 0;
                    // Column 1 here is the parent district ID and column 2 the group number; each
                    // falls back to 0 when unparsable.
                    Int64.TryParse(dr.ItemArray[0].ToString(), out newID);
                    Int64.TryParse(dr.ItemArray[1].ToString(), out newBezID);
                    Int64.TryParse(dr.ItemArray[2].ToString(), out newNr);

                    // Eighteen values in GRUPPEN column order: three parsed numbers, then fifteen
                    // escaped text columns.
                    sql = "insert or replace into GRUPPEN values "
                    + "('" + newID.ToString() + "'," //ID
                    + "'" + newBezID.ToString() + "'," //BEZIRKID
                    + "'" + newNr.ToString() + "'," //NR
                    + "'" + sqlString(dr.ItemArray[3].ToString()) + "'," //NAME
                    + "'" + sqlString(dr.ItemArray[4].ToString()) + "'," //ANREDE
                    + "'" + sqlString(dr.ItemArray[5].ToString()) + "'," //Titel
                    + "'" + sqlString(dr.ItemArray[6].ToString()) + "'," //VORNAME
                    + "'" + sqlString(dr.ItemArray[7].ToString()) + "'," //NAME1
                    + "'" + sqlString(dr.ItemArray[8].ToString()) + "',"//NAME2
                    + "'" + sqlString(dr.ItemArray[9].ToString()) + "',"//STRASSE
                    + "'" + sqlString(dr.ItemArray[10].ToString()) + "',"//LAND
                    + "'" + sqlString(dr.ItemArray[11].ToString()) + "',"//PLZ
                    + "'" + sqlString(dr.ItemArray[12].ToString()) + "',"//ORT
                    + "'" + sqlString(dr.ItemArray[13].ToString()) + "',"//ORT2
                    + "'" + sqlString(dr.ItemArray[14].ToString()) + "',"//TEL
                    + "'" + sqlString(dr.ItemArray[15].ToString()) + "',"//FAX
                    + "'" + sqlString(dr.ItemArray[16].ToString()) + "',"//MOBIL
                    + "'" + sqlString(dr.ItemArray[17].ToString()) + "'" //EMAIL
                    + ")";
                    // Stored row by row with no transaction, so a failure keeps the earlier rows.
                    sqlite.executeCommand(sql);
                    sqlite.close();
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// importiert die Autoren aus der Datatable.
        /// </summary>
        /// <param name="dt"></param>
        private void importAutoren(System.Data.DataTable dt)
        {
            try
            {
                string sql;
                foreach (DataRow dr in dt.Rows)
                {
                    Int64 newID = 0;
                    Int64 newNr = 0;
                    Int64 newGRPID = 0;
                    // Column 1 is the parent group ID and column 2 the author number; each falls
                    // back to 0 when unparsable.
                    Int64.TryParse(dr.ItemArray[0].ToString(), out newID);
                    Int64.TryParse(dr.ItemArray[1].ToString(), out newGRPID);
                    Int64.TryParse(dr.ItemArray[2].ToString(), out newNr);

                    string geburtstag;
                    // Columns 18 and 17 hold the birth and change dates; checkdbdate turns any
                    // value that is not a plausible 8-digit date into an empty string.
                    geburtstag = checkdbdate(dr.ItemArray[18].ToString());

                    string changedate;
                    changedate = checkdbdate(dr.ItemArray[17].ToString());

                    // Positional insert of 20 values in AUTOREN column order. The last one, the
                    // delete marker, is '0' here, while saveAutor and updateAutor store an empty
                    // string in AUT_DEL_DATE.
                    sql = "insert or replace into AUTOREN values "
                        + "('" + newID.ToString() + "'," //ID
                        + "'" + newGRPID.ToString() + "'," //GRUPPENID
                        + "'" + newNr.ToString() + "'," //NR
                        + "'" + sqlString(dr.ItemArray[3].ToString()) + "'," //ANREDE
                        + "'" + sqlString(dr.ItemArray[4].ToString()) + "'," //Titel
                        + "'" + sqlString(dr.ItemArray[5].ToString()) + "'," //VORNAME
                        + "'" + sqlString(dr.ItemArray[6].ToString()) + "'," //NAME1
                        + "'" + sqlString(dr.ItemArray[7].ToString()) + "'," //NAME2
                        + "'" + sqlString(dr.ItemArray[8].ToString()) + "',"//Strasse
                        + "'" + sqlString(dr.ItemArray[9].ToString()) + "',"//Land
                        + "'" + sqlString(dr.ItemArray[10].ToString()) + "',"//PLZ
                        + "'" + sqlString(dr.ItemArray[11].ToString()) + "',"//ORT
                        + "'" + sqlString(dr.ItemArray[12].ToString()) + "',"//ORT2
                        + "'" + sqlString(dr.ItemArray[13].ToString()) + "'," //TEL
                        + "'" + sqlString(dr.ItemArray[14].ToString()) + "'," //FAX
                        + "'" + sqlString(dr.ItemArray[15].ToString()) + "',"//MOBIL
                        + "'" + sqlString(dr.ItemArray[16].ToString()) + "'," //EMAIL
                        + "'" + changedate + "'," //CHANGEDATE
                        + "'" + geburtstag + "'," //GEBURTSDATUM
                        + "'0'" //DEL
                        + ")";

                    // Stored row by row, then the connection is closed, as in the other imports.
                    sqlite.executeCommand(sql);
                    sqlite.close();
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Accepts only an 8-character year-month-day string whose date lies strictly after the
        /// first day of 1900 and strictly before now. It returns the input unchanged in that case
        /// and an empty string in every other case.
        /// </summary>
        private string checkdbdate(string xmldate)
        {
            // Checking the length first keeps the Substring calls below inside the string.
            if (xmldate.Length != 8)
            {
                return "";
            }
            try
            {
                // int.Parse throws on non-digits, and the DateTime constructor throws on an
                // impossible month or day, such as month digits 13; the catch turns both into an
                // empty string.
                int jj = int.Parse(xmldate.Substring(0, 4));
                int mm = int.Parse(xmldate.Substring(4, 2));
                int tt = int.Parse(xmldate.Substring(6, 2));

                DateTime datum = new DateTime(jj, mm, tt);
                DateTime min = new DateTime(1900, 01, 01);
                DateTime max = DateTime.Now;
                // Both bounds are exclusive, so the 1900 start date itself is rejected. Today's
                // date at midnight is normally accepted, because Now also carries the time of day.
                if (datum > min && datum < max)
                {
                    return xmldate;
                }
                return "";
            }
            catch (Exception)
            {
                return "";
            }
        }
        /// <summary>
        /// löscht den gesamten Inhalt der Datenbank
        /// </summary>
        public void clear()
        {
            try
            {
                // Tables are emptied children first: authors, groups, districts, then lands.
                sqlite.executeCommand("delete from AUTOREN");
                sqlite.executeCommand("delete from GRUPPEN");
                sqlite.executeCommand("delete from BEZIRKE");
                sqlite.executeCommand("delete from LAENDER");
                // No transaction is used, so a failure part way leaves the later tables filled; on
                // success the connection is closed.
                sqlite.close();
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Datenbank-Verbindung schließen
        /// </summary>
        internal void CloseDB()
        {
            try
            {
                // Any error while closing is swallowed, so this call never throws.
                sqlite.close();
            }
            catch
            {
            }
        }
    }
    #endregion
    #region "Gruppe"
    /// <summary>
    /// Read-only view of one GRUPPEN row: every property reads its column anew on each access, so a
    /// change to the row shows at once. AutorenIDs is a separate list that this class never fills
    /// itself.
    /// </summary>
    public class TALDENOGruppe
    {
        private System.Data.DataRow row;
        /// <summary>
        /// Starts empty; the caller fills or replaces it through AutorenIDs.
        /// </summary>
        private System.Collections.Generic.List<long> autorenIDs = new System.Collections.Generic.List<long>();
        public TALDENOGruppe(System.Data.DataRow row)
        {
            this.row = row;
        }
        public long ID
        {
            get
            {
                long ivalue = 0;
                // TryParse leaves 0 when the column can't be parsed; a DBNull value has an empty
                // ToString and so also gives 0.
                long.TryParse(this.row["GRP_ID"].ToString(), out ivalue);
                return ivalue;
            }
        }
        public long Nummer
        {
            get
            {
                long ivalue = 0;
                long.TryParse(this.row["GRP_NR"].ToString(), out ivalue);
                return ivalue;
            }
        }
        /// <summary>
        /// Nummer der Gruppe als 2-stellige Zeichenkette. Wenn die Gruppennummer länger als 2 Zeichen ist, wird die Nummer trotzdem ganz zurück gegeben.
        /// </summary>
        public string NummerAsString
        {
            get
            {
                // Pads to at least two digits: Nummer 7 gives "07".
                return this.Nummer.ToString().PadLeft(2, '0');
            }
        }

        public string Name
        {
            get
            {
                // Text properties return the column's ToString, so a DBNull column yields an empty
                // string, never null; the same holds for every text property below.
                return this.row["GRP_NAME"].ToString();
            }
        }

        public long BezirkID
        {
            get
            {
                long retvalue = 0;
                // Whichever way this test goes, a DBNull district column gives an empty string to
                // parse, so a group without a district reports 0.
                if (this.row["GRP_BEZ_ID"] != typeof(System.DBNull))
                {
                    long.TryParse(this.row["GRP_BEZ_ID"].ToString(), out retvalue);
                }
                return retvalue;
            }
        }
        public string Anrede
        {
            get
            {
                return this.row["GRP_ANREDE"].ToString();
            }
        }
        public string Titel
        {
            get
            {
                return this.row["GRP_TITEL"].ToString();
            }
        }
        public string Vorname
        {
            get
            {
                return this.row["GRP_VNAME"].ToString();
            }
        }

        public string Name1
        {
            get
            {
                return this.row["GRP_NAME1"].ToString();
            }
        }
        public string Name2
        {
            get
            {
                return this.row["GRP_NAME2"].ToString();
            }
        }
        public string Strasse
        {
            get
            {
                return this.row["GRP_STRASSE"].ToString();
            }
        }
        public string Landcode
        {
            get
            {
                return this.row["GRP_LAND"].ToString();
            }
        }
        public string Plz
        {
            get
            {
                return this.row["GRP_PLZ"].ToString();
            }
        }
        public string Ort
        {
            get
            {
                return this.row["GRP_ORT"].ToString();
            }
        }
        public string Ort2
        {
            get
            {
                return this.row["GRP_ORT2"].ToString();
            }
        }
        public string Tel
        {
            get
            {
                return this.row["GRP_TEL1"].ToString();
            }
        }
        public string Mobil
        {
            get
            {
                return this.row["GRP_MOBIL"].ToString();
            }
        }
        public string Fax
        {
            get
            {
                return this.row["GRP_FAX"].ToString();
            }
        }
        public string Email
        {
            get
            {
                return this.row["GRP_EMAIL"].ToString();
            }
        }
        //--Object


        public System.Data.DataRow Row
        {
            // The wrapped row itself: edits made to it change what every property returns, and so
            // what saveGruppe and updateGruppe write.
            get
            {
                return row;
            }
        }

        public System.Collections.Generic.List<long> AutorenIDs
        {
            get
            {
                return autorenIDs;
            }
            // Replaces the list reference; the caller's list is held as is, not copied.
            set
            {
                autorenIDs = value;
            }
        }
    }
    #endregion
    #region "Land"
    /// <summary>
    /// View over one LAENDER row in the same style as TALDENOGruppe; its ID is text, unlike the
    /// numeric district and group IDs.
    /// </summary>
    public class TALDENOLand
    {
        private System.Data.DataRow row;
        /// <summary>
        /// Its count decides in removeBezirk and removeGruppe whether the land itself is deleted,
        /// so callers must keep it in step with the districts.
        /// </summary>
        private System.Collections.Generic.List<long> bezirkIDs = new System.Collections.Generic.List<long>();
        public TALDENOLand(System.Data.DataRow row)
        {
            this.row = row;
        }
        public string ID
        {
            get
            {
                // Returned as text and quoted in every statement that uses it.
                return this.row["LND_ID"].ToString();
            }
        }
        public string Landname
        {
            get
            {
                return this.row["LND_NAME"].ToString();
            }
        }
        public string Anrede
        {
            get
            {
                return this.row["LND_ANREDE"].ToString();
            }
        }
        public string Titel
        {
            get
            {
                return this.row["LND_TITEL"].ToString();
            }
        }
        public string Vorname
        {
            get
            {
                return this.row["LND_VNAME"].ToString();
            }
        }
        public string Name1
        {
            get
            {
                return this.row["LND_NAME1"].ToString();
            }
        }
        public string Name2
        {
            get
            {
                return this.row["LND_NAME2"].ToString();
            }
        }
        public string Strasse
        {
            get
            {
                return this.row["LND_STRASSE"].ToString();
            }
        }
        public string Landcode
        {
            get
            {
                return this.row["LND_LAND"].ToString();
            }
        }
        public string Plz
        {
            get
            {
                return this.row["LND_PLZ"].ToString();
            }
        }
        public string Ort
        {
            get
            {
                return this.row["LND_ORT"].ToString();
            }
        }
        public string Ort2
        {
            get
            {
                return this.row["LND_ORT2"].ToString();
            }
        }
        public string Tel
        {
            get
            {
                return this.row["LND_TEL1"].ToString();
            }
        }
        public string Mobil
        {
            get
            {
                return this.row["LND_MOBIL"].ToString();
            }
        }
        public string Fax
        {
            get
            {
                return this.row["LND_FAX"].ToString();
            }
        }
        public string Email
        {
            get
            {
                return this.row["LND_EMAIL"].ToString();
            }
        }

        /// <summary>
        /// The wrapped row; every property reads from it, so edits to it are what saveLand and
        /// updateLand write.
        /// </summary>
        public System.Data.DataRow Row
        {
            get
            {
                if (this.row != null)
                {
                    return this.row;
                }
                return null;
            }
        }

        public System.Collections.Generic.List<long> BezirkeIDs
        {
            get
            {
                return bezirkIDs;
            }
            // Holds the list passed in rather than a copy.
            set
            {
                bezirkIDs = value;
            }
        }
    }
    #endregion
    #region "SQLite Klasse"
    /// <summary>
    /// Klasse für den Zugrif auf die Datenbank.
    /// </summary>
    public class BSWSQLite
    {
        #region Attributes

        /// <summary>
        /// One connection, opened in initDB and reused by every call; queries close it, and each
        /// call reopens it when it finds it closed.
        /// </summary>
        private SQLiteConnection dataConnection;
        private string databaseFilename;
        private string connectionString;
        private int connectionTimeoutCounter;

        #endregion Attributes

        #region Operations
        /// <summary>
        /// Konstruktor: öffnet die Datenbank
        /// </summary>
        /// <param name="dbfile">Datenbankdatei</param>
        public BSWSQLite(string dbfile)
        {
            try
            {
                databaseFilename = dbfile;
                // Fixed connection settings; initDB still checks the file exists before opening.
                connectionString = "Data Source=" + this.databaseFilename + ";New=FALSE;UTF8Encoding=True;Version=3";
                initDB();
            }
            catch (System.Exception ex)
            {               
                throw ex;
            }
        }
        /// <summary>
        /// Konstruktor: öffnet die Datenbank mit DB-Dateiname und eigenem Connectionstring.
        /// </summary>
        /// <param name="databaseFilename">Datenbankdatei</param>
        /// <param name="connectionString">Verbindungsangaben</param>
        public BSWSQLite(string databaseFilename, string connectionString)
        {
            // Same as the other constructor but with a caller-supplied connection string, and
            // without the try/rethrow wrapper.
            this.databaseFilename = databaseFilename;
            this.connectionString = connectionString;
            initDB();
        }
        /// <summary>
        /// Verbindung zur Datenbank aufbauen
        /// </summary>
        private void initDB()
        {
            // A missing file is rejected before opening, so a wrong path raises
            // FileNotFoundException rather than opening a new, empty database.
            System.IO.FileInfo dbFile = new System.IO.FileInfo(this.databaseFilename);
            if (!dbFile.Exists)
            {
                throw new FileNotFoundException("Datenbankdatei " + this.databaseFilename + " nicht gefunden!");
            }
            try
            {
                dataConnection = new SQLiteConnection(connectionString);
                dataConnection.Open();
            }
            catch (System.Data.SQLite.SQLiteException ex)
            {
                // Only SQLiteException is rewrapped: the new one carries a German prefix plus the
                // old message, but not the original exception object. Other exceptions, for
                // example from the connection string, pass through unchanged.
                throw new System.Data.SQLite.SQLiteException("Datenbank kann nicht geöffnet werden.\n"
                    + ex.Message);
            }
        }
        /// <summary>
        /// DataBase-Abfrage ausführen für SELECT-Abfragen
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public DataTable executeQuery(string sql)
        {
            // Opens if closed, fills a fresh DataSet, then closes again, so every query leaves the
            // connection closed whether it succeeds or fails.
            DataSet retVal = new DataSet();
            try
            {

                if (dataConnection.State == ConnectionState.Closed)
                {
                    dataConnection.Open();
                }
                using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(sql, dataConnection))
                {
                    // The adapter is disposed right after filling; the rows live on in retVal.
                    adapter.Fill(retVal);
                }
                close();
                // A single SELECT fills exactly one table, which is returned.
                return retVal.Tables[0];
            }
            catch (System.Exception ex)
            {
                // The connection is closed before the exception is passed on, so the next call
                // starts from a closed state.
                close();
                throw ex;
            }
        }
        /// <summary>
        /// SQL-Statement ausführen ohne Rückgabe (INSERT, UPDATE, DELETE)
        /// </summary>
        /// <param name="sql"></param>
        /// <returns>SQLiteDataReader</returns>
        public System.Data.SQLite.SQLiteDataReader executeCommand(string sql)
        {
            try
            {
                // The reader is closed and the command disposed here, so the reader is returned
                // closed.
                System.Data.SQLite.SQLiteDataReader SQLReader = null;
                // Unlike executeQuery this method does not close the connection after success;
                // that is what lets BEGIN, several deletes and COMMIT run on one open connection.
                if (this.dataConnection.State == ConnectionState.Closed)
                {
                    dataConnection.Open();
                }
                using (SQLiteCommand SQLCmd = new SQLiteCommand())
                {
                    SQLCmd.Connection = this.dataConnection;
                    SQLCmd.CommandText = sql;
                    // ExecuteReader also runs statements that return no rows, so it serves for
                    // INSERT, UPDATE, DELETE and the transaction commands alike.
                    SQLReader = SQLCmd.ExecuteReader();
                    SQLReader.Close();
                }
                this.connectionTimeoutCounter = 4;

                return SQLReader;
            }
            catch (SQLiteException ex)
            {
                // Only SQLiteException closes the connection here; any other exception leaves it
                // as it was.
                close();
                throw ex;
            }
        }
        /// <summary>
        /// Verbindung zur Datenbank schließen  
        /// </summary>
        public void close()
        {
            // The null check allows a call before any connection was created, and closing an
            // already closed SQLiteConnection does nothing, so callers may close more than once.
            if (dataConnection != null)
            {
                dataConnection.Close();
            }
        }

        #endregion Operations
    }
    #endregion
}
