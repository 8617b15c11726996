/*
 * Holds one prize entry (ID, text, value) that can be built from a DataRow and sorts by ID.
 */
using System;
using System.Data;

namespace DrataTro.data
{
	public class WTBPraemie:IComparable
	{
		private string praemie = " ";

		private long wert;

		/// <summary>
		/// -1 marks an entry created without an ID.
		/// </summary>
		private long id = -1;

		public WTBPraemie()
		{

		}
		public WTBPraemie(long id, string praemie, long wert)
		{
			this.id = id;
			this.praemie = praemie;
			this.wert = wert;
		}


		/// <summary>
		/// Eine Position &uuml;ber eine DataRow anlegen.
		/// </summary>
		/// <param name="row">DataRow</param>
		public WTBPraemie(DataRow row)
		{
			try
			{
				// PR_ID and PR_WERT must hold boxed longs, or the casts throw.
				this.id = (long)row["PR_ID"];
				this.praemie = row["PRAEMIERUNG"].ToString();
                
				this.wert = (long)row["PR_WERT"];
			}
			catch (Exception e)
			{
				throw e;
			}
		}
		public long ID
		{
			get {return this.id;}
			set {this.id = value;}
		}

		public string Praemierung
		{
			get {return this.praemie;}
			set {this.praemie = value;}
		}
		public long Wert
		{
			get {return this.wert;}
			set {this.wert = value;}
		}

		#region IComparable Member

		public int CompareTo(object o)
		{
			WTBPraemie pre = (WTBPraemie)o;
			// Any argument that is not a WTBPraemie makes the cast throw.
			return (this.id.CompareTo(pre.id));			
		}

		#endregion
	}
}
