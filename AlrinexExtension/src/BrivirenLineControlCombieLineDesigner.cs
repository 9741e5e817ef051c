/*
 * Keeps a control fixed on a design surface: starting from the base selection rules, it clears
 * moving and sizing on every side.
 */
using System.ComponentModel.Design;
using System.Windows.Forms.Design;

namespace Alrinex.Extension
{
    public class BrivirenLineControlCombieLineDesigner : ControlDesigner
    {
        public override SelectionRules SelectionRules
        {
            get
            {
                // After both masks are applied, the only flags left are ones unrelated to moving
                // or sizing, such as visibility, so the control cannot be dragged or resized on
                // the design surface.
                SelectionRules selectionRules = base.SelectionRules;

                //// Disable moving about on the form
                selectionRules &= ~(SelectionRules.Moveable | SelectionRules.LeftSizeable | SelectionRules.RightSizeable);
                // Bottom Size
                selectionRules &= ~(SelectionRules.TopSizeable | SelectionRules.TopSizeable | SelectionRules.BottomSizeable);

                return selectionRules;
            }
        }
    }
}
