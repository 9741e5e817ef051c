/*
 * Holds the controls and state of the text-box property dialog: the formula tab with its keypad
 * and list of boxes, the font, alignment, rotation, margin and transparency controls, and the
 * data-field link and number or date format options. The form also keeps the list of edited boxes,
 * a few flags, a tick timer and a tooltip. Disposal releases the component container first, and
 * then the base form releases its window and child controls.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Threading;
using Alrinex.Objects;
using Alrinex;
using Alrinex.Extension;

using FarPoint.Win.Spread;

namespace Alrinex.PropSheet
{
    internal partial class ItiPrpRect : System.Windows.Forms.Form, InterfaceObjectProperty
    {
        #region    ===    定义宣告    ===

        #region    变数宣告    ===

        /// <summary>
        /// Starts false on each new form instance and keeps whatever value code last assigned,
        /// since nothing here resets it.
        /// </summary>
        private bool bIsChanged = false;


        /// <summary>
        /// Has no initializer, so it reads 0.0f until code assigns it.
        /// </summary>
        private float fIncrement;
        string strTxtName = "";

        string strFontName = "";
        /// <summary>
        /// Starts false and keeps that value until code assigns it.
        /// </summary>
        bool bIsUserMouseClick = false;
        /// <summary>
        /// 当前编辑的图形（克隆编辑）
        /// </summary>
        public System.Collections.Generic.List<ItiRect> m_itiListRect;


        /// <summary>
        /// Receives true when called through Dispose() and false from finalization; the owned
        /// components are released only in the first case, because during finalization they may
        /// already have been collected. The base call runs in both cases, so the form always
        /// releases its own handle and child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        //================================================================================
        #endregion



    }
}
