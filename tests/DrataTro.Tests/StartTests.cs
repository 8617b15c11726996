/*
 * Starts the main window Hauptfenster, each time pointing the AutorenDB setting at a new file in a
 * fresh folder. It checks an empty start, the import of a register folder, and loading a contest
 * passed as a file path, as on the command line.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace DrataTro.Tests
{
    public class StartTests
    {
        /// <summary>
        /// The setting is changed before the window is built, because the file is expected to exist
        /// right after start. Show and DoEvents let the startup handlers run.
        /// </summary>
        private static Hauptfenster Starten(string wtbdatei)
        {
            DrataTro.Properties.Settings.Default.AutorenDB = Path.Combine(TestUmgebung.NeuerOrdner(), "Autoren.db");
            Hauptfenster f = new Hauptfenster(wtbdatei);
            f.Show();
            Application.DoEvents();
            return f;
        }

        [Fact]
        public void Hauptfenster_legt_Autorendatenbank_an_und_schliesst()
        {
            using (Hauptfenster f = Starten(null))
            {
                Assert.True(f.Visible);
                Assert.True(File.Exists(DrataTro.Properties.Settings.Default.AutorenDB));
                Assert.Null(f.Wtb);
                Assert.Empty(f.Taldeno.Autoren);
                f.Close();
            }
        }

        [Fact]
        public void Hauptfenster_importiert_den_Registerordner()
        {
            // Schreiben only writes the four XML files, and the window imports them itself.
            string ordner = TestUmgebung.Register.Standard().Schreiben(TestUmgebung.NeuerOrdner());
            using (Hauptfenster f = Starten(null))
            {
                f.importTALDENO(ordner);
                Assert.Equal(5, f.Taldeno.Autoren.Count);
                Assert.Equal("DE 0507 012", f.Taldeno.getAutorByID(1000).TALDENONummerLesbar);
                f.Close();
            }
        }

        [Fact]
        public void Hauptfenster_laedt_den_Wettbewerb_der_Kommandozeile_und_gleicht_Autoren_ab()
        {
            // Builds a contest with one picture by author 1000 and copies that author into the
            // contest's local register. Both contest databases are closed before the window loads
            // the same contest.
            Wettbewerb wtb = TestUmgebung.NeuerWettbewerb();
            EvvaTor.TALDENOData register = TestUmgebung.Register.Standard().Importieren();
            TestUmgebung.NeuesBild(wtb, register, 1000, 1, "11", "Morgennebel");
            wtb.syncTALDENOAutor(1000, register);
            wtb.closeBilderDB();
            wtb.closeLocalBSWDB();

            using (Hauptfenster f = Starten(wtb.Pfad + "\\" + wtb.Xml))
            {
                Assert.Equal("TEST2025", f.Wtb.ID);
                Assert.Equal(Wettbewerb.WtbStatus.Installed, f.Wtb.getStatus());
                // der Autor des lokalen Registers steht danach auch im (leeren) globalen Register
                Assert.True(f.Taldeno.Autoren.ContainsKey(1000));
                f.Close();
            }
        }
    }
}
