/*
 * Copies author records, together with the group, district and country records they depend on,
 * between two TALDENOData sets, one passed as global and one as local. syncLocalToGlobal adds to
 * the global set every local entry whose ID it lacks. syncAutor goes the other way: it fetches a
 * missing author from global and syncs its group first. syncGruppe cascades to syncBezirk, and
 * that to syncLand, so each parent record is in place before its child is saved. At each of those
 * levels, a record found only locally is instead added to the global dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Data;

using EvvaTor;


namespace DrataTro.data
{
	public class TALDENODataSync
	{
		private TALDENOData gbsw;
		private TALDENOData lbsw;
		public TALDENODataSync(TALDENOData globalbsw, TALDENOData localbsw)
		{
			this.gbsw = globalbsw;
			this.lbsw = localbsw;
		}


		/// <summary>
		/// Entries already in the global set win: a local record whose ID is already there is
		/// skipped, so duplicate keys never make Add throw. ID lists are rebuilt once, after all
		/// four dictionaries are merged.
		/// </summary>
		public void syncLocalToGlobal()
		{
			foreach (TALDENOAutor aut in lbsw.Autoren.Values)
			{
				if (!gbsw.Autoren.ContainsKey(aut.ID)) gbsw.Autoren.Add(aut.ID,aut);
			}
			foreach (TALDENOGruppe grp in lbsw.Gruppen.Values)
			{
				if (!gbsw.Gruppen.ContainsKey(grp.ID)) gbsw.Gruppen.Add(grp.ID,grp);
			}
			foreach (TALDENOBezirk bez in lbsw.Bezirke.Values)
			{
				if (!gbsw.Bezirke.ContainsKey(bez.ID)) gbsw.Bezirke.Add(bez.ID,bez);
			}
			foreach (TALDENOLand lnd in lbsw.Laender.Values)
			{
				if (!gbsw.Laender.ContainsKey(lnd.ID)) gbsw.Laender.Add(lnd.ID,lnd);
			}
			gbsw.createIDListen();
		}

		/// <summary>
		/// IDs found in neither set are appended here; the lists are never cleared, so they grow
		/// over the instance's lifetime.
		/// </summary>
		List<long> nichtGefundeneAutoren = new List<long>();
		List<long> nichtGefundeneGruppen = new List<long>();
		List<long> nichtGefundeneBezirke = new List<long>();
		List<string> nichtGefundeneLaender = new List<string>();



		public void syncTALDENOData(DataTable dt)
		{
			try
			{
				foreach(DataRow dr in dt.Rows)
				{
					// Column 0 of every row must hold a boxed long; an int or DBNull value makes
					// this cast throw.
					long autid = (long)dr[0];
					this.syncAutor(autid);
				}
				this.lbsw.createIDListen();
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		public void syncLocalTALDENO(List<long> autids)
		{
			try
			{
				foreach(long autid in autids)
				{
					syncAutor(autid);
				}
				this.lbsw.createIDListen();
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		public void syncAutor(long autid)
		{
			try 
			{
				// An author already present locally is left as is, and its group chain is not
				// revisited.
				if (!lbsw.Autoren.ContainsKey(autid))
				{
					if (gbsw.Autoren.ContainsKey(autid))
					{
						TALDENOAutor aut = gbsw.getAutorByID(autid);
						this.syncGruppe(aut.GruppenID);
						lbsw.saveAutor(aut);
					}
					else
					{
						this.nichtGefundeneAutoren.Add(autid);
					}
				}
			}
			catch (Exception e)
			{
				throw e;
			}

		}

		private void syncGruppe(long grpid)
		{
			try
			{
				// Group, district and country follow the same rule: local-only records are pushed
				// to global, global-only ones are saved locally.
				if (lbsw.Gruppen.ContainsKey(grpid))
				{
					if (!gbsw.Gruppen.ContainsKey(grpid))
					{
						TALDENOGruppe grp = lbsw.getGruppeByID(grpid);
						syncBezirk(grp.BezirkID);
						gbsw.Gruppen.Add(grpid,grp);
					}
				}
				else
				{
					if (gbsw.Gruppen.ContainsKey(grpid))
					{
						TALDENOGruppe grp = gbsw.getGruppeByID(grpid);
						this.syncBezirk(grp.BezirkID);
						this.lbsw.saveGruppe(grp);
					}
					else
					{
						this.nichtGefundeneGruppen.Add(grpid);
					}
				}
			}
			catch (Exception e)
			{
				throw e;
			}

		}

		private void syncBezirk(long bezid)
		{
			try
			{
				if (lbsw.Bezirke.ContainsKey(bezid))
				{
					if (!gbsw.Bezirke.ContainsKey(bezid))
					{
						TALDENOBezirk bez = lbsw.getBezirkByID(bezid);
						this.syncLand(bez.LandID);
						gbsw.Bezirke.Add(bezid,bez);
					}
				}
				else
				{
					if (gbsw.Bezirke.ContainsKey(bezid))
					{
						TALDENOBezirk bez = gbsw.getBezirkByID(bezid);
						this.syncLand(bez.LandID);
						lbsw.saveBezirk(bez);
					}
					else
					{
						this.nichtGefundeneBezirke.Add(bezid);
					}
				}

			}
			catch (Exception e)
			{
				throw e;
			}
		}

		private void syncLand(string lndid)
		{
			try
			{
				if (lbsw.Laender.ContainsKey(lndid))
				{
					if (!gbsw.Laender.ContainsKey(lndid))
					{
						TALDENOLand lnd = lbsw.getLandByID(lndid);
						gbsw.Laender.Add(lndid,lnd);
					}
				}
				else
				{
					if (gbsw.Laender.ContainsKey(lndid))
					{
						TALDENOLand lnd = gbsw.getLandByID(lndid);
						lbsw.saveLand(lnd);
					}
					else
					{
						this.nichtGefundeneLaender.Add(lndid);
					}
				}
			}
			catch (Exception e)
			{
				throw e;
			}
		}
	}
}
