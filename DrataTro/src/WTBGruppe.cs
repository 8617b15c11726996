using System;

namespace DrataTro
{
	/// <summary>
	/// Bildgruppe eines Wettbewerbs: Thema und Kategorie, die ID ist ThemaID + KategorieID
	/// </summary>
	public class WTBGruppe:IComparable
	{
		private string id = "";
		private string name = "";

		public WTBGruppe()
		{
		}

		/// <summary>
		/// 2 stellige ID der Bildgruppe
		/// </summary>
		public string ID
		{
			get {return this.id;}
			set {this.id = value;}
		}

		/// <summary>
		/// Name der Bildgruppe
		/// </summary>
		public string Name
		{
			get {return this.name;}
			set {this.name = value;}
		}

		/// <summary>
		/// ID und Name für die Anzeige, z.B. "11 Natur - Farbe"
		/// </summary>
		public string WtbGruppennameLang
		{
			get {return this.id + " " + this.name;}
		}

		#region IComparable Member

		public int CompareTo(object o)
		{
			WTBGruppe grp = (WTBGruppe)o;
			return (this.id.CompareTo(grp.id));
		}

		#endregion
	}
}
