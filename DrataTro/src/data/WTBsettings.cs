/*
 * Static wrappers read and write single entries of Properties.Settings.Default: several path
 * strings, two window positions and a database file name. Each setter assigns exactly one setting,
 * and only two settings have getters here. The class keeps no state of its own.
 */
using System.Drawing;

namespace DrataTro.data
{
    public class WTBSettings
    {
        public static void setErrorlog(string errorlog)
        {
            // These assignments change the in-memory settings; they are written to the settings
            // store only when Properties.Settings.Default.Save() is called.
            Properties.Settings.Default.ERRORLOG = errorlog;
        }

        public static void setWtbContainer(string pfad)
        {
            // Writes the setting named WettebewerbContainer, which is spelled differently from the
            // method name.
            Properties.Settings.Default.WettebewerbContainer = pfad;
        }
        public static void setLastPictureImportPath(string pfad)
        {
            Properties.Settings.Default.LastPictureImportPath = pfad;
        }
        public static void setLastImportDir(string pfad)
        {
            Properties.Settings.Default.LastImportDir = pfad;
        }
        public static void setTaldenoDir(string pfad)
        {
            Properties.Settings.Default.TALDENODir = pfad;
        }
        public static void setWindowPosition1(Point p)
        {
            Properties.Settings.Default.NewWindowPosition1 = p;
        }
        public static void setWindowPosition2(Point p)
        {
            Properties.Settings.Default.NewWindowPosition2 = p;
        }
        public static void setAutorenDB(string dbfile)
        {
            Properties.Settings.Default.AutorenDB = dbfile;
        }
        /// <summary>
        /// Returns the current in-memory value, so a value passed to setLastImportDir is returned
        /// even before any save.
        /// </summary>
        public static string getLastImportDir()
        {
            return Properties.Settings.Default.LastImportDir;
        }
        public static string getLastPictureImportPath()
        {
            return Properties.Settings.Default.LastPictureImportPath;
        }
    }
}
