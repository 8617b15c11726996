using System;
using System.Collections.Generic;
using System.Text;

namespace DrataTro.forms
{
	/// <summary>
	/// Sammelt die Ausschreibung eines Wettbewerbs und die Anzahl seiner Einsendungen
	/// (Bilder und beteiligte Autoren) für die Anzeige in WTBInfoForm.
	/// </summary>
	public class WTBInfo
	{
		private Wettbewerb wtb;
		private int anzahlBilder;
		private int anzahlAutoren;

		/// <summary>
		/// Die Anzahlen werden beim Anlegen einmal aus der Bilderdatenbank gelesen.
		/// </summary>
		public WTBInfo(Wettbewerb wtb)
		{
			try
			{
				this.wtb = wtb;
				anzahlBilder = wtb.getAlleBilder().Rows.Count;
				anzahlAutoren = wtb.getBeteiligteAutorenIDs("").Rows.Count;
			}
			catch (Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// der Wettbewerb, dessen Ausschreibung gezeigt wird
		/// </summary>
		public Wettbewerb Wettbewerb
		{
			get { return wtb; }
		}

		/// <summary>
		/// Anzahl der gespeicherten Bilder
		/// </summary>
		public int AnzahlBilder
		{
			get { return anzahlBilder; }
		}

		/// <summary>
		/// Anzahl der Autoren mit mindestens einem Bild
		/// </summary>
		public int AnzahlAutoren
		{
			get { return anzahlAutoren; }
		}

		/// <summary>
		/// Ausschreibung und Anzahlen als mehrzeiliger Text, eine Angabe je Zeile.
		/// </summary>
		public string Infotext
		{
			get
			{
				StringBuilder sb = new StringBuilder();
				sb.AppendLine(zeile("Wettbewerb", wtb.Titel));
				sb.AppendLine(zeile("Kurztitel", wtb.KurzTitel));
				sb.AppendLine(zeile("ID", wtb.ID));
				sb.AppendLine();
				sb.AppendLine(zeile("Einsendeschluss", datum(wtb.EDatum)));
				sb.AppendLine(zeile("Jurierung 1", datum(wtb.JDatum1)));
				sb.AppendLine(zeile("Jurierung 2", datum(wtb.JDatum2)));
				sb.AppendLine(zeile("Siegerehrung", datum(wtb.ADatum)));
				if (wtb.hasJugend)
					sb.AppendLine(zeile("Jugendwertung", "ja, Altersgrenze " + wtb.JAge.ToString() + " Jahre"));
				else
					sb.AppendLine(zeile("Jugendwertung", "nein"));
				if (wtb.AnzahlMode == Wettbewerb.Zaehlmodus.ByGruppe)
					sb.AppendLine(zeile("Zählung", "je Bildgruppe"));
				else
					sb.AppendLine(zeile("Zählung", "je Thema"));
				sb.AppendLine();
				sb.AppendLine("Themen (höchstens Bilder je Autor):");
				foreach (WTBThema th in wtb.Themen)
					sb.AppendLine("  " + th.ThemaID.PadRight(4) + th.Thema + " (" + th.Anzahl.ToString() + ")");
				sb.AppendLine();
				sb.AppendLine("Kategorien:");
				foreach (WTBKategorie kat in wtb.Kategorien)
					sb.AppendLine("  " + kat.ID.PadRight(4) + kat.Kategorie + (kat.FileNeeded ? " (mit Bilddatei)" : ""));
				sb.AppendLine();
				sb.AppendLine("Bildgruppen:");
				foreach (WTBGruppe grp in wtb.WtbGruppen)
					sb.AppendLine("  " + grp.ID.PadRight(4) + grp.Name);
				sb.AppendLine();
				sb.AppendLine(zeile("Eingesandte Bilder", anzahlBilder.ToString()));
				sb.AppendLine(zeile("Beteiligte Autoren", anzahlAutoren.ToString()));
				return sb.ToString();
			}
		}

		/// <summary>
		/// Eine Angabe je Zeile, die Werte untereinander (für eine Schrift fester Breite).
		/// </summary>
		private static string zeile(string name, string wert)
		{
			return (name + ":").PadRight(21) + wert;
		}

		/// <summary>
		/// Ein nicht gesetztes Datum (DateTime.MinValue) bleibt leer.
		/// </summary>
		private static string datum(DateTime d)
		{
			if (d == DateTime.MinValue)
				return "";
			return d.ToString("dd.MM.yyyy");
		}
	}
}
