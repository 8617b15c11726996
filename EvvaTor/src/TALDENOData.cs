using System;
using System.Data;
using ICSharpCode.SharpZipLib.Zip;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvvaTor
{
    public class TALDENOData
    {
        /// <summary>
        /// Dienst zur Verwaltung der TALDENO-Autoren
        /// </summary>
        #region variables
        internal SortedList<long, TALDENOAutor> autoren;
        internal SortedList<string, TALDENOLand> laender;
        internal SortedList<long, TALDENOBezirk> bezirke;
        internal SortedList<long, TALDENOGruppe> gruppen;

        internal BSWdb bswdb;

        #region events
        public OnDataChangedEventHandler DataChanged;
        #endregion events

        #endregion variables

        /// <summary>
        /// Konstruktor für die Autorendaten.
        /// </summary>
        public TALDENOData(string autorenDbfile, bool neu)
        {
            try
            {
                // variables
                autoren = new SortedList<long, TALDENOAutor>();
                gruppen = new SortedList<long, TALDENOGruppe>();
                bezirke = new SortedList<long, TALDENOBezirk>();
                laender = new SortedList<string, TALDENOLand>();

                // ggf. Datenbank anlegen
                if (neu)
                {
                    // When neu is set, the database file is created before it is opened, so the
                    // read below works on the new file.
                    TALDENOAutorCreateDatabase createDB = new TALDENOAutorCreateDatabase();
                    createDB.createDatabase(autorenDbfile);
                }

                // Datenbank öffnen
                bswdb = new BSWdb(autorenDbfile);

                // Daten aus Datenbank lesen
                readTALDENOData();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// löscht die Datenbank
        /// </summary>
        public void resetDB()
        {
            try
            {
                // This only empties the database and does not reread it, so the lists keep their
                // old entries until readTALDENOData or clear() is called.
                bswdb.clear();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// liest alle TALDENO-Daten aus der Autoren Datenbank
        /// </summary>
        public void readTALDENOData()
        {
            long id_L = 0;
            string tabelle = "";

            try
            {
                // Datenstrukturen löschen um neu einzulesen
                autoren.Clear();
                bezirke.Clear();
                gruppen.Clear();
                laender.Clear();

                #region alle Länder einlesen
                // Länder einlesen
                foreach (DataRow row in bswdb.getLaender().Rows)
                {
                    // ein Land einlesen
                    TALDENOLand tmpLand = new TALDENOLand(row);
                    // For a Land the key itself is stored in tabelle, so an error message after
                    // this point shows the Land-ID instead of a table name.
                    tabelle = tmpLand.ID;
                    // Land in die Landliste eintragen
                    laender.Add(tmpLand.ID, tmpLand);
                }
                #endregion

                #region alle Bezirke einlesen
                // Bezirke einlesen
                foreach (DataRow row in bswdb.getBezirke().Rows)
                {
                    // einen Bezirk einlesen
                    TALDENOBezirk tmpBezirk = new TALDENOBezirk(row);
                    id_L = tmpBezirk.ID;
                    tabelle = "Bezirk";

                    // Bezirk in die Bezirkliste eintragen
                    bezirke.Add(tmpBezirk.ID, tmpBezirk);

                    // Bezirk dem über ID referenzierten Land zuordnen
                    laender[tmpBezirk.LandID].BezirkeIDs.Add(tmpBezirk.ID);
                }
                #endregion

                #region alle Gruppen einlesen
                // Gruppen einlesen
                foreach (DataRow row in bswdb.getGruppen().Rows)
                {
                    // eine Gruppe einlesen
                    TALDENOGruppe tmpGruppe = new TALDENOGruppe(row);
                    id_L = tmpGruppe.ID;
                    tabelle = "Gruppe";

                    // Gruppe in die Gruppenliste eintragen
                    gruppen.Add(tmpGruppe.ID, tmpGruppe);

                    // die Gruppe bei über BezirkID referenzierten Bezirk in der Liste der untegeordneten Gruppen eintragen
                    bezirke[tmpGruppe.BezirkID].GruppenIDs.Add(tmpGruppe.ID);
                }
                #endregion

                #region alle Autoren einlesen und in die Liste autoren eintragen
                // alle Autoren einlesen
                foreach (DataRow row in bswdb.getAutoren().Rows)
                {
                    // einen Autor einlesen
                    TALDENOAutor tmpAutor = new TALDENOAutor(row);
                    id_L = tmpAutor.ID;
                    tabelle = "Autor";

                    // Autor in die Autorenliste eintragen
                    autoren.Add(tmpAutor.ID, tmpAutor);

                    // den Autor bei über GruppenID referenzierter Gruppe in die Liste der zugeordneten Autoren eintragen
                    gruppen[tmpAutor.GruppenID].AutorenIDs.Add(tmpAutor.ID);
                }
                #endregion
            }
            catch (KeyNotFoundException e)
            {
                // Fehler beim Einlesen der Daten
                MessageBox.Show(e.Message + "\n" + "Tabelle" + tabelle + " ID " + id_L);
                throw e;
            }
            catch (Exception e)
            {
                // Any other failure, for example a duplicate ID, which makes SortedList.Add throw,
                // ends up here and offers to delete all data.
                DialogResult result = MessageBox.Show(
                    "Beim Einlesen der Autorendaten ist ein Fehler aufgetreten.\n" +
                    "Sollen die Autorendaten gelöscht werden?",
                    "Fehler beim Einlesen der Autorendaten",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Error);
                // The database is only cleared on Yes; in both cases the exception is passed on to
                // the caller, and the lists stay partly filled.
                if (result == DialogResult.Yes)
                    bswdb.clear();

                throw e;
            }
        }

        #region returns a list of Länder
        /// <summary>
        /// liefert eine Liste aller Länder
        /// </summary>
        /// <returns>Liste TALDENOLand</returns>
        public List<TALDENOLand> getTaldenoLaender()
        {
            try
            {
                // A new list is returned, so callers can change it without affecting laender. The
                // order follows the sorted Land-ID keys.
                List<TALDENOLand> liste = new List<TALDENOLand>();
                foreach (KeyValuePair<string, TALDENOLand> keyValue in laender)
                {
                    liste.Add(keyValue.Value);
                }
                return liste;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region properties

        #region list of autoren
        /// <summary>
		/// Liste der Autoren
		/// </summary>
		public SortedList<long, TALDENOAutor> Autoren
		{
			// This is the live internal list, not a copy. Changes made by a caller affect this
			// instance and are lost on the next reread.
			get	{return  this.autoren;}
		}
        #endregion list of Autoren

        #region returns all autoren of a laender object
        /// <summary>
        /// liefert eine Liste mit allen Autoren aus einem Land
        /// </summary>
        /// <param name="id">ID des Landes</param>
        /// <returns>ein List mit Autoren</returns>
        public List<TALDENOAutor> getAutorenByLandID(string id)
        {
            List<TALDENOAutor> autorenList = new List<TALDENOAutor>();
            // The Autoren are grouped by Bezirk, then by Gruppe, in the stored order of the ID
            // lists. An unknown Land throws KeyNotFoundException.
            foreach (long bezirkeID in laender[id].BezirkeIDs)   // alle untergeordneten Bezirke
            {
                foreach (long gruppenID in bezirke[bezirkeID].GruppenIDs)   // alle untergeordneten Gruppen
                {
                    foreach (long autorenID in gruppen[gruppenID].AutorenIDs)   // alle untergeordneten Autoren
                    {
                        autorenList.Add(autoren[autorenID]);   // Autoren hinzufügen
                    }
                }
            }

            return autorenList;
        }
        #endregion

        #region returns all autoren of a bezirk object
        /// <summary>
        /// liefert eine Liste mit allen Autoren aus einem Bezirk
        /// </summary>
        /// <param name="id">ID des Bezirks</param>
        /// <returns>Liste mit Autoren</returns>
        public List<TALDENOAutor> getAutorenByBezirkID(long id)
        {
            List<TALDENOAutor> autorenList = new List<TALDENOAutor>();
            // An unknown Bezirk throws KeyNotFoundException. An empty Bezirk gives an empty list.
            foreach (long gruppenID in bezirke[id].GruppenIDs)   // alle untergeordneten Gruppen
            {
                foreach (long autorenID in gruppen[gruppenID].AutorenIDs)   // alle zugewiesenen Autoren
                {
                    autorenList.Add(autoren[autorenID]);   // Autoren hinzufügen
                }
            }

            return autorenList;
        }
        #endregion

        #region returns all autoren of a gruppen object
        /// <summary>
        /// liefert eine Liste mit allen Autoren aus einer Gruppe
        /// </summary>
        /// <param name="id">ID der Gruppe</param>
        /// <returns>Liste TALDENOAutor</returns>
        public List<TALDENOAutor> getAutorenByGruppenID(long id)
        {
            List<TALDENOAutor> autorenList = new List<TALDENOAutor>();
            // An unknown Gruppe throws KeyNotFoundException.
            foreach (long autorenID in gruppen[id].AutorenIDs)   // alle untergeordneten Autoren
            {
                autorenList.Add(autoren[autorenID]);
            }

            return autorenList;
        }
        #endregion

        #region returns a single Autor object
        /// <summary>
        /// liefert einen Autor aus der Autorenliste
        /// </summary>
        /// <param name="id">ID des gewünschten Autors</param>
        /// <returns>TALDENOAutor-Objekt</returns>
        public TALDENOAutor getAutorByID(long id)
        {
            try
            {
                return autoren[id];
            }
            catch
            {
                // Every failure, including KeyNotFoundException for an unknown ID, is turned into
                // this plain Exception, so callers cannot tell the cause by type.
                throw new Exception("Autor nicht gefunden!");
            }
        }
        #endregion returns a single Autor object

        #region retrieves an autor by by its Länder-IdNr,BezirkenNr, GruppenNr and AutorenNr
        /// <summary>
        /// holt einen Autor anhand der Länder-IdNr, BezirkenNr, GruppenNr und AutorenNr
        /// </summary>
        /// <param name="lndid">Länder-IdNr</param>
        /// <param name="beznr">Bezirks-Nr</param>
        /// <param name="grpnr">Gruppen-Nr</param>
        /// <param name="autnr">Autoren-Nr</param>
        /// <returns>Autor bzw. <b>null</b> wenn nicht vorhanden</returns>
        public TALDENOAutor getAutorByNr(string lndid, long beznr, long grpnr, long autnr)
        {
            // Only an unknown Land throws KeyNotFoundException. A missing Bezirk, Gruppe or Autor
            // number returns null. The first match wins if numbers repeat within a parent.
            foreach (long bezirkId in laender[lndid].BezirkeIDs)
            {
                if (bezirke[bezirkId].Nummer == beznr)
                {
                    foreach (long gruppenId in bezirke[bezirkId].GruppenIDs)
                    {
                        if (gruppen[gruppenId].Nummer == grpnr)
                        {
                            foreach (long autorId in gruppen[gruppenId].AutorenIDs)
                            {
                                if (autoren[autorId].Nummer == autnr)
                                {
                                    return autoren[autorId];
                                }
                            }
                        }
                    }
                }
            }
            return null;
        }
        #endregion retrieves an autor by by its Länder-IdNr,BezirkenNr, GruppenNr and AutorenNr

        /// <summary>
        /// löscht den gewünschten Autor
        /// </summary>
        /// <param name="id">ID des Autors</param>
        public void deleteAutorByID(long id)
        {
            try
            {
                // The database is changed first and the lists are then reread completely, so the
                // in-memory structure always comes from the database and never from a local edit.
                bswdb.deleteAutorByID(id);

                // FE-Daten werden neu eingelesen!
                readTALDENOData();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// speichert den gewünschten Autor in der Datenbank
        /// </summary>
        /// <param name="autor">TALDENOAutor, der gespeichert werden soll</param>
        public void saveAutor(TALDENOAutor autor)
        {
            try
            {
                // If the reread fails after a successful save, the change stays in the database,
                // but the lists may be incomplete.
                bswdb.saveAutor(autor);

                // FE-Daten werden neu eingelesen!
                readTALDENOData();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// aktualisiert den gewünschten Autor in der Datenbank
        /// </summary>
        /// <param name="autor">TALDENOAutor, der gespeichert werden soll</param>
        public void updateAutor(TALDENOAutor autor)
        {
            try
            {
                bswdb.updateAutor(autor);

                // FE-Daten werden neu eingelesen!
                readTALDENOData();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #region list of Gruppen
        /// <summary>
        /// Liste der Gruppen
        /// </summary>
        public SortedList<long, TALDENOGruppe> Gruppen
        {
            // Live internal list; it is emptied and refilled on every reread.
            get { return this.gruppen; }
        }

        /// <summary>
        /// liefert die Gruppe anhand der ID
        /// </summary>
        /// <param name="id">ID</param>
        /// <returns>TALDENOGruppe</returns>
        public TALDENOGruppe getGruppeByID(long id)
        {
            // An unknown ID throws KeyNotFoundException; there is no null result here.
            return gruppen[id];
        }

        #region returns a <b>TALDENOGruppe</b> object selected by the TALDENO-Kennung
        /// <summary>
        /// Liefert ein Gruppen-Objekt mit der TALDENOKennung <b>gruppenKennung</b> aus der Gruppen-Datenbank
        /// </summary>
        /// <param name="gruppenKennung">6-Stellige TALDENO-Kennung der Gruppe</param>
        /// <returns>TALDENOGruppe</returns>
        public TALDENOGruppe getGruppeByTALDENOKennung(string gruppenKennung)
        {
            try
            {
                // Kennung auftrennen
                string li = gruppenKennung.Substring(0, 2);
                string be = gruppenKennung.Substring(2, 2);
                string gr = gruppenKennung.Substring(4, 2);
                long beznr = Int64.Parse(be);
                long grpnr = Int64.Parse(gr);
                // Returns null when Land and Bezirk exist but nothing matches. An unknown Land
                // throws KeyNotFoundException instead.
                return getGruppeByNr(li, beznr, grpnr);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion returns a <b>TALDENOGruppe</b> object selected by the TALDENO-Kennung

        #region returns a list of <b>TALDENOGruppe</b> objects selected by the <b>bezirkId</b>
        /// <summary>
        /// liefert eine Liste aller TALDENOGruppe-Objekte eines Bezirks
        /// </summary>
        /// <param name="id">Refernezid des Bezirks</param>
        /// <returns>ein List mit TALDENOGruppe-Objekten</returns>
        public List<TALDENOGruppe> getGruppenByBezirkID(long id)
        {
            // An unknown Bezirk throws KeyNotFoundException.
            List<TALDENOGruppe> gruppenList = new List<TALDENOGruppe>();
            foreach (long grpid in bezirke[id].GruppenIDs)   // alle untergeordneten Gruppen
            {
                gruppenList.Add(gruppen[grpid]);
            }
            return gruppenList;
        }
        #endregion returns a list of <b>TALDENOGruppe</b> objects selected by the <b>bezirkId</b>

        #region returns a list of <b>TALDENOGruppe</b> objects selected by the <b>landId</b>
        /// <summary>
        /// liefert eine Liste aller TALDENOGruppe-Objekte eines Landes
        /// </summary>
        /// <param name="id">Refernezid des Landes</param>
        /// <returns>ein List mit TALDENOGruppe-Objekten</returns>
        public List<TALDENOGruppe> getGruppenByLandID(string id)
        {
            List<TALDENOGruppe> gruppenList = new List<TALDENOGruppe>();
            // An unknown Land throws KeyNotFoundException. The result is ordered by Bezirk first,
            // then by Gruppe.
            foreach (long bezirkeID in laender[id].BezirkeIDs)   // alle untergeordneten Bezirke
            {
                foreach (long gruppenID in bezirke[bezirkeID].GruppenIDs)   // alle untergeordneten Gruppen
                {
                    gruppenList.Add(gruppen[gruppenID]);   // Gruppe hinzufügen
                }
            }

            return gruppenList;
        }
        #endregion returns a list of <b>TALDENOGruppe</b> objects selected by the <b>landId</b>

        #region retrieves a gruppe by its Länder-IdNr, Bezirks- and GruppenNr
        /// <summary>
        /// holt eine Gruppe anhand der Länder-IdNr, BezirksNr und GruppenNr
        /// </summary>
        /// <param name="lndid">Länder-IdNr</param>
        /// <param name="beznr">Bezirks-Nr</param>
        /// <param name="grpnr">Gruppen-Nr</param>
        /// <returns>TALDENOGruppe bzw. <b>null</b> wenn nicht vorhanden</returns>
        public TALDENOGruppe getGruppeByNr(string lndid, long beznr, long grpnr)
        {
            // Same rules as getAutorByNr: an unknown Land throws, and no matching number returns
            // null.
            foreach (long bezirkId in laender[lndid].BezirkeIDs)
            {
                if (bezirke[bezirkId].Nummer == beznr)
                {
                    foreach (long gruppenID in bezirke[bezirkId].GruppenIDs)
                    {
                        if (gruppen[gruppenID].Nummer == grpnr)
                        {
                            return gruppen[gruppenID];
                        }
                    }
                }
            }
            return null;
        }
        #endregion retrieves a gruppe by its Länder-IdNr, Bezirks- and GruppenNr

        /// <summary>
        /// speichert die gewünschte Gruppe in der Datenbank
        /// </summary>
        /// <param name="gruppe">TALDENOGruppe, die gespeichert werden soll</param>
        public void saveGruppe(TALDENOGruppe gruppe)
        {
            try
            {
                bswdb.saveGruppe(gruppe);

                // FE-Daten werden neu eingelesen!
                readTALDENOData();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// ändert die gewünschte Gruppe in der Datenbank
        /// </summary>
        /// <param name="gruppe">TALDENOGruppe, die gespeichert werden soll</param>
        public void updateGruppe(TALDENOGruppe gruppe)
        {
            try
            {
                bswdb.updateGruppe(gruppe);

                // FE-Daten werden neu eingelesen!
                readTALDENOData();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// löscht die gewünschte Gruppe
        /// </summary>
        /// <param name="gruppe">TALDENOGruppe, die gelöscht werden soll</param>
        public void deleteGruppe(TALDENOGruppe gruppe)
        {
            try
            {
                TALDENOBezirk bezirk = getBezirkByID(gruppe.BezirkID);
                TALDENOLand land = getLandByID(bezirk.LandID);
                // This instance is handed over, so removeGruppe can use the current lists before
                // they are rebuilt below.
                bswdb.removeGruppe(gruppe, this);

                // FE-Daten werden neu eingelesen!
                readTALDENOData();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion list of Gruppen

        #region list of Bezirke
        /// <summary>
        /// Liste der Bezirke
        /// </summary>
        public SortedList<long, TALDENOBezirk> Bezirke
        {
            // Live internal list; it is emptied and refilled on every reread.
            get { return this.bezirke; }
        }

        /// <summary>
        /// liefert den Bezirk anhand der ID
        /// </summary>
        /// <param name="id">ID</param>
        /// <returns>TALDENOBezirk</returns>
        public TALDENOBezirk getBezirkByID(long id)
        {
            // An unknown ID throws KeyNotFoundException.
            return bezirke[id];
        }

        #region returns a list of <b>TALDENOBezirk</b> objects selected by the <b>landId</b>
        /// <summary>
        /// liefert eine Liste aller TALDENOBezirk-Objekte eines Landes
        /// </summary>
        /// <param name="id">Refernezid des Landes</param>
        /// <returns>ein List mit TALDENOBezirk-Objekten</returns>
        public List<TALDENOBezirk> getBezirkeByLandID(string id)
        {
            List<TALDENOBezirk> bezirkeList = new List<TALDENOBezirk>();
            // An unknown Land throws KeyNotFoundException.
            foreach (long bezirkeID in laender[id].BezirkeIDs)   // alle untergeordneten Bezirke
            {
                bezirkeList.Add(bezirke[bezirkeID]);   // Bezirk hinzufügen
            }
            return bezirkeList;
        }
        #endregion returns a list of <b>TALDENOBezirk</b> objects selected by the <b>landId</b>

        #region retrieves a bezirk by its Länder-IdNr, BezirkNr
        /// <summary>
        /// holt einen Bezirk anhand der Länder-IdNr, BezirkenNr
        /// </summary>
        /// <param name="lndid">Länder-IdNr</param>
        /// <param name="beznr">Bezirks-Nr</param>
        /// <returns>TALDENOBezirk bzw. <b>null</b> wenn nicht vorhanden</returns>
        public TALDENOBezirk getBezirkByNr(string lndid, long beznr)
        {
            // An unknown Land throws KeyNotFoundException, while an unknown Bezirk number returns
            // null.
            foreach (long bezirkId in laender[lndid].BezirkeIDs)
            {
                if (bezirke[bezirkId].Nummer == beznr)
                {
                    return bezirke[bezirkId];
                }
            }
            return null;
        }
        #endregion retrieves a bezirk by its Länder-IdNr, BezirkNr

        #region returns a <b>TALDENOBezirk</b> object selected by the TALDENO-Kennung
        /// <summary>
        /// Liefert ein Bezirk-Objekt mit der TALDENOKennung <b>bezirkKennung</b>
        /// </summary>
        /// <param name="bezirkKennung">TALDENO-Kennung des Bezirks (Land und Bezirk, je 2 Stellen)</param>
        /// <returns>TALDENOBezirk</returns>
        public TALDENOBezirk getBezirkByTALDENOKennung(string bezirkKennung)
        {
            try
            {
                // Kennung auftrennen
                string li = bezirkKennung.Substring(0, 2);
                string be = bezirkKennung.Substring(2, 2);
                long beznr = Int64.Parse(be);

                return getBezirkByNr(li, beznr);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion returns a <b>TALDENOBezirk</b> object selected by the TALDENO-Kennung

        /// <summary>
        /// speichert den gewünschten Bezirk in der Datenbank
        /// </summary>
        /// <param name="bezirk">TALDENOBezirk, der gespeichert werden soll</param>
        public void saveBezirk(TALDENOBezirk bezirk)
        {
            try
            {
                bswdb.saveBezirk(bezirk);

                // FE-Daten werden neu eingelesen!
                readTALDENOData();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// ändert den gewünschten Bezirk in der Datenbank
        /// </summary>
        /// <param name="bezirk">TALDENOBezirk, der geändert werden soll</param>
        public void updateBezirk(TALDENOBezirk bezirk)
        {
            try
            {
                bswdb.updateBezirk(bezirk);
                // Like the other changes, an update of a Bezirk reloads all four lists.
                readTALDENOData();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// löscht den gewünschten Bezirk
        /// </summary>
        /// <param name="bezirk">TALDENOBezirk, der gelöscht werden soll</param>
        public void deleteBezirk(TALDENOBezirk bezirk)
        {
            try
            {
                TALDENOLand land = bswdb.getLandByID(bezirk.LandID);
                // This instance is handed over, so removeBezirk can use the current lists before
                // they are rebuilt below.
                bswdb.removeBezirk(bezirk, this);

                // FE-Daten werden neu eingelesen!
                readTALDENOData();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion list of Bezirke

        #region list of Länder
        /// <summary>
        /// Liste der Länder
        /// </summary>
        public SortedList<string, TALDENOLand> Laender
        {
            // Live internal list, sorted by the string Land-ID.
            get { return this.laender; }
        }

        /// <summary>
        /// liefert das Land anhand der ID
        /// </summary>
        /// <param name="id">ID</param>
        /// <returns>TALDENOLand</returns>
        public TALDENOLand getLandByID(string id)
        {
            // An unknown ID throws KeyNotFoundException.
            return laender[id];
        }

        /// <summary>
        /// speichert das gewünschte Land in der Datenbank
        /// </summary>
        /// <param name="land">TALDENOLand, das gespeichert werden soll</param>
        public void saveLand(TALDENOLand land)
        {
            try
            {
                bswdb.saveLand(land);

                // FE-Daten werden neu eingelesen!
                readTALDENOData();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// ändert das gewünschte Land in der Datenbank
        /// </summary>
        /// <param name="land">TALDENOLand, das gespeichert werden soll</param>
        public void updateLand(TALDENOLand land)
        {
            try
            {
                bswdb.updateLand(land);

                // FE-Daten werden neu eingelesen!
                readTALDENOData();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// löscht das gewünschte Land
        /// </summary>
        /// <param name="land">TALDENOLand, das gelöscht werden soll</param>
        public void deleteLand(TALDENOLand land)
        {
            try
            {
                // This instance is handed over, so removeLand can use the current lists before
                // they are rebuilt below.
                bswdb.removeLand(land, this);

                // FE-Daten werden neu eingelesen!
                readTALDENOData();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion list of Länder
        #endregion properties

        #region Hilfsfunktionen

        #region erstellt eine Liste der Kindobjekte Land > Bezirke > Gruppen > Autoren
        /// <summary>
        /// erstellt eine Liste der Kindobjekte Land > Bezirke > Gruppen > Autoren
        /// </summary>
        public void createIDListen()
        {
            // erst löschen, dann neu erstellen!
            foreach (TALDENOLand land in laender.Values)
            {
                // The ID lists must be emptied first; otherwise every call would add the children
                // again and every child would appear twice.
                land.BezirkeIDs.Clear();
            }
            foreach (TALDENOBezirk bezirk in bezirke.Values)
            {
                bezirk.GruppenIDs.Clear();
                // Each parent must exist in its list, otherwise KeyNotFoundException is thrown and
                // the rebuild stops with only part of the lists restored.
                Laender[bezirk.LandID].BezirkeIDs.Add(bezirk.ID);
            }
            foreach (TALDENOGruppe gruppe in gruppen.Values)
            {
                // A Gruppe's AutorenIDs are cleared in the same loop that fills the Bezirke, which
                // is fine because the Autoren are only added afterwards.
                gruppe.AutorenIDs.Clear();
                bezirke[gruppe.BezirkID].GruppenIDs.Add(gruppe.ID);
            }
            foreach (TALDENOAutor autor in autoren.Values)
            {
                // Unlike the lists above, this loop runs in ascending Autor-ID order and not in
                // database order.
                gruppen[autor.GruppenID].AutorenIDs.Add(autor.ID);
            }
        }
        #endregion erstellt eine Liste der Kindobjekte

        #region enum SortColumn
        /// <summary>
        /// enum-Type, to indicate the column to sort the underlying 
        /// data structure on.
        /// </summary>
        public enum SortColumn
        {
            /// <summary>
            /// sort by ordinal number
            /// </summary>
            Nr = 0,
            /// <summary>
            /// sort by name
            /// </summary>
            Name = 1
        }
        #endregion enum SortColumn

        /// <summary>
        /// löscht alle Datensätze der Datenbank
        /// </summary>
        public void clear()
        {
            try
            {
                // The reread after clearing leaves all four lists empty.
                bswdb.clear();
                readTALDENOData();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Schließt die Autorendatenbank
        /// </summary>
        public void CloseDB()
        {
            try
            {
                bswdb.CloseDB();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion Hilfsfunktionen
    }

    #region class TALDENODataEvent : EventArgs
    /// <summary>
    /// Event-Objekt beim Datenbankzugriff
    /// </summary>
    public class TALDENODataEvent : EventArgs
    {
        public TALDENOLand Land;
        public TALDENOBezirk Bezirk;
        public TALDENOGruppe Gruppe;
        public TALDENOAutor Autor;
        public bool cancel;

        /// <summary>
        /// Konstruktor des Event-Argumentes
        /// </summary>
        /// <param name="land">Land, auf das sich das Event bezieht</param>
        /// <param name="bezirk">Bezirk, auf den sich das Event bezieht</param>
        /// <param name="gruppe">Gruppe, auf die sich das Event bezieht</param>
        public TALDENODataEvent(TALDENOLand land, TALDENOBezirk bezirk, TALDENOGruppe gruppe)
            : base()
        {
            this.Land = land;
            this.Bezirk = bezirk;
            this.Gruppe = gruppe;
            // With this constructor Autor is always null, so the event refers to a Land, Bezirk or
            // Gruppe only.
            this.Autor = null;
        }

        /// <summary>
        /// Konstruktor des Event-Argumentes
        /// </summary>
        /// <param name="land">Land, auf das sich das Event bezieht</param>
        /// <param name="bezirk">Bezirk, auf den sich das Event bezieht</param>
        /// <param name="gruppe">Gruppe, auf die sich das Event bezieht</param>
        /// <param name="autor">Autor, auf den sich das Event bezieht</param>
        public TALDENODataEvent(TALDENOLand land, TALDENOBezirk bezirk, TALDENOGruppe gruppe, TALDENOAutor autor)
            : base()
        {
            this.Land = land;
            this.Bezirk = bezirk;
            this.Gruppe = gruppe;
            this.Autor = autor;
        }
    }
    #endregion

}
