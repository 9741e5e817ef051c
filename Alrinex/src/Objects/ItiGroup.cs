/*
 * A group of objects that is moved and resized as one. The members stay objects of their own
 * (m_itiGroupParent points here, m_bIsGroupMember is set); the group keeps their common bounds.
 * Setting Region moves and scales every member from the old bounds to the new ones, unless
 * m_bChildResize is set, which only stores the bounds after a member itself has changed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;

namespace Alrinex.Objects
{
    /// <summary>
    /// オブジェクトのグループ
    /// </summary>
    [Serializable]
    internal class ItiGroup : ItiDrawObject
    {
        /// <summary>メンバー</summary>
        public List<ItiDrawObject> m_listGroupObject = new List<ItiDrawObject>();

        /// <summary>メンバーの変更に合わせて範囲だけを設定する（メンバーを動かさない）</summary>
        [NonSerialized]
        public bool m_bChildResize;

        /// <summary>グループの枠を描く</summary>
        [NonSerialized]
        public bool m_bDrawOutLine = true;

        /// <summary>
        /// With a null document the group gets neither an index nor a name. Otherwise it takes the
        /// next free group index and a default name built from that index.
        /// </summary>
        public ItiGroup(ItiDocument itiDoc)
            : base(itiDoc)
        {
            if (itiDoc == null) return;
            Index = itiDoc.GetAvailableObjectIndex(typeof(ItiGroup));
            Name = ObjectDefaultNameArrray[5] + Index.ToString();
        }

        /// <summary>ドラッグ開始時の範囲</summary>
        public RectangleF OldRegion
        {
            get { return rtOldRegion; }
        }

        public override bool CanRotate
        {
            get { return false; }
        }

        public override bool MustGenerateRegionChange
        {
            get { return true; }
        }

        /// <summary>
        /// 範囲。設定するとメンバーを同じ比率で移動・拡大縮小する
        /// </summary>
        public override RectangleF Region
        {
            get { return _Position; }
            set
            {
                // Members are moved only when the old bounds have non-zero width and height,
                // because the scale factors divide by them. With m_bChildResize set, or an empty
                // old rectangle, only the stored bounds change.
                if (!m_bChildResize && _Position.Width != 0f && _Position.Height != 0f)
                {
                    // Each member keeps its relative position. Old bounds (0,0,100,50) set to
                    // (10,10,200,100) give sx=2 and sy=2, so a member at (20,10,30,20) becomes
                    // (50,30,60,40).
                    float sx = value.Width / _Position.Width, sy = value.Height / _Position.Height;
                    foreach (ItiDrawObject obj in m_listGroupObject)
                    {
                        RectangleF rt = obj.Region;
                        RectangleF rtNew = new RectangleF(value.Left + (rt.Left - _Position.Left) * sx, value.Top + (rt.Top - _Position.Top) * sy,
                            rt.Width * sx, rt.Height * sy);
                        // Members that do not raise region changes themselves get the new size
                        // first, before their Region is set. The size uses absolute values because
                        // a mirrored scale gives negative widths.
                        if (!obj.MustGenerateRegionChange && (rtNew.Width != rt.Width || rtNew.Height != rt.Height))
                            obj.Size = new SizeF(Math.Abs(rtNew.Width), Math.Abs(rtNew.Height));
                        obj.Region = rtNew;
                    }
                }
                // The base setter runs after the loop because the member positions above are
                // computed from the old _Position.
                base.Region = value;
            }
        }

        public override SizeF Size
        {
            get { return _szfsize; }
            // Resizing keeps the centre fixed and goes through Region, so the members are scaled
            // as well.
            set { Region = new RectangleF(_ptfcenter.X - value.Width / 2f, _ptfcenter.Y - value.Height / 2f, value.Width, value.Height); }
        }

        public override PointF Center
        {
            get { return _ptfcenter; }
            // Moving keeps the size and goes through Region, where both scale factors are 1, so
            // the members are only translated.
            set { Region = new RectangleF(value.X - _Position.Width / 2f, value.Y - _Position.Height / 2f, _Position.Width, _Position.Height); }
        }

        /// <summary>全メンバーの背景が透明か</summary>
        public override bool IsNoBackColor
        {
            get
            {
                // Any member with a background makes the whole group report one, and an empty
                // group reports transparent.
                foreach (ItiDrawObject obj in m_listGroupObject)
                    if (!obj.IsNoBackColor) return false;
                return true;
            }
            set
            {
                foreach (ItiDrawObject obj in m_listGroupObject)
                    obj.IsNoBackColor = value;
            }
        }

        public override bool SetCopying
        {
            get { return m_bCopying; }
            set
            {
                m_bCopying = value;
                foreach (ItiDrawObject obj in m_listGroupObject)
                    obj.SetCopying = value;
            }
        }

        public override void Draw(object sender, Graphics graphics, bool bprint, bool bPDF)
        {
            foreach (ItiDrawObject obj in m_listGroupObject)
            {
                // Members flagged as preview are skipped here.
                if (!obj.SetPreview)
                    obj.Draw(sender, graphics, bprint, bPDF);
            }
        }

        /// <summary>
        /// 選択中はハンドル付きの枠、メンバーが選択されているときは点線の枠を描く
        /// </summary>
        public override void DrawOutline(object sender, Graphics graphics)
        {
            if (!m_bDrawOutLine) return;
            // A selected or copied group draws the base outline. Otherwise the group draws a blue
            // dashed frame.
            if (SetSelection || SetCopying)
            {
                base.DrawOutline(sender, graphics);
                return;
            }
            GraphicsContainer gc = graphics.BeginContainer();
            // The transform is reset so the frame is drawn in device pixels. PixelScale converts
            // the document-unit bounds, and the rectangle is widened by 4 pixels on every side.
            graphics.ResetTransform();
            graphics.PageUnit = GraphicsUnit.Pixel;
            SizeF scale = PixelScale();
            using (Pen pen = new Pen(Color.Blue))
            {
                pen.DashStyle = DashStyle.Dash;
                graphics.DrawRectangle(pen, _Position.X * scale.Width - 4f, _Position.Y * scale.Height - 4f,
                    _Position.Width * scale.Width + 8f, _Position.Height * scale.Height + 8f);
            }
            graphics.EndContainer(gc);
        }

        public override void EndResize()
        {
            base.EndResize();
            // Each member's EndResize is called after the group's own.
            foreach (ItiDrawObject obj in m_listGroupObject)
                obj.EndResize();
        }

        /// <summary>
        /// メンバーも複製する（番号と名前は新しく付く）
        /// </summary>
        public override object Clone()
        {
            // The constructor gives the copy a fresh index and name. Each member is cloned and
            // pointed at the new group, so no member object is shared with the original.
            ItiGroup group = new ItiGroup(m_pDocument);
            group.SetPreview = SetPreview;
            group.m_bCopying = m_bCopying;
            group.SetLockRate = SetLockRate;
            group.SetLockRegion = SetLockRegion;
            group.fObjectHW = fObjectHW;
            group.m_bDrawOutLine = m_bDrawOutLine;
            foreach (ItiDrawObject obj in m_listGroupObject)
            {
                ItiDrawObject member = (ItiDrawObject)obj.Clone();
                member.m_itiGroupParent = group;
                member.m_bIsGroupMember = true;
                group.m_listGroupObject.Add(member);
            }
            // Geometry is copied straight into the fields, which skips the Region setter and its
            // member scaling.
            group._Position = _Position;
            group._ptfcenter = _ptfcenter;
            group._szfsize = _szfsize;
            group._fcurl = _fcurl;
            group.EndResize();
            return group;
        }

        [OnDeserialized]
        void OnDeserialized(StreamingContext context)
        {
            // The document reference is reattached from the application after loading.
            // m_bDrawOutLine is reset because non-serialized fields come back with default values,
            // not their initializers.
            m_pDocument = ItiApp.IsProcessCommandLine ? ItiApp.itiDoc : ItiApp.MainFrame.Document;
            m_bDrawOutLine = true;
        }
    }
}
