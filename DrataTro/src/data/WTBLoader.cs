using System;
using System.IO;
using System.Windows.Forms;

using EvvaTor;
using DrataTro.forms;


namespace DrataTro.data
{
	/// <summary>
	/// Der WTBLoader enthält statische Methoden zum Laden, Aktualisieren und Erzeugen von Wettbewerben
	/// </summary>
	public class WTBLoader
	{
		/// <summary>
		/// Defines which option the user has choosen
		/// </summary>
		private enum Copymode { neu,ueberschreiben,notdefined,neuername}

		/// <summary>
		/// Copy schemma for WTB-Folder 
		/// </summary>
		private struct Destdir
		{
			/// <summary>
			/// base folder (MyDocuments or choosen folder by user)
			/// </summary>
			internal string stammdir;
			/// <summary>
			/// Competition's folder
			/// </summary>
			internal string wtbdir;
		}


		/// <summary>
		/// Constructor
		/// </summary>
		public WTBLoader()
		{
		}

		/// <summary>
		/// Loading a Competition by a plublish file or creates a new competitin dataset.
		/// </summary>
		/// <param name="wtbfile">file name of the published file</param>
		/// <param name="vorschlagdir">folder for creating the database</param>
		/// <returns>the loaded Wettbewerb</returns>
		public Wettbewerb wtbAuto(string wtbfile, string vorschlagdir)
		{
			// Only an Installed competition is returned. NotInstalled offers to create it, WrongID
			// warns and throws, and any other status throws.
			WTBXml xml;
			Wettbewerb wtb;

			try 
			{
				FileInfo fi       = new FileInfo(wtbfile);
				xml               = new WTBXml();
				wtb               = xml.readDefinition(wtbfile);

				if (wtb.getStatus()==Wettbewerb.WtbStatus.Installed)
				{
					return(wtb);
				} // fertig
				if (wtb.getStatus()==Wettbewerb.WtbStatus.NotInstalled)
				{
					if (MessageBox.Show("Wollen Sie den Wettbewerb zur Ausschreibung " 
						                + wtb.KurzTitel 
						                + " anlegen Wettbewerb",
						                "Neuer Wettbewerb",MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.Yes)
					{
						return(this.wtbCreate(wtbfile,vorschlagdir,false));
					}
					else 
					{
						// Refusing creation is reported as a cancel, so callers can tell it apart
						// from a load error.
						throw new WTBCancelException();
					}
				}

				if (wtb.getStatus()==Wettbewerb.WtbStatus.WrongID)
				{
					MessageBox.Show("Ausschreibung passt nicht zu den Wettbewerbsdaten!","Fehler",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					throw new WTBLoadException("Ausschreibung passt nicht zu den Wettbewerbsdaten!");
				}
				throw new WTBLoadException("Wettbewerb konnte nicht geladen werden");
			}
			catch (WTBCancelException ex1)
			{
				throw ex1;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Asks the user for a published file to load
		/// This results is creating a new competition/folder or updateing an already existent competition/folder based on this published file
		/// </summary>
		/// <param name="vorschlagdir">folder</param>
		/// <returns>the Wettbewerb created or loaded</returns>
		public Wettbewerb wtbNew(string vorschlagdir)
		{
			OpenFileDialog fd;

			DialogResult    res;
			string          wtbfile;
			string          doku;

			try 
			{

				fd                  = new OpenFileDialog();
				fd.Filter           = "Ausschreibungsdefinition (*.wtb)|*.wtb";
				fd.Title            = "Ausschreibungs-Definition laden ...";
				doku                = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
				fd.InitialDirectory = doku;
				res                 = fd.ShowDialog();
				wtbfile             = fd.FileName;
				// The file name is read before Dispose, since the dialog is no longer used after
				// that.
				fd.Dispose();
				if (res==DialogResult.OK)
				{
					return(this.wtbCreate(wtbfile,vorschlagdir,false));
				} 
				else 
				{
					throw(new WTBCancelException());
				}

			}
			catch (Exception ex)
			{
				throw ex;
			}
		}


		/// <summary>
		/// wtbCreate erzeugt einen Wettbewerb und sein Verzeichnis anhand einer Wettbewerbsdefinition (WTB.xml bzw *.wtb).
		/// </summary>
		/// <param name="sourcefilename">Wettbewerbsdefinition</param>
		/// <param name="basedir">Der Standardbasispfad</param>
		/// <param name="tempmodus">Ist tempmodus==true, dann soll nur ein temporärer Wettbewerb geladen werden zum
		/// Test einer Ausschreibung. In diesem Fall werden keine Zielverzeichnisse eingerichtet und es wird der übergebene 
		/// Pfad benutzt. Der Wettbewerb existiert nur im flüchtigen Speicher.</param>
		/// <returns>Wettbewerb</returns>
		public Wettbewerb wtbCreate(string sourcefilename, string basedir, bool tempmodus)
		{
			// Unless tempmodus is set, the user picks a folder in a loop until it is new or
			// confirmed for overwriting; then the database, definition, picture folder and local
			// register are written into it.
			Wettbewerb  wtb;
			WTBXml     xml;
			string destwtbdir = string.Empty;
			Destdir destdir = new Destdir();
			Copymode cm = Copymode.notdefined;

			try 
			{
				xml      = new WTBXml();
				wtb = xml.readDefinition(sourcefilename);


				if (!tempmodus)
				{
					// der Nutzer wählt das Zielverzeichnis.
					string doku = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
					if (!doku.EndsWith("\\")) doku = doku + "\\";
					destdir.stammdir      = doku + basedir;
					if (!destdir.stammdir.EndsWith("\\")) destdir.stammdir = destdir.stammdir + "\\";
					destdir.wtbdir        = wtb.KurzTitel;

					// loop bis Nutzer einen neuen Namen wählt oder den Ordner ersetzt.
					while (cm == Copymode.notdefined || cm == Copymode.neuername)
					{
						// Nur bei neuem Ordnername ausführen.
						if (cm == Copymode.neuername)
						{
							destdir = this.vorschlagDir(destdir);
						}

						// Ordner (neu) abfragen
						destdir = this.selectDestDir(wtb.Titel,destdir);
						// neuen Pfad zusammenstellen
						destwtbdir = destdir.stammdir + destdir.wtbdir;
						// Status des neuen Ordners prüfen
						cm  = this.checkDestDir(destwtbdir);

						// existiert Ordner bereits, dann überschreiben oder neuer Name
						if(cm == Copymode.ueberschreiben)
						{
							// Datenbank löschen oder umbenennen
							TALDENODateiFunction.deleteWtbData(destwtbdir);
						}
					}
				}
				else
				{
					// In temp mode basedir is taken as the full competition path, with no dialogs
					// and no overwrite check.
					destwtbdir = basedir;
					cm = Copymode.neu;
				}

				// neuen pfad zusammenstellen
				DirectoryInfo destdi = new DirectoryInfo(destwtbdir);
                // 0. Verzeichnis (neu)einrichten.
				if (!destdi.Exists)
				{
					// neuer Ordner
					if(cm == Copymode.neu)
					{
						destdi.Create();
						// Mono keeps the state read before Create; without Refresh setting the attributes fails.
						destdi.Refresh();
						destdi.Attributes = System.IO.FileAttributes.Directory;
					}
					else 
					{
						throw new IOException("Fehler beim Anlegen des Wettbewerbordners!");
					}
				}
				destdi = null;

				FileInfo fi = new FileInfo(destwtbdir + "\\Bilder.db");
				// Creates Bilder.db in the target folder before any of the other data are written
				// there.
				new WTBCreateDatabase(destwtbdir,"Bilder.db");

				wtb.Pfad = destwtbdir;

				// neue Wettbewerbsdefinition einrichten.
				fi = new FileInfo(wtb.Pfad + "\\" + wtb.Xml);
				// An existing definition file is removed first, so writeXml writes it anew.
				if (fi.Exists) fi.Delete();
				fi = null;

				// Wettbewerbsdaten in destdir schreiben
				wtb.writeXml();

				// Bilder einrichten
				Directory.CreateDirectory(destwtbdir + "\\Bilder");

				// die DB-Daten des Wettbewerbs speichern.
				wtb.writeDBInfo();

				// lokale TALDENO DB erstellen.
				wtb.createLocalTALDENO();


				if(wtb.getStatus()==Wettbewerb.WtbStatus.Installed)
				{
					return(wtb);
				} // fertig
				else 
				{
					throw new WTBCreateException("Wettbewerb " + wtb.KurzTitel + " wurde nicht eingerichtet");
				}

			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Lets the user choose a folder for creating a competition database
		/// </summary>
		/// <param name="titeltext">displayed text for the competition form</param>
		/// <param name="dd">struct with base folder and competition folder</param>
		/// <returns>struct with choosen folder sturcture</returns>
		private Destdir selectDestDir(string titeltext, Destdir dd)
		{
			DirectoryInfo di;
			// Wählt den Dateinamen der Ziel-DB aus

			// do ... solange bis Pfad ordentliche ge'setzt' wurde
			// dann wird isSelected auf true gesetzt, der Loop verlassen
			// und neues Verzeichnis im caller angelegt.
			bool isSelected = false;
			try 
			{
				// Zielverzeichnis abfragen
				while (!isSelected)
				{
					string txt = "Speichern der Wettbewerbsdaten im Ordner: ";

					// Loops until a folder that is not a drive root is chosen; Cancel in either
					// dialog throws WTBCancelException.
					FormPfadauswahl fpa =  new FormPfadauswahl(dd.stammdir + dd.wtbdir,txt,titeltext);
					fpa.StartPosition = FormStartPosition.Manual;
					fpa.Location = Properties.Settings.Default.NewWindowPosition1;
					if (fpa.ShowDialog() == DialogResult.Cancel)
					{
						fpa.Dispose();
						throw new WTBCancelException();
					}
					if (fpa.SelectedPfad.Length > 0)
					{
						di = new DirectoryInfo(fpa.SelectedPfad);
						// For a drive root only the base folder becomes the root and the loop asks
						// again, so data are never placed directly on a drive.
						if (di.FullName == di.Root.ToString())
						{
							if (MessageBox.Show("Der Wettbewerb muss in einem Ordner angelegt werden und kann nicht direkt im Wurzelverzeichnis eines Laufwerks gespeichert werden!",
								"Achtung", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
							{
								di = null;
								dd.stammdir = String.Empty;
								fpa.Dispose();
								throw new WTBCancelException();
							}
							else 
							{
								dd.stammdir = di.FullName;
								if (!dd.stammdir.EndsWith("\\")) dd.stammdir = dd.stammdir + "\\";
							}
						}
						else 
						{
							// The chosen path is split into its parent as base folder and its last
							// part as the competition folder name.
							dd.stammdir = di.Parent.FullName;
							if (!dd.stammdir.EndsWith("\\")) dd.stammdir = dd.stammdir + "\\";
							dd.wtbdir = di.Name;
							isSelected = true;
						}
						
					}
					fpa.Dispose();
				} // while (!isSelected)

				// Ausgabe an den Aufrufer
				return dd;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Checks the choosen folder, if there's an existing competition data or an other folder
		/// </summary>
		/// <param name="destdir">choosen folder</param>
		/// <returns>Copymode (new,ueberschreiben,notdefined,neuername)</returns>
		private Copymode checkDestDir(string destdir)
		{
			DialogResult res;

			WTBFolderExists dlg;

			Copymode cm = Copymode.neu;
			try 
			{
				if (Directory.Exists(destdir))
				{
					string txt = string.Empty;
					
					// prüfen ob Daten drinnen sind.
					int ergebnis = TALDENODateiFunction.checkWtbDir(destdir);
					if (ergebnis == 0)
					{
						txt = "Es sind keine Wettbewerbsdaten vorhanden.";
					}
					if (ergebnis > 0 && ergebnis < 8)
					{
						txt = "Es sind eventuell Wettbewerbsdaten vorhanden.";
					}
					if (ergebnis > 7)
					{
						txt = "Es sind Wettbewerbsdaten vorhanden.";
					}
		
				    dlg = new WTBFolderExists("Der Ordner " + destdir + " existiert bereits.\n" + txt);
					// Solange nicht alle Daten gelöscht wurde, kann der Wettbewerb neu erstellt werden.
					res  = dlg.ShowDialog();
					dlg.Dispose();
					// Yes means choose a new name and No means overwrite; any other result keeps
					// mode neu.
					switch (res)
					{
						case DialogResult.Cancel: 
							throw new WTBCancelException();
						case DialogResult.Yes: 
							cm = Copymode.neuername; 
							break;
						case DialogResult.No: 
							cm = Copymode.ueberschreiben;
							break;
					}
				} 
				else 
				{
					cm = Copymode.neu;
				}
				return cm;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// increases the competition's folder name by an index
		/// </summary>
		/// <param name="dd">choosen folder structrue</param>
		/// <returns>new folder structure</returns>
		private Destdir vorschlagDir(Destdir dd)
		{
			int i;
			try 
			{
				i = 1;
				while (true)
				{
					// Tries "-1", "-2" and so on until a folder of that name does not exist; for
					// "Wtb" with Wtb-1 taken it yields "Wtb-2".
					if (!Directory.Exists(dd.stammdir + dd.wtbdir + "-" + i.ToString()))
					{
						dd.wtbdir += "-" + i.ToString();
						return dd;
					} 
					else 
					{
						i++;
					}
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Lets the user choose a competition folder to load
		/// </summary>
		/// <param name="description"></param>
		/// <returns>loaded Wettbewerb</returns>
		public Wettbewerb wtbSelect(string description)
		{

			FolderBrowserDialog fd;
			DialogResult      dr;

			string initDir;

			try 
			{
				fd                    = new FolderBrowserDialog();
				fd.ShowNewFolderButton = false;
				initDir               = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
				if (!initDir.EndsWith("\\")) initDir = initDir + "\\";
				// Opens at the configured competition container inside the user's documents
				// folder.
				initDir = initDir + Properties.Settings.Default.WettebewerbContainer + "\\";
				fd.SelectedPath       = initDir;
				fd.Description        = description;
				dr                    = fd.ShowDialog();
				using (fd)
				{
					if (dr==DialogResult.OK)
					{
						return(this.loadWtbFromPath(fd.SelectedPath));
					} 
					else 
					{
						throw(new WTBCancelException("Abbruch durch Benutzer."));
					}
				}

			}
			catch (WTBCancelException ex1)
			{
				throw ex1;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// loads a competition by the given folder
		/// </summary>
		/// <param name="pathname">selected folder by the user</param>
		/// <returns>WTB-Object</returns>
		public Wettbewerb loadWtbFromPath(string pathname)
		{


			try 
			{
				Wettbewerb wtb;

				WTBXml xml;
				string[] files;
				// The first .wtb file found is the one used, if the folder has several.
				files = System.IO.Directory.GetFiles(pathname,"*.wtb");
				if (files.Length == 0)
				{
					throw (new WTBLoadException("Der Ordner " +
						                          pathname +
						                          " enthält keine Ausschreibungsdatei."));
				}
				string wtbfile                = files[0];
				// Only the Bilder.db lookup decides below; the autoren.db result is overwritten
				// unused.
				files                         = System.IO.Directory.GetFiles(pathname,"autoren.db");
				files                         = System.IO.Directory.GetFiles(pathname,"Bilder.db");
				if (files.Length == 0)
				{
					throw (new WTBLoadException("Der Ordner " +
						                          pathname +
						                          " enthält keine Wettbewerbsdaten."));
				}
				xml                           = new WTBXml();
				wtb                           = xml.readDefinition(wtbfile);
				if (wtb.getStatus()==Wettbewerb.WtbStatus.NotInstalled)
				{
					throw (new WTBLoadException("Der Ordner " + 
						pathname + 
						" enthält keine gültigen Wettbewerbsdaten."));
 
				}
				if (wtb.getStatus() == Wettbewerb.WtbStatus.WrongID)
				{
					throw (new WTBLoadException("Die Wettbewerbs-Definition stimmt nicht mit den \n" 
						                          + 
						                          "Wettbewerbsdaten in diesem Ordner überein"));
				}

				// A missing picture folder is created instead of failing the load.
				if (!Directory.Exists(wtb.Bildpfad))
				{
					// Ordner erstellen.
					Directory.CreateDirectory(wtb.Bildpfad);
				}
				// Pfad is set last, so it points to the folder the competition was loaded from.
				wtb.Pfad                    = pathname;
				return(wtb);
			}
			catch (WTBCancelException ex1)
			{
				throw ex1;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// loads the latest competition
		/// </summary>
		/// <param name="wtbFile">last file</param>
		/// <returns></returns>
		public Wettbewerb wtbLastLoad(string wtbFile)
		{


			try 
			{
				Wettbewerb wtb;

				WTBXml     xml;
				// null becomes an empty string, which File.Exists rejects, so a missing last file
				// ends in the "cannot load" exception.
				if (wtbFile == null) wtbFile = "";
				if (File.Exists(wtbFile))
				{
					xml = new WTBXml();
					wtb      = xml.readDefinition(wtbFile);
					if (wtb.getStatus()==Wettbewerb.WtbStatus.Installed)
					{
						return(wtb);
					}
					if (wtb.getStatus() == Wettbewerb.WtbStatus.WrongID)
					{
						throw new WTBLoadException("Die Auschreibungsdatei stimmt nicht mit den \n" 
							                         + 
							                         "Wettbewerbsdaten in diesem Ordner überein");
					}

					if (wtb.getStatus() == Wettbewerb.WtbStatus.NotInstalled)
					{
						throw new WTBLoadException("Der Wettbewerb zur Ausschreibung wurde noch nicht eingerichtet.");
					}

					throw new WTBLoadException ("Kann die Wettbewerbsdaten nicht laden.");
				}
				else
				{
					throw new WTBLoadException("Kann die Ausschreibungsdatei " + wtbFile + " nicht laden"); 

				} 
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
	}
}
