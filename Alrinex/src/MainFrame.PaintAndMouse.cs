/*
 * Keeps the main window's status bar, drawing area and rulers in step with the open document, and
 * routes mouse input on the drawing area and the horizontal ruler. Paint handlers return early
 * until a document with a background image exists. Mouse handlers pick one of two paths from
 * bIsHoldView: panning, which moves the picture box through the scroll bars, or editing, which
 * forwards the event to _itiobject_viewer. Both paths feed the shared caret point that the ruler
 * painters draw in red. Zoom changes go through the m_nlistZoom table, and guides dragged off the
 * horizontal ruler are added to the document's m_listHGuide.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Linq;
using FarPoint.Win.Spread.CellType;
using Alrinex.PropSheet;
using Alrinex.Objects;



namespace Alrinex
{
    /// <summary>
    /// MainFrame
    /// </summary>
    internal partial class MainFrame : System.Windows.Forms.Form, IMessageFilter
    {
        #region " + ステータスバー更新"
        /// <summary>
        /// ステータスバー更新
        /// </summary>
        public void UpdateStatusBar()
        {
            // Every label text is built first and assigned only at the end of this block, so an
            // exception anywhere here leaves all three labels showing their previous text.
            try
            {
                //ツールチップ名更新
                this.ShowTooltipsNormal(this, new EventArgs());

                // The zero defaults are what the status bar shows when no document or background
                // image is loaded.
                string szSize = "", szDpi = "", szTableSize = "";
                decimal nWidth = 0, nHeight = 0, nResolution = 0;
                int iNumCol = 0, iNumRow = 0;
                // 背景画像が存在する場合
                if (_itidocument != null && _itidocument.BackgroundImage != null)
                {
                    nWidth = _itidocument.BackgroundImage.Width;
                    nHeight = _itidocument.BackgroundImage.Height;
                    // Only the horizontal resolution is shown, and it is rounded to a whole
                    // number.
                    nResolution = Convert.ToInt32(_itidocument.BackgroundImage.HorizontalResolution);
                    // In pixel mode the raw pixel size is shown unchanged. In any other unit it is
                    // passed through GetValueInCurrentUnit and rounded to two decimals.
                    if (ItiApp.MainFrame.Document.m_enumUnit != ItiUnit.Pixel)
                    {
                        PointF pt= ItiDocument.GetValueInCurrentUnit(new PointF((float)nWidth, (float)nHeight), true);
                        nWidth = Math.Round(Convert.ToDecimal(pt.X),2);
                        nHeight = Math.Round(Convert.ToDecimal(pt.Y),2);
                    }
                }
                // The unit label is looked up by the enum's integer value, so every ItiUnit value
                // must be a valid index into UNIT_TEXT_JAPAN.
                szSize = string.Format(Properties.Resources.StatusBackSize, nWidth, nHeight, ItiApp.MainFrame.Document != null ? ItiDocument.UNIT_TEXT_JAPAN[(int)ItiApp.MainFrame.Document.m_enumUnit] : "");
                szDpi = string.Format(Properties.Resources.StatusBackDPI, nResolution);
                // タブビューが存在する場合
                if (_itidocument != null && _itidocument.m_itiTable != null && _itidocument.m_itiTable.m_sheet != null)
                {
                    // The reported column count is one less than the sheet's ColumnCount, while
                    // the row count is used as is.
                    iNumCol = _itidocument.m_itiTable.m_sheet.ColumnCount - 1;
                    iNumRow = _itidocument.m_itiTable.m_sheet.RowCount;
                }
                szTableSize = string.Format(Properties.Resources.StatusTabeSize, iNumRow, iNumCol);

                statusImageSize.Text = szSize;
                statusImageDPI.Text = szDpi;
                statusTableSize.Text = szTableSize;

            }
            catch
            {
            }


            // KANA
            try
            {
                // Each lock-key indicator has its own try block, so a failure reading one key
                // blanks only that indicator and the others are still updated.
                if (Control.IsKeyLocked(Keys.KanaMode))
                {
                    statusIsKANA.Text = Properties.Resources.StatusKANA;
                }
                else
                {
                    statusIsKANA.Text = "  ";
                }
            }
            catch
            {
                statusIsKANA.Text = "  ";
            }


            // CAPSLOCK
            try
            {
                if (Control.IsKeyLocked(Keys.Capital))
                {
                    statusCAPSLOCK.Text = Properties.Resources.StatusCAP;
                }
                else
                {
                    statusCAPSLOCK.Text = "   ";
                }
            }
            catch
            {
                statusCAPSLOCK.Text = "   ";
            }


            // NUM
            try
            {
                if (Control.IsKeyLocked(Keys.NumLock))
                {
                    statusNUM.Text = Properties.Resources.StatusNUM;
                }
                else
                {
                    statusNUM.Text = "   ";
                }
            }
            catch
            {
                statusNUM.Text = "   ";
            }

            // SCROLL
            try
            {
                if (Control.IsKeyLocked(Keys.Scroll))
                {
                    statusSCROLL.Text = Properties.Resources.StatusSCRL;
                }
                else
                {
                    statusSCROLL.Text = "    ";
                }
            }
            catch
            {
                statusSCROLL.Text = "    ";
            }
        }
        #endregion

        #region " - ビュー更新"
        /// <summary>
        /// ビュー更新
        /// </summary>
        public void UpdateView(Rectangle rtInvalidate)
        {
            // The whole picture box is invalidated, so the next paint redraws every object.
            _picturebox.Invalidate();
        }
        #endregion

        #region " - ピクチャボックス描画"
        /// <summary>
        /// ピクチャボックス描画
        /// </summary>
        private void pictureBoxObjectView_Paint(object sender, PaintEventArgs e)
        {
            // The caret-change point is reset on every paint, before the null checks, so it is
            // cleared even when nothing is drawn.
            s_ptLastCoordinateChanger = new System.Drawing.Point(0, 0);
            if (_itidocument == null)
            {
                return;
            }
            bool bIsBackScreenNull = _itidocument.BackgroundImage == null;
            if (bIsBackScreenNull)
            {
                return;
            }

            // All object drawing is handed to the viewer with a zero origin and the document's
            // current coordinate. The paint clip is dropped first: libgdiplus rasterizes it in the
            // zoomed world space with a path clip (image shapes), which fails below ~50% zoom.
            e.Graphics.ResetClip();
            _itiobject_viewer.Paint(sender, e.Graphics, false, false, new PointF(0, 0), _itidocument.m_ptCoordinate);
        }
        #endregion

        #region " - パネル描画"
        /// <summary>
        /// Paints the corner square where the two rulers meet: a gray dashed cross at 80% of its
        /// width and height, a 4-pixel circle at the crossing, and black right and bottom edges
        /// that line up with the rulers' borders.
        /// </summary>
        private void panelOriginRuler_Paint(object sender, PaintEventArgs e)
        {
            if (_itidocument == null)
            {
                return;
            }
            if (ItiApp.MainFrame.Document == null || ItiApp.MainFrame.Document == null)
            {
                return;
            }
            bool bIsBackScreenNull = _itidocument.BackgroundImage == null;
            if ((bIsBackScreenNull || !_itidocument.m_bIsRulerOn))
            {
                return;
            }
            Graphics graphs = e.Graphics;

            // The dash pattern {3, 3} draws 3-unit dashes with 3-unit gaps, measured in multiples
            // of the pen width.
            Pen dashPen = new Pen(Color.Gray, 1.2f);
            float[] dashValues = { 3, 3 };
            dashPen.DashPattern = dashValues;
            float fRuler = 0.8F;
            graphs.DrawLine(dashPen, 0, fRuler * panelOriginRuler.Size.Height, panelOriginRuler.Size.Width, fRuler * panelOriginRuler.Size.Height);
            graphs.DrawLine(dashPen, fRuler * panelOriginRuler.Size.Width, 0, fRuler * panelOriginRuler.Size.Width, panelOriginRuler.Size.Height);
            graphs.DrawEllipse(Pens.Gray, new System.Drawing.RectangleF(fRuler * panelOriginRuler.Size.Width - 2, fRuler * panelOriginRuler.Size.Height - 2, 4F, 4F));
            dashPen.Dispose();
            graphs.DrawLine(System.Drawing.Pens.Black, 0,
        panelOriginRuler.Height - 1, panelOriginRuler.Width - 1,
            panelOriginRuler.Height - 1);

            graphs.DrawLine(System.Drawing.Pens.Black, panelOriginRuler.Width - 1, 0,
                panelOriginRuler.Width - 1, panelOriginRuler.Height - 1);
        }

        /// <summary>
        /// Draws the horizontal ruler. It scales one document unit to screen pixels, picks a label
        /// step from the 1-2-5 series, chooses a minor-tick step, and then draws labelled major
        /// ticks shifted by the current scroll offset.
        /// </summary>
        private void panelHRuler_Paint(object sender, PaintEventArgs e)
        {
            if (_itidocument == null)
            {
                return;
            }
            if (!_itidocument.m_bIsRulerOn)
            {
                return;
            }
            bool bIsBackScreenNull = _itidocument.BackgroundImage == null;
            if (bIsBackScreenNull)
            {
                return;
            }
            if (ItiApp.MainFrame == null || ItiApp.MainFrame.Document == null)
            {
                return;
            }
            // The picture box sits at a negative location when scrolled, so negating it gives the
            // scroll distance, and the view offset adds to that.
            float fOffset = -_picturebox.Location.X -
            _itidocument.m_ptViewOffset.X;
            PointF ptOnePixelWidth = new PointF();
            float fOnePixelWidth = 1;
            // 物理単位の場合
            if (!ItiDocument.DisplaySystemPixelUnit)
            {
                // For physical units, one unit is converted to points and then to screen pixels at
                // 72 points per inch, then scaled by zoom.
                ptOnePixelWidth = ItiDocument.GetValueInPoint(new PointF(1, 1));
                ptOnePixelWidth = new PointF
                (ptOnePixelWidth.X * ItiApp.ScreenResolution.X / 72,
                ptOnePixelWidth.Y * ItiApp.ScreenResolution.Y / 72);
                fOnePixelWidth = ptOnePixelWidth.X * ItiApp.MainFrame.Document.m_fZoom;
                if (ItiApp.MainFrame.Document.m_enumUnit == ItiUnit.mm)
                {
                    // Millimetres bypass the point conversion: one mm is ScreenResolution.X / 25.4
                    // pixels times zoom. For example, at 96 DPI and zoom 1 that is about 3.78
                    // pixels.
                    fOnePixelWidth = ItiApp.ScreenResolution.X / 25.4F * ItiApp.MainFrame.Document.m_fZoom;
                }
            }
            else
            {
                ptOnePixelWidth = ItiDocument.GetValueInPixel(new PointF(1, 1));
                fOnePixelWidth = ptOnePixelWidth.X * ItiApp.MainFrame.Document.m_fZoom;
            }
            // fPointA_cm is one centimetre in device pixels and fPointCm_5 is a fifth of that.
            // They set the smallest spacing allowed for labels and for minor ticks.
            float fPointA_cm = e.Graphics.DpiX / 2.54f;
            float fPointCm_5 = fPointA_cm / 5;
            float fNomalDivide = fOnePixelWidth;
            float fMainDivide = 0;
            float fMinDivide = 1;
            Size size = ((Control)sender).ClientSize;
            PointF ptStart = new PointF(0, 3 * size.Height / 4);
            PointF ptEnd = new PointF(0, size.Height);
            string szTemp = null;
            // When one unit is narrower on screen than a centimetre, labels are spread out to
            // roughly a centimetre apart. The loop ends only once a 1-2-5 step reaches fMinDivide,
            // so fOnePixelWidth has to be positive.
            if (fOnePixelWidth < Convert.ToInt32(fPointA_cm))
            {
                // Example: at 96 DPI with fOnePixelWidth = 1, fMinDivide starts at about 37.8.
                // Steps 1, 2, 5, 10 and 20 fall short. Then 50 is the first step reaching it, and
                // because 50 is nearer to 37.8 than 20 is, fMinDivide becomes 50.
                fMinDivide = fPointA_cm / fOnePixelWidth;
                int nMultiple = 1;
                int nStand = 1;
                int[] anRatio = { 1, 2, 5 };
                int nTemp = 1;
                bool bFound = false;
                while (!bFound)
                {
                    foreach (int nRatio in anRatio)
                    {
                        nMultiple = nRatio * nStand;
                        if (nMultiple >= fMinDivide)
                        {
                            // nTemp holds the step just below, so the nearer of the two
                            // neighbouring steps wins. A tie goes to the larger step because the
                            // comparison is strict.
                            if (Math.Abs(fMinDivide - nMultiple) > Math.Abs(fMinDivide - nTemp))
                            {
                                fMinDivide = nTemp;
                            }
                            else
                            {
                                fMinDivide = nMultiple;
                            }
                            bFound = true;
                            break;
                        }
                        nTemp = nMultiple;
                    }
                    if (!bFound)
                    {
                        nStand *= 10;
                    }
                }
            }
            // fNomalDivide is the screen distance between labelled ticks. The minor step is the
            // largest of 1/10, 1/5 or 1/2 of it that is still at least a fifth of a centimetre;
            // otherwise minor ticks are dropped. In the example, 50/10 = 5 is under 7.56 but 50/5
            // = 10 is not, so minor ticks fall every 10 pixels.
            fNomalDivide = fOnePixelWidth * fMinDivide;
            if (fNomalDivide / 10 < fPointCm_5)
            {
                if (fNomalDivide / 5 < fPointCm_5)
                {
                    if (fNomalDivide / 2 < fPointCm_5)
                    {
                        fMainDivide = 0;
                    }
                    else
                    {
                        fMainDivide = fNomalDivide / 2;
                    }
                }
                else
                {
                    fMainDivide = fNomalDivide / 5;
                }
            }
            else
            {
                fMainDivide = fNomalDivide / 10;
            }


            int i;
            // Starting at i = -2 draws ticks whose labels begin left of the panel and are partly
            // visible. The loop stops once a tick would start past the panel width.
            for (i = -2; Convert.ToInt32((i - 1) * fNomalDivide) <
            size.Width; ++i)
            {
                ptStart.Y = 0;
                // The first tick is placed at fNomalDivide minus the offset's remainder. For
                // example, with offset 120 and step 50 the ticks fall at 30 + 50·i, so i = 0 sits
                // at x = 30.
                ptStart.X = fNomalDivide - fOffset % fNomalDivide +
                i * fNomalDivide;
                ptEnd.X = ptStart.X;
                // The label counts whole steps scrolled past plus the tick index. In the example,
                // (0 + 1 + 2) × 50 = 150 at x = 30, which is 150 pixels into the document at zoom
                // 1.
                szTemp = string.Format("{0}", Convert.ToInt32((i + 1 + (int)(fOffset / fNomalDivide)) * fMinDivide));
                e.Graphics.DrawString(szTemp, Control.DefaultFont,
                Brushes.Black, ptStart);
                e.Graphics.DrawLine(Pens.Black, ptStart, ptEnd);
                if (fMainDivide != 0)
                {
                    for (int j = 1; j <=
                    Convert.ToInt32(fNomalDivide / fMainDivide); ++j)
                    {
                        ptStart.Y = 3 * size.Height / 4;
                        ptStart.X = fNomalDivide - fOffset %
                        fNomalDivide + i * fNomalDivide + j * fMainDivide;
                        ptEnd.X = ptStart.X;
                        e.Graphics.DrawLine(Pens.Black, ptStart, ptEnd);
                    }
                }
            }
            // The index of the last tick drawn is saved in m_nHorLength.
            m_nHorLength = i - 1;
            e.Graphics.DrawLine(Pens.Black, 0, panelHRuler.Height - 1,
        panelHRuler.Width, panelHRuler.Height - 1);
            // The red caret marks the mouse's last X position, which DrawRulerCaret stores, across
            // the middle three fifths of the ruler's height.
            e.Graphics.DrawLine(Pens.Red, s_ptLastRulerCaret.X,
            panelHRuler.Height / 5, s_ptLastRulerCaret.X,
            panelHRuler.Height * 4 / 5);
        }

        /// <summary>
        /// Draws the vertical ruler with the same step and tick calculation as the horizontal one,
        /// applied to Y, the vertical DPI and the vertical scroll offset. Its labels are drawn
        /// rotated.
        /// </summary>
        private void panelVRuler_Paint(object sender, PaintEventArgs e)
        {
            if (_itidocument == null)
            {
                return;
            }
            if (!_itidocument.m_bIsRulerOn)
            {
                return;
            }
            bool bIsBackScreenNull = _itidocument.BackgroundImage == null;
            if (bIsBackScreenNull)
            {
                return;
            }
            if (ItiApp.MainFrame == null || ItiApp.MainFrame.Document == null)
            {
                return;
            }
            float fOffset = -_picturebox.Location.Y -
            _itidocument.m_ptViewOffset.Y;
            PointF ptOnePixelWidth = new PointF();
            float fOnePixelWidth = 1;
            // 物理単位の場合
            if (!ItiDocument.DisplaySystemPixelUnit)
            {
                ptOnePixelWidth = ItiDocument.GetValueInPoint(new PointF(1, 1));
                ptOnePixelWidth = new PointF
                (ptOnePixelWidth.X * ItiApp.ScreenResolution.X / 72,
                ptOnePixelWidth.Y * ItiApp.ScreenResolution.Y / 72);
                fOnePixelWidth = ptOnePixelWidth.X * ItiApp.MainFrame.Document.m_fZoom;
                if (ItiApp.MainFrame.Document.m_enumUnit == ItiUnit.mm)
                {
                    fOnePixelWidth = ItiApp.ScreenResolution.X / 25.4F * ItiApp.MainFrame.Document.m_fZoom;
                }
            }
            else
            {
                ptOnePixelWidth = ItiDocument.GetValueInPixel(new PointF(1, 1));
                fOnePixelWidth = ptOnePixelWidth.X * ItiApp.MainFrame.Document.m_fZoom;
            }
            float fPointA_cm = e.Graphics.DpiY / 2.54f;
            float fPointCm_5 = fPointA_cm / 5;
            float fNomalDivide = fOnePixelWidth;
            float fMainDivide = 0;
            float fMinDivide = 1;
            Size size = ((Control)sender).ClientSize;
            PointF ptStart = new PointF(3 * size.Width / 4, 0);
            PointF ptEnd = new PointF(size.Width, 0);
            string szTemp = null;
            // Unlike the horizontal ruler, the unit width here is compared to the unrounded
            // centimetre width.
            if (fOnePixelWidth < fPointA_cm)
            {
                fMinDivide = fPointA_cm / fOnePixelWidth;
                int nMultiple = 1;
                int nStand = 1;
                int[] anRatio = { 1, 2, 5 };
                int nTemp = 1;
                bool bFound = false;
                while (!bFound)
                {
                    foreach (int nRatio in anRatio)
                    {
                        nMultiple = nRatio * nStand;
                        if (nMultiple >= fMinDivide)
                        {
                            if (Math.Abs(fMinDivide - nMultiple)> Math.Abs(fMinDivide - nTemp))
                            {
                                fMinDivide = nTemp;
                            }
                            else
                            {
                                fMinDivide = nMultiple;
                            }
                            bFound = true;
                            break;
                        }
                        nTemp = nMultiple;
                    }
                    if (!bFound)
                    {
                        nStand *= 10;
                    }
                }
            }
            fNomalDivide = fOnePixelWidth * fMinDivide;
            if (fNomalDivide / 10 < fPointCm_5)
            {
                if (fNomalDivide / 5 < fPointCm_5)
                {
                    if (fNomalDivide / 2 < fPointCm_5)
                    {
                        fMainDivide = 0;
                    }
                    else
                    {
                        fMainDivide = fNomalDivide / 2;
                    }
                }
                else
                {
                    fMainDivide = fNomalDivide / 5;
                }
            }
            else
            {
                fMainDivide = fNomalDivide / 10;
            }
            int i;
            for (i = -2; Convert.ToInt32((i - 1) * fNomalDivide) <
            size.Height; ++i)
            {
                ptStart.X = 0;
                ptStart.Y = fNomalDivide - fOffset % fNomalDivide +
                i * fNomalDivide;
                ptEnd.Y = ptStart.Y;
                szTemp = string.Format("{0}", Convert.ToInt32((i + 1 + (int)(fOffset / fNomalDivide)) * fMinDivide));
                SizeF tempSize = e.Graphics.MeasureString
                (szTemp, Control.DefaultFont, new Size(32767, 32767));
                // After the -90° rotation the text runs bottom to top from its origin. Moving the
                // origin down by the text's measured width therefore makes the label end at the
                // tick and read upward below it.
                PointF ptTemp = new PointF(ptStart.X, ptStart.Y + tempSize.Width);
                // The container keeps the rotation to this label. EndContainer restores the plain
                // transform before the tick lines are drawn.
                System.Drawing.Drawing2D.GraphicsContainer gContainer =
                e.Graphics.BeginContainer();
                e.Graphics.RotateTransform(-90,
                System.Drawing.Drawing2D.MatrixOrder.Append);
                e.Graphics.TranslateTransform(ptTemp.X, ptTemp.Y,
                System.Drawing.Drawing2D.MatrixOrder.Append);
                e.Graphics.DrawString(szTemp, Control.DefaultFont,
                Brushes.Black, new PointF());
                e.Graphics.EndContainer(gContainer);


                e.Graphics.DrawLine(Pens.Black, ptStart, ptEnd);
                if (fMainDivide != 0)
                {
                    for (int j = 1; j <=
                    Convert.ToInt32(fNomalDivide / fMainDivide); ++j)
                    {
                        ptStart.X = 3 * size.Width / 4;
                        ptStart.Y = fNomalDivide - fOffset %
                        fNomalDivide + i * fNomalDivide + j * fMainDivide;
                        ptEnd.Y = ptStart.Y;
                        e.Graphics.DrawLine(Pens.Black, ptStart, ptEnd);
                    }
                }
            }
            // The index of the last tick drawn is saved in m_nVerLength, mirroring m_nHorLength.
            m_nVerLength = i - 1;
            e.Graphics.DrawLine(Pens.Black, panelVRuler.Width - 1, 0,
                panelVRuler.Width - 1, panelVRuler.Height);
            // The red caret marks the mouse's last Y position across the middle three fifths of
            // the ruler's width.
            e.Graphics.DrawLine(Pens.Red, panelVRuler.Width / 5,
            s_ptLastRulerCaret.Y, panelVRuler.Width * 4 / 5,
            s_ptLastRulerCaret.Y);
        }


        #endregion

        #region " - テーブルレイアウト描画"
        /// <summary>
        /// テーブルレイアウト描画
        /// </summary>
        private void tableLayoutPane_CellPaint(object sender, TableLayoutCellPaintEventArgs e)
        {
            //「枠線が残る」ことへの対策
            if (!_picturebox.Focused)
            {
                // While the drawing area does not have focus, these calls repaint the surrounding
                // panels, rulers, scroll bars and status bar at once instead of waiting for their
                // queued paints.
                splitContainerView.Panel2.Update();
                toolStripContainer.TopToolStripPanel.Update();
                toolStripBackground.Update();
                horzSpliter.Update();
                panelOriginRuler.Update();
                panelVRuler.Update();
                panelHRuler.Update();
                vscrollObjectView.Update();
                hscrollObjectView.Update();
                itiStatusBar.Update();
            }
        }
        /// <summary>
        /// SplitContainer描画
        /// </summary>
        private void splitContainerView_Paint(object sender, PaintEventArgs e)
        {
            //「枠線が残る」ことへの対策
            if (!_picturebox.Focused)
            {
                splitContainerView.Panel2.Update();
                toolStripContainer.TopToolStripPanel.Update();
                toolStripBackground.Update();
                horzSpliter.Update();
                panelOriginRuler.Update();
                panelVRuler.Update();
                panelHRuler.Update();
                vscrollObjectView.Update();
                hscrollObjectView.Update();
                itiStatusBar.Update();
            }

            // The drawing area is invalidated after every split-container paint, so it always
            // repaints along with its container.
            _picturebox.Invalidate();

        }


        #endregion

        #region " - ステータスバー-ツールチップ"
        /// <summary>
        /// ツールチップ名を標準に戻す
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void ShowTooltipsNormal(object sender, EventArgs e)
        {
            // Puts the help pane back to its standard text. UpdateStatusBar calls this first on
            // every refresh.
            statusHelp.Text = Properties.Resources.StatusNormalSTR;
        }
        #endregion

        #region " - ピクチャボックス - マウス処理"

        /// <summary>
        /// ピクチャボックス MouseDownイベントハンドラー
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void pictureBoxObjectView_MouseDown(object sender, MouseEventArgs e)
        {
            // Giving the picture box focus and clearing the table and property panel flags marks
            // the drawing area as the active input target.
            _picturebox.Focus();
            bIsTablePanelFocused = false;
            bIsPropertyPanelFocused = false;
            // The click point is converted before the document check, into units or logical pixels
            // depending on DisplaySystemPixelUnit, and is then used for hit testing.
            PointF ptLDown;
            if (!ItiDocument.DisplaySystemPixelUnit)
            {
                ptLDown = ItiObjectView.ConvertToUnitPoint(e.Location);
            }
            else
            {
                ptLDown = ItiObjectView.ConvertToLogicPixel(e.Location);
            }
            if (_itidocument == null)
            {
                return;
            }
            // マウスの右ボタンの処理
            ItiApp.IsClosing = true;
            if (e.Button == MouseButtons.Right)
            {
                // No context menu or selection change is allowed while a formula is being entered
                // or while rectangle input is not settled. The user gets a message and nothing
                // else happens.
                if (ItiObjectView.IsSelectObjectModeForFormulaEdit)//数式入力モード中
                {
                    MessageBox.Show(Alrinex.Properties.Resources.MsgEquInputSettle, System.Windows.Forms.Application.ProductName);
                    return;
                }
                if (!ItiPrpRect.m_bInputSettle)
                {
                    MessageBox.Show(Alrinex.Properties.Resources.MsgEquInputSettle, System.Windows.Forms.Application.ProductName);
                    return;
                }

                //指定サイズに応じたセルの再描画
                if (_itiobject_viewer.ObjectCount > 0)
                {
                    // A right click with a frame-set shape selected never opens the context menu.
                    // If the click is outside the shape and the shape is finished, the frame-set
                    // dialog runs and a pending texture-resize flag is cleared.
                    if (_itiobject_viewer.SelctedObject is ItiRectSet)//"枠セット"図形
                    {
                        ItiRectSet itiRectSet = (ItiRectSet)_itiobject_viewer.SelctedObject;
                        PointF pt = new PointF(-1, -1);
                        if (!ItiDocument.DisplaySystemPixelUnit)
                        {
                            pt = ItiObjectView.ConvertToUnitPoint(e.Location);
                        }
                        else
                        {
                            pt = ItiObjectView.ConvertToLogicPixel(e.Location);
                        }
                        if ((!itiRectSet.Region.Contains(pt)) && (!itiRectSet.m_bIsCreating))// クリック位置が図形枠外でかつ「作成中終了」の場合
                        {
                            //テクスチャ枠 セルのリサイズ
                            if (_itiobject_viewer.RectSetDlgFunction(sender, itiRectSet)) { if (_itiobject_viewer.bIsTextureResize) { _itiobject_viewer.bIsTextureResize = false; } }
                        }
                        return;
                    }
                    else//"枠セット"図形以外
                    {
                        // A shape still being created is finished at the right-click point before
                        // the selection can change.
                        if (_itiobject_viewer.SelctedObject.m_bIsCreating && _itiobject_viewer.m_itiCreateOption != ItiEnumCreateOption.select)//図形作成中
                        {
                            _itiobject_viewer.On_LButtonUp(sender, e);//クリックした領域に図形確定
                        }
                        //コピー状態かつ現在貼り付けOFFモードの場合、LButtonDown直後に発生する
                        //LButtonUpの処理を、図形の選択を解除する直前に行う
                        if (_itiobject_viewer.m_listCopiedObj.Count > 0 && _itiobject_viewer.m_itiCreateOption == ItiEnumCreateOption.select)
                        {
                            _itiobject_viewer.On_LButtonUp(sender, e);
                        }
                    }
                }
                // Hit testing uses the converted point from the top of the handler.
                ItiDrawObject itiOnObj = _itiobject_viewer.GetObjectOnPoint(ptLDown, sender, true, false, true);
                // Right-clicking an object that is already selected keeps the current
                // multi-selection. Otherwise the selection is replaced by the clicked object or
                // cleared, and the property sheet follows it. In pan mode the selection is never
                // touched.
                if (itiOnObj == null || !itiOnObj.SetSelection )//クリック座標に図形が存在しないかつ選択されていない場合
                {
                    if (!bIsHoldView)
                    {
                        _itiobject_viewer.ClearSelectObjectList(_picturebox);
                        if (itiOnObj != null)
                        {
                            _itiobject_viewer.SelctedObjectAll.Add(itiOnObj);
                            ShowProperty();
                            itiOnObj.SetSelection = true;
                            itiOnObj.Invalidate();
                        }
                        else
                        {
                            ClearProperty();
                        }
                        _picturebox.Invalidate();
                    }
                }

                //テキストの編集中は、右クリックメニューを表示せず、テキストエリアにマウス処理を渡す
                if (itiOnObj != null && itiOnObj is ItiRect && ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING)
                {
                    // The text editor receives the rectangle's top-left corner scaled by zoom, the
                    // screen-pixel offset of the text area inside the picture box.
                    RectangleF rtTempRegion = itiOnObj.Region;
                    int x = Convert.ToInt32(rtTempRegion.Left * _itidocument.m_fZoom);
                    int y = Convert.ToInt32(itiOnObj.Region.Top * _itidocument.m_fZoom);

                    //テキストエリアの右クリックの処理
                    ItiApp.MainFrame.TextEditor.MouseProcess(e, x, y);
                    return;
                }
                // The tool strip and context menu items are refreshed before the menu opens, so
                // enabled states match the selection just made. The resize state is reset so a
                // stale resize cursor cannot persist.
                UpdateToolStrip();
                UpdateContextMenu();
                _picturebox.Cursor = Cursors.Default;
                _itiobject_viewer.m_itiResizeState = ItiEnumResize.none;
                if (_itidocument != null && _itidocument.BackgroundImage != null)
                    contextObjectView.Show(((Control)sender).PointToScreen(e.Location));


            }
            else
            {
                // In pan mode any non-right button starts a drag. The press point is kept in
                // screen coordinates and the picture box location is saved so MouseMove can
                // compute the new scroll from the total drag distance.
                if (bIsHoldView)
                {
                    _picturebox.Cursor = m_cursorHandHold;
                    ptLBtnDown = _picturebox.PointToScreen(e.Location);
                    ptLastPicLocation = _picturebox.Location;
                }
                else
                {
                    // Outside pan mode only the left button is forwarded, and only once a
                    // background image exists.
                    if (e.Button == MouseButtons.Left)
                    {
                        if (_itidocument.BackgroundImage == null)
                        {
                            return;
                        }
                        _itiobject_viewer.On_LButtonDown(sender, e);
                    }
                }
            }
        }
        /// <summary>
        /// ピクチャボックス MouseMoveイベントハンドラー
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void pictureBoxObjectView_MouseMove(object sender, MouseEventArgs e)
        {

            if (bIsHoldView)
            {
                // ptLBtnDown at (0,0) means no drag is in progress; MouseUp resets it to that
                // value.
                if (!(ptLBtnDown.X == 0 && ptLBtnDown.Y == 0))
                {
                    if (e.Button == MouseButtons.Left)
                    {
                        Point pt;
                        pt = _picturebox.PointToScreen(e.Location);
                        // ptSub is the press point minus the current point, which is the drag
                        // distance reversed.
                        Point ptSub = new Point(-pt.X + ptLBtnDown.X, -pt.Y + ptLBtnDown.Y);
                        if (hscrollObjectView.Visible)
                        {
                            // The new scroll is the scroll at press time (the negated saved
                            // location) plus ptSub, clamped to 0 through Maximum − LargeChange,
                            // the largest value a scroll bar reaches. Example: at scroll 100,
                            // dragging 30 pixels right gives 100 − 30 = 70, so the content follows
                            // the mouse.
                            hscrollObjectView.Value = Math.Min(hscrollObjectView.Maximum - hscrollObjectView.LargeChange, Math.Max(0, -(ptLastPicLocation.X - ptSub.X)));
                        }
                        else
                        {
                            hscrollObjectView.Value = 0;
                        }
                        if (vscrollObjectView.Visible)
                        {
                            vscrollObjectView.Value = Math.Min(vscrollObjectView.Maximum - vscrollObjectView.LargeChange, Math.Max(0, -(ptLastPicLocation.Y - ptSub.Y)));
                        }
                        else
                        {
                            vscrollObjectView.Value = 0;
                        }
                        // The picture box is placed at the negated scroll values. Both rulers are
                        // invalidated so their offsets follow, and UpdateItiRectRegion keeps the
                        // editing area aligned.
                        _picturebox.Location = new System.Drawing.Point(-hscrollObjectView.Value, -vscrollObjectView.Value);
                        panelVRuler.Invalidate();
                        panelHRuler.Invalidate();
                        tableLayoutPane.Update();
                        UpdateItiRectRegion();
                    }
                }

                // The caret point is converted into the picture box parent's client coordinates
                // before the rulers' red markers are drawn.
                DrawRulerCaret(_picturebox.Parent.PointToClient(((Control)sender).PointToScreen(e.Location)));
            }
            else
            {
                // The caret is updated before the document checks, so the ruler markers track the
                // mouse even when no document is open.
                DrawRulerCaret(_picturebox.Parent.PointToClient(((Control)sender).PointToScreen(e.Location)));

                if (_itidocument == null)
                {
                    return;
                }
                if (_itidocument.BackgroundImage == null)
                {
                    return;
                }
                _itiobject_viewer.On_MouseMoving(sender, e);
            }
        }

        /// <summary>
        /// ピクチャボックス MouseUpイベントハンドラー
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void pictureBoxObjectView_MouseUp(object sender, MouseEventArgs e)
        {
            if (bIsHoldView)
            {
                // The open-hand cursor is restored and both drag markers go back to (0,0), which
                // MouseMove treats as no drag.
                _picturebox.Cursor = m_cursorHandUnhold;
                ptLBtnDown = new System.Drawing.Point(0, 0);
                ptLastPicLocation = new System.Drawing.Point(0, 0);
            }
            else
            {
                if (_itidocument == null)
                {
                    return;
                }
                if (_itidocument.BackgroundImage == null)
                {
                    return;
                }
                if (e.Button == MouseButtons.Left)
                {
                    // Only a left release is forwarded, matching MouseDown, which only forwards a
                    // left press.
                    // Mono keeps the pointer grab until MouseUp returns: released here so that a
                    // dialog opened by On_LButtonUp (matrix rows/columns etc.) gets the mouse.
                    _picturebox.Capture = false;
                    _itiobject_viewer.On_LButtonUp(sender, e);
                }
            }
        }

        /// <summary>
        /// ピクチャボックス DoubleClickイベントハンドラー
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void pictureBoxObjectView_DoubleClick(object sender, MouseEventArgs e)
        {
            if (_itidocument == null)
            {
                return;
            }
            if (_itidocument.BackgroundImage == null)
            {
                return;
            }
            // Double clicks are ignored in pan mode, so panning never edits objects.
            if (bIsHoldView)
            {
                return;
            }
            _itiobject_viewer.On_MouseDblClick(sender, e);
        }

        /// <summary>
        /// ピクチャボックス MouseWheelイベントハンドラー
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void pictureBoxObjectView_MouseWheel(object sender, MouseEventArgs e)
        {
            // Only Ctrl on its own zooms. With any other modifier combination the wheel scrolls.
            if (Control.ModifierKeys == Keys.Control)
            {
                MouseWheelProcess(sender, e);
            }
            else
            {
                if (!vscrollObjectView.Visible)
                {
                    return;
                }
                // Each 120-unit wheel notch moves 15 pixels per system scroll line. With the usual
                // 3 lines that is 45 pixels, upward for a positive delta. The result is clamped to
                // Minimum through Maximum − LargeChange.
                vscrollObjectView.Value = Math.Max(vscrollObjectView.Minimum, Math.Min(vscrollObjectView.Maximum - vscrollObjectView.LargeChange, vscrollObjectView.Value - (15 * e.Delta * SystemInformation.MouseWheelScrollLines / 120)));
                _picturebox.Location = new System.Drawing.Point(_picturebox.Location.X, -vscrollObjectView.Value);
                // Only the vertical ruler is repainted, and at once, because only the vertical
                // offset changed.
                panelVRuler.Invalidate();
                panelVRuler.Update();
                UpdateItiRectRegion();
                _picturebox.Invalidate();
            }
        }

        /// <summary>
        /// ピクチャボックス MouseWheelイベントプロセス
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        public void MouseWheelProcess(object sender, MouseEventArgs e)
        {
            // The point under the mouse is saved in document units before zooming, so it can be
            // kept under the cursor afterwards.
            PointF ptMovePivot = ItiObjectView.ConvertToUnitPoint(e.Location);


            #region 拡大縮小
            if (e.Delta > 0)
            {
                // Zooming in walks down from the top of m_nlistZoom to the largest level not above
                // the current percent, then steps one up. Example with levels {25, 50, 100, 200}:
                // at 100 it stops on 100 and moves to 200; at 75 it stops on 50 and moves to 100.
                // The list must be ascending for this to work.
                ItiObjectView.m_nindexZoom = ItiObjectView.m_nlistZoom.Length - 1;
                while (ItiObjectView.m_nindexZoom > -1 && ItiObjectView.m_nlistZoom[ItiObjectView.m_nindexZoom] > Convert.ToInt32(ItiApp.MainFrame.Document.m_fZoom * 100))
                {
                    ItiObjectView.m_nindexZoom--;
                }
                ItiObjectView.m_nindexZoom++;
            }
            else if (e.Delta < 0)
            {
                // Zooming out walks up to the first level not below the current percent, then
                // steps one down. At 100 that lands on 50, and at 75 it also lands on 50.
                ItiObjectView.m_nindexZoom = 0;
                while (ItiObjectView.m_nindexZoom < ItiObjectView.m_nlistZoom.Length && ItiObjectView.m_nlistZoom[ItiObjectView.m_nindexZoom] < Convert.ToInt32(ItiApp.MainFrame.Document.m_fZoom * 100))
                {
                    ItiObjectView.m_nindexZoom++;
                }
                ItiObjectView.m_nindexZoom--;
            }
            // Clamping keeps the index in range when there is no higher or lower level: Length
            // becomes Length − 1 and −1 becomes 0. A zero delta leaves the stored index unchanged.
            ItiObjectView.m_nindexZoom = Math.Min(ItiObjectView.m_nindexZoom, ItiObjectView.m_nlistZoom.Length - 1);
            ItiObjectView.m_nindexZoom = Math.Max(0, ItiObjectView.m_nindexZoom);
            ItiApp.MainFrame.Document.m_fZoom = Convert.ToSingle(ItiObjectView.m_nlistZoom[ItiObjectView.m_nindexZoom]) / 100;
            toolStripComboBoxZoom.Text = Convert.ToString(Convert.ToInt32(ItiApp.MainFrame.Document.m_fZoom * 100)) + "%";
            _itidocument.m_bIsAllView = false;
            // ResizeBackScreen runs before the scroll correction, so the scroll bar ranges already
            // match the new zoom when they are clamped below.
            ResizeBackScreen(sender, e);
            //座標の補正を行なう
            Point ptBase = ItiObjectView.ConvertToPhysicPixel(ptMovePivot);
            ptMovePivot = e.Location;//相対位置の再取得
            Point ptResidual = e.Location;//マウスの絶対位置
            // e.Location is in picture box coordinates, so subtracting the scroll values gives the
            // mouse's position within the visible area.
            Point ptMove = new Point((ptResidual.X - hscrollObjectView.Value), e.Location.Y - vscrollObjectView.Value);//マウスの相対位置

            //スクロール値の補正を行う
            hscrollObjectView.Value = Math.Max(0, Math.Min(hscrollObjectView.Maximum - hscrollObjectView.LargeChange, ptBase.X - ptMove.X));

            // Setting each scroll value to ptBase minus that visible position puts the same
            // document point back under the cursor, within the scroll bars' usable range.
            vscrollObjectView.Value = Math.Max(0, Math.Min(vscrollObjectView.Maximum - vscrollObjectView.LargeChange, ptBase.Y - ptMove.Y));

            // An axis whose scroll bar is hidden stays at 0.
            _picturebox.Location = new System.Drawing.Point((hscrollObjectView.Visible ? -hscrollObjectView.Value : 0), (vscrollObjectView.Visible ? -vscrollObjectView.Value : 0));
            // At the lowest zoom level the zoom cursor is shown.
            if (ItiObjectView.m_nindexZoom == 0)
            {
                _picturebox.Cursor = m_cursorZoom;
            }
            if (TextEditor.Visible)
            {
                UpdateItiRectRegion();
            }
            #endregion 拡大縮小

        }
        #endregion

        #region " - パネル - マウス処理"

        /// <summary>
        /// A left press on the horizontal ruler turns guide mode on, keeps the current cursor in
        /// cursorPre, and records the press point in picture box coordinates. Nothing happens while
        /// the rulers are hidden.
        /// </summary>
        private void panelHRuler_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && _itidocument.m_bIsRulerOn)
            {
                _itidocument.m_bIsGuideOn = true;
                cursorPre = Cursor;
                Cursor = Cursors.HSplit;
                m_ptButtonPos = _picturebox.PointToClient(panelOriginRuler.PointToScreen(e.Location));
            }
        }

        private void panelHRuler_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            Point pt = e.Location;
            Rectangle rt;

            // The drag point is converted into picture box coordinates. rt is the parent's visible
            // area in the same coordinates, so the line starts at the visible left edge even when
            // scrolled.
            pt = _picturebox.PointToClient(panelOriginRuler.PointToScreen(pt));
            rt = _picturebox.RectangleToClient(_picturebox.Parent.RectangleToScreen(_picturebox.Parent.ClientRectangle));

            // Invalidate and an immediate Update repaint the view first, which erases the previous
            // guide line before the new one is drawn.
            _picturebox.Invalidate();
            _picturebox.Update();
            Pen pen = new Pen(Color.Black);
            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            // The dotted line is drawn straight onto the control and is not stored, so the next
            // repaint of the picture box removes it.
            System.Drawing.Graphics graphs = _picturebox.CreateGraphics();
            graphs.DrawLine(pen, rt.X, pt.Y, _picturebox.Width, pt.Y);
            graphs.Dispose();
            pen.Dispose();
            graphs = null;
            DrawRulerCaret(_picturebox.Parent.PointToClient(panelHRuler.PointToScreen(e.Location)));
            pt = panelOriginRuler.PointToScreen(e.Location);
            rt = _picturebox.Parent.RectangleToScreen(_picturebox.Parent.ClientRectangle);
            // The split cursor shows only while the pointer is over the view area, signalling
            // where a release places a guide.
            if (rt.Contains(pt))
            {
                Cursor = Cursors.HSplit;
            }
            else
            {
                Cursor = Cursors.Default;
            }
        }

        private void panelHRuler_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            Point pt = e.Location;
            pt = _picturebox.PointToClient(panelOriginRuler.PointToScreen(pt));
            PointF ptResult;

            // The drop point is converted into document units, or into logical pixels by dividing
            // by zoom.
            if (!ItiDocument.DisplaySystemPixelUnit)//物理的な単位を使用する
            {
                ptResult = ItiObjectView.ConvertToUnitPoint(pt);
            }
            else
            {
                ptResult = new PointF(pt.X / ItiApp.MainFrame.Document.m_fZoom, pt.Y / ItiApp.MainFrame.Document.m_fZoom);
            }

            _picturebox.Update();
            Cursor = Cursors.Default;
            // A drop beyond the background image's height adds no guide. The cursor has already
            // been reset and the view repainted, so the temporary line is gone.
            if (ptResult.Y > (ItiDocument.DisplaySystemPixelUnit ? 1f : 72f / _itidocument.BackgroundImage.VerticalResolution) * _itidocument.BackgroundImage.Height)
            {
                return;
            }
            // The new guide becomes the only selected guide: the vertical and horizontal
            // selections are cleared first. The tool strip is then refreshed so its items match
            // the selection.
            _itidocument.m_listHGuide.Add(ptResult.Y);
            _itiobject_viewer.m_listSelectedVGuide.Clear();
            _itiobject_viewer.m_listSelectedHGuide.Clear();
            _itiobject_viewer.m_listSelectedHGuide.Add(ptResult.Y);
            _picturebox.Invalidate();
            UpdateToolStrip();
        }
        #endregion

    }
}
