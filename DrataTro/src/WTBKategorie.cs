using System;

namespace DrataTro
{
	/// <summary>
	/// Kategorie eines Wettbewerbs, z.B. Farbe oder Schwarzweiß
	/// </summary>
	public class WTBKategorie
	{
		private string id = "";
		private string kategorie = "";
		private bool fileneeded;

		/// <summary>
		/// 1 stellige ID der Kategorie
		/// </summary>
		public string ID
		{
			get {return this.id;}
			set {this.id = value;}
		}

		/// <summary>
		/// Name der Kategorie
		/// </summary>
		public string Kategorie
		{
			get {return this.kategorie;}
			set {this.kategorie = value;}
		}

		/// <summary>
		/// muss eine Bilddatei eingereicht werden
		/// </summary>
		public bool FileNeeded
		{
			get {return this.fileneeded;}
			set {this.fileneeded = value;}
		}
	}
}
