/*
 * Restricts how a control can be resized on a design surface: the base designer's selection rules
 * are kept except the top and bottom sizing handles, which are removed.
 */
using System.ComponentModel.Design;
using System.Windows.Forms.Design;

namespace Alrinex.Extension
{
    public class BrivirenLineControlCombieDesigner1 : ControlDesigner
    {
        /// <summary>
        /// Removing only the vertical sizing flags leaves moving and left or right sizing as the
        /// base allows, so the height cannot be dragged.
        /// </summary>
        public override SelectionRules SelectionRules
        {
            get
            {
                SelectionRules selectionRules = base.SelectionRules;

                // Bottom Size
                selectionRules &= ~(SelectionRules.TopSizeable | SelectionRules.TopSizeable | SelectionRules.BottomSizeable);

                return selectionRules;
            }
        }
    }
}
