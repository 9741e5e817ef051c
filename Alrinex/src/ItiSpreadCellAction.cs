/*
 * Sends a synthetic Enter key press to the edit control of sheet zero's active cell when it is a
 * CustomCellType; other cells are ignored.
 */
using System;
using System.Windows.Forms;
using FarPoint.Win.Spread;

namespace Alrinex
{
    public class ItiSpreadCellAction : FarPoint.Win.Spread.Action 
    {
        public override void PerformAction(object sender)
		{
            SpreadView spreadView = (SpreadView)sender;
            if (spreadView.Sheets[0].ActiveCell.CellType is CustomCellType)
            {
                CustomCellType c = spreadView.Sheets[0].ActiveCell.CellType as CustomCellType;
                
                KeyEventArgs k = new KeyEventArgs(Keys.Enter);
                // The key handler receives null as its sender.
                c.editControl.EditKeyDown(null, k);
            }
        }


    }
}
