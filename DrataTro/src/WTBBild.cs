using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Data;
using EvvaTor;
using System.Windows.Forms;


namespace DrataTro
{
    /// <summary>
    /// Basisobjekt Manager für die Arbeit mit Wettbewerbsbilder
    /// </summary>

    #region Bild Objekt -----------------------------------------------
    public class WTBBild
    {
        #region Variable-----------------------------------------------------
        private string dbdatei = "";                    // Datei in Datenbank
        private string dbkennung = "";                  // Bildnummer in Datenbank
        private string dbtitel = "";                    // Titell in Datenbank

        private String bildnr = "";                     // Bildnummer
        private string themaid = "";                    // thema_ID
        private string katid = "";                      // kateorie ID
        private string wtbgruppeid = "";                // Bildgruppe als 2 stelliger Schlüssel
        private string datei = "";                      // Dateiname des Bilder
        private String titel = "";                      // Titel des Bilder
        private int langekante = 120;                   // Länge der langen Kante des Thumbnail
        private String jugend = "";                     // Bewerber ist Jugend, wird von autor.isJugend gesetzt
        public List<String> bildhistorie = new List<String>(); //Liste aller alten Dateien
        private Status bildstatus;                      // Bildstatus
        private Image thumb;                            // Thumbnail des Bildes
        internal Wettbewerb wtb;                        // Referenz auf den Wettbewerb
        private TALDENOData taldeno;                            // Referenz auf den Autorendatensatz
        
        private TALDENOAutor autor;                         // Referenz auf den Autor
        private TALDENOBezirk bezirk;                       // Referenz auf Bezirk
        private TALDENOGruppe gruppe;                       // Referenz auf Gruppe
        private TALDENOLand land;                           // Referenz auf Land
        private long startnr = -1;                      // Startnummer zur Anzeige im Grid
        private long lfnr = -1;                         // Lfd. Bildnummer des Autors
        private long id = -1;                           // eindeutige ID fürs Bild ins Wettbewerb Datensatz
        private long praemieid = 0;                     // Prämienart bzw Anzahl ist bei 0
        private long autorid = -1;                      // ID des Autors
        private long angezeigte_nr = -1;                // Laufende Nummer für das anzuzeigende Bild Grid
        private long juryid = -1;                       // ID der Jury bzw 0, wenn keine Jury definiert ist
        
        private bool withThumbs = true;                 // wird beim Hochzählen auf false gesetzt, weil wir diese nicht brauchen

        #endregion Variable ---------------------------------------------------
        #region Konstruktoren----------------------------------------------    
        /// <summary>
        /// Creates an empty picture that has only the data reference, with no author, competition
        /// or status set.
        /// </summary>
        public WTBBild (TALDENOData taldeno,bool withThumbs)
        {
            // The withThumbs argument is not stored; thumbnails stay enabled for objects made
            // here.
            this.withThumbs = true; 
            this.taldeno = taldeno;
        }
        /// <summary>
        /// Konstruktor um ein Bild Objekt anzulegen
        /// mit automatischer Vergabe der lfnr und der Anzeige
        /// </summary>
        /// <param name="lfnr">lfd Bildnummer</param>
        /// <param name="angezeigte_nr">Nummer für die Anzahl</param>
        /// <param name="autorid">Referenz auf den Autor</param>
        /// <param name="wtb">Referenz auf den Wettbewerb</param>
        /// <param name="taldeno">Referenz auf den Autorendatensatz </param>
        public WTBBild(long lfnr,long angezeigte_nr, long autorid, Wettbewerb wtb,  TALDENOData taldeno,bool withThumbs)
        {
            try
            {
                this.taldeno = taldeno;
                this.withThumbs = withThumbs; 
                this.lfnr = lfnr;
                this.angezeigte_nr = angezeigte_nr;
                this.bildstatus = Status.neu;
                this.autorid = autorid;

                // Resolves author, group, district and country in a chain; a missing link fails
                // here and is rethrown with the "WtbBild neu:" prefix.
                this.autor = taldeno.getAutorByID(autorid);
                this.gruppe = taldeno.getGruppeByID(autor.GruppenID);
                this.bezirk = taldeno.getBezirkByID(gruppe.BezirkID);
                this.land = taldeno.getLandByID(bezirk.LandID);
                this.wtb = wtb;
                // The youth flag is "1" only when the competition has a youth class and the author
                // counts as youth on the competition's ADatum; otherwise it is empty.
                if (wtb.hasJugend)
                {
                    if (this.autor.isJugend(wtb.ADatum))
                        jugend = "1";
                    else
                        jugend = "";
                }
                else
                    jugend = "";
            }
            catch(Exception e)
            {
                throw new Exception("WtbBild neu: " + e.Message);
            }
        }
        /// <summary>
        /// Konstruktor um ein Bild Objekt vorzubelegen und Anzeigen liste zu initialisieren
        /// </summary>
        /// <param name="row">Datenbankzeile</param>
        /// <param name="wtb">Referenz auf Wettbewerb</param>
        /// <param name="taldeno">Referenz auf den Autorendatensatz </param>
        public WTBBild(DataRow row,Wettbewerb wtb,TALDENOData taldeno,bool withThumbs)
        {
            try
            {
                this.wtb = wtb;
                this.taldeno = taldeno;
                this.withThumbs = withThumbs;

                // Fields that do not parse stay 0 after TryParse, not -1.
                Int64.TryParse(row["BILD_ID"].ToString(), out id);
                Int64.TryParse(row["BILD_STARTNR"].ToString(), out startnr);
                Int64.TryParse(row["BILD_LFNR"].ToString(), out lfnr);
                Int64.TryParse(row["AUT_ID"].ToString(), out autorid);
                themaid = row["BILD_THEMA_ID"].ToString();
                katid = row["BILD_KAT_ID"].ToString();
                wtbgruppeid= row["BILD_GRUPPE_ID"].ToString();
                // The db* copies keep the stored values so later edits can be compared against
                // them and old files found.
                dbtitel = titel = row["BILD_TITEL"].ToString();
                dbkennung = bildnr = row["BILD_NUMMER"].ToString();
                dbdatei = datei = row["BILD_DATEI"].ToString();
                jugend = row["BILD_JUGEND"].ToString();
                // Rows with more than 11 columns are taken to carry JURY_ID and PRAEMIE_ID;
                // shorter rows get -1 for both.
                if (row.ItemArray.Length > 11)
                {
                    Int64.TryParse(row["JURY_ID"].ToString(), out juryid);
                    Int64.TryParse(row["PRAEMIE_ID"].ToString(), out praemieid);
                }
                else
                {
                    juryid = -1;
                    praemieid = -1;
                }
                // A failed author lookup leaves the object with status noautor instead of
                // throwing, so the row can still be shown.
                try
                {
                    this.autor = taldeno.getAutorByID(autorid);
                }
                catch
                {
                    this.bildstatus = Status.noautor;
                    this.autor = null;
                    return;
                }
                // Each missing link in the group, district, country chain stops loading with its
                // own status, and the later references stay null.
                gruppe = taldeno.getGruppeByID(autor.GruppenID);
                if (gruppe == null)
                {
                    this.bildstatus = Status.nogruppe;
                    return;
                }
                bezirk = taldeno.getBezirkByID(gruppe.BezirkID);
                if (bezirk == null)
                {
                    this.bildstatus = Status.nobezirk;
                    return;
                }
                land = taldeno.getLandByID(bezirk.LandID);
                if (land == null)
                {
                    this.bildstatus = Status.noland;
                    return;
                }
                // The stored youth flag is rechecked against ADatum on every load; if it differs,
                // it is corrected and the picture is saved straight away as changed.
                this.bildstatus = Status.saved;
                if (wtb.hasJugend)
                {
                    if (autor.isJugend(wtb.ADatum) != this.isJugend)
                    {
                        isJugend = autor.isJugend(wtb.ADatum);
                        bildstatus = Status.changed;
                        wtb.saveBild(this);
                    }
                }
            }
            catch (Exception z)
            {
                throw z;
            }
        }
        #endregion Konstruktoren-------------------------------------------------
        #region Properties-------------------------------------------------------
        /// <summary>
        /// Startnummer des Bildes
        /// </summary>
        public long StartNr
        {
            get { return startnr; }
            set { startnr = value; }
        }
        /// <summary>
        /// Laufende Bildnummer
        /// Kennung ist immer Autorkürzel+Bildnr
        /// steht die Kennung nicht unmittelbar bereit, ist die Bildnr im Kürzel nicht korrekt
        /// </summary>
        public long LfNr
        {
            get { return lfnr; }
            set { lfnr = value; }
        }
        /// <summary>
        /// Lfd-Nummer des Bildes
        /// </summary>
        public long ShowNr
        {
            get { return angezeigte_nr; }
            set { angezeigte_nr = value; }
        }
        /// <summary>
        /// Bildnummer des Bildes
        /// </summary>
        public String Bildnummer
        {
            get { return bildnr; }
            set { bildnr = value;  }
        }
        /// <summary>
        /// Eindeutiger Datenbankkey im WTB Datensatz
        /// </summary>
        public long ID
        {
            get { return id; }
            // Setting the ID always marks the picture as changed, even for new pictures.
            set { id = value; setStatus(Status.changed); }
        }
        /// <summary>
        /// ID des Autors
        /// </summary>
        public long AutorID
        {
            get { return autorid; }
            set { autorid = value; }
        }
        /// <summary>
        /// 1 stelliger ThemenID des Bildes
        /// </summary>

        public String ThemaID
        {
            get { return themaid; }
            // A new theme clears the category, so the old category cannot stay paired with another
            // theme.
            set { themaid = value; katid = "";  }
        }
        /// <summary>
        /// 1 stelligeID der Kategorie 
        /// </summary>
        public String KatID
        {
            get { return katid; }
            set {katid = value; }
        }
        /// <summary>
        /// 2 stelliger Schalüssel der kompletten Bildgruppe
        /// </summary>

        public String BildGruppeID
        {
            get { return wtbgruppeid; }
            // Only a two-character key takes effect beyond storing: it rebuilds the number and
            // file name and splits into theme and category. For example "23" gives theme "2" and
            // category "3".
            set { wtbgruppeid = value;
            if (wtbgruppeid.Length == 2)
            {
                setKennung();
                // A changed group on a stored picture drops the start number to -1.
                if (!isNew)
                {
                    setStatus(Status.changed);
                    startnr = -1;
                }
                themaid = wtbgruppeid.Substring(0, 1);
                katid = wtbgruppeid.Substring(1, 1);
                }
            }
        }
        /// <summary>
        /// ID der zu juriierenden Altersgruppe bzw 0 bei 
        /// Alters-/Themenunabhängiger Juryierung.
        /// </summary>
        public long JuryID
        {
            get { return juryid; }
            set { juryid = value; }
        }
        /// <summary>
        /// PraemienID
        /// </summary>

        public long PraemieID
        {
            get { return praemieid; }
            set { praemieid = value; }
        }
        /// <summary>
        /// Bildtitel des Bildes
        /// </summary>
        public String Titel
        {
            get { 
                if (titel == null)
                    return "";
                return titel; 
            }
            set { titel = value;
            // The first title set is kept as the stored title when none was loaded.
            if (this.dbtitel=="")
                dbtitel = value;
            if (!isNew)
                setStatus(Status.changed);
            }
        }
        /// <summary>
        /// Dateiname des BIldes
        /// </summary>
        public String Datei
        {
            get { return datei; }
            set { 
                datei = value;
                // Clearing the cached thumbnail makes the next access load the new file.
                thumb = null;
                if (!isNew)
                    setStatus(Status.changed);
            }
        }
        /// <summary>
        /// Thumbnail des BildObjekts
        /// </summary>
        public Image Thumbnail
        {
            get {
                if (!withThumbs)
                    return null;
                // Returns nothing when thumbnails are off or no file is set; a file that yields no
                // image is shown with the warning icon.
                if (Datei == "")
                    return null;
                try
                {
                    if (thumb == null)
                    {
                        thumb = getThumb();
                        if (thumb == null)
                            thumb = DrataTro.Properties.Resources.WarnIcon;
                    }
                    return thumb;
                }
                catch (Exception x)
                {
                    throw new Exception("Thumbnail: " + x.Message);
                }
            }
        }
        /// <summary>
        /// Länge der langen Kante
        /// </summary>
        public int LangeKante
        {
            get{ return langekante; }
            set { langekante = value;}
        }
        /// <summary>
        /// Status des BildObjekts
        /// </summary>
        public Status Bildstatus
        {
            get { return bildstatus; }
        }
        /// <summary>
        /// Referenz auf den Autor
        /// </summary>
        public TALDENOAutor TaldenoAutor
        {
            get { return autor; }
        }
        /// <summary>
        /// Name des Autors
        /// </summary>
        public String Autorname
        {
            get { if (autor == null)
                      return "";
                  else
                    return autor.Name1; }
        }
        /// <summary>
        /// Autor Vorname 
        /// </summary>
        public String Autorvorname
        {
            get
            {
                if (this.autor == null)
                    return "";
                return autor.Vorname;
            }
        }
        /// <summary>
        /// Name des TALDENO Bezirks
        /// </summary>
        public String Bezirkname
        {
            get
            {
                if (bezirk != null)
                      return bezirk.Name;
                  else
                    return ""; 
            }
        }
        /// <summary>
        /// Name der TALDENO Gruppe
        /// </summary>
        public String TaldenoGruppenname
        {
            get
            {
                // This checks the district, not the group, so a loaded district with a missing
                // group would reach gruppe.Name.
                if (bezirk != null)
                    return gruppe.Name;
                else
                    return "";
            }
        }
        /// <summary>
        /// ID des TALDENO Landes
        /// </summary>
        public String TaldenoLandID
        {
            get
            {
                if (land != null)
                    return land.ID;
                else
                    return "";
            }
        }
        /// <summary>
        /// TALDENO Gruppennummer
        /// </summary>
        public Int64 TaldenoGruppennummer
        {
            get
            {
                if (gruppe != null)
                    return gruppe.Nummer;
                else
                    return -1;
            }
        }
        /// <summary>
        /// Standartisierte TALDENO Gruppennummer
        /// </summary>
        public String GruppennummerAsString
        {
            get
            {
                if (gruppe != null)
                    return gruppe.NummerAsString;
                else
                    return "";
            }
        }
        /// <summary>
        /// TALDENO Bezirksnummer
        /// </summary>
        public Int64 Bezirknummer
        {
            get
            {
                if (bezirk != null)
                    return bezirk.Nummer;
                else
                    return -1;
            }
        }
        /// <summary>
        /// Standartisierte TALDENO Bezirksnummer
        /// </summary>
        public String BezirknummerAsString
        {
            get
            {
                if (bezirk != null)
                    return bezirk.NummerAsString;
                else
                    return "";
            }
        }
        /// <summary>
        /// Anzeigenicon für Bildstatus
        /// </summary>
        public Image BildActionIcon
        {
            get
            {
                // A set file gives PhotoX; a full number longer than 15 characters without a file
                // gives Photo.
                if (datei.Length > 0)
                    return DrataTro.Properties.Resources.PhotoX;
                if (bildnr.Length > 15)
                    return DrataTro.Properties.Resources.Photo;
                return null;
            }
        }
        /// <summary>
        /// Anzeigeicon für Status
        /// </summary>
        public Image BildStatusIcon
        {
            get
            {
                if (bildnr.Length < 1)
                    return null;
                // Validity is checked first, so an invalid picture shows the warning even when it
                // is saved.
                if (!this.isValid)
                    return DrataTro.Properties.Resources.WarnIcon;
                if (this.isSaved)
                    return DrataTro.Properties.Resources.OkIcon;
                if (this.isNew)
                    return DrataTro.Properties.Resources.NeuIcon;
                if (this.isChanged)
                    return DrataTro.Properties.Resources.NeuIcon;
                return null;
            }
        }
        /// <summary>
        /// Anzeigeicon für Löschen
        /// </summary>
        public Image DelIcon
        {
            get
            {
                if (!this.isNew)
                    return DrataTro.Properties.Resources.EntryX;
                return null;

            }
        }
        /// <summary>
        /// Jugendkennung des Bildes
        /// </summary>
        public string Jugend
        {
            get
            {
                return jugend;
            }
        }
        /// <summary>
        /// Ist der Autor Jugend oder nicht?
        /// </summary>
        public bool isJugend
        {
            get
            {
                if (jugend == "1")
                    return true;
                else
                    return false;
            }
            set
            {
                if (value)
                    jugend = "1";
                else
                    jugend = "";
            }
        }
        /// <summary>
        /// muss das Bild gespeichert werden
        /// </summary>
        public bool mustBeSaved
        {
            get
            {
                // A new picture is saved only once its number has exactly 16 characters, which
                // means the number has been built.
                if (bildstatus == Status.neu && bildnr.Length == 16)
                    return true;
                if (bildstatus == Status.changed)
                    return true;
                return false;
            }
        }
        /// <summary>
        /// ist das Bild gültig
        /// </summary>
        public bool isValid
        {
            get
            {
                return checkValidation();
            }
        }
        /// <summary>
        /// hat das Bild einen gültigen Eintrag
        /// für die Kennung
        /// </summary>
        public bool hasData
        {
            get
            {
                if (bildnr.Length < 16)
                    return false;
                return true;
            }
        }
        /// <summary>
        /// muss das Alte Bild gelöscht werden
        /// </summary>
        public bool mustDeleteOnSave
        {
            get
            {
                // True when a stored file exists and the current file differs from it, so the old
                // file can be removed on save.
                if (!dbdatei.Equals((this.datei)) && this.dbdatei.Length > 0)
                    return true;
                return false;
            }
        }
        /// <summary>
        /// muss der Bildertwin gelöscht werden ob gespeichert ist
        /// oder nicht
        /// </summary>
        public bool mustDeleteOnCancel
        {
            get
            {
                // True when a current file exists that was never stored, so that file can be
                // removed on cancel.
                if (!this.datei.Equals(this.dbdatei) && this.datei.Length > 0)
                    return true;
                return false;
            }
        }
        /// <summary>
        /// ist das BildObjekt am Ende
        /// des Lebens angekommen??
        /// </summary>
        public bool isDeleted
        {
            get
            {
                if (this.bildstatus == Status.deleted)
                    return true;
                return false;
            }
            set
            {
                // Any assigned value marks the picture as deleted, false included.
                this.bildstatus = Status.deleted;
            }
        }
        /// <summary>
        /// kompletter Dateiname
        /// </summary>
        public string FullDateiname
        {
            get { return wtb.Bildpfad + "\\" + datei; }
        }
        /// <summary>
        /// alter Dateiname 
        /// </summary>
        public String Oldfile
        {
            get { return dbdatei; }
        }
        /// <summary>
        /// wurde das Bild verändert??
        /// </summary>
        public bool isChanged
        {
            get
            {
                if (this.bildstatus == Status.changed)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// ist das Bild ein neues Bild
        /// </summary>
        public bool isNew
        {
            get
            {
                if (this.bildstatus == Status.neu)
                    return true;
                return false;
            }
            set
            {
                // Assigning false keeps the status, but the ID is reset to -1 in both cases.
                if (value)
                    bildstatus = Status.neu;
                id = -1;
            }
        }
        /// <summary>
        /// ist das Bild gespeichert??
        /// </summary>
        public bool isSaved
        {
            get
            {
                try
                {
                if (this.bildstatus == Status.saved)
                    return true;
                return false;
            }
                catch(Exception x)
                {
                 throw new Exception("isSaved: "+ x.Message);
                }  
            }
            set
            {
                try
                {
                    if (value)
                    {
                        // Marking as saved makes the current file, title and number the stored
                        // baseline.
                        this.dbdatei = datei;
                        this.dbtitel = titel;
                        this.dbkennung = bildnr;
                        setStatus(Status.saved);
                    }
                }
                catch (Exception e)
                {
                    throw new Exception("isSaved: " + e.Message);
                }
            }
        }

    #endregion Properties----------------------------------------------------
    #region Hilfsfunktionen--------------------------------------------------    
        /// <summary>
        /// Setzt den Status des BildObjekts
        /// </summary>
        /// <param name="status"></param>
        private void setStatus(Status status)
        {
            this.bildstatus = status;
        }
        /// <summary>
        /// Setzt die Kennung des Bildes nach dem gängigen
        /// Format: Landkürzel-WTBGruppenID-BezirkNr-GruppenNr-AutorNr-BildNr
        /// </summary>
        private void setKennung()
        {
            // Example: land "D", group "23", district 5, group 7, author 12, picture 3 give
            // "D-23-0507012-03".
            try
            {
                this.Bildnummer = this.autor.LandID + "-" + this.BildGruppeID + "-" +
                                        this.autor.BezirkNummer.ToString().PadLeft(2, '0') +
                                        this.autor.GruppenNummer.ToString().PadLeft(2, '0') +
                                        this.autor.Nummer.ToString().PadLeft(3, '0') + "-" +
                                        this.LfNr.ToString().PadLeft(2, '0');
                // The picture file is copied to <number>.jpg in the picture path. A copy that was
                // never stored is deleted; a stored file keeps its name as the stored file so it
                // can be removed on save.
                if (this.datei.Length > 0)
                {
                    TALDENODateiFunction.Copy(this.wtb.Bildpfad + "\\" + this.datei, this.wtb.Bildpfad + "\\" + this.Bildnummer + ".jpg",true);
                    if (!this.mustDeleteOnCancel)
                        this.dbdatei = datei;
                    else
                        if (File.Exists(this.wtb.Bildpfad + "\\" + this.datei))
                            File.Delete(this.wtb.Bildpfad + "\\" + this.datei);
                    this.datei = this.Bildnummer + ".jpg";
                }
            }
            catch (Exception x)
            {
                throw new Exception("checkValidation: " + x.Message);
            }
        }
        /// <summary>
        /// Prüft das Bild auf Validität
        /// </summary>
        /// <returns>true - bildobjekt is valid
        ///          false - bildobjekt nicht valide</returns>
        private bool checkValidation()
        {
            try
            {
                if (this.LfNr < 0)
                    return false;
                if (this.BildGruppeID.Length != 2)
                    return false;
                if (this.ThemaID == "")
                    return false;
                if (this.KatID == "")
                    return false;
                long katnr = 0;
                Int64.TryParse(this.KatID, out katnr);
                // Category 3 requires a file; other categories are valid without one.
                if (katnr == 3 && this.Datei == "")
                    return false;
                if (this.Bildnummer.Length < 16)
                    return false;
                if (this.Titel == "")
                    return false;
                if (this.AutorID < 0)
                    return false;
                // A named file must exist in the picture path.
                if (this.Datei.Length > 0 && File.Exists(this.FullDateiname) == false)
                    return false;
                return true;
            }
            catch (Exception x)
            {
                throw new Exception("checkValidation: " + x.Message);
            }
        }

        /// <summary>
        /// Holt das Thumbnail aus dem Bild
        /// </summary>
        /// <returns>Thumbnail</returns>
        private Image getThumb()
        {
            Bitmap myBitmap = null;
            Stream imageStream = null;
            Image ret;
            try
            {
                if (File.Exists(this.FullDateiname))
                {
                    imageStream = File.Open(this.FullDateiname, FileMode.Open,FileAccess.Read,FileShare.ReadWrite);
                    myBitmap = new Bitmap(imageStream);
                    if (myBitmap == null)
                        return null;
                    Image.GetThumbnailImageAbort myCallback =
                    new Image.GetThumbnailImageAbort(ThumbnailCallback);

                    // The long side is scaled to langekante and the short side keeps the ratio
                    // with integer division. For example 3000x2000 with 120 gives 120x80.
                    int width = myBitmap.Width;
                    int height = myBitmap.Height;
                    if (width > height)
                    {
                        height = (this.langekante * height) / width;
                        width = this.langekante;
                    }
                    else
                    {
                        width = (width * this.langekante) / height;
                        height = this.langekante;
                    }
                    ret = myBitmap.GetThumbnailImage(width,height,myCallback, IntPtr.Zero);
                    myBitmap.Dispose();
                    imageStream.Close();
                    return (ret);
                }
                else
                    return null;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (imageStream != null)
                    imageStream.Close();
            }
        }
        /// <summary>
        /// Abbruch-Callback für das Thumbnail
        /// </summary>
        /// <returns>false</returns>
        public bool ThumbnailCallback()
        {
            return false;
        }
        /// <summary>
        /// Statusenum
        /// </summary>
        public enum Status
        {
            /// <summary>
            /// The numeric values may be persisted or compared elsewhere; keep them unchanged.
            /// </summary>
            neu = 0,
            changed = 1,
            saved = 2,
            deleted = 3,
            noautor = 4,
            nogruppe = 5,
            nobezirk = 6,
            noland = 7,
            missingfile = 8
        }
    #endregion Hilfsfunktionen ---------------------------------------
    }
}
    #endregion Bild Objekt -----------------------------------------------
