/*
 * Draws a bitmap clipped to a chosen shape and restores it either from a line-based tag format or
 * through serialization. The object keeps two bitmaps: the image itself, and a copy in which every
 * pixel has alpha 200. Draw uses that copy while the image or its group is being moved or
 * selected. The Image setter builds the translucent copy, and OnDeserialized rebuilds it because
 * it is not serialized. OnDeserialized also attaches the object to the current document and
 * recomputes its size and centre. ParsingItiXML fills position, transparency, clip shape and image
 * through these members, and Clone copies them into a new instance with cloned bitmaps.
 */
using System;
using System.Runtime.Serialization;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using Alrinex.Extension;

namespace Alrinex.Objects
{
  [Serializable()]
  class ItiImage : ItiDrawObject
  {
    /// <summary>
    /// Not serialized, so the file name is not carried into copies made through serialization, such
    /// as a clipboard paste.
    /// </summary>
    [NonSerialized()]
    public string m_szFileName = "";
    [NonSerialized()]
    Bitmap _bmpForTrans;
    Bitmap _bmpImage;

    public bool m_bFixRate;
    public bool m_bTransparent;
    /// <summary> 透過する色</summary>
    public Color m_colorTrans = Color.White;
    /// <summary>
    /// Shape the image is clipped to when drawn; m_nNumStar goes to the same path builder.
    /// </summary>
    public ItiKindShape m_shapClip = ItiKindShape.rectangle;
    public int m_nNumStar = 5;

    /// <summary>
    /// With a null document the constructor returns early and leaves Index and Name unset.
    /// OnDeserialized fills them in when Index is -1 or Name is empty.
    /// </summary>
    public ItiImage(ItiDocument itiDoc)
      : base(itiDoc)
    {
      if (itiDoc == null)
      {
        return;
      }

      Index = itiDoc.GetAvailableObjectIndex(typeof(ItiImage));
      Name = ObjectDefaultNameArrray[3] + Index.ToString();
    }
    ~ItiImage()
    {
      if (_bmpForTrans != null)
      {
        _bmpForTrans.Dispose();
      }

      if (_bmpImage != null)
      {
        _bmpImage.Dispose();
      }
    }
    /// <summary>
    /// Releases both bitmaps; the disposed flag stops a second call from disposing them again.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (!this.disposed)
      {
        if (_bmpForTrans != null)
        {
          _bmpForTrans.Dispose();
        }

        if (_bmpImage != null)
        {
          _bmpImage.Dispose();
        }

        this.disposed = true;
      }
    }
    /// <summary>
    /// graphics：描画領域
    /// </summary>
    public override void Draw(object sender, Graphics graphics, bool bprint, bool bPDF)
    {
      RectangleF rect = Region;
      // bitmap starts as the image and is replaced by the translucent copy when this image, or its
      // group parent, has a non-empty saved old region and is selected. If no translucent copy
      // exists, the normal bitmap is kept.
      Bitmap bitmap = _bmpImage;
      //** 移動・選択中は半透明の画像を使う
      if ((!rtOldRegion.Location.IsEmpty || !rtOldRegion.Size.IsEmpty) && m_bIsSelecting)
      {
        bitmap = _bmpForTrans == null ? bitmap : _bmpForTrans;
      }
      else if (m_itiGroupParent != null
        && (m_itiGroupParent.OldRegion.Location.IsEmpty == false || m_itiGroupParent.OldRegion.Size.IsEmpty == false)
        && m_itiGroupParent.SetSelection)
      {
        bitmap = _bmpForTrans == null ? bitmap : _bmpForTrans;
      }

      // Keeping the aspect ratio fits the bitmap inside _Position and centres it along the spare
      // axis. The ratio test uses Region, while the new size and location come from _Position.
      // Example: a 200x100 position with a 100x100 bitmap gives 0.5 < 1. The height is kept, the
      // width becomes 100*100/100 = 100, and the image starts 100 - 50 = 50 in from the left.
      if (m_bFixRate)
      {
        float forCompareRateRect = (float)rect.Height / (float)(rect.Width);
        float forCompareRateImag = (float)(bitmap.Height) / (float)(bitmap.Width);
        if (forCompareRateRect < forCompareRateImag)// 縦優先にすれば横がキレルので
        {
          SizeF szImagSize = new SizeF(bitmap.Width * _Position.Height / bitmap.Height, _Position.Height);
          rect = new RectangleF(new PointF(_Position.Left + _Position.Width / 2 - szImagSize.Width / 2, _Position.Top), szImagSize);

        }
        else
        {
          SizeF szImagSize = new SizeF(_Position.Width, bitmap.Height * _Position.Width / bitmap.Width);
          rect = new RectangleF(new PointF(_Position.Left, _Position.Top + _Position.Height / 2 - szImagSize.Height / 2), szImagSize);
        }
      }
      GraphicsPath myFigPath = null;
      // The container lets EndContainer undo the page unit, transform, clip and smoothing changes
      // below, so the caller's Graphics is left as it was.
      GraphicsContainer gc = graphics.BeginContainer();
      // libgdiplus scales a nested container's clip by the zoom (images past width x zoom vanish).
      graphics.ResetClip();

      // Printing to anything other than PDF appends the document's print scale to the transform.
      // The rect and clip path are then built from the rect multiplied by that scale, or divided
      // by it when m_bPrintBackImage is set. Screen and PDF output use the unscaled rect. In every
      // branch, a quarter of the shorter side goes to the path builder, for example 80 for a
      // 400x320 rect.
      if (bprint && !bPDF)
      {
        graphics.ScaleTransform(ItiApp.MainFrame.Document.m_szfPrintScale.Width, ItiApp.MainFrame.Document.m_szfPrintScale.Height, MatrixOrder.Append);
        if (!ItiApp.MainFrame.Document.m_bPrintBackImage)
        {
          rect.X = rect.X * ItiApp.MainFrame.Document.m_szfPrintScale.Width;
          rect.Y = rect.Y * ItiApp.MainFrame.Document.m_szfPrintScale.Height;
          rect.Width = rect.Width * ItiApp.MainFrame.Document.m_szfPrintScale.Width;
          rect.Height = rect.Height * ItiApp.MainFrame.Document.m_szfPrintScale.Height;
          myFigPath = ItiShape.GetItiShapeGraphicsPath(m_shapClip, rect.Size, Math.Min(rect.Width, rect.Height) / 4, m_nNumStar);
        }
        else
        {
          rect.X = rect.X / ItiApp.MainFrame.Document.m_szfPrintScale.Width;
          rect.Y = rect.Y / ItiApp.MainFrame.Document.m_szfPrintScale.Height;
          rect.Width = rect.Width / ItiApp.MainFrame.Document.m_szfPrintScale.Width;
          rect.Height = rect.Height / ItiApp.MainFrame.Document.m_szfPrintScale.Height;
          myFigPath = ItiShape.GetItiShapeGraphicsPath(m_shapClip, rect.Size, Math.Min(rect.Width, rect.Height) / 4, m_nNumStar);
        }
      }
      else
      {
        myFigPath = ItiShape.GetItiShapeGraphicsPath(m_shapClip, rect.Size, Math.Min(rect.Width, rect.Height) / 4, m_nNumStar);
      }

      if (!ItiDocument.DisplaySystemPixelUnit)
      {
        graphics.PageUnit = GraphicsUnit.Point;
      }
      else
      {
        graphics.PageUnit = GraphicsUnit.Pixel;
      }

      // The origin moves to the rect's centre and the rect is re-expressed around it. For example,
      // 100x60 at (10,20) is translated by (60,50) and becomes (-50,-30,100,60). The clip path is
      // applied in this translated space.
      graphics.TranslateTransform(rect.Left + rect.Width / 2, rect.Top + rect.Height / 2);
      rect.Location = new PointF(-rect.Width / 2, -rect.Height / 2);

      graphics.SetClip(myFigPath);
      ImageAttributes imgAttr = new ImageAttributes();

      // With equal low and high keys, only pixels of exactly m_colorTrans become transparent. When
      // the background is not transparent, the key is cleared.
      if (this.IsNoBackColor)
      {
        Color transparentColor1 = m_colorTrans;
        Color transparentColor2 = m_colorTrans;

        imgAttr.SetColorKey(transparentColor1, transparentColor2, ColorAdjustType.Default);
      }
      else
      {
        imgAttr.ClearColorKey(ColorAdjustType.Default);
      }

      // On screen the image is always drawn; when printing, it is drawn only if IsPrinted is true.
      // The red cross below depends only on _is_printed, so it can also appear on screen.
      if (!bprint || this.IsPrinted)
      {
        // The rect is rounded with Convert.ToInt32, which rounds halves to even, and the whole
        // bitmap is scaled into it.
        graphics.DrawImage(bitmap, new Rectangle(Convert.ToInt32(rect.X), Convert.ToInt32(rect.Y), Convert.ToInt32(rect.Width), Convert.ToInt32(rect.Height)), 0, 0, bitmap.Width, bitmap.Height, GraphicsUnit.Pixel, imgAttr);
      }
      // 未印刷の図形には×印を表示する
      if (!_is_printed)
      {
        graphics.SmoothingMode = SmoothingMode.HighQuality;
        using (Pen penCross = new Pen(Color.FromArgb(255, 255, 0, 0)))
        {
          graphics.DrawLine(penCross, Convert.ToInt32(rect.X), Convert.ToInt32(rect.Y), Convert.ToInt32(rect.Right), Convert.ToInt32(rect.Bottom));
          graphics.DrawLine(penCross, Convert.ToInt32(rect.Right), Convert.ToInt32(rect.Y), Convert.ToInt32(rect.X), Convert.ToInt32(rect.Bottom));
        }
      }
      // The Graphics state is restored before the image attributes and path are released.
      graphics.EndContainer(gc);
      imgAttr.Dispose();
      if (myFigPath != null)
      {
        myFigPath.Dispose();
      }
    }
    /// <summary>
    /// Setting an image first disposes both earlier bitmaps. It then stores value itself, not a
    /// copy, so the object owns and later disposes it. A null value leaves the image empty.
    /// </summary>
    public Bitmap Image
    {
      set
      {
        try
        {
          if (_bmpImage != null)
          {
            _bmpImage.Dispose();
          }

          if (_bmpForTrans != null)
          {
            _bmpForTrans.Dispose();
          }

          _bmpForTrans = _bmpImage = null;

          if (value == null)
          {
            return;
          }

          // The translucent copy is made only when the object belongs to a document.
          if (m_pDocument != null)
          {
            _bmpForTrans = new Bitmap(value);
          }

          Color color;
          if (_bmpForTrans != null)
          {
            // Every pixel keeps its colour and gets alpha 200 through GetPixel and SetPixel, so
            // the cost grows with width times height.
            for (int x = 0; x < _bmpForTrans.Width; x++)
            {
              for (int y = 0; y < _bmpForTrans.Height; y++)
              {
                color = _bmpForTrans.GetPixel(x, y);
                color = Color.FromArgb(200, color.R, color.G, color.B);
                _bmpForTrans.SetPixel(x, y, color);
              }
            }
          }

          _bmpImage = value;
        }
        catch (Exception ex)
        {
          // On failure the error is logged and value is kept as the translucent bitmap.
          ItiApp.WriteBJYLogFile(ex.ToString());
          if (value != null)
          {
            _bmpForTrans = value;
          }
        }
      }
      get { return _bmpImage; }
    }

    public override bool IsNoBackColor
    {
      set { m_bTransparent = value; }
      get { return m_bTransparent; }
    }
    /// <summary>
    /// Runs after BinaryFormatter restores the object, for example when ItiClipboard.GetObjects
    /// deserializes pasted shapes. The translucent copy is rebuilt here as in the Image setter,
    /// because it was not serialized.
    /// </summary>
    [OnDeserialized()]
    void OnDeserialized(StreamingContext context)
    {
      try
      {
        //透過解除対応
        _bmpForTrans = _bmpImage == null ? null : new Bitmap(_bmpImage);
        if (_bmpForTrans != null)
        {
          Color color;
          for (int x = 0; x < _bmpForTrans.Width; x++)
          {
            for (int y = 0; y < _bmpForTrans.Height; y++)
            {
              color = _bmpForTrans.GetPixel(x, y);
              color = Color.FromArgb(200, color.R, color.G, color.B);
              _bmpForTrans.SetPixel(x, y, color);
            }
          }
        }

        // The restored object is attached to ItiApp.itiDoc when IsProcessCommandLine is set, and
        // otherwise to the main frame's document. A missing index and name are then taken from
        // that document.
        m_pDocument = ItiApp.IsProcessCommandLine ? ItiApp.itiDoc : ItiApp.MainFrame.Document;

        if (this.Index == -1)
        {
          this.Index = m_pDocument.GetAvailableObjectIndex(typeof(ItiImage));
        }

        if (Name == "")
        {
          Name = ObjectDefaultNameArrray[3] + Index.ToString();
        }

        // Size and centre are rebuilt from Region so that a negative width or height still gives a
        // positive size. For example, left 50 and width -20 give size 20 and centre x = min(50,30)
        // + 10 = 40.
        this._szfsize = new SizeF(Math.Abs(this.Region.Width), Math.Abs(this.Region.Height));
        this._ptfcenter = new PointF(Math.Min(this.Region.Left, this.Region.Right) + this._szfsize.Width / 2, Math.Min(this.Region.Top, this.Region.Bottom) + this._szfsize.Height / 2);
        if (ItiApp.IsTP4)
        {
          this._is_printed = true;
        }
      }
      catch (Exception ex)
      {
        // A failure is only logged, so any steps after the one that threw are left undone.
        ItiApp.WriteBJYLogFile(ex.ToString());
      }
    }
    /// <summary>
    /// ItiImageを解析する
    /// </summary>
    /// <param name="strItiRect">ItiImageを含む文字列</param>
    /// <returns>解析の成功あるいは失敗</returns>
    public override bool ParsingItiXML(string strItiRect)
    {
      // The input is split into records on "\r\r\n". The first tag in each record names a field,
      // and the text between <name> and the next "/name", minus the '<', is its value. Example:
      // <m_bTrans>1</m_bTrans> gives start 0+8+2 = 10, end 12, and value Substring(10, 1) = "1".
      string strRemain = strItiRect;
      string name;
      string val;
      int startIndex;
      int endIndex;
      int x, y, x1, y1;
      int red;
      int green;
      int blue;

      try
      {
        while (strRemain.Length > 0)
        {

          endIndex = strRemain.IndexOf("\r\r\n");
          if (endIndex < 0)
          {
            endIndex = strRemain.Length;
          }

          val = strRemain.Substring(0, endIndex);
          // Each pass removes the record plus its three-character separator; Math.Min keeps the
          // last record, which has no separator, within the string.
          strRemain = strRemain.Remove(0, Math.Min(strRemain.Length, endIndex + 3));

          //Tagを探す
          startIndex = val.IndexOf("<");
          if (startIndex < 0)
          {
            // A record without a tag ends parsing, and fields already read keep their values.
            break;
          }

          endIndex = val.IndexOf(">", startIndex);
          if (endIndex < 0)
          {
            break;
          }
          name = val.Substring(startIndex + 1, endIndex - startIndex - 1);

          //終了タグ（および開始タグ）を読み飛ばす
          startIndex = val.IndexOf("<" + name + ">") + name.Length + 2;
          endIndex = val.IndexOf("/" + name);
          if (endIndex < 0)
          {
            // If the closing tag is not in this record, the value runs on through later text up to
            // "</name". That text is only read, not removed, so its records are still scanned
            // afterwards. With no closing tag at all, the record is skipped.
            if (strRemain.IndexOf("</" + name) < 0)
            {
              continue;
            }
            val = val.Substring(startIndex, val.Length - startIndex) + strRemain.Substring(0, strRemain.IndexOf("</" + name));
          }
          else
          {
            val = val.Substring(startIndex, endIndex - startIndex - 1);
          }

          if (val == "")
          {
            continue;
          }

          switch (name)
          {
            // Four comma-separated integers: x, y, width and height, with width and height made
            // positive. For example, "10,20,-30,40" gives a 30x40 rectangle at (10,20) with centre
            // (25,40).
            case "m_curPos":
              x = val.IndexOf(",");
              y = val.IndexOf(",", x + 1);
              var width = val.IndexOf(",", y + 1);
              x1 = Convert.ToInt32(val.Substring(0, x));
              y1 = Convert.ToInt32(val.Substring(x + 1, y - x - 1));
              int tx2 = Convert.ToInt32(val.Substring(y + 1, width - y - 1));
              int ty2 = Convert.ToInt32(val.Substring(width + 1, val.Length - width - 1));
              this._Position = new Rectangle(new Point(x1, y1), new Size(Math.Abs(tx2), Math.Abs(ty2)));
              this._szfsize = new SizeF(this._Position.Width, this._Position.Height);
              this._ptfcenter = new PointF(x1 + _szfsize.Width / 2, y1 + _szfsize.Height / 2);

              break;
            case "m_bTrans":
              this.IsNoBackColor = val == "1";
              break;
            case "m_nShape":
              // Numeric codes select the clip shape; 0 and any unknown code fall back to
              // rectangle.
              switch (Convert.ToInt32(val))
              {
                case 1: m_shapClip = ItiKindShape.diamond; break;
                case 2: m_shapClip = ItiKindShape.heart; break;
                case 3: m_shapClip = ItiKindShape.ellipse; break;
                case 4: m_shapClip = ItiKindShape.star; break;
                default: m_shapClip = ItiKindShape.rectangle; break;
              }
              break;
            case "m_nStarNum":
              m_nNumStar = Convert.ToInt32(val);
              break;
            case "m_TransColor":
              x = val.IndexOf(",");
              y = val.IndexOf(",", x + 1);
              red = Convert.ToInt32(val.Substring(0, x));
              green = Convert.ToInt32(val.Substring(x + 1, y - x - 1));
              blue = Convert.ToInt32(val.Substring(y + 1, val.Length - y - 1));
              // The transparency colour is read as three comma-separated components and is always
              // fully opaque.
              this.m_colorTrans = Color.FromArgb(0xff, red, green, blue);
              break;
            case "m_bXYRatio":
              m_bFixRate = Convert.ToInt32(val) != 0;
              break;
            case "ImageFileName":
              // The decoded bitmap goes through the Image setter, so the translucent copy is built
              // as well when a document is attached.
              this.Image = ImageCodec.Decode(val);
              m_szFileName = val;
              break;

          }
        }
      }
      catch (Exception ex)
      {
        // A malformed number or missing comma makes the whole parse fail, but fields set before
        // that point keep their new values.
        ItiApp.WriteBJYLogFile(ex.ToString());
        return false;
      }

      //ビットマップ情報を読み込めなかったら失敗とする
      if (this.Image == null)
      {
        // The parse counts as failed unless an image was set, even if every other field was read.
        return false;
      }

      return true;
    }
    /// <summary>
    /// オブジェクトのクローンを作成する
    /// </summary>
    /// <returns>コピー先のインスタンス</returns>
    public override object Clone()
    {
      // The constructor gives the copy a new index and default name from the same document instead
      // of copying them. The bitmaps are cloned, so each instance can be disposed on its own.
      ItiImage itiImage = new ItiImage(this.m_pDocument);
      itiImage.SetPreview = this.SetPreview;
      itiImage.m_bCopying = this.m_bCopying;
      itiImage.SetLockRate = this.SetLockRate;
      itiImage.m_bFixRate = this.m_bFixRate;
      itiImage.SetLockRegion = this.SetLockRegion;
      itiImage.IsNoBackColor = this.IsNoBackColor;
      itiImage.fObjectHW = fObjectHW;
      itiImage.m_nNumStar = m_nNumStar;
      itiImage.m_shapClip = m_shapClip;
      itiImage.m_colorTrans = this.m_colorTrans;
      itiImage._Position = this._Position;
      itiImage._fcurl = this._fcurl;
      itiImage._ptfcenter = this._ptfcenter;
      itiImage._szfsize = this._szfsize;
      itiImage._bmpImage = (Bitmap)this._bmpImage.Clone();
      itiImage._bmpForTrans = this._bmpForTrans == null ? null : (Bitmap)this._bmpForTrans.Clone();
      itiImage.EndResize();

      return itiImage;
    }
    /// <summary>
    /// プロパティウィンドウに画像用の
    /// プロパティページを追加する
    /// </summary>
    public override Type GetPropertyType()
    {
      return typeof(PropSheet.ItiPrpImage);
    }
    /// <summary>
    /// 回転対応不可の図形
    /// </summary>
    public override bool CanRotate
    {
      get { return false; }
    }
  }
}
