using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace DrataTro
{
    public static class TALDENODateiFunction
    {
        /// <summary>
        /// Kopiert eine Datei von <paramref name="source"/> in <paramref name="dest"/>.<para/> Ist <paramref name="overwrite"/> = true, wird <paramref name="dest"/> 
        /// geöffnet, auch wenn die Datei schon vorhanden ist.
        /// </summary>
        /// <param name="source">FileInfo-Objekt der Quelldatei</param>
        /// <param name="dest">FileInfo-Objekt der neuen Datei</param>
        /// <param name="overwrite">Bei true kann eine vorhandene Datei <paramref name="dest"/>über-schrieben werden</param>
        /// <returns></returns>
        public static bool Copy(FileInfo source, FileInfo dest, bool overwrite)
        {
            // Returns true only when the copy finished; every failure leaves by an exception, so
            // callers never see false.
            int numBytes;
            Stream inStr = null;
            BufferedStream inBuf = null;
            BufferedStream outBuf = null;
            byte[] buffer = new byte[1024];
            try
            {
                inStr = source.OpenRead();
                // An existing target is removed first because OpenWrite does not truncate, and a
                // longer old file would leave trailing bytes.
                if (dest.Exists)
                {
                    if (overwrite)
                        dest.Delete();
                    else
                        throw new IOException("Datei bereits vorhanden");
                }
                FileStream fs = dest.OpenWrite();

                inBuf = new BufferedStream(inStr);
                outBuf = new BufferedStream(fs);

                // Copies in 1024-byte blocks; an empty source writes nothing and still yields an
                // empty target that passes the length check.
                while ((numBytes = inBuf.Read(buffer, 0, buffer.Length)) > 0)
                {
                    outBuf.Write(buffer,0,numBytes);
                }
                outBuf.Flush();

                // The attributes are reset so that a read-only source cannot make the copy
                // undeletable on the next overwrite.
                dest.Refresh(); // Mono keeps the state read before the copy; without Refresh setting the attributes fails.
                dest.Attributes = FileAttributes.Normal;
                // A length mismatch counts as a failed write; the partial target is deleted before
                // throwing.
                if (source.Length != dest.Length)
                {
                    dest.Delete();
                    // Fehler beim Schreiben
                    throw new IOException("Datei konnte nicht kopiert werden.");
                }
                return true;
            }
            catch (Exception ex)
            {
                // Rethrowing with "throw ex" resets the stack trace to this method.
                throw ex;
            }
            finally
            {
                // Datei wird grundsätzlich geschlossen
                if (inBuf != null) { inBuf.Close(); inBuf.Dispose(); }
                else if (inStr != null) inStr.Close();
                if (outBuf != null) { outBuf.Close(); outBuf.Dispose(); }
                // The forced collection runs after the streams are closed, so file handles are
                // released before callers touch the files again.
                GC.Collect();
            }
        }

        /// <summary>
        /// Kopiert eine Datei von <paramref name="source"/> in <paramref name="dest"/> und öffnet überschreibt die Datei auf Wunsch<para/>
        /// auch wenn die Datei schon vorhanden ist.
        /// </summary>
        /// <param name="source">Dateinamen der Quelldatei</param>
        /// <param name="dest">Dateinamen der neuen Datei</param>       
        /// <param name="overwrite">Bei true kann eine vorhandene Datei <paramref name="dest"/>über-schrieben werden</param>
        public static void Copy(string source, string dest, bool overwrite)
        {
            // Same as the FileInfo variant, but checks that the source exists before touching the
            // target and reports through exceptions only.
            int numBytes;
            Stream inStr = null;
            BufferedStream inBuf = null;
            BufferedStream outBuf = null;
            FileInfo sourcefile = null;
            FileInfo destfile = null;
            byte[] buffer = new byte[1024];
            try
            {
                sourcefile = new FileInfo(source);
                destfile = new FileInfo(dest);
                if (!sourcefile.Exists)
                    throw (new IOException("Datei " + source + " nicht vorhanden."));
                // The target is deleted before the source is opened, so a later failure while
                // opening can leave neither the old target nor a new one.
                if (destfile.Exists)
                {
                    if (overwrite)
                        destfile.Delete();
                    else
                        throw new IOException(dest + " ist bereits vorhanden");
                }
                inStr = sourcefile.OpenRead();
                FileStream fs = destfile.OpenWrite();

                inBuf = new BufferedStream(inStr);
                outBuf = new BufferedStream(fs);

                while ((numBytes = inBuf.Read(buffer, 0, buffer.Length)) > 0)
                {
                    outBuf.Write(buffer, 0, numBytes);
                }
                outBuf.Flush();

                // Clears read-only and other attributes that may come along from the source.
                destfile.Refresh(); // Mono keeps the state read before the copy; without Refresh setting the attributes fails.
                destfile.Attributes = FileAttributes.Normal;
                if (sourcefile.Length != destfile.Length)
                {
                    destfile.Delete();
                    // Fehler beim Schreiben
                    throw new IOException("Datei konnte nicht kopiert werden.");
                }
                return;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (inBuf != null) { inBuf.Close(); inBuf.Dispose(); }
                else if (inStr != null) inStr.Close();
                if (outBuf != null) { outBuf.Close(); outBuf.Dispose(); }
                sourcefile = null;
                destfile = null;
                GC.Collect();
            }
        }

        /// <summary>
        /// löscht die angegebene Datei
        /// </summary>
        /// <param name="filename">zu löschende Datei mit kompletten Pfad</param>
        public static void delete(string filename)
        {
            // A missing file is not an error; only an existing file is deleted.
            try
            {
                if (File.Exists(filename))
                    File.Delete(filename);
            }
            catch(Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// löscht alle WTB Dateien und die Bilddateien im Verzeichnis
        /// </summary>
        /// <param name="dirname">Verzeichnisname</param>
        public static void deleteWtbData(string dirname)
        {
            // Asks once for everything it will delete; answering No throws WTBCancelException so
            // callers can tell a cancel from a failure.
            try
            {
                string ask = string.Empty;
                string tmpstr = string.Empty;
                List<string> todelete = new List<string>();
                // Paths are built by plain concatenation, so the directory must end in a
                // backslash.
                if (!dirname.EndsWith("\\"))
                    dirname += "\\";

                if (File.Exists(dirname + "Bilder.db"))
                    todelete.Add("Bilder.db");
                if (File.Exists(dirname + "Autoren.db"))
                    todelete.Add("Autoren.db");

                //wtb Dateien sammeln
                string[] wtbfiles = Directory.GetFiles(dirname,"*.wtb");
                foreach (string s in wtbfiles)
                    todelete.Add(Path.GetFileName(s));

                foreach (string s in todelete)
                    ask += "\"" + s + "\", ";

                // Example: two files give "Dateien "a", "b"", and the final ", " is cut off by
                // Substring.
                if (todelete.Count == 1)
                    tmpstr = "Datei ";
                else if (todelete.Count > 1)
                    tmpstr = "Dateien ";
                // With nothing collected the list stays empty, so the question may name only the
                // picture folder.
                if (todelete.Count > 0) 
                    ask = tmpstr + ask.Substring(0, ask.Length - 2);

                // Frage nach Bilder
                if (Directory.Exists(dirname+"Bilder"))
                {
                    string[] bilder = Directory.GetFiles(dirname + "Bilder");
                    // "und" is only needed when files were listed before the folder.
                    if (todelete.Count > 0)
                        ask += "\nund ";
                    ask += "Ordner \"Bilder\"";
                    if (bilder.Length > 0)
                        ask += " mit " + bilder.Length + " Dateien ";
                }

                 // eigentlich Löschen
                if (ask.Length > 0)
                {
                    // The trailing backslash is stripped for display only.
                    ask += " im Ordner \"" + dirname.Substring(0, dirname.Length - 1) + "\" löschen?";
                    if (MessageBox.Show(ask, "Sicherheitsabfrage", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        throw new WTBCancelException();
                    
                    if (File.Exists(dirname+"Bilder.db"))
                        File.Delete(dirname + "Bilder.db");

                    if (File.Exists(dirname+"Autoren.db"))
                        File.Delete(dirname + "Autoren.db");

                    foreach (string s in wtbfiles)
                        File.Delete(s);

                    // The picture folder is deleted recursively with all its contents.
                    if (Directory.Exists(dirname + "Bilder"))
                        Directory.Delete(dirname + "Bilder", true);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// prüft, ob in <paramref name="dirname"/> WTB-Dateien, Bilder (und Bilderdb;Autoren-DB) vorhanden sind und liefert als
        /// Bitkombination das Ergebnis zurück.
        /// </summary>
        /// <param name="dirname">zu prüfendes Verzeichnis</param>
        /// <returns>Bitkombination:<para/>     
        /// 8 = wtb Dateien, 4=Bilder.db, 2=Autoren.db, 1=Bilder-Verz</returns>
        public static int checkWtbDir(string dirname)
        {
            // Result is a bit mask; for example wtb files plus the picture folder give 8|1 = 9,
            // and 0 means none of the four were found.
            try
            {
                int ergebnis = 0;
                if (!dirname.EndsWith("\\"))
                    dirname += "\\";

                if (Directory.GetFiles(dirname, "*.wtb").Length > 0)
                    ergebnis |= 8;
                if (File.Exists(dirname+"Bilder.db"))
                    ergebnis |= 4;
                if (File.Exists(dirname+"Autoren.db"))
                    ergebnis |= 2;
                if (Directory.Exists(dirname+"Bilder"))
                    ergebnis |= 1;

                return ergebnis;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// benennt die Datei <paramref name="oldname"/> um in <paramref name="newname"/> 
        /// </summary>
        /// <param name="oldname">alter Dateiname</param>
        /// <param name="newname">neuer Dateiname</param>
        public static void rename(string oldname, string newname)
        {
            try
            {
                // A missing source is ignored silently; File.Move throws if the new name already
                // exists.
                if (File.Exists(oldname))
                    File.Move(oldname, newname);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// packt die Datei <paramref name="inputfile"/> als wtz Datei nach <paramref name="outputfile"/>
        /// </summary>
        /// <param name="inputfile">Filename mit kompletten Pfad</param>
        /// <param name="outputfile">Filename mit kompletten Pfad, typisch mit filename.wtz</param>
        public static void compressWTBFile(string inputfile, string outputfile)
        {
            // Packs exactly one entry named after the input file without its folder.
            ZipOutputStream z = null;
            FileStream fs = null;
            try
            {
                z = new ZipOutputStream(File.Create(outputfile));
                // This sets the code page for the whole library, so it affects every later zip
                // operation in the process too.
                ZipConstants.DefaultCodePage = 850; //Zip 2.0 Unicode nicht Verwenden
                // Level 1 chooses speed over size.
                z.SetLevel(1);
                // FileShare.ReadWrite lets the file be read while another part of the program
                // still has it open.
                fs = new FileStream(inputfile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                // The whole file is read into memory; one Read call is expected to fill the
                // buffer.
                byte[] data = new byte[fs.Length];
                fs.Read(data, 0, data.Length);
                ZipEntry entry = new ZipEntry(Path.GetFileName(inputfile));
                entry.Size = fs.Length;
                z.PutNextEntry(entry);
                z.Write(data, 0, data.Length);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                try
                {
                    if (fs != null)
                    {
                        fs.Close();
                        fs.Dispose();
                    }
                    // Closing the zip stream writes the central directory; without it the archive
                    // is unreadable. An error while closing (e.g. a full disk) reaches the caller;
                    // z is null only if the archive could not be created.
                    z.Close();
                    z.Dispose();
                }
                catch (Exception e) { if (z != null) throw e; }
            }
        }

        /// <summary>
        /// entpackt die wtz Datei <paramref name="inputzip"/> nach <paramref name="outputwtb"/>
        /// </summary>
        /// <param name="inputzip">Filename mit kompletten Pfad, typisch filename.wtz</param>
        /// <param name="outputwtb">Filename mit kompletten Pfad</param>
        public static void decompressWTBFile(string inputzip, string outputwtb)
        {
            // Only the first entry of the archive is extracted; its Size must be known, otherwise
            // the buffer size is wrong.
            ZipInputStream z= null;
            ZipEntry entry;
            FileStream fs = null;
            FileStream fs1 = null;
            try
            {
                fs = new FileStream(inputzip, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                z = new ZipInputStream(fs);
                entry = z.GetNextEntry();
                byte[] data = new byte[entry.Size];
                // One Read may return less than asked for; ReadFully reads until the buffer is full.
                ICSharpCode.SharpZipLib.Core.StreamUtils.ReadFully(z, data);

                fs1 = new FileInfo(outputwtb).Create();

                int i = 0;
                // Bytes before the first "<" are skipped, so the output begins at the first markup
                // character; with no "<" nothing is written.
                for (i = 0; i < data.Length && (data[i] != 0x3c); i++);//nach "<" suchen
                fs1.Write(data, i,data.Length-i);
                fs1.Flush();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Any stream that was never opened throws here and the catch swallows it, so later
                // streams may stay unclosed until collection.
                try
                {
                    z.Close();
                    z.Dispose();
                    fs.Close();
                    fs.Dispose();
                    fs1.Close();
                    fs1.Dispose();
                    GC.Collect();
                }
                catch { }
            }
        }

        /// <summary>
        /// gepackte Backupdatei erzeugen
        /// </summary>
        /// <param name="inputFolder"></param>
        /// <param name="outputName"></param>
        public static void compressFolder(string inputFolder, string outputName)
        {
            // Builds a backup archive; entry names start with the folder's own name because paths
            // are made relative to its parent.
            ZipOutputStream z = null;
            try
            {
                z = new ZipOutputStream(File.Create(outputName));
                ZipConstants.DefaultCodePage = 850; //Zip 2.0 Unicode nicht Verwenden
                z.SetLevel(1);
                DirectoryInfo di = new DirectoryInfo(inputFolder);
                // The parent must exist; a root folder has no parent and fails here.
                goSubdir(z, di.FullName, di.Parent.FullName);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // An error while closing (e.g. a full disk) reaches the caller; z is null only if
                // the archive could not be created.
                try
                {
                    z.Close();
                    z.Dispose();
                    GC.Collect();
                }
                catch (Exception e) { if (z != null) throw e; }
            }
        }


        /// <summary>
        /// Recurses into subfolders first, then adds the files of the current folder, all under
        /// paths relative to parentPath.
        /// </summary>
        private static void goSubdir(ZipOutputStream s, string path, string parentPath)
        {
            FileStream fs = null;
            try
            {
                DirectoryInfo di = new DirectoryInfo(path);
                foreach (DirectoryInfo subdi in di.GetDirectories())
                    goSubdir(s, subdi.FullName, parentPath);
                foreach (FileInfo fi in di.GetFiles()) //alle Files in path suchen
                {
                    // Every file is read fully into memory before its entry is written.
                    fs = fi.Open(FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    byte[] data = new byte[fs.Length];
                    fs.Read(data, 0, data.Length);
                    // Example: parent "C:\a" and folder "C:\a\b\c" give the entry "b\c\name"; a parent
                    // that already ends with the separator, such as "C:\", counts without it.
                    ZipEntry entry = new ZipEntry(di.FullName.Substring(parentPath.TrimEnd(Path.DirectorySeparatorChar).Length + 1) + "\\" + fi.Name);
                    entry.Size = fs.Length;
                    fs.Close();
                    fs.Dispose();
                    s.PutNextEntry(entry);

                    s.Write(data, 0, data.Length);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                try
                {
                    fs.Close();
                    fs.Dispose();
                    GC.Collect();
                }
                catch { }
            }
        }

        /// <summary>
        /// Extracts every entry below outputDir and reports each entry to updatehandler, which must
        /// not be null.
        /// </summary>
        public static void decompressZip(string inputName, string outputDir, MyUpdateHandler updatehandler)
        {
            ZipInputStream z = null;
            FileStream fs = null;
            ZipConstants.DefaultCodePage = 850; //Zip 2.0 Unicode nicht Verwenden
            
            try
            {
                // outputDir is concatenated directly, so it must end with a separator for this to
                // find the old export folder.
                if (Directory.Exists(outputDir+"bswexport"))
                    Directory.Delete(outputDir +"bswexport",true);
                z = new ZipInputStream(new FileStream(inputName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
                ZipEntry entry;
                while ((entry = z.GetNextEntry()) != null)
                {
                    string directoryName = Path.GetDirectoryName(entry.Name);
                    string fileName = Path.GetFileName(entry.Name);

                    // create directory
                    string destinationDir = getEntryPath(outputDir, directoryName);
                    if (!Directory.Exists(destinationDir))
                    {
                        Directory.CreateDirectory(destinationDir);
                    }

                    if (entry.IsFile)
                    {
                        fs = File.Create(getEntryPath(outputDir, Path.Combine(destinationDir, fileName)));
                        byte[] data = new byte[4096];
                        int size;

                        while ((size = z.Read(data, 0, data.Length)) > 0)
                        {
                           fs.Write(data, 0, size);
                        }
                        fs.Flush();
                        fs.Close();
                        fs = null;
                    }
                    // Called once per entry, folders included, so progress counts entries rather
                    // than files.
                    updatehandler.Invoke(""); //Update der Pogressbar
                }
                z.Close();
                z.Dispose();
                GC.Collect(0, GCCollectionMode.Forced);
            }
            catch (Exception ex)
            {
                if (fs != null) fs.Close();
                if (z!=null)
                {
                    z.Close();
                    z.Dispose();
                }
                throw ex;
            }
        }

        /// <summary>
        /// liefert den vollständigen Pfad von <paramref name="relative"/> unterhalb von <paramref name="baseDir"/>;
        /// Pfade außerhalb von <paramref name="baseDir"/> werden abgewiesen
        /// </summary>
        private static string getEntryPath(string baseDir, string relative)
        {
            // Appending the separator keeps a sibling such as "C:\outX" from passing as lying
            // inside "C:\out".
            string sep = Path.DirectorySeparatorChar.ToString();
            string root = Path.GetFullPath(string.IsNullOrEmpty(baseDir) ? "." : baseDir);
            if (!root.EndsWith(sep))
                root += sep;
            string full = Path.GetFullPath(Path.Combine(root, relative));
            // The check is case-insensitive, matching Windows paths; a path equal to the root
            // itself is allowed.
            if (!(full.EndsWith(sep) ? full : full + sep).StartsWith(root, StringComparison.OrdinalIgnoreCase))
                throw new IOException("Eintrag " + relative + " liegt außerhalb von " + root);
            return full;
        }

        /// <summary>
        /// Creates firstpath\secondpath\thirdpath level by level and returns it with a trailing
        /// backslash; firstpath must already exist.
        /// </summary>
        public static string createExportFolder(string firstpath, string secondpath, string thirdpath)
        {
            try
            {
                if (Directory.Exists(firstpath))
                {
                    if (!firstpath.EndsWith("\\")) firstpath += "\\";
                    firstpath += secondpath;
                    if (!firstpath.EndsWith("\\")) firstpath += "\\";
                    if (!Directory.Exists(firstpath)) Directory.CreateDirectory(firstpath);

                    firstpath += thirdpath;
                    if (!firstpath.EndsWith("\\")) firstpath += "\\";
                    if (!Directory.Exists(firstpath)) Directory.CreateDirectory(firstpath);

                    return firstpath;
                }
                else
                    throw (new Exception(firstpath + " existiert nicht!"));

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Each character not allowed in a file name becomes "_", e.g. "a/b?" gives "a_b_";
        /// separators are replaced too, so pass only a name.
        /// </summary>
        public static string getValidFilename(string filename)
        {
            foreach (char c in Path.GetInvalidFileNameChars())
                filename = filename.Replace(c, '_'); //ersetze alle ungültigen Zeichen im Dateiennamen durch _
            return filename;
        }
    }
 }
