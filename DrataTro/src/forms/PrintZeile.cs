/*
 * One queued row of the printed list, with what the page renderer needs to draw, space and break
 * it.
 */
using System.Drawing.Printing;
using System.Windows.Forms;

namespace DrataTro.forms
{
    class PrintZeile
    {
        public linetyp Typ;
        public string Text;
        public int Fontnr;
        /// <summary>
        /// Abstand is how many line heights y advances after the row; 0 keeps the next row on the
        /// same line.
        /// </summary>
        public double Abstand;
        public double MinAbstand;
        public int Spalte;

        public PrintZeile(linetyp typ, string text,int fontnr,double abstand,double minabstand, int x)
        {
            this.Text = text;
            this.Typ = typ;
            this.Fontnr = fontnr;
            this.Abstand = abstand;
            this.MinAbstand = minabstand;
            this.Spalte = x;
        }

        public enum linetyp { text, line, status, header1, header2 }


    }
}
