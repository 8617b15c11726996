using System.IO;
using System.Windows.Forms;
using Xunit;

namespace DrataTro.Tests
{
    public class StartTests
    {
        [Fact]
        public void Hauptfenster_legt_Autorendatenbank_an_und_schliesst()
        {
            string db = Path.Combine(TestUmgebung.NeuerOrdner(), "Autoren.db");
            DrataTro.Properties.Settings.Default.AutorenDB = db;
            using (Hauptfenster f = new Hauptfenster(null))
            {
                f.Show();
                Application.DoEvents();
                Assert.True(f.Visible);
                Assert.True(File.Exists(db));
                Assert.Null(f.Wtb);
                Assert.Empty(f.Taldeno.Autoren);
                f.Close();
            }
        }
    }
}
