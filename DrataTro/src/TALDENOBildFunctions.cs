/*
 * Copies picture files. CopyPicture writes one picture, scaling it down and saving it as a JPEG at
 * quality 95 when its longer side is more than 1.25 times the limit, and otherwise passing the
 * file to TALDENODateiFunction.Copy. CopyWebPicture writes a large and a small JPEG of one source
 * and returns both sizes, and CopyFile copies bytes through buffered streams and checks the result
 * by length. The private helpers mustResize, getNewSize, getScaledBitmap and getImageCodec decide
 * whether to scale, compute a new size that keeps the aspect ratio, redraw a bitmap and find the
 * JPEG encoder. When overwrite is false and a destination file exists, each copy method throws
 * WTBBildExistsException, and the string overloads only wrap their paths in FileInfo objects.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DrataTro.Properties;
using System.Diagnostics;

namespace DrataTro
{
    /// <summary>
    /// Funktionen zum Kopieren von Dateien und Abbildungen usw.
    /// </summary>
    public static class TALDENOBildFunctions
    {

        /// <summary>
        /// Returns true on success; every failure reaches the caller as an exception.
        /// </summary>
        public static bool CopyPicture(FileInfo source, FileInfo dest, Boolean overwrite, int maxpix)
        {
            Stream stream = null;
            Bitmap bmp = null;
            try
            {
                // Without overwrite an existing destination is kept, for the scaled copy as for the
                // plain one; WTBBildExistsException lets the caller ask, as with CopyFile.
                if (!overwrite && File.Exists(dest.FullName))
                    throw new WTBBildExistsException(dest.Name + " ist bereits vorhanden");
                // FileShare.ReadWrite lets the source be opened even while other handles have it
                // open for reading or writing.
                stream = new FileStream(source.FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                // The decoded image is copied into a new Bitmap, so the Image read from the stream
                // can be disposed at once.
                using (Image image = Image.FromStream(stream))
                    bmp = new Bitmap(image);
                maxpix = Properties.Settings.Default.MAXPIX;
                // Example with a limit of 1000: a 1250x800 picture is not scaled because 1250 is
                // not more than 1250, while a 1300x800 picture becomes 1000x615, since
                // 800*1000/1300 is 615 after integer division.
                if (mustResize(bmp.Width, bmp.Height, maxpix))
                {
                    Size newSize = getNewSize(bmp.Width, bmp.Height, maxpix, maxpix);
                    // The using block disposes the unscaled bitmap once the scaled copy exists.
                    using (Bitmap alt = bmp)
                        bmp = getScaledBitmap(alt, newSize);
                    ImageCodecInfo codec = getImageCodec(@"image/jpeg");
                    if (codec != null)
                    {
                        EncoderParameters parms = new EncoderParameters(1);
                        // The JPEG quality parameter is passed as a long value of 95.
                        parms.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 95L);
                        // The read stream is closed and the variable reused for the output stream,
                        // so the finally block closes whichever stream is open.
                        stream.Close();
                        stream.Dispose();
                        // FileMode.Create replaces an existing file, which can only happen here
                        // when overwrite is true.
                        stream = new FileStream(dest.FullName, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
                        bmp.Save(stream, codec, parms);
                        stream.Close();
                        stream.Dispose();
                        // Both files get Normal attributes, which clears read-only and other
                        // attribute flags.
                        dest.Attributes = FileAttributes.Normal;
                        source.Attributes = FileAttributes.Normal;
                        
                        
                    }
                    else { throw new Exception("Keinen passenden Codec gefunden"); }
                    
                }
                else
                {
                    TALDENODateiFunction.Copy(source, dest, overwrite);
                }
                return true; 
            }
            catch (IOException ex) { throw ex;
            }
            catch(Exception ex) { throw ex; }
            finally
            {
                // Cleanup runs on success and on failure; if stream was never opened, the null
                // reference on Close is caught by the empty catch.
                if (bmp != null) bmp.Dispose();
                try
                {
                    stream.Close();
                    stream.Dispose();
                }
                catch { }
            }
        }
        /// <summary>
        /// Only wraps the paths in FileInfo objects and calls the FileInfo overload.
        /// </summary>
        public static void CopyPicture(string source, string dest, Boolean overwrite, int maxpix)
        {
            FileInfo sour = null;
            FileInfo dst = null;
            try
            {
                sour = new FileInfo(source);
                dst = new FileInfo(dest);
                CopyPicture(sour, dst, overwrite, maxpix);
            }
            catch (Exception ex) { throw ex; }
            }
            
        /// <summary>
        /// Es erfolgt das Kopieren des Bildes unter Berücksichtigung der max.Bildgröße  
        /// in eine große und eine kleine Fassung.
        /// </summary>
        /// <param name="sourcename"></param>
        /// <param name="destname_g"></param>
        /// <param name="destname_k"></param>
        /// <param name="overwrite"></param>
        public static Size[] CopyWebPicture(string sourcename, string destname_g, string destname_k, Boolean overwrite, int maxpix_gb, int maxpix_gh, int maxpix_kb, int maxpix_kh, long quality)
        {
            // Without overwrite existing destination files are kept, as in CopyPicture.
            foreach (string dest in new string[] { destname_g, destname_k })
                if (!overwrite && File.Exists(dest))
                    throw new WTBBildExistsException(Path.GetFileName(dest) + " ist bereits vorhanden");

            // This is assigned below and replaced by each scaled copy; the finally block at the
            // end disposes the last one.
            Bitmap bmp = null;

            try
            {

                // Loading from a path keeps the source file open until the bitmap is disposed.
                bmp = new Bitmap(sourcename);

            }
            catch (IOException ex)
            {
                // A dialog with the path and message is shown before the exception is rethrown, so
                // this method calls into the UI.
                MessageBox.Show(sourcename + "\n" + ex.Message);
                throw ex;

            }
            catch (Exception ex)
            {
                MessageBox.Show(sourcename + "\n" + ex.StackTrace);
                throw ex;
            }
            // Index 0 receives the size of the large version and index 1 the size of the small
            // version.
            Size[] size = new Size[2]; 
            try
            {
                

                ImageCodecInfo codec = getImageCodec(@"image/jpeg");
                if (codec != null)
                {
                    // The large version is at most maxpix_gb wide for landscape pictures and at
                    // most maxpix_gh high for portrait or square ones; a smaller picture keeps its size.
                    size[0] = getNewSize(bmp.Width, bmp.Height, Math.Min(maxpix_gb, bmp.Width), Math.Min(maxpix_gh, bmp.Height));
                    // The unscaled bitmap is disposed once the large version exists.
                    using (Bitmap alt = bmp)
                        bmp = getScaledBitmap(alt, size[0]);
                    EncoderParameters parms = new EncoderParameters(1);
                    parms.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, quality);
                    using (FileStream stream = new FileStream(destname_g, FileMode.Create))
                        bmp.Save(stream, codec, parms);
                    // The small version is computed from the large bitmap, not from the source.
                    // Example: 4000x3000 with a 1600x1200 limit for the large version becomes
                    // 1600x1200, then a 400x300 limit gives 400x300. An 800x600 source with the
                    // same limits stays 800x600 for the large version and is only re-encoded.
                    size[1] = getNewSize(bmp.Width, bmp.Height, Math.Min(maxpix_kb, bmp.Width), Math.Min(maxpix_kh, bmp.Height));
                    using (Bitmap alt = bmp)
                        bmp = getScaledBitmap(alt, size[1]);
                    parms = new EncoderParameters(1);
                    parms.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, quality);
                    using (FileStream stream = new FileStream(destname_k, FileMode.Create))
                        bmp.Save(stream, codec, parms);
                    // Only the large file gets its attributes set to Normal.
                    File.SetAttributes(destname_g, FileAttributes.Normal);
                    
                }
                else
                {
                    throw new Exception("Keinen passenden Codec gefunden");
                }
                return size; 
            }
            catch (IOException ex) { throw ex; }
            catch (Exception ex) { throw ex; }
            finally { bmp.Dispose(); }
        }


        /// <summary>
        /// Only wraps the paths and calls the FileInfo overload; the returned flag is dropped.
        /// </summary>
        public static void CopyFile(string source, string dest, Boolean overwrite)
        {
            FileInfo sour = null;
            FileInfo dst = null;
            try
            {
                sour = new FileInfo(source);
                dst = new FileInfo(dest);
                CopyFile(sour, dst, overwrite);
            }
            catch (Exception ex) { throw ex; }

        }
        /// <summary>
        /// Eine Datei wird Kopiert, Bufferstream wird verwendet,Achtung,Attribute
        /// werden nicht kopiert
        /// </summary>
        /// <param name="source"></param>
        /// <param name="dest"></param>
        /// <param name="overwrite"></param>
        /// <returns></returns>
        public static Boolean CopyFile(FileInfo source, FileInfo dest, Boolean overwrite)
        {
            int len;
            Stream infs = null;
            Stream outfs = null;
            BufferedStream infstr = null;
            BufferedStream outfsstr = null;
            // Data is copied in chunks of up to 1024 bytes.
            byte[] b = new Byte[1024];

            try
            {
                string name = dest.FullName;
                // The source is opened before the destination is checked, so a missing source
                // fails before any existing destination is deleted.
                infs = source.OpenRead();
                if (dest.Exists)
                {
                    if (overwrite)
                    {
                        // With overwrite the old file is removed first, so OpenWrite starts from
                        // an empty new file.
                        dest.Delete();
                    }
                    else
                    {
                        infs.Close();
                        infs.Dispose();
                        throw new WTBBildExistsException(dest.Name + " ist bereits vorhanden");
                    }
                }
                outfs = dest.OpenWrite();
                infstr = new BufferedStream(infs);
                outfsstr = new BufferedStream(outfs);
                // Read returns 0 at the end of the source, which ends the loop.
                while ((len = infstr.Read(b, 0, b.Length)) > 0)
                {
                    outfsstr.Write(b, 0, len);

                }
                infstr.Close();
                infs.Close();
                infstr.Dispose();
                infs.Dispose();
                // Flush before Close writes the buffered bytes out to the file.
                outfsstr.Flush();
                outfsstr.Close();
                outfs.Close();
                outfsstr.Dispose();
                outfs.Dispose();
                // A new FileInfo is made because FileInfo keeps Length and Exists from an earlier
                // read, and the old object could still report the state before the copy.
                dest = new FileInfo(name);
                // If the lengths differ, the incomplete copy is deleted and an IOException is
                // thrown.
                if (source.Length != dest.Length)
                {
                    dest.Delete();
                  
                    throw new IOException("Datei konnte nicht kopiert werden.");
                }                
                dest.Attributes = FileAttributes.Normal;                               
                return true;
                
            }
            catch (Exception ex)
            {
                // Closes whichever streams were opened, skipping those still null, then rethrows.
                if (outfsstr != null) 
                {
                    outfsstr.Close();
                    outfsstr.Dispose();
                }
                if (outfs != null) {
                    outfs.Close();
                    outfs.Dispose();
                }
                if (infstr != null) { 
                    infstr.Close();
                    infstr.Dispose();
                }
                if (infs != null) { 
                    infs.Close();
                    infs.Dispose();
                }
                throw ex;
            }

        }
        /// <summary>
        /// Ein Bitmap wird skaliert
        /// </summary>
        /// <param name="bmp"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        private static Bitmap getScaledBitmap(Bitmap bmp, Size size)
        {
            // The new bitmap is created at exactly the requested size; the aspect ratio comes only
            // from the caller's size.
            Bitmap newbmp = new Bitmap(size.Width, size.Height);
            Graphics g = Graphics.FromImage(newbmp);
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
            g.PixelOffsetMode = PixelOffsetMode.HighQuality;
            g.SmoothingMode = SmoothingMode.HighQuality;
            // Draws the whole source rectangle into the whole target rectangle with bicubic
            // interpolation.
            g.DrawImage(bmp, new Rectangle(0, 0, size.Width, size.Height), new Rectangle(0, 0, bmp.Width, bmp.Height), GraphicsUnit.Pixel);
            g.Dispose();
            return newbmp;
        }

        

        /// <summary>
        /// Es wird getestet, ob das Bild verkleinert werden muss, da das Bild größer als der max.Wert ist
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="maxpix"></param>
        /// <returns></returns>
        private static Boolean mustResize(int width, int height, int maxpix)
        {
            // Only the longer side is tested, and square pictures use the height; the limit is
            // 1.25 times maxpix, truncated, so a limit of 1000 gives 1250.
            if (width > height)
            {
                if (width > (int)(maxpix*1.25))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                if (height > (int)(maxpix*1.25))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }


        /// <summary>
        /// The longer side is set to its limit, and the other side is scaled with integer division.
        /// Example: a 3000x4000 picture with a height limit of 1200 becomes 900x1200.
        /// </summary>
        private static Size getNewSize(int width, int height, int maxpix_b, int maxpix_h)
        {
            // The 1x1 start value is always overwritten in one of the two branches below.
            Size size = new Size(1, 1);
            if (width > height)
            {
                size.Width = maxpix_b;
                size.Height = (height * maxpix_b) / width;
            }
            else
            {
                size.Height = maxpix_h;
                // A 0x0 input reaches this line and divides by zero height, which throws
                // DivideByZeroException.
                size.Width = (width * maxpix_h) / height;
            }
            return size;
        }

        /// <summary>
        /// Returns the first installed encoder whose MimeType matches exactly, or null if none
        /// does; callers then throw an exception.
        /// </summary>
        private static ImageCodecInfo getImageCodec(string mime)
        {
            ImageCodecInfo[] codecs = ImageCodecInfo.GetImageEncoders();
            foreach (ImageCodecInfo codec in codecs)
            {
                if (codec.MimeType == mime)
                {
                    return codec;
                }
            }
            return null;
        }


    }

}
