using System;

namespace DrataTro
{
	/// <summary>
	/// Thema eines Wettbewerbs mit der höchsten Anzahl Einsendungen je Autor
	/// </summary>
	public class WTBThema
	{
		private string themaid = "";
		private string thema = "";
		private int anzahl;

		/// <summary>
		/// 1 stellige ID des Themas
		/// </summary>
		public string ThemaID
		{
			get {return this.themaid;}
			set {this.themaid = value;}
		}

		/// <summary>
		/// Name des Themas
		/// </summary>
		public string Thema
		{
			get {return this.thema;}
			set {this.thema = value;}
		}

		/// <summary>
		/// höchste Anzahl Einsendungen je Autor
		/// </summary>
		public int Anzahl
		{
			get {return this.anzahl;}
			set {this.anzahl = value;}
		}
	}
}
