/*
 * Gives an image cell a null new-row value, so the grid's empty row for new entries shows no image
 * instead of the base cell's default one.
 */
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;

namespace DrataTro
{
    class DataGridViewImageCellBlank : DataGridViewImageCell
    {
        public DataGridViewImageCellBlank()
            : base()
        {
        }
        public DataGridViewImageCellBlank(bool valueIsIcon)
            : base(valueIsIcon)
        {
        }
        public override object DefaultNewRowValue
        {
            get
            {
                return null;
            }
        }
    }
 }
