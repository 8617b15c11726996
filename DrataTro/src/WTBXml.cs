/*
 * Maps a competition definition between a .wtb XML file and a Wettbewerb object. readDefinition
 * fills the scalar fields from direct child elements of the root and builds the Thema, Kategorie
 * and Gruppe lists. writeDefinition emits the same element and attribute names, so a written file
 * reads back. Dates use one fixed invariant format, and the static helpers turn missing or bad
 * values into empty strings, zero or DateTime.MinValue instead of failing.
 */
using System;
using System.Globalization;
using System.IO;
using System.Xml;

namespace DrataTro
{
	/// <summary>
	/// liest und schreibt die Ausschreibungsdefinition (.wtb) eines Wettbewerbs
	/// </summary>
	public class WTBXml
	{
		/// <summary>
		/// Used for both writing and ParseExact reading, e.g. DateTime.MinValue is written as
		/// 0001-01-01 and parses back to the same value.
		/// </summary>
		private const string datumsformat = "yyyy-MM-dd";

		/// <summary>
		/// liest die Ausschreibungsdefinition aus der Datei
		/// </summary>
		/// <param name="file">.wtb-Datei</param>
		/// <returns>der Wettbewerb, Pfad ist der Ordner der Datei</returns>
		public Wettbewerb readDefinition(string file)
		{
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.Load(file);
				XmlElement root = doc.DocumentElement;

				Wettbewerb wtb = new Wettbewerb();
				// text looks only at direct children of the root, so a missing element gives an
				// empty string here, MinValue for a date and 0 for a number.
				wtb.ID = text(root, "ID");
				wtb.Titel = text(root, "Titel");
				wtb.KurzTitel = text(root, "KurzTitel");
				wtb.EDatum = datum(root, "EDatum");
				wtb.JDatum1 = datum(root, "JDatum1");
				wtb.JDatum2 = datum(root, "JDatum2");
				wtb.ADatum = datum(root, "ADatum");
				// Exact, case-sensitive comparison: only the literal true sets the flag, and
				// anything else, including True, gives false.
				wtb.hasJugend = text(root, "Jugend") == "true";
				wtb.JAge = zahl(text(root, "JAge"));
				wtb.JurorZ = zahl(text(root, "Juroren"));
				wtb.setZmode(text(root, "Zaehlmodus"));

				// GetElementsByTagName matches Thema elements at any depth below the root, in
				// document order, not only direct children.
				foreach (XmlElement e in root.GetElementsByTagName("Thema"))
				{
					WTBThema th = new WTBThema();
					th.ThemaID = e.GetAttribute("ID");
					// A missing or non-numeric Anzahl becomes 0; unlike the scalar fields, the
					// InnerText here is not trimmed.
					th.Anzahl = zahl(e.GetAttribute("Anzahl"));
					th.Thema = e.InnerText;
					wtb.Themen.Add(th);
				}
				foreach (XmlElement e in root.GetElementsByTagName("Kategorie"))
				{
					WTBKategorie kat = new WTBKategorie();
					kat.ID = e.GetAttribute("ID");
					kat.FileNeeded = e.GetAttribute("Datei") == "true";
					kat.Kategorie = e.InnerText;
					wtb.Kategorien.Add(kat);
				}
				foreach (XmlElement e in root.GetElementsByTagName("Gruppe"))
				{
					WTBGruppe grp = new WTBGruppe();
					grp.ID = e.GetAttribute("ID");
					grp.Name = e.InnerText;
					wtb.WtbGruppen.Add(grp);
				}

				FileInfo fi = new FileInfo(file);
				// Xml keeps only the file name and Pfad the folder, so Pfad plus a backslash plus
				// Xml gives the full path again.
				wtb.Xml = fi.Name;
				wtb.Pfad = fi.DirectoryName;
				return wtb;
			}
			catch (Exception e)
			{
				// Any failure, including a date not in yyyy-MM-dd, is reported as WTBLoadException
				// carrying the file name and the original message.
				throw new WTBLoadException("Die Ausschreibungsdatei " + file + " kann nicht gelesen werden.\n" + e.Message);
			}
		}

		/// <summary>
		/// schreibt die Ausschreibungsdefinition in die Datei
		/// </summary>
		/// <param name="file">.wtb-Datei</param>
		/// <param name="wtb">der Wettbewerb</param>
		public void writeDefinition(string file, Wettbewerb wtb)
		{
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
				XmlElement root = doc.CreateElement("Wettbewerb");
				doc.AppendChild(root);

				element(root, "ID", wtb.ID);
				element(root, "Titel", wtb.Titel);
				element(root, "KurzTitel", wtb.KurzTitel);
				element(root, "EDatum", wtb.EDatum.ToString(datumsformat));
				element(root, "JDatum1", wtb.JDatum1.ToString(datumsformat));
				element(root, "JDatum2", wtb.JDatum2.ToString(datumsformat));
				element(root, "ADatum", wtb.ADatum.ToString(datumsformat));
				element(root, "Jugend", wtb.hasJugend ? "true" : "false");
				element(root, "JAge", wtb.JAge.ToString());
				element(root, "Juroren", wtb.JurorZ.ToString());
				// Any mode other than ByGruppe is written as Thema.
				element(root, "Zaehlmodus", wtb.AnzahlMode == Wettbewerb.Zaehlmodus.ByGruppe ? "Gruppe" : "Thema");

				foreach (WTBThema th in wtb.Themen)
				{
					XmlElement e = element(root, "Thema", th.Thema);
					e.SetAttribute("ID", th.ThemaID);
					e.SetAttribute("Anzahl", th.Anzahl.ToString());
				}
				foreach (WTBKategorie kat in wtb.Kategorien)
				{
					XmlElement e = element(root, "Kategorie", kat.Kategorie);
					e.SetAttribute("ID", kat.ID);
					e.SetAttribute("Datei", kat.FileNeeded ? "true" : "false");
				}
				foreach (WTBGruppe grp in wtb.WtbGruppen)
				{
					XmlElement e = element(root, "Gruppe", grp.Name);
					e.SetAttribute("ID", grp.ID);
				}
				doc.Save(file);
			}
			catch (Exception e)
			{
				throw e;
			}
		}

		private static XmlElement element(XmlElement parent, string name, string value)
		{
			// Elements are created through the owning document so they can be appended to it;
			// setting InnerText escapes markup characters.
			XmlElement e = parent.OwnerDocument.CreateElement(name);
			e.InnerText = value;
			parent.AppendChild(e);
			return e;
		}

		private static string text(XmlElement root, string name)
		{
			XmlNode node = root.SelectSingleNode(name);
			return node == null ? "" : node.InnerText.Trim();
		}

		private static DateTime datum(XmlElement root, string name)
		{
			string s = text(root, name);
			if (s.Length == 0) return DateTime.MinValue;
			return DateTime.ParseExact(s, datumsformat, CultureInfo.InvariantCulture);
		}

		private static int zahl(string s)
		{
			int i = 0;
			// TryParse sets i to 0 when parsing fails, so both "abc" and "" give 0.
			int.TryParse(s, out i);
			return i;
		}
	}
}
