/*
 * Ends editing of the current cell in the SpreadView that invokes the action; any other sender
 * type makes the cast throw.
 */
using System;
using System.Windows.Forms;
using FarPoint.Win.Spread;

namespace Alrinex
{
    public class ItiSpreadCellEditingStopAction : FarPoint.Win.Spread.Action 
    {
        public override void PerformAction(object sender)
		{
            SpreadView spreadView = (SpreadView)sender;
            spreadView.StopCellEditing();
        }


    }
}
