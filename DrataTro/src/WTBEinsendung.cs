using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using EvvaTor;

namespace DrataTro
{
    /// <summary>
    /// Einsendung eines Autors zu einem Wettbewerb: die Liste seiner Bilder mit Prüfung
    /// der Anzahl je Thema bzw. Bildgruppe, Speichern und Löschen
    /// </summary>
    public class WTBEinsendung
    {
        #region Variable-----------------------------------------------------
        private Wettbewerb wtb;                             // Referenz auf den Wettbewerb
        private TALDENOData taldeno;                        // Referenz auf den Autorendatensatz
        private TALDENOAutor autor;                         // Referenz auf den Autor
        private FalscheAnzahlHandler falscheAnzahlHandler;  // Meldung einer falschen Anzahl
        private List<WTBBild> bilder = new List<WTBBild>(); // Bilder der Einsendung
        private bool nurlesen = false;                      // Einsendung darf nicht geändert werden
        private bool falscheAnzahl = false;                 // Ergebnis der letzten Anzahlprüfung
        #endregion Variable---------------------------------------------------

        #region Konstruktor---------------------------------------------------
        /// <summary>
        /// Konstruktor für die Einsendung eines Autors
        /// </summary>
        /// <param name="wtb">Referenz auf den Wettbewerb</param>
        /// <param name="taldeno">Referenz auf den Autorendatensatz</param>
        /// <param name="autor">Autor der Einsendung</param>
        /// <param name="falscheAnzahlHandler">wird bei jeder Anzahlprüfung aufgerufen</param>
        public WTBEinsendung(Wettbewerb wtb, TALDENOData taldeno, TALDENOAutor autor, FalscheAnzahlHandler falscheAnzahlHandler)
        {
            this.wtb = wtb;
            this.taldeno = taldeno;
            this.autor = autor;
            this.falscheAnzahlHandler = falscheAnzahlHandler;
        }
        #endregion Konstruktor------------------------------------------------

        #region Properties----------------------------------------------------
        /// <summary>
        /// Bilder der Einsendung
        /// </summary>
        public List<WTBBild> Bilder
        {
            get { return bilder; }
            set { bilder = value; }
        }
        /// <summary>
        /// Einsendung darf nur angezeigt werden (z.B. beim Import)
        /// </summary>
        public bool NurLesen
        {
            get { return nurlesen; }
            set { nurlesen = value; }
        }
        /// <summary>
        /// hat die letzte Anzahlprüfung eine falsche Zusammenstellung ergeben
        /// </summary>
        public bool FalscheAnzahl
        {
            get { return falscheAnzahl; }
        }
        /// <summary>
        /// höchste Anzahl Bilder der Einsendung: Summe der Grenzen je Thema
        /// bzw. je Bildgruppe (Grenze ist die Anzahl ihres Themas)
        /// </summary>
        public int Max
        {
            get
            {
                int max = 0;
                if (wtb.AnzahlMode == Wettbewerb.Zaehlmodus.ByGruppe)
                {
                    foreach (WTBGruppe grp in wtb.WtbGruppen)
                    {
                        WTBThema th = themaDerGruppe(grp);
                        if (th != null)
                            max += th.Anzahl;
                    }
                }
                else
                {
                    foreach (WTBThema th in wtb.Themen)
                    {
                        max += th.Anzahl;
                    }
                }
                return max;
            }
        }
        /// <summary>
        /// gibt es eine neue Zeile ohne Bildnummer
        /// </summary>
        public bool hasNewEntry
        {
            get
            {
                foreach (WTBBild bild in bilder)
                {
                    if (bild.isNew && bild.Bildnummer.Length < 1)
                        return true;
                }
                return false;
            }
        }
        /// <summary>
        /// gibt es eine Zeile mit Daten, die nicht gültig ist
        /// </summary>
        public bool hasInvalidEntries
        {
            get
            {
                foreach (WTBBild bild in bilder)
                {
                    if (bild.hasData && !bild.isValid)
                        return true;
                }
                return false;
            }
        }
        #endregion Properties-------------------------------------------------

        #region Methoden------------------------------------------------------
        /// <summary>
        /// liest die Bilder des Autors aus dem Wettbewerb, Anzeigenummer 1..n
        /// </summary>
        /// <param name="withThumbs">Thumbnails anzeigen</param>
        public void getBilder(bool withThumbs)
        {
            try
            {
                bilder = new List<WTBBild>();
                DataTable dt = wtb.getBilderByAutor(autor.ID);
                long nr = 1;
                foreach (DataRow row in dt.Rows)
                {
                    WTBBild bild = new WTBBild(row, wtb, taldeno, withThumbs);
                    bild.ShowNr = nr++;
                    bilder.Add(bild);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// neue leere Zeile mit der nächsten laufenden Nummer des Autors
        /// </summary>
        /// <returns>neues Bild</returns>
        public WTBBild newBildrow()
        {
            try
            {
                long lfnr = 0;
                foreach (WTBBild bild in bilder)
                {
                    if (bild.LfNr > lfnr)
                        lfnr = bild.LfNr;
                }
                return new WTBBild(lfnr + 1, bilder.Count + 1, autor.ID, wtb, taldeno, true);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// sortiert die Bilder nach der laufenden Nummer und nummeriert die Anzeige neu
        /// </summary>
        public void sortiereBilder()
        {
            bilder.Sort(delegate(WTBBild b1, WTBBild b2) { return b1.LfNr.CompareTo(b2.LfNr); });
            for (int i = 0; i < bilder.Count; i++)
            {
                bilder[i].ShowNr = i + 1;
            }
        }
        /// <summary>
        /// prüft die Anzahl der Bilder je Thema (Zählmodus Thema) bzw. je Bildgruppe
        /// (Zählmodus Gruppe), meldet das Ergebnis dem Handler und wirft
        /// FalscheAnzahlException, wenn eine Grenze überschritten ist
        /// </summary>
        public void checkAnzahl()
        {
            FalscheAnzahlStruct fas = new FalscheAnzahlStruct();
            fas.isFalsch = false;
            fas.msg = "";
            fas.themaid = "";
            if (wtb.AnzahlMode == Wettbewerb.Zaehlmodus.ByGruppe)
            {
                foreach (WTBGruppe grp in wtb.WtbGruppen)
                {
                    WTBThema th = themaDerGruppe(grp);
                    if (th == null)
                        continue;
                    int n = 0;
                    foreach (WTBBild bild in bilder)
                    {
                        if (bild.hasData && bild.BildGruppeID == grp.ID)
                            n++;
                    }
                    if (n > th.Anzahl)
                    {
                        fas.isFalsch = true;
                        fas.themaid = th.ThemaID;
                        fas.msg = n.ToString() + " Bilder in der Bildgruppe " + grp.WtbGruppennameLang
                            + ", erlaubt sind " + th.Anzahl.ToString() + ".";
                        break;
                    }
                }
            }
            else
            {
                foreach (WTBThema th in wtb.Themen)
                {
                    int n = 0;
                    foreach (WTBBild bild in bilder)
                    {
                        if (bild.hasData && bild.ThemaID == th.ThemaID)
                            n++;
                    }
                    if (n > th.Anzahl)
                    {
                        fas.isFalsch = true;
                        fas.themaid = th.ThemaID;
                        fas.msg = n.ToString() + " Bilder zum Thema " + th.Thema
                            + ", erlaubt sind " + th.Anzahl.ToString() + ".";
                        break;
                    }
                }
            }
            falscheAnzahl = fas.isFalsch;
            if (falscheAnzahlHandler != null)
                falscheAnzahlHandler(fas);
            if (fas.isFalsch)
                throw new FalscheAnzahlException(fas.msg);
        }
        /// <summary>
        /// speichert ein Bild, wenn es geändert und gültig ist
        /// </summary>
        /// <param name="bild">Bild der Einsendung</param>
        public void saveBild(WTBBild bild)
        {
            try
            {
                if (bild.mustBeSaved && bild.isValid)
                    wtb.saveBild(bild);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// speichert alle gültigen Bilder und überträgt den Autor in die lokalen
        /// Autorendaten; ein Bild mit ungültigen Daten wird nicht gespeichert und
        /// als FalscheBilddatenException gemeldet
        /// </summary>
        public void saveBilder()
        {
            try
            {
                string fehler = "";
                foreach (WTBBild bild in bilder)
                {
                    if (bild.hasData && !bild.isValid)
                        fehler += "\nNr. " + bild.ShowNr.ToString() + " " + bild.Bildnummer + " " + bild.Titel;
                    else
                        saveBild(bild);
                }
                syncLocalTALDENO();
                if (fehler.Length > 0)
                    throw new FalscheBilddatenException("Unvollständige oder fehlerhafte Einträge (Bildgruppe, Titel, Bilddatei):" + fehler);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// löscht das Bild aus der Datenbank und seine Datei im Bildpfad
        /// </summary>
        /// <param name="index">Index in Bilder</param>
        /// <param name="ausListe">auch aus der Liste entfernen (false, wenn das Grid die Zeile selbst entfernt)</param>
        public void removeBildEntry(int index, bool ausListe)
        {
            try
            {
                WTBBild bild = bilder[index];
                wtb.deleteBildByID(bild.ID);
                if (bild.Datei.Length > 0)
                    TALDENODateiFunction.delete(wtb.Bildpfad + "\\" + bild.Datei);
                if (ausListe)
                    bilder.RemoveAt(index);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// löscht alle Einträge des Autors mit ihren Dateien
        /// </summary>
        public void deleteBildEntries()
        {
            try
            {
                foreach (WTBBild bild in bilder)
                {
                    wtb.deleteBildByID(bild.ID);
                    if (bild.Datei.Length > 0)
                        TALDENODateiFunction.delete(wtb.Bildpfad + "\\" + bild.Datei);
                }
                wtb.deleteBildEntriesByAutor(autor.ID);
                bilder.Clear();
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// überträgt den Autor in die lokalen Autorendaten des Wettbewerbs
        /// </summary>
        public void syncLocalTALDENO()
        {
            try
            {
                wtb.syncTALDENOAutor(autor.ID, taldeno);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// prüft, ob die angegebenen Bilddateien vorhanden sind
        /// </summary>
        public void checkBilder()
        {
            foreach (WTBBild bild in bilder)
            {
                if (bild.Datei.Length > 0 && !File.Exists(wtb.Bildpfad + "\\" + bild.Datei))
                    throw new WTBBildNotExistsException("Die Bilddatei " + bild.Datei + " zu " + bild.Bildnummer + " fehlt.");
            }
        }
        /// <summary>
        /// Thema einer Bildgruppe (erste Stelle der Gruppen-ID)
        /// </summary>
        private WTBThema themaDerGruppe(WTBGruppe grp)
        {
            if (grp.ID.Length < 1)
                return null;
            return wtb.getThemaByID(grp.ID.Substring(0, 1));
        }
        #endregion Methoden---------------------------------------------------
    }
}
