/*
 * Creates a new competition database file and lays out its empty schema. The file is created or
 * truncated, then opened through the BSWSQLite wrapper. Each table and unique index is created in
 * turn before the connection is closed. Any failure surfaces as a single exception prefixed with
 * the class name.
 */
using System;
using System.Text;
using System.IO;


namespace DrataTro
{
    /// <summary>
    /// Legt WTB Datenbank an mit folgenden Tabellen
    ///   WETTBEWERB        -> Wettbewerbsdaten
    ///   THEMEN            -> Tabelle der Themen des Settings
    ///   KATEGORIEN        -> Tabelle der Kategorien des Settings
    ///   WTBGRUPPEN        -> Tabelle der Bildgruppen für diesen Wettbewerb
    ///   BILDER            -> Tabelle der Bilder für diesen Wettbewerb
    ///   JURYGROUPS        -> Tabelle der Juryzuordnung
    ///   JURYLOOPS         -> Tabelle der Wertungsdurchgänge
    ///   WERTE             -> Tabelle der Wertungen für diesen Wettbewerb
    /// </summary>
    public class WTBCreateDatabase
    {
        EvvaTor.BSWSQLite sqlite;
        /// <summary>
        /// Anlegen des Datensatzes
        /// </summary>
        /// <param name="dbpfad">Pfad der Datei </param>
        /// <param name="dbname">Dateiname des Datensatzes</param>
        public WTBCreateDatabase(string dbpfad,string dbname)
        {
            try
            {
                String cmdstring;
                String filestring = dbpfad + "\\" + dbname;
                // File.Create truncates an existing file to zero length, so calling this with the
                // path of an existing database wipes it. Close releases the handle before the
                // SQLite connection opens the same file.
                File.Create(filestring).Close();
                String connString = "Data Source=" + filestring + ";New=FALSE;UTF8Encoding=True;Version=3";
                sqlite = new EvvaTor.BSWSQLite(filestring, connString);
                cmdstring = "CREATE TABLE WETTBEWERB (WTB_ID varchar (32),WTB_TITEL varchar(64),WTB_KTITEL varchar(32),WTB_EDATUM varchar (10),WTB_JDATUM1 varchar(10),WTB_JDATUM2 varchar(10),WTB_ADATUM varchar(10))";
                sqlite.executeCommand(cmdstring);

                cmdstring = "CREATE TABLE THEMEN (THEMA_ID varchar (1),THEMA_NAME varchar(64),THEMA_ANZAHL integer)";
                sqlite.executeCommand(cmdstring);
                // THEMA_ID is unique, so each one-character theme key can exist only once.
                cmdstring = "CREATE UNIQUE INDEX THEMA_ID on THEMEN(THEMA_ID) ";
                sqlite.executeCommand(cmdstring);

                cmdstring = "CREATE TABLE KATEGORIEN (KAT_ID varchar(1),KAT_NAME varchar(64),KAT_FILE varchar(1))";
                sqlite.executeCommand(cmdstring);
                cmdstring = "CREATE UNIQUE INDEX KAT_ID on KATEGORIEN(KAT_ID)";
                sqlite.executeCommand(cmdstring);

                // SQLite does not enforce varchar lengths; the sizes here limit nothing at insert
                // time.
                cmdstring = "CREATE TABLE WTBGRUPPEN(WTBGRP_ID varchar(3) PRIMARY KEY,WTBGRP_NAME varchar(80),WTBGRP_THEMA_ID varchar(1),WTBGRP_KAT_ENUM varchar(32))";
                sqlite.executeCommand(cmdstring);

                // Declaring BILD_ID as integer PRIMARY KEY makes it SQLite's rowid, so a row
                // inserted without it gets the next number. The column names match what WTBBild
                // reads from a row. A full row has 13 items, more than 11, so that constructor
                // reads JURY_ID and PRAEMIE_ID instead of falling back to -1.
                cmdstring = "CREATE TABLE BILDER (BILD_ID integer PRIMARY KEY,BILD_LFNR integer,BILD_STARTNR integer,BILD_NUMMER string varchar (32),AUT_ID integer NOT NULL,"
                                                + "BILD_THEMA_ID varchar(1),BILD_KAT_ID varchar(1),BILD_GRUPPE_ID varchar(3),BILD_TITEL varchar(64),BILD_DATEI varchar(128),"
                                                      + "BILD_JUGEND varchar (1),JURY_ID integer,PRAEMIE_ID integer"
                                                + ") ";
                sqlite.executeCommand(cmdstring);
                // Picture numbers must be unique across the whole competition, so inserting a
                // duplicate number fails.
                cmdstring = "CREATE UNIQUE INDEX BILDER_INDEX on BILDER (BILD_NUMMER)";
                sqlite.executeCommand(cmdstring);
                // Each author may use a running picture number only once. For example, a second
                // row with AUT_ID 7 and BILD_LFNR 2 is rejected.
                cmdstring = "CREATE UNIQUE INDEX BILDER_LFNR on BILDER (AUT_ID, BILD_LFNR)";
                sqlite.executeCommand(cmdstring);

                cmdstring = "CREATE TABLE JURYGROUPS(JURY_ID integer PRIMARY KEY,JURY_GROUPID varchar(3),JURY_AUTGRP integer)";
                sqlite.executeCommand(cmdstring);

                cmdstring = "CREATE TABLE JURYLOOPS (LOOP_ID integer PRIMARY KEY,LOOP_NR integer, JURY_ID integer, LOOP_MIN_SUMME, LOOP_MIN_WERTUNG integer)";
                sqlite.executeCommand(cmdstring);
                // Judging rounds are numbered per jury, so LOOP_NR repeats only across different
                // juries.
                cmdstring = "CREATE UNIQUE INDEX IF NOT EXISTS JURY_LOOP_NR on JURYLOOPS (JURY_ID, LOOP_NR)";
                sqlite.executeCommand(cmdstring);

                cmdstring = "CREATE TABLE IF NOT EXISTS WERTE(JURY_ID integer,LOOP_ID integer, BILD_ID integer,SUMME integer,WERTE varchar(256))";
                sqlite.executeCommand(cmdstring);
                // Allows at most one score row per jury, judging round and picture.
                cmdstring = "CREATE UNIQUE INDEX IF NOT EXISTS WERTE_ID on WERTE(JURY_ID, LOOP_ID, BILD_ID)";
                sqlite.executeCommand(cmdstring);

                sqlite.close();
            }
            catch (Exception e)
            {
                // Concatenating e adds its full ToString text, with type, message and stack trace,
                // not just Message.
                throw new Exception("WTBCreateDatabase: " + e);
            }
        }
    }
}
