/*
 * Exposes the grid's protected vertical scroll bar, letting callers show or hide it and read its
 * location and size.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Alrinex.Extension
{
    public class DataGridViewEx : DataGridView
    {

        public bool bVScrollVisible
        {

            get { return VerticalScrollBar.Visible; }
            // Passes straight to the scroll bar control; nothing is cached here.
            set { VerticalScrollBar.Visible = value; }
        }


        public Point iVScrollLocation
        {

            get { return VerticalScrollBar.Location; }
        }

        public Size iVScrollSize
        {

            get { return VerticalScrollBar.Size; }
        }
    }

}
