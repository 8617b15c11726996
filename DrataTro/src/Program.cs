using System;
using System.Windows.Forms;

namespace DrataTro
{
	static class Program
	{
		/// <summary>
		/// Start des Programms; eine .wtb-Datei auf der Kommandozeile wird geladen.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new Hauptfenster(args.Length > 0 ? args[0] : null));
		}
	}
}
