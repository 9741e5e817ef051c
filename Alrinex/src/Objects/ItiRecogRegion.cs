/*
 * A recognition region: a rectangle on the background inside which the character-box recognizer
 * looks for boxes (ItiDocument.RecogeRectangle). It is only a frame on the screen and is never
 * printed; it cannot be rotated.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;

namespace Alrinex.Objects
{
    /// <summary>
    /// 認識領域
    /// </summary>
    [Serializable]
    internal class ItiRecogRegion : ItiDrawObject
    {
        public ItiRecogRegion(ItiDocument itiDoc)
            : base(itiDoc)
        {
            if (itiDoc == null) return;
            Index = itiDoc.GetAvailableObjectIndex(typeof(ItiRecogRegion));
            Name = ObjectDefaultNameArrray[7] + Index.ToString();
        }

        public override bool CanRotate
        {
            get { return false; }
        }

        /// <summary>
        /// 画面に半透明の枠を描く（印刷しない）
        /// </summary>
        public override void Draw(object sender, Graphics graphics, bool bprint, bool bPDF)
        {
            if (bprint || SetCopying) return;
            RectangleF rt = Normalize(_Position);
            int nAlpha = (m_bIsCreating || !rtOldRegion.Size.IsEmpty) ? 120 : 200;
            GraphicsContainer gc = graphics.BeginContainer();
            // libgdiplus scales a nested container's clip by the zoom (regions past width x zoom vanish).
            graphics.ResetClip();
            graphics.PageUnit = ItiDocument.DisplaySystemPixelUnit ? GraphicsUnit.Pixel : GraphicsUnit.Point;
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(40, 0, 128, 255)))
                graphics.FillRectangle(brush, rt);
            using (Pen pen = new Pen(Color.FromArgb(nAlpha, SetLockRegion ? Color.Red : Color.Blue), 1f))
            {
                pen.DashStyle = DashStyle.Dash;
                graphics.DrawRectangle(pen, rt.X, rt.Y, rt.Width, rt.Height);
            }
            graphics.EndContainer(gc);
        }

        public override object Clone()
        {
            ItiRecogRegion region = new ItiRecogRegion(m_pDocument);
            region.SetPreview = SetPreview;
            region.m_bCopying = m_bCopying;
            region.SetLockRate = SetLockRate;
            region.SetLockRegion = SetLockRegion;
            region.fObjectHW = fObjectHW;
            region._Position = _Position;
            region._ptfcenter = _ptfcenter;
            region._szfsize = _szfsize;
            region.EndResize();
            return region;
        }

        [OnDeserialized]
        void OnDeserialized(StreamingContext context)
        {
            m_pDocument = ItiApp.IsProcessCommandLine ? ItiApp.itiDoc : ItiApp.MainFrame.Document;
        }
    }
}
