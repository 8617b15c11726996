/*
 * Opens the global author database, loads one competition at a time and switches between the start
 * panel and a panel that hosts the entry form. The database path comes from the settings; when
 * that setting is empty, a file under the user's application data folder is used and written back.
 * Every load, from the command line or either button, goes through loadWtb, which prepares the new
 * competition fully before it replaces the current one. Child forms get programHandler and return
 * to the start view through a ShowWtb event. Closing asks an open entry form first and saves the
 * settings only when the window really closes.
 */
using System;
using System.IO;
using System.Windows.Forms;

using EvvaTor;
using DrataTro.data;
using DrataTro.Properties;

namespace DrataTro
{
	/// <summary>
	/// Hauptfenster: öffnet die Autorendatenbank, lädt einen Wettbewerb und startet die Masken.
	/// </summary>
	public partial class Hauptfenster : Form
	{
		private TALDENOData taldeno;
		private Wettbewerb wtb;
		private string wtbfile;
		private BildeingabeForm eingabe;
		private TALDENOProgrammEventHandler programHandler;
		private WriteToWTBErrolog ERR = new WriteToWTBErrolog(WTBDelegates.WriteToErrorLog);

		public Hauptfenster(string wtbfile)
		{
			InitializeComponent();
			this.wtbfile = wtbfile;
			programHandler = new TALDENOProgrammEventHandler(taldenoProgrammEventHandler);
			string file = Settings.Default.AutorenDB;
			if (file.Length == 0)
			{
				string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DrataTro");
				Directory.CreateDirectory(dir);
				file = Path.Combine(dir, "Autoren.db");
				Settings.Default.AutorenDB = file;
			}
			// The second argument is true only when no database file exists yet at that path.
			taldeno = new TALDENOData(file, !File.Exists(file));
			showWtb();
		}

		/// <summary>
		/// TALDENO-Daten des geöffneten Programms
		/// </summary>
		public TALDENOData Taldeno
		{
			get { return taldeno; }
		}

		/// <summary>
		/// der geladene Wettbewerb bzw. null
		/// </summary>
		public Wettbewerb Wtb
		{
			get { return wtb; }
		}

		private void Hauptfenster_Shown(object sender, EventArgs e)
		{
			if (wtbfile != null)
			{
				// Runs after the window is displayed, so any message box from loading appears over
				// the visible main window.
				loadWtb(delegate { return new WTBLoader().wtbAuto(wtbfile, Settings.Default.WettebewerbContainer); });
			}
		}

		private delegate Wettbewerb WtbLaden();

		/// <summary>
		/// lädt einen Wettbewerb über den Loader und gleicht die Autorendaten ab
		/// </summary>
		private void loadWtb(WtbLaden laden)
		{
			try
			{
				// If anything from here to the assignment throws, wtb keeps the previous
				// competition, whose databases stay open.
				Wettbewerb neu = laden();
				// readLocalTALDENO runs only when LocalTALDENO is null, and createLocalTALDENO
				// runs only when that read returns false.
				if (neu.LocalTALDENO == null && !neu.readLocalTALDENO())
				{
					neu.createLocalTALDENO();
				}
				neu.syncTALDENOLocalToGlobal(taldeno);
				if (wtb != null)
				{
					// The old competition's databases are closed only after the new one has loaded
					// and synced.
					wtb.closeBilderDB();
					wtb.closeLocalBSWDB();
				}
				wtb = neu;
			}
			catch (WTBCancelException)
			{
			}
			catch (WTBLoadException ex)
			{
				MessageBox.Show(ex.Message, "Wettbewerb laden", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			catch (Exception ex)
			{
				ERR.Invoke("Fehler beim Laden des Wettbewerbs", ex, true);
			}
			// Runs on success, cancel and error alike, so the start view always matches the
			// current wtb.
			showWtb();
		}

		/// <summary>
		/// zeigt die Startansicht mit dem Titel des geladenen Wettbewerbs
		/// </summary>
		private void showWtb()
		{
			panelMaske.Controls.Clear();
			// Cleared so that FormClosing no longer asks a form that has been removed from the
			// panel.
			eingabe = null;
			panelMaske.Visible = false;
			panelStart.Visible = true;
			labelWtb.Text = wtb == null ? "Kein Wettbewerb geladen" : wtb.Titel;
			btnEingabe.Enabled = wtb != null;
			btnListe.Enabled = wtb != null;
			btnExport.Enabled = wtb != null;
		}

		private void taldenoProgrammEventHandler(TALDENOProgrammEvent e)
		{
			// Other actions are ignored here.
			if (e.MyAction == TALDENOProgrammEvent.Action.ShowWtb)
			{
				showWtb();
			}
		}

		private void btnNeu_Click(object sender, EventArgs e)
		{
			loadWtb(delegate { return new WTBLoader().wtbNew(Settings.Default.WettebewerbContainer); });
		}

		private void btnOeffnen_Click(object sender, EventArgs e)
		{
			loadWtb(delegate { return new WTBLoader().wtbSelect("Ordner des Wettbewerbs wählen"); });
		}

		private void btnEingabe_Click(object sender, EventArgs e)
		{
			try
			{
				// If the constructor throws, the panels are not swapped and the start view stays
				// visible.
				eingabe = new BildeingabeForm(programHandler, wtb, taldeno);
				eingabe.Dock = DockStyle.Fill;
				panelMaske.Controls.Add(eingabe);
				panelStart.Visible = false;
				panelMaske.Visible = true;
			}
			catch (Exception ex)
			{
				ERR.Invoke("Fehler beim Öffnen der Bildeingabe", ex, true);
			}
		}

		private void btnListe_Click(object sender, EventArgs e)
		{
			try
			{
				// Shown without a modal loop, so several lists can be open at once.
				new forms.EinsendungUebersicht(programHandler, wtb, taldeno).Show();
			}
			catch (Exception ex)
			{
				ERR.Invoke("Fehler beim Öffnen der Einsendeliste", ex, true);
			}
		}

		private void btnExport_Click(object sender, EventArgs e)
		{
			try
			{
				new forms.WTBIO(taldeno, wtb, forms.WTBIO.IODirection.export).ShowDialog();
			}
			catch (Exception ex)
			{
				ERR.Invoke("Fehler beim Export der Einsendungen", ex, true);
			}
		}

		private void btnImport_Click(object sender, EventArgs e)
		{
			try
			{
				FolderBrowserDialog fd = new FolderBrowserDialog();
				fd.Description = "Ordner mit LAENDER.xml, BEZIRKE.xml, GRUPPEN.xml und AUTOREN.xml wählen";
				fd.ShowNewFolderButton = false;
				// Starts in the folder of the last successful import, otherwise in the Personal
				// folder.
				fd.SelectedPath = Settings.Default.TALDENODir.Length > 0 ? Settings.Default.TALDENODir
					: Environment.GetFolderPath(Environment.SpecialFolder.Personal);
				if (fd.ShowDialog() != DialogResult.OK)
				{
					return;
				}
				importTALDENO(fd.SelectedPath);
				// Not reached when the import throws, so a failed folder is never remembered.
				Settings.Default.TALDENODir = fd.SelectedPath;
				MessageBox.Show(taldeno.Autoren.Count + " Autoren in " + taldeno.Gruppen.Count + " Gruppen eingelesen.",
					"TALDENO-Daten importieren", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch (Exception ex)
			{
				ERR.Invoke("Fehler beim Import der TALDENO-Daten", ex, true);
			}
		}

		/// <summary>
		/// importiert LAENDER.xml, BEZIRKE.xml, GRUPPEN.xml und AUTOREN.xml aus dem Ordner
		/// </summary>
		public void importTALDENO(string dir)
		{
			string[] dateien = { "LAENDER.xml", "BEZIRKE.xml", "GRUPPEN.xml", "AUTOREN.xml" };
			// Uses the same path as the constructor, which writes an empty setting back before it
			// opens TALDENOData.
			BSWdb db = new BSWdb(Settings.Default.AutorenDB);
			for (int i = 0; i < dateien.Length; i++)
			{
				// Each file gets its array position plus one, so LAENDER.xml is 1 and AUTOREN.xml
				// is 4.
				db.importXml(Path.Combine(dir, dateien[i]), i + 1);
			}
			// Reloads the in-memory author data from the database that was just filled, then
			// re-syncs the open competition against it.
			taldeno.readTALDENOData();
			if (wtb != null)
			{
				wtb.syncTALDENOLocalToGlobal(taldeno);
			}
		}

		private void btnBeenden_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void Hauptfenster_FormClosing(object sender, FormClosingEventArgs e)
		{
			try
			{
				// If the entry form returns false, the close is cancelled.
				if (eingabe != null && !eingabe.IsDisposed && !eingabe.askForClose())
				{
					e.Cancel = true;
					return;
				}
			}
			catch (Exception ex)
			{
				ERR.Invoke("Die Eingaben konnten nicht gespeichert werden", ex, true);
				// A failure while asking the entry form also keeps the window open.
				e.Cancel = true;
				return;
			}
			Settings.Default.Save();
		}
	}
}
