/*
 * Keeps one competition's definition in memory and connects it to the competition's working
 * folder. The definition covers topics, categories, groups, prizes, dates and jury settings. The
 * folder holds the SQLite picture database Bilder.db, the image files under Bilder, the XML
 * definition file and the local author database Autoren.db. Pfad must be set before any database
 * call, because connectBilderDB builds the Bilder.db path from it when it first creates the
 * connection and reuses that object until reset. Several methods use the sqlite field directly
 * without connecting, so a connecting method such as WtbID, getStatus or getAlleBilder has to run
 * first. Author data is matched against a global store through a TALDENODataSync helper that is
 * created on first use. All SQL is built by string concatenation, with text values escaped through
 * sqlText.
 */
namespace DrataTro
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Xml;

    /// <summary>
    /// Class for handling basic Wettbewerb informationen
    /// </summary>
    public class Wettbewerb
    {
        /// <summary>
        /// Themen des Wettbewerbs
        /// </summary>
        private List<WTBThema> themen;

        /// <summary>
        /// Kategorien des Wettbewerbs
        /// </summary>
        private List<WTBKategorie> kategorien;

        /// <summary>
        /// Gruppen des Wettbewerbs
        /// </summary>
        private List<WTBGruppe> wtbGruppen;

        /// <summary>
        /// Prämien des Wettbewerbs
        /// </summary>
        private List<DrataTro.data.WTBPraemie> wtbPraemien;

        /// <summary>
        /// Public sorted map from string keys to lists of strings. The constructor creates it once;
        /// in this class it is only handed out by getKatsProThema, and reset does not clear it.
        /// </summary>
        public System.Collections.Generic.SortedList<string, System.Collections.Generic.List<string>> katsProThema;

        /// <summary>
        /// Pfad zu den Wettbewerbsdaten (XML)
        /// </summary>
        private string wtbXml;

        /// <summary>
        /// Erstelldatum
        /// </summary>
        public DateTime createdate;

        /// <summary>
        /// Datum der letzten Modifikation
        /// </summary>
        public DateTime changedate;

        /// <summary>
        /// Verwendet für Session
        /// </summary>
        internal int docstate;

        /// <summary>
        /// Enum für Zählmodus
        /// </summary>
        public enum Zaehlmodus { ByThema, ByGruppe }

        /// <summary>
        /// Enumfür die Datenbank-Verfügbarkeit
        /// </summary>
        public enum WtbStatus { Installed, NotInstalled, WrongID, NoBildDB, NoAutorDB }

        /// <summary>
        /// Verwendet für Session
        /// </summary>
        public enum docstateEnum { wtb_template, wtb_saved, wtb_closed };

        /// <summary>
        /// Titel des Wettbewerbs
        /// </summary>
        private string titel = "";

        /// <summary>
        /// ID des Wettbewerbs (Vergabe durch MV)
        /// </summary>
        private string id = "";

        /// <summary>
        /// Kurztitel des Wettbewerbs
        /// </summary>
        private string kurztitel = "";

        /// <summary>
        /// Pfad des Wettbewerbs Archivs
        /// </summary>
        private string pfad = "";

        /// <summary>
        /// Ende des Einsendezeitraums
        /// </summary>
        private DateTime edatum;

        /// <summary>
        /// Begin Jurierung 1
        /// </summary>
        private DateTime jdatum1;

        /// <summary>
        /// Begin Jurierung 2
        /// </summary>
        private DateTime jdatum2;

        /// <summary>
        /// Datum der  Siegerehrung
        /// </summary>
        private DateTime adatum;

        /// <summary>
        /// Flag für Zählmodus
        /// </summary>
        private Zaehlmodus zmode;

        /// <summary>
        /// Flag für das Vorhandensein von Daten
        /// </summary>
        private bool hasdata;

        /// <summary>
        /// Flag für das Vorhandensein eines Jugend-Wettbewerbs
        /// </summary>
        private bool hasjugend;

        /// <summary>
        /// Anzahl der Juroren
        /// </summary>
        private int jurorenz = 3;

        /// <summary>
        /// OBergrenze Alter für Jugend-Wettbewerb
        /// </summary>
        private int jage;

        /// <summary>
        /// SQlite Datenbankobjekt für Bildinformationen
        /// </summary>
        private EvvaTor.BSWSQLite sqlite;

        /// <summary>
        /// TALDENO-Autoren-Daten des Wettbewerbs
        /// </summary>
        private EvvaTor.TALDENOData localbsw;

        /// <summary>
        /// Helper Class to synchronise local and global TALDENO data
        /// </summary>
        private data.TALDENODataSync taldenoSync = null;

        /// <summary>
        /// CTOR init
        /// </summary>
        public Wettbewerb()
        {
            // The lists must be created before reset runs, because reset calls Clear on them.
            // Without them the constructor would throw a NullReferenceException.
            try
            {
                this.themen = new List<WTBThema>();
                this.kategorien = new List<WTBKategorie>();
                this.wtbGruppen = new List<WTBGruppe>();
                this.wtbPraemien = new List<DrataTro.data.WTBPraemie>();
                this.katsProThema = new SortedList<string, List<string>>();
                this.hasdata = false;
                this.hasjugend = false;
                this.jage = 0;
                // At this point sqlite and localbsw are still null, so reset only clears the lists
                // and sets the strings and the hasdata flag to their start values.
                this.reset();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        #region Properties
        /// <summary>
        /// Liste der Themen des Wettbewerbs
        /// </summary>
        public List<WTBThema> Themen { get { return this.themen; } set { this.themen = value; } }

        /// <summary>
        /// Liste der Kategorien des Wettbewerbs
        /// </summary>
        public List<WTBKategorie> Kategorien { get { return this.kategorien; } set { this.kategorien = value; } }

        /// <summary>
        /// Liste der Gruppen des Wettbewerbs
        /// </summary>
        public List<WTBGruppe> WtbGruppen { get { return this.wtbGruppen; } set { this.wtbGruppen = value; } }

        /// <summary>
        /// Liste der Prämien des Wettbewerbs
        /// </summary>
        public List<DrataTro.data.WTBPraemie> WtbPraemien { get { return this.wtbPraemien; } set { this.wtbPraemien = value; } }

        /// <summary>
        /// Wettbewerbstitel holen und setzen
        /// </summary>
        public string Titel { get { return this.titel; } set { this.titel = value; } }

        /// <summary>
        /// Kurztitel holen und setzen
        /// </summary>
        public string KurzTitel
        {
            get
            {
                // An empty short title falls back to the full title and is stored. For example,
                // with titel "Natur" the first read sets kurztitel to "Natur", and a later Titel =
                // "Wald" leaves KurzTitel at "Natur" until it is set again.
                if (this.kurztitel.Length == 0)
                {
                    this.kurztitel = this.titel;
                }

                return this.kurztitel;
            }

            set { this.kurztitel = value; }
        }

        /// <summary>
        /// Arbeitspfad holen und setzen
        /// </summary>
        public string Pfad { get { return this.pfad; } set { this.pfad = value; } }

        /// <summary>
        /// Bildpfad (ReadOnly)
        /// </summary>
        public string Bildpfad { get { return this.pfad + "\\Bilder"; } }

        /// <summary>
        /// XML-Dateiname für Wettbewerbsdaten holen und setzen
        /// </summary>
        public string Xml { get { return this.wtbXml; } set { this.wtbXml = value; } }

        /// <summary>
        /// ID des Wettbewerbs holen und setzen
        /// </summary>
        public string ID { get { return this.id; } set { this.id = value; } }

        /// <summary>
        /// Gruppen-/Themenmodus für Zählung der BIlder
        /// </summary>
        public Wettbewerb.Zaehlmodus AnzahlMode { get { return this.zmode; } }

        /// <summary>
        /// Classifies the competition folder. No Bilder.db gives NotInstalled. A WTB_ID in the
        /// database that differs from ID gives WrongID. A matching ID gives Installed and also sets
        /// hasdata to true. The other enum values are never returned here.
        /// </summary>
        public WtbStatus getStatus()
        {
            try
            {
                // Only the file's existence is checked; opening and querying it happens inside the
                // WtbID getter.
                if (File.Exists(this.Pfad + "\\" + "Bilder.db"))
                {
                    string wtbid = this.WtbID;
                    // Plain string equality, case-sensitive. An empty WETTBEWERB table makes WtbID
                    // return "", so it matches only while ID is still "".
                    if (this.ID == wtbid)
                    {
                        this.hasdata = true;
                        return Wettbewerb.WtbStatus.Installed;
                    }
                    else
                    {
                        return Wettbewerb.WtbStatus.WrongID;
                    }
                }
                else return Wettbewerb.WtbStatus.NotInstalled;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Einsendeschluss holen und setzen
        /// </summary>
        public DateTime EDatum { get { return this.edatum; } set { this.edatum = value; } }

        /// <summary>
        /// Datum der Jurierung 1 holen und setzen
        /// </summary>
        public DateTime JDatum1 { get { return this.jdatum1; } set { this.jdatum1 = value; } }

        /// <summary>
        /// Datum der Jurierung 2 holen und setzen
        /// </summary>
        public DateTime JDatum2 { get { return this.jdatum2; } set { this.jdatum2 = value; } }

        /// <summary>
        /// Datum der Siegerehrung holen und setzen
        /// </summary>
        public DateTime ADatum { get { return this.adatum; } set { this.adatum = value; } }

        /// <summary>
        /// Flag für Jugend-Wettbewerb holen und setzen
        /// </summary>
        public bool hasJugend { get { return this.hasjugend; } set { this.hasjugend = value; } }

        /// <summary>
        /// Anzahl der Jurymitglieder holen und setzen
        /// </summary>
        public int JurorZ { get { return this.jurorenz; } set { this.jurorenz = value; } }

        /// <summary>
        /// Obergrenze fürs Alter des jüngsten Autors holen und setzen
        /// </summary>
        public int JAge
        {
            get { return this.jage; }
            set
            {
                // Only ages 1 to 29 are kept; anything else is stored as 0. For example, 18 stays
                // 18, while 30 or -5 become 0.
                if (value > 0 && value < 30) this.jage = value;
                else this.jage = 0;
            }
        }

        /// <summary>
        /// Flag für abgeschlossenen Eingabe holen und setzen
        /// </summary>
        public bool hasData { get { return this.hasdata; } set { this.hasdata = value; } }

        /// <summary>
        /// Zugriff auf die SQLite-Datenbankverbindung für Bilder
        /// </summary>
        public EvvaTor.BSWSQLite Sqlite { get { return this.sqlite; } }

        /// <summary>
        /// Lokale TALDENO-Daten des Wettbewerbs
        /// </summary>
        public EvvaTor.TALDENOData LocalTALDENO { get { return this.localbsw; } }

        /// <summary>
        /// ID des Wettbewerbs aus der Bilderdatenbank
        /// </summary>
        public string WtbID
        {
            get
            {
                // Reads the competition ID that writeDBInfo stored in the WETTBEWERB table. It
                // opens the picture database on demand, which is why getStatus can call it on a
                // fresh instance.
                string cmd = "select distinct WTB_ID from WETTBEWERB";
                string wid = "";
                this.connectBilderDB();
                DataTable dt = this.sqlite.executeQuery(cmd);
                // An empty table leaves wid as "". With several distinct IDs, only the first row
                // returned is used.
                if (dt.Rows != null && dt.Rows.Count > 0)
                {
                    wid = dt.Rows[0][0].ToString();
                }

                return wid;
            }
        }

        /// <summary>
        /// Flag für Gruppenzählung holen
        /// </summary>
        /// <param name="modestring">Flag für Gruppen- oder Themenzählung setzen</param>
        public void setZmode(string modestring)
        {
            // Exact, case-sensitive match: only "Gruppe" selects group counting. Any other text,
            // including null, selects counting by topic.
            if (modestring == "Gruppe")
            {
                this.zmode = Zaehlmodus.ByGruppe;
            }
            else
            {
                this.zmode = Zaehlmodus.ByThema;
            }
        }

        /// <summary>
        /// Holt die Wettbewerbsgruppe lt ID aus der Gruppenliste
        /// </summary>
        /// <param name="id">gesuchte ID</param>
        /// <returns>Wettberwerbsgruppe mit der gewünschten ID</returns>
        public WTBGruppe getGruppeByID(string id)
        {
            // List.Find returns the first group with an equal ID, or null when none matches.
            // Callers must handle null. The other lookup methods below behave the same way.
            return this.wtbGruppen.Find(delegate(WTBGruppe grp)
            {
                return grp.ID == id;
            });
        }

        /// <summary>
        /// Holt das Wettbewerbsthema lt ID aus der Themenliste
        /// </summary>
        /// <param name="id">Gesuchte ID</param>
        /// <returns>Wettbewerbsthema mit der gewünschten ID</returns>
        public WTBThema getThemaByID(string id)
        {
            return this.themen.Find(delegate(WTBThema th)
            {
                return th.ThemaID == id;
            });
        }

        /// <summary>
        /// Holt das Wettbewerbsthema lt Namen aus der Themenliste
        /// </summary>
        /// <param name="name">Gesuchter Name</param>
        /// <returns>Wettbewerbsthema mit dem gewünschtem Namen</returns>
        public WTBThema getThemaByName(string name)
        {
            // Matches the display name exactly, so differences in case or spacing return null.
            return this.themen.Find(delegate(WTBThema th)
            {
                return th.Thema == name;
            });
        }

        /// <summary>
        /// Holt die Wettbewerbskategorie lt ID aus der Kategorienliste
        /// </summary>
        /// <param name="id">Gesuchte ID</param>
        /// <returns>Wettbewerbskategorie mit der gewünschten ID</returns>
        public WTBKategorie getKatByID(string id)
        {
            return this.kategorien.Find(delegate(WTBKategorie k)
            {
                return k.ID == id;
            });
        }

        public WTBKategorie getKatByName(string name)
        {
            // Looks a category up by its name instead of its ID, returning the first match or
            // null.
            return this.kategorien.Find(delegate(WTBKategorie k)
            {
                return k.Kategorie == name;
            });
        }

        /// <summary>
        /// Returns the shared katsProThema instance itself, so changes the caller makes to it
        /// change this object's state.
        /// </summary>
        public SortedList<string, List<string>> getKatsProThema(string themaid)
        {
            return this.katsProThema;
        }

        /// <summary>
        /// Rücksetzen der Klasseninstanz, Neuinitialisierung
        /// </summary>
        public void reset()
        {
            // Clears topics, categories and groups. Prizes, katsProThema, dates, jury count, youth
            // settings and the count mode are kept as they are.
            this.themen.Clear();
            this.kategorien.Clear();
            this.wtbGruppen.Clear();
            this.titel = "";
            this.kurztitel = "";
            this.id = "";
            this.pfad = "";
            this.wtbXml = "";
            this.hasdata = false;
            // The connection is closed and the field set to null, so the next connectBilderDB
            // opens Bilder.db again under the then-current Pfad.
            if (this.sqlite != null)
            {
                this.sqlite.close();
                this.sqlite = null;
            }
            // The local author data is only cleared; the object stays assigned, and so does any
            // existing taldenoSync that holds a reference to it.
            if (this.localbsw != null) this.localbsw.clear();
        }

        #region SQlite dependent
        /// <summary>
        /// Maskiert Hochkommas in Textwerten für SQL-Befehle
        /// </summary>
        /// <param name="value">Textwert</param>
        /// <returns>Maskierter Textwert</returns>
        private static string sqlText(string value)
        {
            // Doubles each single quote so the value stays inside a SQL string literal. For
            // example, O'Neil becomes O''Neil, and null becomes an empty string.
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Beginn einer sqlite-Transaktion
        /// </summary>
        private void connectBilderDB()
        {
            try
            {
                // The database object is created only once. After that, changes to Pfad have no
                // effect until reset sets the field back to null.
                if (this.sqlite == null)
                {
                    string dbfile = this.pfad + "\\Bilder.db";
                    this.sqlite = new EvvaTor.BSWSQLite(dbfile);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Verbindung zur Bilderdatenbank schließen
        /// </summary>
        public void closeBilderDB()
        {
            // Closes the connection but leaves the field assigned, so a later connectBilderDB does
            // not create a new BSWSQLite object.
            if (this.sqlite != null)
            {
                this.sqlite.close();
            }
        }

        /// <summary>
        /// Löschen aller Einträge der WtbBilder
        /// </summary>
        public void deleteAlleBilder()
        {
            try
            {

                // Uses sqlite without calling connectBilderDB, so the connection must already be
                // open, otherwise a NullReferenceException is thrown. The steps run without a
                // transaction: if a later step fails, the earlier deletions stay done.
                string sqlcmd = "delete from BILDER";
                this.sqlite.executeCommand(sqlcmd);
                // Deletes only the files directly in the Bilder folder, not subfolders. A missing
                // folder throws DirectoryNotFoundException after the BILDER rows are already gone.
                DirectoryInfo dirinfo = new DirectoryInfo(this.Bildpfad);
                foreach (FileInfo fileinfo in dirinfo.GetFiles())
                {
                    fileinfo.Delete();
                }

                // Jury groups and loops are cleared too, because they are built from the pictures
                // that were just removed.
                sqlcmd = "delete from JURYGROUPS";
                this.sqlite.executeCommand(sqlcmd);
                sqlcmd = "delete from JURYLOOPS";
                this.sqlite.executeCommand(sqlcmd);
                // localbsw must have been set by readLocalTALDENO or createLocalTALDENO, otherwise
                // this step throws.
                this.localbsw.clear();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Löschen aller Einträge der WtbBilder eines Autors
        /// </summary>
        public void deleteBildEntriesByAutor(long autid)
        {
            try
            {
                // AUT_ID is compared as a number without quotes. This method also needs an already
                // open connection.
                string sqlcmd = "delete from BILDER where AUT_ID=" + autid.ToString();
                this.sqlite.executeCommand(sqlcmd);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Liste der WtbBilder
        /// </summary>
        /// <returns>Datatable aller WtbBilder</returns>
        public DataTable getAlleBilder()
        {
            try
            {
                string sqlcmd = "select * from BILDER order by BILD_NUMMER";
                this.connectBilderDB();
                return this.sqlite.executeQuery(sqlcmd);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public DataTable getBeteiligteAutorenIDs(string filter)
        {
            // The filter is appended as it stands after the table name, so the caller passes a
            // complete clause such as a where condition, or an empty string for all rows.
            string cmd = "select distinct AUT_ID from BILDER " + filter;
            try
            {
                this.connectBilderDB();
                return this.sqlite.executeQuery(cmd);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public DataTable getBilder(string filter)
        {
            try
            {
                // Same contract as getBeteiligteAutorenIDs: the filter text is added to the SQL
                // unescaped, and an empty filter returns every picture row.
                string sqlcmd = "select * from BILDER " + filter;
                this.connectBilderDB();
                return this.sqlite.executeQuery(sqlcmd);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// WtbBild nach Dateiname holen
        /// </summary>
        /// <param name="filename">Dateiname (komplett)</param>
        /// <returns>Datatable des gewünschten WtbBildes</returns>
        public DataTable getBildByDatei(string filename)
        {
            try
            {
                // The stored file name has to match exactly, path included. The result has zero
                // rows when nothing matches.
                string sqlcmd = "select * from BILDER where BILD_DATEI='" + sqlText(filename) + "'";
                this.connectBilderDB();
                return this.sqlite.executeQuery(sqlcmd);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// WtbBild nach Bildnummer holen
        /// </summary>
        /// <param name="kennung">Bildnummer</param>
        /// <returns>Datatable des gewünschten WtbBildes</returns>
        public DataTable getBildByKennung(string kennung)
        {
            try
            {
                // insertBild relies on this lookup to read back the ID of a freshly inserted row
                // by its picture number.
                string sqlcmd = "select * from BILDER where BILD_NUMMER='" + sqlText(kennung) + "'";
                this.connectBilderDB();
                return this.sqlite.executeQuery(sqlcmd);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// WtbBild nach ID holen
        /// </summary>
        /// <param name="id">gesuchte ID</param>
        /// <returns>Datatable des WtbBildes</returns>
        public DataTable getBildByID(long id)
        {
            try
            {
                string sqlcmd = "select * from BILDER where BILD_ID='" + id.ToString() + "'";
                this.connectBilderDB();
                this.closeBilderDB();
                this.sqlite.executeQuery(sqlcmd);
                return this.sqlite.executeQuery(sqlcmd);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// WtbBilder eines Autors holen
        /// </summary>
        /// <param name="autid">ID des gewwünschten Autors</param>
        /// <returns>DataTable des gewünschten WtbBildes</returns>
        public DataTable getBilderByAutor(long autid)
        {
            try
            {
                this.connectBilderDB();
                // Rows come back in BILD_LFNR order, so an author's pictures are listed in their
                // running-number order.
                string sqlcmd = "select * from BILDER where AUT_ID='" + autid.ToString() + "' order by BILD_LFNR";
                return this.sqlite.executeQuery(sqlcmd);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        #region XML & TALDENOData Dependent 
        /// <summary>
        /// Wettbewerbsdaten in Xml-Datei schreiben
        /// </summary>
        public void writeXml()
        {
            try
            {
                // hasData is cleared before writing and set again only when writeDefinition
                // returns. If the write fails, the flag stays false.
                this.hasData = false;
                WTBXml wtbdata = new WTBXml();
                wtbdata.writeDefinition(pfad + "\\" + this.wtbXml, this);
                this.hasData = true;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public void writeDBInfo()
        {
            EvvaTor.BSWSQLite sq = null;
            try
            {
                // Opens its own BSWSQLite on Bilder.db, separate from the sqlite field, and closes
                // it in the finally block. A connection held in sqlite is not affected.
                sq = new EvvaTor.BSWSQLite(this.Pfad + "\\" + "Bilder.db");
            }
            catch(Exception e)
            {
                throw e;
            }
            if (sq != null)
            {
                try
                {
                    // Clears the definition tables before writing them again, without a
                    // transaction. If an insert fails, the tables stay partly empty.
                    string sqlcmd = "delete from WETTBEWERB";
                    sq.executeCommand(sqlcmd);
                    sqlcmd = "delete from JURYGROUPS";
                    sq.executeCommand(sqlcmd);
                    sqlcmd = "delete from THEMEN";
                    sq.executeCommand(sqlcmd);
                    sqlcmd = "delete from KATEGORIEN";
                    sq.executeCommand(sqlcmd);
                    // Writes a single WETTBEWERB row. The KurzTitel getter may first copy titel
                    // into kurztitel. The dates are written with DateTime.ToString, so their text
                    // format follows the current culture.
                    sqlcmd = "insert into WETTBEWERB values('"
                                 + sqlText(this.ID) + "', '"
                                 + sqlText(this.Titel) + "', '"
                                 + sqlText(this.KurzTitel) + "', '"
                                 + this.EDatum.ToString() + "','"
                                 + this.JDatum1.ToString() + "','"
                                 + this.JDatum2.ToString() + "','"
                                 + this.ADatum.ToString() + "')";
                    sq.executeCommand(sqlcmd);

                    // One THEMEN row for each topic, with Anzahl written as text.
                    foreach (WTBThema th in this.themen)
                    {
                        sqlcmd = "insert into THEMEN VALUES ('"
                                    + sqlText(th.ThemaID) + "','"
                                    + sqlText(th.Thema) + "','"
                                    + th.Anzahl.ToString() + "')";
                        sq.executeCommand(sqlcmd);
                    }

                    // One KATEGORIEN row for each category, with FileNeeded written through
                    // ToString.
                    foreach (WTBKategorie kat in this.kategorien)
                    {
                        sqlcmd = "insert into KATEGORIEN values ('"
                                     + sqlText(kat.ID) + "','"
                                     + sqlText(kat.Kategorie) + "','"
                                     + kat.FileNeeded.ToString() + "')";
                        sq.executeCommand(sqlcmd);
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
                finally
                {
                    // Runs whether or not an insert failed, so the separate connection is released
                    // either way; the exception is still passed on.
                    sq.close();
                }
            }
        }
        #endregion

        #region Bilder & Autoren Informationen
        /// <summary>
        /// IDs der Autoren und Bildnummern in struktur bringen
        /// </summary>
        public DataTable getBildAutorenIDs()
        {
            try
            {
                // Grouping by BILD_NUMMER gives one row for each picture number. Uses the sqlite
                // field directly, so the connection must already be open.
                string sqlcmd = "select AUT_ID, BILD_NUMMER " +
                                    "from BILDER " +
                                    "group by BILD_NUMMER";
                return this.sqlite.executeQuery(sqlcmd);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public DataTable getBildautorNummer(long id)
        {
            try
            {
                // The filter on a single AUT_ID plus grouping by AUT_ID returns at most one row.
                // When the author has several pictures, SQLite takes BILD_NUMMER from one of the
                // grouped rows.
                string sqlcmd = "select BILD_NUMMER from BILDER where AUT_ID = " + id.ToString() + " group by AUT_ID";
                return this.sqlite.executeQuery(sqlcmd);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        /// <summary>
        /// WtbBild bearbeiten speichern
        /// </summary>
        /// <param name="bild">WtbBild</param>
        public void saveBild(WTBBild bild)
        {
            string cmd = "";
            try
            {
                // A new picture is inserted only if it has no database ID yet (ID below 1). A new
                // picture that already carries an ID is rejected.
                if (bild.isNew)
                {
                    if (bild.ID < 1)
                    {
                        this.insertBild(bild);
                    }
                    else
                    {
                        // This exception is caught by the handler below and thrown again with an
                        // empty command text.
                        throw new System.Exception("Unbekannter Fehler");
                    }
                }
                else
                {
                    string titel = bild.Titel.Replace("'", "''");
                    // Updates every stored column of the row with the picture's BILD_ID. The title
                    // is escaped by a direct Replace, so a null Titel throws and ends up in the
                    // handler.
                    cmd = "update BILDER set "
                            + "BILD_LFNR=" + bild.LfNr.ToString() + "," // 0
                            + "BILD_STARTNR=" + bild.StartNr.ToString() + "," // 1
                            + "BILD_NUMMER='" + sqlText(bild.Bildnummer) + "'," //2
                            + "AUT_ID =" + bild.AutorID.ToString() + "," //3
                            + "BILD_THEMA_ID='" + sqlText(bild.ThemaID) + "'," // 4
                            + "BILD_KAT_ID='" + sqlText(bild.KatID) + "'," //5
                            + "BILD_GRUPPE_ID='" + sqlText(bild.BildGruppeID) + "'," //6
                            + "BILD_TITEL = '" + titel + "'," //7
                            + "BILD_DATEI = '" + sqlText(bild.Datei) + "'," //8
                            + "BILD_JUGEND = '" + sqlText(Convert.ToString(bild.Jugend)) + "'," //9
                            + "JURY_ID=" + bild.JuryID.ToString() + "," //10
                            + "PRAEMIE_ID=" + bild.PraemieID.ToString() + " " // 11
                                + "where BILD_ID=" + bild.ID.ToString();
                    this.sqlite.executeCommand(cmd);
                    // The picture connection is closed after each update, while the sqlite field
                    // stays assigned.
                    this.sqlite.close();
                    // Once the row points at the new file, the old image file in the Bilder folder
                    // is deleted.
                    if (bild.mustDeleteOnSave)
                    {
                        TALDENODateiFunction.delete(this.Bildpfad + "\\" + bild.Oldfile);
                    }

                    bild.isSaved = true;
                }
            }
            catch (Exception e)
            {
                // Every failure, including a WTBDatabaseException from insertBild, is turned into
                // a plain Exception whose message has the SQL text added. Callers therefore cannot
                // catch by the original type.
                throw new System.Exception(e.Message + "\n\t" + cmd);
            }
        }

        /// <summary>
        /// Hinzufügen eines neuen WtbBildes
        /// </summary>
        /// <param name="bild">WtbBild</param>
        public void insertBild(WTBBild bild)
        {
            string cmd = "";
            try
            {
                string titel = bild.Titel.Replace("'", "''");
                // BILD_ID is left out so the database assigns it. The row is then read back by its
                // picture number to learn the new ID.
                cmd = "insert into BILDER (BILD_LFNR,BILD_STARTNR,BILD_NUMMER,AUT_ID,BILD_THEMA_ID,BILD_KAT_ID,"
                               + "BILD_GRUPPE_ID, BILD_TITEL,BILD_DATEI,BILD_JUGEND, JURY_ID, PRAEMIE_ID) values ("
                               + bild.LfNr.ToString() + "," // 0
                               + bild.StartNr.ToString() + "," // 1
                               + "'" + sqlText(bild.Bildnummer) + "'," //2
                               + bild.AutorID.ToString() + "," //3
                               + "'" + sqlText(bild.ThemaID) + "'," //4
                               + "'" + sqlText(bild.KatID) + "'," //5
                               + "'" + sqlText(bild.BildGruppeID) + "'," //6
                               + "'" + titel + "'," //7
                               + "'" + sqlText(bild.Datei) + "'," //8
                               + "'" + sqlText(Convert.ToString(bild.Jugend)) + "'," //9
                               + bild.JuryID.ToString() + ","
                               + bild.PraemieID.ToString()
                               + ")"; //10

                this.sqlite.executeCommand(cmd);
                // Depends on Bildnummer being unique: with duplicates, the ID of the first row
                // returned is taken. The code also assumes BILD_ID is the first column.
                DataTable dt = this.getBildByKennung(bild.Bildnummer);
                long bildid = -1;
                // When parsing fails, TryParse sets bildid to 0, not -1. With no matching row,
                // Rows[0] throws and the handler wraps the error in a WTBDatabaseException.
                long.TryParse(dt.Rows[0][0].ToString(), out bildid);
                bild.ID = bildid;
                bild.isSaved = true;
            }
            catch (Exception e)
            {
                // The SQL text is attached to the message so a failed insert can be traced.
                throw new WTBDatabaseException(e.Message + "\n" + cmd);
            }
        }

        /// <summary>
        /// Hinzufügen eines neuen WtbBildes
        /// </summary>
        /// <param name="bild">WtbBild</param>
        public void cloneBild(WTBBild bild)
        {
            string cmd = "";
            try
            {
                string titel = bild.Titel.Replace("'", "''");
                // Unlike insertBild, this writes the picture's existing BILD_ID explicitly and
                // reads nothing back. The ID carried over from another database is kept.
                cmd = "insert into BILDER (BILD_ID, BILD_LFNR,BILD_STARTNR,BILD_NUMMER,AUT_ID,BILD_THEMA_ID,BILD_KAT_ID,"
                               + "BILD_GRUPPE_ID, BILD_TITEL,BILD_DATEI,BILD_JUGEND, JURY_ID, PRAEMIE_ID) values ("
                               + bild.ID.ToString() + ","
                               + bild.LfNr.ToString() + "," // 0
                               + bild.StartNr.ToString() + "," // 1
                               + "'" + sqlText(bild.Bildnummer) + "'," //2
                               + bild.AutorID.ToString() + "," //3
                               + "'" + sqlText(bild.ThemaID) + "'," //4
                               + "'" + sqlText(bild.KatID) + "'," //5
                               + "'" + sqlText(bild.BildGruppeID) + "'," //6
                               + "'" + titel + "'," //7
                               + "'" + sqlText(bild.Datei) + "'," //8
                               + "'" + sqlText(Convert.ToString(bild.Jugend)) + "'," //9
                               + bild.JuryID.ToString() + ","
                               + bild.PraemieID.ToString()
                               + ")"; //10

                this.sqlite.executeCommand(cmd);

                bild.isSaved = true;
            }
            catch (Exception e)
            {
                throw new WTBDatabaseException(e.Message + "\n" + cmd);
            }
        }

        /// <summary>
        /// WtbBild aus der Datenbank löschen
        /// </summary>
        /// <param name="bildid">ID des zu löschenden Bildes</param>
        public void deleteBildByID(long bildid)
        {
            string cmd = "";
            try
            {
                // IDs of zero or below delete nothing, so a picture that was never saved (ID below
                // 1) is skipped without an error.
                if (bildid > 0)
                {
                    cmd = "delete from BILDER where BILD_ID='" + bildid.ToString() + "'";
                    this.sqlite.executeCommand(cmd);
                    // Werte mit löschen
                    cmd = "delete from WERTE where BILD_ID='" + bildid.ToString() + "'";
                    this.sqlite.executeCommand(cmd);
                }
            }
            catch (Exception e)
            {
                throw new WTBDatabaseException(e.Message + "\n" + cmd);
            }
        }

        public void closeLocalBSWDB()
        {
            try
            {
                // Does nothing when no local author data has been loaded or created.
                if (this.localbsw != null) this.localbsw.CloseDB();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public void addNewGruppe()
        {
            try
            {
                // The list is sorted only when its last group has both an ID and a name. An
                // unfinished blank last row blocks sorting until it is filled. Both branches then
                // append a new empty group.
                if (this.wtbGruppen.Count > 0)
                {
                    if (this.wtbGruppen[this.wtbGruppen.Count - 1].ID != "" && this.wtbGruppen[this.wtbGruppen.Count - 1].Name != "")
                    {
                        // List.Sort uses WTBGruppe's default comparison and throws
                        // InvalidOperationException if the type does not provide one.
                        this.wtbGruppen.Sort();
                    }
                    this.wtbGruppen.Add(new WTBGruppe());
                }
                else
                {
                    this.wtbGruppen.Add(new WTBGruppe());
                }
            }
            catch(Exception e)
            {
                throw e;
            }
        }

        public void updateGruppen(WTBGruppe gruppe)
        {
            // Replaces the first group with the same ID by the given object, or appends it when no
            // ID matches, so a group ID appears once in the list.
            for(int i=0; i< this.WtbGruppen.Count; i++)
            {
                if (this.WtbGruppen[i].ID == gruppe.ID)
                {
                    this.WtbGruppen[i] = gruppe;
                    return;
                }
            }
            this.WtbGruppen.Add(gruppe);
        }

        // Autoren
        public enum Autorgruppe : long
        {
            /// <summary>
            /// Author group values, stored as long: 0 for adults, 1 for youth, 2 for all.
            /// </summary>
            Erwachsene = 0,
            Jugend = 1,
            Alle = 2
        }

        public void syncTALDENOGlobalToLocal(EvvaTor.TALDENOData globalbsw)
        {
            try
            {
                // The helper is created once, with the global store from this first call and the
                // current localbsw reference. Later calls reuse it even if they pass another
                // global store, or if localbsw has been replaced since.
                if (this.taldenoSync == null)
                {
                    this.taldenoSync = new DrataTro.data.TALDENODataSync(globalbsw, this.localbsw);
                }

                // Collects the distinct author IDs that have at least one picture. Needs an open
                // sqlite connection.
                string cmd = "select distinct AUT_ID from BILDER";
                DataTable dt = this.sqlite.executeQuery(cmd);

                // The helper first processes the authors that have pictures, then copies local
                // data back to the global store.
                this.taldenoSync.syncTALDENOData(dt);
                this.taldenoSync.syncLocalToGlobal();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public void syncTALDENOData(List<long> autids, EvvaTor.TALDENOData globalbsw)
        {
            try
            {
                if (this.taldenoSync == null)
                {
                    this.taldenoSync = new DrataTro.data.TALDENODataSync(globalbsw, this.localbsw);
                }
                // Passes only the given author IDs to the helper, instead of every author found in
                // BILDER.
                this.taldenoSync.syncLocalTALDENO(autids);
            }
            catch (Exception e)
            {
                throw e;
            }
        }


        public void syncTALDENOLocalToGlobal(EvvaTor.TALDENOData globalbsw)
        {
            if (this.taldenoSync == null)
            {
                this.taldenoSync = new DrataTro.data.TALDENODataSync(globalbsw, this.localbsw);
            }
            // Same lazy creation as above, but without a try block. Exceptions from the helper
            // reach the caller directly.
            this.taldenoSync.syncLocalToGlobal();
        }

        public void syncTALDENOAutor(long autid, EvvaTor.TALDENOData globalbsw)
        {
            try
            {
                // The count decides the path. For example, an author with 0 picture rows is
                // removed from the local author data, and one with 2 rows is synchronised.
                string cmd = "select count(AUT_ID) from BILDER where AUT_ID=" + autid.ToString();
                DataTable dt = this.sqlite.executeQuery(cmd);
                if (Convert.ToInt64(dt.Rows[0][0]) > 0)
                {
                    if (this.taldenoSync == null)
                    {
                        this.taldenoSync = new DrataTro.data.TALDENODataSync(globalbsw, this.localbsw);
                    }
                    this.taldenoSync.syncAutor(autid);
                }
                else
                {
                    // Removes the author from the local data only; the global store is not touched
                    // on this path.
                    this.localbsw.deleteAutorByID(autid);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public int EntriesByAutor(long autid)
        {
            try
            {
                // n stays 0 when the query returns no row or the value cannot be parsed, so the
                // method returns 0 in those cases.
                long n = 0;
                string cmd = "select count(BILD_ID) from BILDER where AUT_ID=" + autid.ToString();
                DataTable dt = this.sqlite.executeQuery(cmd);

                if(dt.Rows.Count>0)
                {
                    long.TryParse(dt.Rows[0][0].ToString(), out n);
                }

                // The long count is cast to int.
                return (int)n;
            }
            catch(Exception e)
            {
                throw e;
            }
        }

        public void createLocalTALDENO()
        {
            try
            {
                // Uses the standard name Autoren.db in the working folder, the same file that
                // readLocalTALDENO looks for.
                this.createLocalTALDENO(this.pfad + "\\Autoren.db");
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        // create local data only
        public void createLocalTALDENO(string autorendb)
        {
            try
            {
                // File.Create makes the file, or truncates an existing one to zero length. The
                // handle is closed at once so TALDENOData can open the file.
                File.Create(autorendb).Close();
                // Passes true as the second argument, whereas readLocalTALDENO passes false for an
                // existing file.
                this.localbsw = new EvvaTor.TALDENOData(autorendb, true);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Read local TALDENO from (local) DB
        /// </summary>
        /// <returns>true if local db exists, false otherwise</returns>
        public bool readLocalTALDENO()
        {
            try
            {
                // Checks the same Autoren.db path that createLocalTALDENO writes.
                if (File.Exists(this.pfad + "\\Autoren.db"))// local db exists
                {
                    this.localbsw = new EvvaTor.TALDENOData(this.pfad + "\\" + "Autoren.db", false);
                    this.localbsw.readTALDENOData();
                    return true;
                }
                // When the file is missing, localbsw keeps its previous value, which may be null.
                return false;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public void setMaxpix(int maxpix)
        {
            // Only sets MAXPIX in the application settings object. This method does not call Save,
            // so whether the value persists depends on the callers.
            Properties.Settings.Default.MAXPIX = maxpix;
        }

        #endregion Properties
    }
}
