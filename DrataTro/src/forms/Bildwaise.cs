/*
 * Loads an image file into a thumbnail at most 120 pixels on its longer side and keeps it with its
 * file name, then offers these entries as a binding list for data-bound controls. Each Bildwaise
 * reads its file once, in the constructor, and keeps only the scaled thumbnail. The list tracks
 * only a sorted flag: sort and ApplySortCore set it and RemoveSortCore clears it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace DrataTro.forms
{
    #region Bildwaise

    class Bildwaise
    {
        private string name;
        private Image thumb;

        public Bildwaise(string pfad, string dateiname)
        {
            name = dateiname;
            FileStream fs = null;

            try
            {
                // A missing file is not an error; the constructor returns with Thumb left null.
                if (File.Exists(pfad + "\\" + name))
                {
                    // Soll auch funktionieren, wenn das Bild bereits geöffnet ist
                    fs = File.Open(pfad + "\\" + name, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    Bitmap myBitmap = new Bitmap(fs);
                    Image.GetThumbnailImageAbort callb = new Image.GetThumbnailImageAbort(ThumbnailCallback);

                    int toW = myBitmap.Width;
                    int toH = myBitmap.Height;
                    // The longer side becomes 120 and the other is scaled with integer division:
                    // 800x600 gives 120x90, 600x800 gives 90x120, and a square image takes the
                    // else branch and becomes 120x120.
                    if (toW > toH)
                    {
                        toH = 120 * toH / toW;
                        toW = 120;
                    }
                    else
                    {
                        toW = toW * 120 / toH;
                        toH = 120;
                    }
                    thumb = myBitmap.GetThumbnailImage(toW, toH, callb, IntPtr.Zero);
                    myBitmap.Dispose();
                    fs.Close();
                }
            }
            catch (Exception e)
            {
                // Closes the stream first, then rethrows with only the message kept, prefixed with
                // "Bild: ".
                if (fs != null) fs.Close();
                throw new Exception("Bild: " + e.Message);
            }
        }

        public string Dateiname
        {
            get { return name; }
        }
        public Image Thumb
        {
            get { return thumb; }
        }
        // Callback erforderlich Methode, aber nutzlos für uns
        private bool ThumbnailCallback()
        {
            return false;
        }

    }


    // Datenbindungsliste vom Typ Bildwaise.
    class BildwaisenBindingList : BindingList<Bildwaise>
    {
        private bool isSorted;

        /// <summary>
        /// BindingList wraps the given list instead of copying it, so changes made through the
        /// binding list also change that list.
        /// </summary>
        public BildwaisenBindingList(List<Bildwaise> liste)
            : base(liste)
        { }


        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            // Only the flag changes; prop and direction are ignored, and the items keep their
            // order.
            isSorted = true;
        }

        public void sort()
        {
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(typeof(Bildwaise));
            ApplySortCore(properties["Dateiname"], ListSortDirection.Ascending);
        }

        protected override bool SupportsSearchingCore
        {
            get { return false; }
        }

        protected override bool SupportsSortingCore
        {
            get { return false; }
        }

        protected override bool IsSortedCore
        {
            get { return isSorted; }
        }

        protected override void RemoveSortCore()
        {
            isSorted = false;
        }
    }

    #endregion
}
