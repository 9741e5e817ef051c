/*
 * Holds one overlay form and the code that edits and prints it: the scanned background bitmap, the
 * placed objects, the linked table sheet, guides, grid, and paper, printer and offset settings.
 * The static unit converters read the active document from ItiApp.MainFrame.Document, or from
 * ItiApp.itiDoc when ItiApp.IsProcessCommandLine is true. They convert between the current unit
 * and screen pixels, and can also rescale to the background image's resolution. Legacy files are
 * converted by native calls into a temporary XML text that ParsingXML reads line by line. Box
 * detection renders the rotated background to a work file, calls the native recognizer and reads
 * its comma-separated result through ParsingRectangleFile. The print helpers count sheet rows
 * whose first column is true and turn them into pages and into the row for a page.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Forms;
using Alrinex.Extension;
using Alrinex.MainClasses;
using Alrinex.Objects;
using Alrinex.PropSheet;
using Alrinex.PropSheet.Commons;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread;


using Alrinex.Properties;



namespace Alrinex
{
  /// <summary>
  /// The serialized form is every field not marked NonSerialized; static fields are never part of
  /// it. The OnDeserialized and OnSerializing callbacks below rely on that set, so a new persisted
  /// field changes the saved file format.
  /// </summary>
  [Serializable()]
  internal class ItiDocument : IDisposable
  {
    /// <summary>
    /// Dots per inch of the scanned calibration sheet. AdjustOffsetAutoSecond divides 72 by these
    /// values to turn scanned pixels into points, so both must be set to nonzero values before it
    /// runs.
    /// </summary>
    [NonSerialized()]
    public static PointF m_DPIforAdjust = new PointF();
    [NonSerialized()]
    public static bool m_bIsAdjustingPrint = false;
    /// <summary>
    /// Reference box, in points, that AdjustOffsetAutoSecond looks for on the scanned test sheet. A
    /// recognized box matches when its width and height are each within 30 points of this size, and
    /// the difference between its location and this location becomes the print offset.
    /// </summary>
    [NonSerialized()]
    public static Rectangle AdjustOffsetRect = new Rectangle(200, 200, 200, 300);
    public bool IsModified { get; set; }
    /// <summary>
    /// Object limit checked by RecogeRectangle; the count expands groups into their children
    /// through GetObjectsCount.
    /// </summary>
    public const int MaxObjects = 2000;
    /// <summary>
    /// GetCellRect treats a column equal to this value as a request for a standalone ItiRect looked
    /// up by index, not for a table-link cell.
    /// </summary>
    public const int MaxColumns = 500;
    public const string MaxColumnLabel = "SG";
    [NonSerialized()]
    private bool disposed;
    /// <summary>
    /// Backing field for BackgroundImage. The setter does not dispose the previous bitmap, so
    /// ImageFromScanner, OnSerializing and Dispose dispose it before replacing it.
    /// </summary>
    private Bitmap m_bmpBackImage;
    /// <summary>
    /// 背景画像の解像度。Mono では画像の保存・シリアライズで解像度が失われるため、別に保存して復元する。
    /// </summary>
    [OptionalField]
    private PointF m_ptfBackImageDpi;
    /// <summary>
    /// Rotation in degrees that RecogRectCount and RecogeRectangle apply around the image centre
    /// before handing the background to the recognizer.
    /// </summary>
    public float m_fAngle;
    public bool m_bPrintBackImage;
    [NonSerialized()]
    public bool m_bObjListFocused;

    #region Unit
    /// <summary>
    /// Current measurement unit used by the conversion helpers; OnDeserialized copies it to the
    /// registry as PrintAdjustUnit.
    /// </summary>
    public ItiUnit m_enumUnit;
    /// <summary>
    /// Unit in which the previous offset values were entered; GetPrevValueInUnitCurrent switches on
    /// it instead of m_enumUnit.
    /// </summary>
    public ItiUnit m_prevenumUnit;
    /// <summary>
    /// Selects how object coordinates relate to background pixels. When true, recognized boxes and
    /// legacy regions are kept 1:1 with image pixels. When false, they are scaled by 72 divided by
    /// the image's dots per inch, so a 300 dpi pixel becomes 0.24 units.
    /// </summary>
    [NonSerialized()]
    public static bool DisplaySystemPixelUnit = true;
    /// <summary>
    /// Display names for the units, in the same order as UNIT_TEXT_ENGLISH; entries at one index
    /// must name the same unit in both arrays.
    /// </summary>
    [NonSerialized()]
    public static String[] UNIT_TEXT_JAPAN = { "ミリメートル", "インチ", "ポイント", "センチメートル", "ピクセル" };
    [NonSerialized()]
    public static String[] UNIT_TEXT_ENGLISH = { "mm", "Inch", "pt", "cm", "px" };
    #endregion Unit

    public Bitmap BackgroundImage
    {
      get { return m_bmpBackImage; }
      set { m_bmpBackImage = value; }
    }

    /// <summary>
    /// Top-level objects only. Groups, table links and label tables hold their own child lists, and
    /// most methods here walk those children only one level deep.
    /// </summary>
    public List<ItiDrawObject> m_listObjects = new List<ItiDrawObject>();
    /// <summary>
    /// Wraps the linked data sheet. m_sheet is null when no table is loaded. The first column of
    /// the sheet holds the boolean that GetPrintInfo and GetRowIdxOfPage read as the print flag.
    /// </summary>
    public ItiTableView m_itiTable = new ItiTableView();
    /// <summary>
    /// Display zoom. The recognition code multiplies and then divides region coordinates by it, so
    /// it must never be zero.
    /// </summary>
    public float m_fZoom = 1;
    public float m_fTableZoom = 1;
    public PaperSize m_PaperSize;
    public bool m_bIsRulerOn;
    public bool m_bIsGridOn;
    public bool m_bIsGridOnTopOfObject;
    public bool m_bIsGuideOn;
    public bool m_bLockGuid;
    public bool m_bIsSnapeToGuide;
    public bool m_bIsSnapeToGrid;
    public ItiGridSnapDirection m_itiGridSnapDirect;
    public bool m_bStretchToPage;
    public bool SetLockRate;
    /// <summary>
    /// Guide positions. ThroughSnap matches entries of m_listHGuide against the Y coordinate and
    /// entries of m_listVGuide against X.
    /// </summary>
    public List<float> m_listHGuide = new List<float>();
    public List<float> m_listVGuide = new List<float>();
    public String m_strPrinterName = "";
    public bool m_bPrintPortrait = true;
    public PointF m_ptViewOffset = new PointF();
    /// <summary>
    /// Grid step used by ThroughSnap; a zero width or height makes its rounding divide by zero.
    /// </summary>
    public SizeF m_ptGridSize = new SizeF(15, 15);
    public Color m_colorGrid = Color.Black;
    /// <summary>
    /// Horizontal and vertical print scale. It is loaded from and saved to the registry rates
    /// PrintWidthRate and PrintHeightRate.
    /// </summary>
    public SizeF m_szfPrintScale = new SizeF(1, 1);
    /// <summary>
    /// Print offset in points. X pairs with the registry value PrintVertMove and Y with
    /// PrintHorizMove everywhere in this class, so new code must keep that pairing.
    /// AdjustOffsetAutoSecond overwrites it from the scanned test sheet.
    /// </summary>
    public PointF m_ptCoordinate = new PointF(0, 0);
    /// <summary>
    /// Previously applied offset. X pairs with ApplyVerzMove and Y with ApplyHorzMove in the
    /// registry.
    /// </summary>
    public PointF m_ptPrivCoordinate = new Point();
    [NonSerialized()]
    public bool m_bUpdate;
    /// <summary>
    /// When true, GetPrintInfo ignores the rows-per-page of table links and label tables, and
    /// GetRowIdxOfPage advances one checked row per page.
    /// </summary>
    public bool m_bIsBookPrintMode;
    [NonSerialized()]
    public string m_strFileName;
    public Boolean m_bIsAllView = true;
    /// <summary>
    /// Encoding for the background image during serialization: 0 is BMP, 1 is JPEG, and any other
    /// value is PNG.
    /// </summary>
    public int nBackImageSaveType;
    /// <summary>
    /// OptionalField lets streams written without this member still deserialize, leaving the
    /// default value.
    /// </summary>
    [OptionalField(VersionAdded = 5)]
    public bool m_bAppliedOffsetToObjects;
    [OptionalField(VersionAdded = 5)]
    public PointF m_ptfOffset = new PointF();
    public bool m_bShowField = true;
    #region DLL uses
    #region Call DLL for convert oldVersion of JalreLin
    /// <summary>
    /// Native converter that writes a legacy document as XML text to the second path.
    /// OpenJalrelin3File treats only a return of 1 as success.
    /// </summary>
    // JalreLinLinker.dll: the managed stand-in in stubs/StandIns
    private static int OpenOldVersinFile(string strOpenFileName, string strTmpXmlFile) { return Alrinex.StandIns.JalreLinLinker.OpenOldVersinFile(strOpenFileName, strTmpXmlFile); }

    /// <summary>
    /// Native converter for legacy table files. OpenJalrelin3File ignores its return value.
    /// </summary>
    // JalreLinLinker.dll: the managed stand-in in stubs/StandIns
    private static int OpenOldTableFile(string strOpenFileName, string strTmpXmlFile) { return Alrinex.StandIns.JalreLinLinker.OpenOldTableFile(strOpenFileName, strTmpXmlFile); }
    // JalreLinLinker.dll: the managed stand-in in stubs/StandIns
    public static int SaveAsOldTableFile(string strOpenFileName, string strTmpXmlFile) { return Alrinex.StandIns.JalreLinLinker.SaveAsOldTableFile(strOpenFileName, strTmpXmlFile); }
    #endregion Call DLL for convert oldVersion of JalreLin

    #region Call DLL for Getting Scanned Image
    /// <summary>
    /// Native scan into the given file path with the given window as owner. ImageFromScanner treats
    /// a return of 0 as a cancelled scan.
    /// </summary>
    // JalreLinLinker.dll: the managed stand-in in stubs/StandIns
    public static int ScanImage(string strOutFile, IntPtr hWnd) { return Alrinex.StandIns.JalreLinLinker.ScanImage(strOutFile, hWnd); }
    /// <summary>
    /// Native box detector. It writes one "left,top,right,bottom" line per box into the file named
    /// by the second argument, which ParsingRectangleFile reads. AdjustOffsetAutoSecond treats its
    /// return value as the number of boxes to examine.
    /// </summary>
    [DllImport("Recog.dll", CharSet = CharSet.Ansi)]
    private static extern int RecognizeRectangleOfImageFile(String strImageFileName, String rt, Rectangle ptrRegion);
    #region Call DLL for Selecting Twain Device
    // JalreLinLinker.dll: the managed stand-in in stubs/StandIns
    private static int SelectScanner() { return Alrinex.StandIns.JalreLinLinker.SelectScanner(); }
    #endregion Call DLL for Selecting Twain Device
    #endregion Call DLL for Getting Scanned Image

    #region Using fonts in FontEmmbedLib
    // PageSetupDlg.dll: the managed stand-in in stubs/StandIns
    public static int EnumeriateFontFamilies(string szTargetPath) { return Alrinex.StandIns.PageSetupDlg.EnumeriateFontFamilies(szTargetPath); }
    #endregion Using fonts in FontEmmbedLib
    #region Using API of PageSetupDlg
    // PageSetupDlg.dll: the managed stand-in in stubs/StandIns
    public static bool InitializeTwain(IntPtr hWnd, string strPath) { return Alrinex.StandIns.PageSetupDlg.InitializeTwain(hWnd, strPath); }

    // PageSetupDlg.dll: the managed stand-in in stubs/StandIns
    public static bool DeinitializeTwain() { return Alrinex.StandIns.PageSetupDlg.DeinitializeTwain(); }

    // PageSetupDlg.dll: the managed stand-in in stubs/StandIns
    public static bool SelectTwain() { return Alrinex.StandIns.PageSetupDlg.SelectTwain(); }

    // PageSetupDlg.dll: the managed stand-in in stubs/StandIns
    public static bool BeginScan() { return Alrinex.StandIns.PageSetupDlg.BeginScan(); }

    // PageSetupDlg.dll: the managed stand-in in stubs/StandIns
    public static int GetTwainState() { return Alrinex.StandIns.PageSetupDlg.GetTwainState(); }

    /// <summary>
    /// Takes the message by reference, so the native side can read the caller's message structure
    /// in place.
    /// </summary>
    // PageSetupDlg.dll: the managed stand-in in stubs/StandIns
    public static int FilterTwainMessage(ref System.Windows.Forms.Message lpmsg) { return Alrinex.StandIns.PageSetupDlg.FilterTwainMessage(ref lpmsg); }
    #endregion Using API of PageSetupDlg
    #endregion DLL uses

    /// <summary>
    /// Takes printer settings from the main frame's PrintDocument when a main frame exists,
    /// otherwise from a new PrintDocument. Unit, stretch, scale, offset and ratio lock are seeded
    /// from registry values. The order matters: the printer query can fail, and the code after it
    /// still needs a page-settings object to read the orientation from.
    /// </summary>
    public ItiDocument()
    {
      PrintDocument pd;
      if (ItiApp.MainFrame != null)
      {
        pd = ItiApp.MainFrame.printDocument;
      }
      else
      {
        pd = new PrintDocument();
      }
      // The chained assignment sets both the print document name and m_strFileName to the untitled
      // resource string.
      pd.DocumentName = m_strFileName = Alrinex.Properties.Resources.NoTitle;
      IsModified = false;
      BackgroundImage = null;
      m_fZoom = 1;
      m_fTableZoom = 1;
      m_enumUnit = (ItiUnit)ItiRegistry.AutoValue.PrintAdjustUnit;
      m_bStretchToPage = ItiRegistry.AutoValue.PrintStretch;
      m_szfPrintScale.Width = ItiRegistry.AutoValue.PrintWidthRate;
      m_szfPrintScale.Height = ItiRegistry.AutoValue.PrintHeightRate;
      m_ptCoordinate.X = ItiRegistry.AutoValue.PrintVertMove;
      m_ptCoordinate.Y = ItiRegistry.AutoValue.PrintHorizMove;
      SetLockRate = ItiRegistry.AutoValue.PrintLock;

      if (m_itiTable != null)
        m_itiTable.m_bSetHeader = false;
      try
      {
        m_strPrinterName = pd.PrinterSettings.PrinterName;
        m_PaperSize = pd.DefaultPageSettings.PaperSize;
      }
      catch (Exception exp)
      {
        pd.PrinterSettings.PrinterName = "";
        m_strPrinterName = "";
        m_PaperSize = new PaperSize("A4", 1169, 827);
        m_PaperSize.RawKind = (int)PaperKind.A4;
        ItiApp.WriteEVNETECLogFile(exp.Message);
      }
      // Runs after either branch, so the orientation always comes from the same PrintDocument,
      // even when the printer lookup failed.
      m_bPrintPortrait = !pd.DefaultPageSettings.Landscape;
      #region Make String for Opening IPX file

      // Builds the comma list of image extensions from the text between the first "(" and the next
      // ")" in the codec filter string. For example, "Images (*.bmp;*.png)" becomes "bmp,png",
      // then "bmp,png,pdf". FileExtentionImage is static, so every construction rewrites it for
      // the whole program.
      FileExtentionImage = ImageCodec.DecodeFilterString;
      int idxs = FileExtentionImage.IndexOf("(");
      // When either bracket is missing, construction ends here. FileExtentionImage then keeps the
      // whole filter string, and the ItiPrpRect flag at the end is not set.
      if (idxs < 0)
        return;
      int idxe = FileExtentionImage.IndexOf(")", idxs);
      if (idxe < 0 || idxe < idxs)
        return;
      FileExtentionImage = FileExtentionImage.Substring(idxs + 1, idxe - idxs - 1);
      FileExtentionImage = FileExtentionImage.Replace("*.", "");
      FileExtentionImage = FileExtentionImage.Replace(";", ",");
      FileExtentionImage += ",pdf";

      #endregion Make String for Opening IPX file
      ItiPrpRect.m_bInputSettle = true;
    }

    /// <summary>
    /// Extension lists in the same comma-separated form that FileExtentionImage is reduced to.
    /// </summary>
    public const string FileExtentionDocument = "tp5,tp4,tp3,tp2";
    [NonSerialized()]
    public static string FileExtentionImage = "";
    public const string FileExtentionTable = "sid,xls,xlsx,csv";

    /// <summary>
    /// The finalizer disposes the table sheet and then runs Dispose(false). Exceptions are caught
    /// and logged, because an exception escaping a finalizer ends the .NET process.
    /// </summary>
    ~ItiDocument()
    {
      try
      {
        if (m_itiTable.m_sheet != null)
          m_itiTable.m_sheet.Dispose();
        Dispose(false);
      }
      catch (Exception ex)
      {
        ItiApp.WriteEVNETECLogFile(ex.ToString());
      }
    }

    #region Methods

    #region Method for Open-Save
    [OnDeserializing]
    void OnDeserializing(StreamingContext context)
    {
    }

    /// <summary>
    /// Runs after a saved document has been read. It copies the saved print settings into the
    /// registry, applies orientation and paper to the main print document, and installs the saved
    /// sheet into the spreadsheet control. It then makes this the current document and walks every
    /// object to reattach it to this instance. The document is registered before the object walk,
    /// and any exception is logged instead of failing the load.
    /// </summary>
    [OnDeserialized()]
    void OnDeserialized(StreamingContext context)
    {
      try
      {
        if (BackgroundImage != null && m_ptfBackImageDpi.X > 0 && m_ptfBackImageDpi.Y > 0)
          BackgroundImage.SetResolution(m_ptfBackImageDpi.X, m_ptfBackImageDpi.Y);
        ItiRegistry.AutoValue.PrintAdjustUnit = (int)m_enumUnit;
        ItiRegistry.AutoValue.PrevPrintAdjustUnit = (int)m_prevenumUnit;
        ItiRegistry.AutoValue.PrintStretch = m_bStretchToPage;
        ItiRegistry.AutoValue.PrintWidthRate = m_szfPrintScale.Width;
        ItiRegistry.AutoValue.PrintHeightRate = m_szfPrintScale.Height;
        // The Y offset goes to PrintHorizMove and X to PrintVertMove, matching the pairing the
        // constructor reads back.
        ItiRegistry.AutoValue.PrintHorizMove = m_ptCoordinate.Y;
        ItiRegistry.AutoValue.PrintVertMove = m_ptCoordinate.X;
        ItiRegistry.AutoValue.PrintLock = SetLockRate;
        ItiRegistry.AutoValue.ApplyVerzMove = m_ptPrivCoordinate.X;
        ItiRegistry.AutoValue.ApplyHorzMove = m_ptPrivCoordinate.Y;
        // Flags the registry values just written as values to apply for printing.
        ItiRegistry.AutoValue.ApplyPrint = true;
        if (ItiApp.MainFrame != null && ItiApp.MainFrame.printDocument != null)
        {
          ItiApp.MainFrame.printDocument.DefaultPageSettings.Landscape = !m_bPrintPortrait;
          ItiApp.MainFrame.printDocument.DefaultPageSettings.PaperSize = m_PaperSize;
        }
        if (m_itiTable.m_sheet != null)
        {
          if (ItiApp.IsProcessCommandLine == false)
          {
            // Removing every sheet first leaves the document's own sheet as the only tab.
            // Command-line mode uses the shared ItiApp.fpSpread instead of the main frame's
            // control.
            ItiApp.MainFrame.GetSpread().Sheets.Clear();
            ItiApp.MainFrame.GetSpread().Sheets.Add(m_itiTable.m_sheet);
            ItiApp.MainFrame.GetSpread().TabStripPolicy = FarPoint.Win.Spread.TabStripPolicy.Always;
            ItiApp.MainFrame.GetSpread().ColumnSplitBoxPolicy = SplitBoxPolicy.Always;
            ItiApp.MainFrame.GetSpread().RowSplitBoxPolicy = SplitBoxPolicy.Always;
            ItiApp.MainFrame.menuWindowBoth_Click(this, new EventArgs());
          }
          else
          {
            ItiApp.fpSpread.Sheets.Clear();
            ItiApp.fpSpread.Sheets.Add(m_itiTable.m_sheet);

          }
        }

        // Registration happens after the sheet is installed, so anything set_document reads from
        // the spreadsheet already sees this document's table.
        if (ItiApp.IsProcessCommandLine == false)
          ItiApp.MainFrame.set_document(this);
        else
          ItiApp.itiDoc = this;

        foreach (ItiDrawObject obj in m_listObjects)
        {
          obj.m_pDocument = this;
          // Restores a positive saved m_nIndex into Index, fills fonts left empty, and recomputes
          // the text. The other branches give the cells of table links and label tables the same
          // font fix and document link.
          if (obj is ItiRect)
          {
            (obj as ItiRect).SetEmptyedDefaultFont();
            if ((obj as ItiRect).m_nIndex > 0)
              obj.Index = (obj as ItiRect).m_nIndex;
            (obj as ItiRect).Refresh();
          }
          else if (obj is ItiTableLink)
          {
            foreach (ItiRect rt in (obj as ItiTableLink).m_listLinkRect)
            {
              rt.SetEmptyedDefaultFont();
              rt.m_pDocument = this;
            }
            (obj as ItiTableLink).AssignCellLabel();
            (obj as ItiTableLink).BeginRow = (obj as ItiTableLink).BeginRow;
          }
          else if (obj is ItiLabelTable)
          {
            var labelTable = obj as ItiLabelTable;
            foreach (ItiRect rt in labelTable.m_listRects)
            {
              rt.SetEmptyedDefaultFont();
              rt.m_pDocument = this;
            }
            labelTable.AssignCellLabel();
            labelTable.BeginRow = labelTable.BeginRow;
          }
          else if (obj is ItiGroup)
          {
            // Group children get the same treatment as top-level objects; groups nested inside
            // groups are not visited.
            foreach (ItiDrawObject s in (obj as ItiGroup).m_listGroupObject)
            {
              s.m_pDocument = this;
              if (s is ItiRect)
              {
                (s as ItiRect).SetEmptyedDefaultFont();
                if ((s as ItiRect).m_nIndex > 0)
                  s.Index = (s as ItiRect).m_nIndex;
                (s as ItiRect).Refresh();
              }
              else if (s is ItiTableLink)
              {
                ItiTableLink link = s as ItiTableLink;
                foreach (ItiRect rt in link.m_listLinkRect)
                {
                  rt.SetEmptyedDefaultFont();
                  rt.m_pDocument = this;
                }
                link.AssignCellLabel();
                link.BeginRow = link.BeginRow;
              }
              else if (s is ItiLabelTable)
              {
                ItiLabelTable labelTable = s as ItiLabelTable;
                foreach (ItiRect rt in labelTable.m_listRects)
                {
                  rt.SetEmptyedDefaultFont();
                  rt.m_pDocument = this;
                }
                labelTable.AssignCellLabel();
                labelTable.BeginRow = labelTable.BeginRow;
              }
            }
          }
        }
        // Forces a collection once loading has finished, after the temporary objects created while
        // reading the stream are no longer needed.
        GC.Collect();
      }
      catch (Exception exp)
      {
        ItiApp.WriteEVNETECLogFile(exp.ToString());
      }
    }


    /// <summary>
    /// Redraws the background onto a white bitmap of the same size and resolution, saves it in the
    /// chosen format, and loads it back, so the bitmap that gets serialized is the re-encoded one.
    /// The image and the save type are read from ItiApp.MainFrame.Document, and a background image
    /// must exist or the size lookup throws and serialization stops.
    /// </summary>
    [OnSerializing()]
    private void OnSerializing(StreamingContext context)
    {
      string strPre = ItiApp.WorkPath + "bmpBackSave";
      Size resoloution = ItiApp.MainFrame.Document.BackgroundImage.Size;
      Bitmap forsaveImage = new Bitmap(resoloution.Width, resoloution.Height);
      forsaveImage.SetResolution(ItiApp.MainFrame.Document.BackgroundImage.HorizontalResolution, ItiApp.MainFrame.Document.BackgroundImage.VerticalResolution);
      m_ptfBackImageDpi = new PointF(forsaveImage.HorizontalResolution, forsaveImage.VerticalResolution);
      Graphics gsave = Graphics.FromImage(forsaveImage);
      gsave.FillRectangle(Brushes.White, new RectangleF(0, 0, resoloution.Width, resoloution.Height));
      // Translating to the centre and drawing at minus half the size places the image at the
      // origin without rotation. For a width of 101, the shift is 50 and the draw starts at -50, a
      // net 0.
      gsave.TranslateTransform(resoloution.Width / 2, resoloution.Height / 2, MatrixOrder.Append);
      gsave.DrawImage(ItiApp.MainFrame.Document.BackgroundImage, -resoloution.Width / 2, -resoloution.Height / 2);
      gsave.Dispose();

      if (ItiApp.MainFrame.Document.nBackImageSaveType == 0)
      {
        forsaveImage.Save(ItiApp.WorkPath + "bmpTempBackSave", System.Drawing.Imaging.ImageFormat.Bmp);
        strPre += ".bmp";
      }
      else if (ItiApp.MainFrame.Document.nBackImageSaveType == 1)
      {
        forsaveImage.Save(ItiApp.WorkPath + "bmpTempBackSave", System.Drawing.Imaging.ImageFormat.Jpeg);
        strPre += ".jpg";
      }
      else
      {
        forsaveImage.Save(ItiApp.WorkPath + "bmpTempBackSave", System.Drawing.Imaging.ImageFormat.Png);
        strPre += ".png";
      }
      // The old bitmap is disposed before it is replaced. The encoded file is copied to a name
      // carrying the matching extension, decoded, and that copy is deleted; the extensionless work
      // file stays on disk.
      BackgroundImage.Dispose();
      forsaveImage.Dispose();
      BackgroundImage = null;
      forsaveImage = null;
      System.IO.File.Copy(ItiApp.WorkPath + "bmpTempBackSave", strPre, true);
      BackgroundImage = ImageCodec.Decode(strPre);
      BackgroundImage.SetResolution(m_ptfBackImageDpi.X, m_ptfBackImageDpi.Y);
      File.Delete(strPre);

    }

    [OnSerialized()]
    void OnSerialized(StreamingContext context)
    {
    }
    #endregion Method for Open-Save

    #region Dispose Method for ItiDocument
    /// <summary>
    /// Standard dispose pattern: release everything, then stop the finalizer from running a second
    /// time.
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
    /// <summary>
    /// Releases the sheet and the background image, then sets the lists and the table to null,
    /// whichever way disposing is set. Any later use of this document throws a
    /// NullReferenceException. The disposed flag makes repeated calls do nothing.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if (!this.disposed)
      {
        if (m_itiTable.m_sheet != null)
          m_itiTable.m_sheet.Dispose();
        m_itiTable = null;
        if (BackgroundImage != null)
          BackgroundImage.Dispose();
        BackgroundImage = null;
        m_listHGuide.Clear();
        m_listHGuide = null;
        m_listVGuide.Clear();
        m_listVGuide = null;
        m_listObjects.Clear();
        m_listObjects = null;
        this.disposed = true;
      }
    }
    #endregion Dispose Method for ItiDocument

    /// <summary>
    /// 入力値-->Point
    /// </summary>
    /// <param name="ptPoint">入力値</param>
    /// <returns></returns>
    internal static PointF GetValueInUnitCurrent(PointF ptPointUnit, bool bConsiderBackImage)
    {
      // Converts a value in the current unit to screen pixels: centimetres divide by 2.54,
      // millimetres by 25.4 and points by 72, then multiply by the screen dots per inch; inches
      // multiply directly and pixels pass through. At 96 dpi, 10 mm gives 10 / 25.4 × 96 ≈ 37.8.
      // An unknown unit leaves (0,0).
      PointF ptPoint = new PointF();
      if (ItiApp.IsProcessCommandLine == false)
      {
        switch (ItiApp.MainFrame.Document.m_enumUnit)
        {
          case ItiUnit.Centimeter:
            ptPoint = new PointF(ptPointUnit.X / 2.54F * ItiApp.ScreenResolution.X, ptPointUnit.Y / 2.54F * ItiApp.ScreenResolution.Y);
            break;
          case ItiUnit.Inch:
            ptPoint = new PointF(ptPointUnit.X * ItiApp.ScreenResolution.X, ptPointUnit.Y * ItiApp.ScreenResolution.Y);
            break;
          case ItiUnit.Milimeter:
            ptPoint = new PointF(ptPointUnit.X / 25.4F * ItiApp.ScreenResolution.X, ptPointUnit.Y / 25.4F * ItiApp.ScreenResolution.Y);
            break;
          case ItiUnit.Pixel:
            ptPoint = ptPointUnit;
            break;
          case ItiUnit.Point:
            ptPoint = new PointF(ptPointUnit.X / 72F * ItiApp.ScreenResolution.X, ptPointUnit.Y / 72F * ItiApp.ScreenResolution.Y);
            break;
        }
        // With bConsiderBackImage and a non-pixel unit, the screen pixels are rescaled to
        // background-image pixels. For a 300 dpi image, 37.8 / 96 × 300 ≈ 118.1. This needs a
        // background image, or the resolution lookup throws.
        if (bConsiderBackImage && ItiApp.MainFrame.Document.m_enumUnit != ItiUnit.Pixel)
        {
          ptPoint = new PointF(ptPoint.X / ItiApp.ScreenResolution.X * ItiApp.MainFrame.Document.BackgroundImage.HorizontalResolution, ptPoint.Y / ItiApp.ScreenResolution.Y * ItiApp.MainFrame.Document.BackgroundImage.VerticalResolution);
        }
      }
      else
      {
        switch (ItiApp.itiDoc.m_enumUnit)
        {
          case ItiUnit.Centimeter:
            ptPoint = new PointF(ptPointUnit.X / 2.54F * ItiApp.ScreenResolution.X, ptPointUnit.Y / 2.54F * ItiApp.ScreenResolution.Y);
            break;
          case ItiUnit.Inch:
            ptPoint = new PointF(ptPointUnit.X * ItiApp.ScreenResolution.X, ptPointUnit.Y * ItiApp.ScreenResolution.Y);
            break;
          case ItiUnit.Milimeter:
            ptPoint = new PointF(ptPointUnit.X / 25.4F * ItiApp.ScreenResolution.X, ptPointUnit.Y / 25.4F * ItiApp.ScreenResolution.Y);
            break;
          case ItiUnit.Pixel:
            ptPoint = ptPointUnit;
            break;
          case ItiUnit.Point:
            ptPoint = new PointF(ptPointUnit.X / 72F * ItiApp.ScreenResolution.X, ptPointUnit.Y / 72F * ItiApp.ScreenResolution.Y);
            break;
        }
        if (bConsiderBackImage && ItiApp.itiDoc.m_enumUnit != ItiUnit.Pixel)
        {
          ptPoint = new PointF(ptPoint.X / ItiApp.ScreenResolution.X * ItiApp.itiDoc.BackgroundImage.HorizontalResolution, ptPoint.Y / ItiApp.ScreenResolution.Y * ItiApp.itiDoc.BackgroundImage.VerticalResolution);
        }
      }
      return ptPoint;
    }

    internal static PointF GetPrevValueInUnitCurrent(PointF ptPointUnit, bool bConsiderBackImage)
    {
      // Same formulas as GetValueInUnitCurrent, but switching on m_prevenumUnit. The
      // background-image step is still gated on m_enumUnit, the current unit.
      PointF ptPoint = new PointF();
      if (ItiApp.IsProcessCommandLine == false)
      {
        switch (ItiApp.MainFrame.Document.m_prevenumUnit)
        {
          case ItiUnit.Centimeter:
            ptPoint = new PointF(ptPointUnit.X / 2.54F * ItiApp.ScreenResolution.X, ptPointUnit.Y / 2.54F * ItiApp.ScreenResolution.Y);
            break;
          case ItiUnit.Inch:
            ptPoint = new PointF(ptPointUnit.X * ItiApp.ScreenResolution.X, ptPointUnit.Y * ItiApp.ScreenResolution.Y);
            break;
          case ItiUnit.Milimeter:
            ptPoint = new PointF(ptPointUnit.X / 25.4F * ItiApp.ScreenResolution.X, ptPointUnit.Y / 25.4F * ItiApp.ScreenResolution.Y);
            break;
          case ItiUnit.Pixel:
            ptPoint = ptPointUnit;
            break;
          case ItiUnit.Point:
            ptPoint = new PointF(ptPointUnit.X / 72F * ItiApp.ScreenResolution.X, ptPointUnit.Y / 72F * ItiApp.ScreenResolution.Y);
            break;
        }
        if (bConsiderBackImage && ItiApp.MainFrame.Document.m_enumUnit != ItiUnit.Pixel)
        {
          ptPoint = new PointF(ptPoint.X / ItiApp.ScreenResolution.X * ItiApp.MainFrame.Document.BackgroundImage.HorizontalResolution, ptPoint.Y / ItiApp.ScreenResolution.Y * ItiApp.MainFrame.Document.BackgroundImage.VerticalResolution);
        }
      }
      else
      {
        switch (ItiApp.itiDoc.m_prevenumUnit)
        {
          case ItiUnit.Centimeter:
            ptPoint = new PointF(ptPointUnit.X / 2.54F * ItiApp.ScreenResolution.X, ptPointUnit.Y / 2.54F * ItiApp.ScreenResolution.Y);
            break;
          case ItiUnit.Inch:
            ptPoint = new PointF(ptPointUnit.X * ItiApp.ScreenResolution.X, ptPointUnit.Y * ItiApp.ScreenResolution.Y);
            break;
          case ItiUnit.Milimeter:
            ptPoint = new PointF(ptPointUnit.X / 25.4F * ItiApp.ScreenResolution.X, ptPointUnit.Y / 25.4F * ItiApp.ScreenResolution.Y);
            break;
          case ItiUnit.Pixel:
            ptPoint = ptPointUnit;
            break;
          case ItiUnit.Point:
            ptPoint = new PointF(ptPointUnit.X / 72F * ItiApp.ScreenResolution.X, ptPointUnit.Y / 72F * ItiApp.ScreenResolution.Y);
            break;
        }
        if (bConsiderBackImage && ItiApp.itiDoc.m_enumUnit != ItiUnit.Pixel)
        {
          ptPoint = new PointF(ptPoint.X / ItiApp.ScreenResolution.X * ItiApp.itiDoc.BackgroundImage.HorizontalResolution, ptPoint.Y / ItiApp.ScreenResolution.Y * ItiApp.itiDoc.BackgroundImage.VerticalResolution);
        }
      }
      return ptPoint;
    }

    /// <summary>
    /// Point-->入力値
    /// </summary>
    /// <param name="ptPoint">入力値</param>
    /// <returns></returns>
    internal static PointF GetValueInCurrentUnit(PointF ptPointUnit, bool bConsiderBackImage)
    {
      // Inverse of GetValueInUnitCurrent: screen pixels to the current unit. At 96 dpi, 37.8 px in
      // millimetres is 37.8 × 25.4 / 96 ≈ 10.
      PointF ptPoint = new PointF();
      if (ItiApp.IsProcessCommandLine == false)
      {
        switch (ItiApp.MainFrame.Document.m_enumUnit)
        {
          case ItiUnit.Centimeter:
            ptPoint = new PointF(ptPointUnit.X * 2.54F / ItiApp.ScreenResolution.X, ptPointUnit.Y * 2.54F / ItiApp.ScreenResolution.Y);
            break;
          case ItiUnit.Inch:
            ptPoint = new PointF(ptPointUnit.X / ItiApp.ScreenResolution.X, ptPointUnit.Y / ItiApp.ScreenResolution.Y);
            break;
          case ItiUnit.Milimeter:
            ptPoint = new PointF(ptPointUnit.X * 25.4F / ItiApp.ScreenResolution.X, ptPointUnit.Y * 25.4F / ItiApp.ScreenResolution.Y);
            break;
          case ItiUnit.Pixel:
            ptPoint = ptPointUnit;
            break;
          case ItiUnit.Point:
            ptPoint = new PointF(ptPointUnit.X * 72 / ItiApp.ScreenResolution.X, ptPointUnit.Y * 72 / ItiApp.ScreenResolution.Y);
            break;
        }
        // With bConsiderBackImage, the input is read as background-image pixels. For a 300 dpi
        // image, 118.1 px first gives 118.1 × 25.4 / 96 ≈ 31.25, then × 96 / 300 ≈ 10 mm, which
        // undoes the forward example.
        if (bConsiderBackImage && ItiApp.MainFrame.Document.m_enumUnit != ItiUnit.Pixel)
        {
          ptPoint = new PointF(ptPoint.X * ItiApp.ScreenResolution.X / ItiApp.MainFrame.Document.BackgroundImage.HorizontalResolution, ptPoint.Y * ItiApp.ScreenResolution.Y / ItiApp.MainFrame.Document.BackgroundImage.VerticalResolution);
        }
      }
      else
      {
        switch (ItiApp.itiDoc.m_enumUnit)
        {
          case ItiUnit.Centimeter:
            ptPoint = new PointF(ptPointUnit.X * 2.54F / ItiApp.ScreenResolution.X, ptPointUnit.Y * 2.54F / ItiApp.ScreenResolution.Y);
            break;
          case ItiUnit.Inch:
            ptPoint = new PointF(ptPointUnit.X / ItiApp.ScreenResolution.X, ptPointUnit.Y / ItiApp.ScreenResolution.Y);
            break;
          case ItiUnit.Milimeter:
            ptPoint = new PointF(ptPointUnit.X * 25.4F / ItiApp.ScreenResolution.X, ptPointUnit.Y * 25.4F / ItiApp.ScreenResolution.Y);
            break;
          case ItiUnit.Pixel:
            ptPoint = ptPointUnit;
            break;
          case ItiUnit.Point:
            ptPoint = new PointF(ptPointUnit.X * 72 / ItiApp.ScreenResolution.X, ptPointUnit.Y * 72 / ItiApp.ScreenResolution.Y);
            break;
        }
        if (bConsiderBackImage && ItiApp.itiDoc.m_enumUnit != ItiUnit.Pixel)
        {
          ptPoint = new PointF(ptPoint.X * ItiApp.ScreenResolution.X / ItiApp.itiDoc.BackgroundImage.HorizontalResolution, ptPoint.Y * ItiApp.ScreenResolution.Y / ItiApp.itiDoc.BackgroundImage.VerticalResolution);
        }
      }
      return ptPoint;
    }

    /// <summary>
    /// 入力値-->Point
    /// </summary>
    /// <param name="ptPoint">入力値</param>
    /// <returns></returns>
    internal static PointF GetValueInPoint(PointF ptNowUnit)
    {
      // Converts a value in the current unit to points: 1 cm is 72 / 2.54 ≈ 28.35 pt, and pixels
      // use the screen resolution (96 px at 96 dpi is 72 pt). It always reads the main frame's
      // document, so it has no command-line branch.
      PointF ptPoint = new PointF();
      switch (ItiApp.MainFrame.Document.m_enumUnit)
      {
        case ItiUnit.Centimeter:
          ptPoint = new PointF(ptNowUnit.X * 72F / 2.54F, ptNowUnit.Y * 72F / 2.54F);
          break;
        case ItiUnit.Inch:
          ptPoint = new PointF(ptNowUnit.X * 72F, ptNowUnit.Y * 72F);
          break;
        case ItiUnit.Milimeter:
          ptPoint = new PointF(ptNowUnit.X * 72F / 25.4F, ptNowUnit.Y * 72F / 25.4F);
          break;
        case ItiUnit.Pixel:
          ptPoint = new PointF((ptNowUnit.X * 72F / ItiApp.ScreenResolution.X), (ptNowUnit.Y * 72F / ItiApp.ScreenResolution.Y));
          break;
        case ItiUnit.Point:
          ptPoint = ptNowUnit;
          break;
      }
      return ptPoint;
    }


    /// <summary>
    /// 入力値-->Pixel
    /// </summary>
    /// <param name="ptPoint"></param>
    /// <returns></returns>
    internal static PointF GetValueInPixel(PointF pointUnit)
    {
      // Converts the current unit to screen pixels, then rescales to background-image pixels
      // whenever an image exists and the unit is not pixels; no flag turns that step off. One inch
      // on a 96 dpi screen over a 200 dpi image gives 96, then 200.
      PointF ptPoint = new PointF();
      switch (ItiApp.MainFrame.Document.m_enumUnit)
      {
        case ItiUnit.Centimeter:
          ptPoint = new PointF(pointUnit.X * ItiApp.ScreenResolution.X / 2.54F, pointUnit.Y * ItiApp.ScreenResolution.Y / 2.54F);
          break;
        case ItiUnit.Inch:
          ptPoint = new PointF(pointUnit.X * ItiApp.ScreenResolution.X, pointUnit.Y * ItiApp.ScreenResolution.Y);
          break;
        case ItiUnit.Milimeter:
          ptPoint = new PointF(pointUnit.X * ItiApp.ScreenResolution.X / 25.4F, pointUnit.Y * ItiApp.ScreenResolution.Y / 25.4F);
          break;
        case ItiUnit.Pixel:
          ptPoint = pointUnit;
          break;
        case ItiUnit.Point:
          ptPoint = new PointF(pointUnit.X * ItiApp.ScreenResolution.X / 72F, pointUnit.Y * ItiApp.ScreenResolution.Y / 72F);
          break;
      }
      if (ItiApp.MainFrame.Document.m_enumUnit != ItiUnit.Pixel && ItiApp.MainFrame.Document.BackgroundImage != null)
        ptPoint = new PointF(ptPoint.X * ItiApp.MainFrame.Document.BackgroundImage.HorizontalResolution / ItiApp.ScreenResolution.X, ptPoint.Y * ItiApp.MainFrame.Document.BackgroundImage.VerticalResolution / ItiApp.ScreenResolution.Y);
      return ptPoint;
    }

    internal bool ImageFromScanner()
    {
      // The scan is written to a fixed work-path BMP. A zero result from ScanImage is taken as a
      // cancel and returns false. If decoding yields null, the old background and the scanned file
      // are both kept.
      try
      {
        string strImable = ItiApp.WorkPath + "ScanedImageFile.bmp";
        bool bNoCancel = (ScanImage(strImable, ItiApp.MainFrame.Handle) == 0) ? false : true;
        if (bNoCancel)
        {
          Bitmap bmp = ImageCodec.Decode(strImable);
          if (bmp == null)
            return false;
          if (BackgroundImage != null)
            BackgroundImage.Dispose();
          BackgroundImage = null;
          BackgroundImage = bmp;
          // The scanned file is deleted only after the new bitmap has replaced the old one.
          File.Delete(strImable);
          return true;
        }
        return false;
      }
      catch (Exception ex)
      {
        ItiApp.WriteEVNETECLogFile(ex.ToString());
        return false;
      }
    }

    internal void OnSelectScanner()
    {
      try
      {
        // Exceptions from the native scanner selection, including a missing DLL, are only logged.
        SelectScanner();
      }
      catch (Exception exp)
      {
        ItiApp.WriteEVNETECLogFile(exp.ToString());
      }
    }

    internal static PointF ConvertCoordinateValue(PointF ptSource)
    {
      // When DisplaySystemPixelUnit is true, the source is read as screen pixels and first turned
      // into points (× 72 / dpi). That value is then passed to GetValueInUnitCurrent as if it were
      // in the current unit. At 96 dpi, with points selected, 96 becomes 72 and then 72 / 72 × 96
      // = 96.
      PointF ptPointNowUnit;
      if (!DisplaySystemPixelUnit)
      {
        ptPointNowUnit = ItiDocument.GetValueInUnitCurrent(ptSource, false);
      }
      else
      {
        ptPointNowUnit = ItiDocument.GetValueInUnitCurrent(new PointF(ptSource.X * 72F / ItiApp.ScreenResolution.X, ptSource.Y * 72F / ItiApp.ScreenResolution.Y), false);
      }
      return ptPointNowUnit;
    }

    internal static PointF ConvertPrevCoordinateValue(PointF ptSource)
    {
      // Same as ConvertCoordinateValue, but through the previous unit.
      PointF ptPointNowUnit;
      if (!DisplaySystemPixelUnit)
      {
        ptPointNowUnit = ItiDocument.GetPrevValueInUnitCurrent(ptSource, false);
      }
      else
      {
        ptPointNowUnit = ItiDocument.GetPrevValueInUnitCurrent(new PointF(ptSource.X * 72F / ItiApp.ScreenResolution.X, ptSource.Y * 72F / ItiApp.ScreenResolution.Y), false);
      }
      return ptPointNowUnit;
    }

    #region Method for convertation older version JalreLin
    // For jalrelin < version 3
    internal bool OpenJalrelin3File(string strFilePathName)
    {
      // Imports a legacy document. It converts the file to temporary XML with the native linker,
      // decodes the text, and parses it into this document. It then refreshes formula rectangles,
      // deletes extracted image files, pushes offsets to the registry, applies page settings and,
      // for non-table files, rescales coordinates. Any exception is logged and returns false,
      // leaving whatever was parsed so far.
      try
      {
        // The temporary XML takes the file's base name; "C:\\forms\\a.tp3" becomes WorkPath +
        // "a.xml".
        int idx = strFilePathName.LastIndexOf(Path.DirectorySeparatorChar);
        string strOpenFileName = strFilePathName.Substring(idx + 1, strFilePathName.Length - idx - 1);
        idx = strOpenFileName.IndexOf(".");
        if (idx == -1)
          idx = strOpenFileName.Length - 1;
        strOpenFileName = strOpenFileName.Substring(0, idx);
        string strTmpXmlFile = ItiApp.WorkPath + strOpenFileName + ".xml";
        int nConvertOk;
        // The last three characters are compared case-sensitively with "sid" to pick the table
        // converter, whose result is not checked.
        if (strFilePathName.Substring(strFilePathName.Length - 3, 3) == "sid")
        {
          OpenOldTableFile(strFilePathName, strTmpXmlFile);
        }
        else
        {
          nConvertOk = OpenOldVersinFile(strFilePathName, strTmpXmlFile);
          if (nConvertOk != 1)
            return false;
        }
        string strXmlText;

        byte[] fileContents;
        using (FileStream fs = File.OpenRead(strTmpXmlFile))
        {
          fileContents = new byte[fs.Length];
          fs.Read(fileContents, 0, fileContents.Length);
        }
        // Compares the first bytes with the UTF-8 preamble. A match decodes as UTF-8, and anything
        // else uses the system ANSI code page. A file shorter than the preamble throws, which the
        // catch turns into false. The decoded preamble character is skipped later, because
        // ParsingXML looks for the first "<".
        Encoding srcEncoding = default(Encoding);
        byte[] preamble = Encoding.UTF8.GetPreamble();
        bool isUTF8 = true;
        for (int i = 0; i < preamble.Length; i++)
        {
          if (preamble[i] != fileContents[i])
          {
            isUTF8 = false;
            break;//最初の1バイトから異なっていたらUTF-8でない
          }
        }
        if (isUTF8)
        {
          srcEncoding = Encoding.UTF8;
        }
        else
        {
          srcEncoding = Encoding.Default;
        }
        strXmlText = srcEncoding.GetString(fileContents);


        ParsingXML(strXmlText);
        // Formulas are refreshed only after parsing, so every object is already in m_listObjects
        // before any formula is evaluated.
        for (int idxi = 0; idxi < m_listObjects.Count; idxi++)
        {
          if (m_listObjects[idxi] is ItiRect)
          {
            ItiRect rt = m_listObjects[idxi] as ItiRect;
            if (rt.Formula != "")
              rt.Refresh();
          }
        }
        // Image files named by imported image objects are deleted only when they lie inside the
        // work path.
        for (int idxi = 0; idxi < m_listObjects.Count; idxi++)
        {
          if (m_listObjects[idxi] is ItiImage)
          {
            ItiImage itimg = m_listObjects[idxi] as ItiImage;
            if (itimg.m_szFileName != null && itimg.m_szFileName != "" && IsInWorkPath(itimg.m_szFileName))
              File.Delete(itimg.m_szFileName);
          }
        }
        // Copies the parsed offsets into the registry, using the same X-to-vertical and
        // Y-to-horizontal pairing as the constructor.
        if (ItiApp.IsProcessCommandLine == false)
        {
          ItiRegistry.AutoValue.PrintVertMove = m_ptCoordinate.X;
          ItiRegistry.AutoValue.PrintHorizMove = m_ptCoordinate.Y;
          ItiRegistry.AutoValue.ApplyVerzMove = m_ptPrivCoordinate.X;
          ItiRegistry.AutoValue.ApplyHorzMove = m_ptPrivCoordinate.Y;
          ItiRegistry.AutoValue.ApplyPrint = true;
        }
        else
        {
          ItiRegistry.AutoValue.PrintVertMove = ItiApp.itiDoc.m_ptCoordinate.X;
          ItiRegistry.AutoValue.PrintHorizMove = ItiApp.itiDoc.m_ptCoordinate.Y;
          ItiRegistry.AutoValue.ApplyVerzMove = ItiApp.itiDoc.m_ptPrivCoordinate.X;
          ItiRegistry.AutoValue.ApplyHorzMove = ItiApp.itiDoc.m_ptPrivCoordinate.Y;
          ItiRegistry.AutoValue.ApplyPrint = true;
        }
        if (ItiApp.IsProcessCommandLine == false)
        {
          ItiApp.MainFrame.printDocument.DefaultPageSettings.Landscape = !m_bPrintPortrait;
          ItiApp.MainFrame.printDocument.DefaultPageSettings.PaperSize = m_PaperSize;
        }
        else
        {
          ItiApp.printDocument.DefaultPageSettings.Landscape = !m_bPrintPortrait;
          ItiApp.printDocument.DefaultPageSettings.PaperSize = m_PaperSize;
        }
        // For non-table files with a background image, regions, guides, grid and offset are
        // multiplied by 72 / dpi when DisplaySystemPixelUnit is false. At 300 dpi a 600 px region
        // edge becomes 144. With the flag set, the factor is 1 and nothing changes.
        if (BackgroundImage != null && strFilePathName.Substring(strFilePathName.Length - 3, 3) != "sid")
        {
          PointF ptDpi;
          if (!DisplaySystemPixelUnit)
          {
            ptDpi = new PointF(72F / BackgroundImage.HorizontalResolution, 72F / BackgroundImage.VerticalResolution);
          }
          else
          {
            ptDpi = new PointF(1, 1);
          }
          foreach (ItiDrawObject obj in m_listObjects)
          {
            obj.Region = new RectangleF(obj.Region.X * ptDpi.X, obj.Region.Y * ptDpi.Y, obj.Region.Width * ptDpi.X, obj.Region.Height * ptDpi.Y);
          }
          for (int i = 0; i < m_listHGuide.Count; i++)
          {
            m_listHGuide[i] = m_listHGuide[i] * ptDpi.Y;
          }
          for (int i = 0; i < m_listVGuide.Count; i++)
          {
            m_listVGuide[i] = m_listVGuide[i] * ptDpi.X;
          }
          m_ptGridSize = new SizeF(m_ptGridSize.Width * ptDpi.X, m_ptGridSize.Height * ptDpi.Y);
          m_ptCoordinate.X = m_ptCoordinate.X * ptDpi.X;
          m_ptCoordinate.Y = m_ptCoordinate.Y * ptDpi.Y;
        }
      }
      catch (Exception exception)
      {
        ItiApp.WriteEVNETECLogFile(exception.ToString());
        return false;
      }
      return true;
    }
    private static bool IsInWorkPath(string strPath)
    {
      try
      {
        // An empty WorkPath stands for the current directory. A separator is appended so that
        // "C:\\work" does not match "C:\\workother\\x". The prefix test ignores case, and any path
        // error returns false, so nothing is deleted.
        string strBase = Path.GetFullPath(string.IsNullOrEmpty(ItiApp.WorkPath) ? "." : ItiApp.WorkPath);
        if (!strBase.EndsWith(Path.DirectorySeparatorChar.ToString()))
          strBase += Path.DirectorySeparatorChar;
        string strFull = Path.GetFullPath(strPath);
        return strFull.StartsWith(strBase, StringComparison.OrdinalIgnoreCase);
      }
      catch (Exception)
      {
        return false;
      }
    }

    void ParsingXML(string strFileText)
    {
      // Parses the converter's line format, where each record ends in "\r\r\n". Each record's tag
      // names the setting or object, and its value is the text between the open tag and "/tag".
      // When the closing tag is not on the same line, the body runs on through later lines.
      // Unknown tags are ignored. An exception stops the parse and is logged, and settings and
      // objects read before it are kept.
      strFileText = strFileText.Replace("<m_objects>\r\r\n", "");
      strFileText = strFileText.Replace("</m_objects>\r\r\n", "");
      int idx;
      bool bVV = true;
      try
      {
        while (strFileText.Length > 0)
        {
          string strEle;
          string strVal;
          idx = strFileText.IndexOf("\r\r\n");
          if (idx < 0)
            idx = strFileText.Length;
          strEle = strFileText.Substring(0, idx);
          // Math.Min keeps the removal in range for a last record with no terminator.
          strFileText = strFileText.Remove(0, Math.Min(strFileText.Length, idx + 3));
          //get tag name
          idx = strEle.IndexOf("<");
          if (idx < 0)
            break;
          int idxTagEnd = strEle.IndexOf(">", idx);
          if (idxTagEnd < 0)
            break;
          strVal = strEle.Substring(idx + 1, idxTagEnd - idx - 1);
          // Example: for "<nPrintDirect>1</nPrintDirect>", strVal is "nPrintDirect", the value
          // starts at 14, "/" is at 16, and the value taken is the 16 − 14 − 1 = 1 character "1".
          idx = strEle.IndexOf("<" + strVal + ">") + strVal.Length + 2;
          int lastindex = strEle.IndexOf("/" + strVal);
          if (lastindex < 0)
          {
            idx = 0;
            lastindex = strFileText.IndexOf("/" + strVal);
            strEle = strFileText.Substring(0, lastindex - 1);
            strFileText = strFileText.Remove(0, Math.Min(strFileText.Length, Math.Max(0, lastindex + strVal.Length + 5)));
          }
          else
            strEle = strEle.Substring(idx, lastindex - idx - 1);
          // Empty values are skipped, so those settings keep their previous values.
          if (strEle == "")
            continue;


          switch (strVal)
          {
            case "m_bImagePrint":
              m_bPrintBackImage = Convert.ToInt32(strEle) == 0 ? false : true;
              break;
            case "sPrintName":
              m_strPrinterName = strEle;
              if (!ItiApp.IsProcessCommandLine)
                ItiApp.MainFrame.printDocument.PrinterSettings.PrinterName = m_strPrinterName;
              else
                ItiApp.printDocument.PrinterSettings.PrinterName = m_strPrinterName;
              break;
            case "nPrintPaper":
              // RawKind is set on the current paper first. If the printer lists a paper with that
              // RawKind, the whole PaperSize is replaced so that its name and dimensions match. In
              // command-line mode with no print document, the break leaves the switch with only
              // RawKind changed.
              int nPaper = Convert.ToInt32(strEle);
              m_PaperSize.RawKind = nPaper;
              if (!ItiApp.IsProcessCommandLine)
              {
                foreach (System.Drawing.Printing.PaperSize ps in ItiApp.MainFrame.printDocument.PrinterSettings.PaperSizes)
                {
                  if (ps.RawKind == nPaper)
                  {
                    m_PaperSize = ps;
                    break;
                  }
                }
              }
              else
              {
                if (ItiApp.printDocument == null) break;
                foreach (System.Drawing.Printing.PaperSize ps in ItiApp.printDocument.PrinterSettings.PaperSizes)
                {
                  if (ps.RawKind == nPaper)
                  {
                    m_PaperSize = ps;
                    break;
                  }
                }
              }
              break;
            case "nPrintDirect":
              // Only the value 1 means portrait; every other number means landscape.
              m_bPrintPortrait = (Convert.ToInt32(strEle) == 1) ? true : false;
              break;
            case "m_aryStrFixWord":
              string strF = "FixWord";
              string strtmp = "";
              // Pulls each <FixWord> item out in turn and adds it to the registry favourites if it
              // is not already there. It stops once no more than twice the tag length (14
              // characters) remains. The removal skips past "</FixWord>", whose length is the tag
              // length + 3.
              while (strEle.Length > strF.Length * 2)
              {
                int idx1 = strEle.IndexOf("<" + strF + ">") + strF.Length + 2;
                int idx2 = strEle.IndexOf("</" + strF + ">");
                strtmp = strEle.Substring(idx1, idx2 - idx1);
                if (ItiRegistry.AutoValue.WordListFavouriteA.IndexOf(strtmp) == -1)
                  ItiRegistry.AutoValue.WordListFavouriteA.Add(strtmp);
                strEle = strEle.Remove(0, idx2 + strF.Length + 3);
              }
              break;
            case "m_aryStrRecentWord":
              string strR = "RecentWord";
              while (strEle.Length > strR.Length * 2)
              {
                int idx1 = strEle.IndexOf("<" + strR + ">") + strR.Length + 2;
                int idx2 = strEle.IndexOf("</" + strR + ">");
                strtmp = strEle.Substring(idx1, idx2 - idx1);
                if (ItiRegistry.AutoValue.WordListRecent.IndexOf(strtmp) == -1)
                  ItiRegistry.AutoValue.WordListRecent.Add(strtmp);
                strEle = strEle.Remove(0, idx2 + strR.Length + 3);
              }
              break;
            case "m_pBkImage":
              string strTag = "<ImageFileName>";
              // The image path is the text after <ImageFileName> up to the next "<". The file is
              // decoded, the document is marked modified, the file is deleted if it is in the work
              // path, and the main frame's view and toolbar are refreshed.
              idx = strEle.IndexOf(strTag) + strTag.Length;
              lastindex = strEle.IndexOf("<", idx);
              strEle = strEle.Substring(idx, lastindex - idx);
              BackgroundImage = ImageCodec.Decode(strEle);
              IsModified = true;
              try
              {
                if (IsInWorkPath(strEle))
                  System.IO.File.Delete(strEle);
              }
              catch (Exception exp)
              {
                ItiApp.WriteEVNETECLogFile(exp.ToString());
              }
              if (ItiApp.MainFrame != null)
                ItiApp.MainFrame.ResizeBackScreen(ItiApp.MainFrame, new EventArgs());
              if (ItiApp.MainFrame != null)
                ItiApp.MainFrame.UpdateToolStrip();
              break;
            case "m_pTable":
              // The whole table body is handed to the table view's own parser. It must come before
              // any CDrawBook element, which reads the sheet's active row.
              m_itiTable.ParsingItiXML(strEle);
              break;
            case "m_bShowField":
              m_bShowField = Convert.ToInt32(strEle) == 0 ? false : true;
              break;
            case "m_fTableZoom":
              // The saved table zoom becomes the reciprocal for m_fZoom: "2" gives 0.5.
              m_fZoom = 1F / Convert.ToSingle(strEle);
              break;
            case "m_fPrintWidthRate":
              // For these tags the element text is not read. The presence of the tag copies the
              // current registry value into the field, with the same X-to-vertical and
              // Y-to-horizontal pairing as elsewhere.
              m_szfPrintScale.Width = ItiRegistry.AutoValue.PrintWidthRate;
              break;
            case "m_fPrintHeightRate":
              m_szfPrintScale.Height = ItiRegistry.AutoValue.PrintHeightRate;
              break;
            case "m_fPrintHorizMove":
              m_ptCoordinate = new PointF(ItiRegistry.AutoValue.PrintVertMove, m_ptCoordinate.Y);
              break;
            case "m_fPrintVertMove":
              m_ptCoordinate = new PointF(m_ptCoordinate.X, ItiRegistry.AutoValue.PrintHorizMove);
              break;
            case "m_nPrintUnitMode":
              m_enumUnit = (ItiUnit)ItiRegistry.AutoValue.PrintAdjustUnit;
              break;
            case "m_fPrePrintHorizMove":
              m_ptPrivCoordinate = new PointF(ItiRegistry.AutoValue.ApplyVerzMove, m_ptPrivCoordinate.Y);
              break;
            case "m_fPrePrintVertMove":
              m_ptPrivCoordinate = new PointF(m_ptPrivCoordinate.X, ItiRegistry.AutoValue.ApplyHorzMove);
              break;
            case "m_nPrePrintUnitMode":
              m_prevenumUnit = (ItiUnit)ItiRegistry.AutoValue.PrevPrintAdjustUnit;
              break;
            case "m_nPrintObjUnitMode":
              // A single code sets two flags: 2 turns on both the ratio lock and stretching, 1
              // turns on stretching only, and 0 turns on neither. Both are also written to the
              // registry.
              SetLockRate = (Convert.ToInt32(strEle) == 2 ? true : false);
              ItiRegistry.AutoValue.PrintLock = SetLockRate;

              m_bStretchToPage = (Convert.ToInt32(strEle) == 0) ? false : true;
              ItiRegistry.AutoValue.PrintStretch = m_bStretchToPage;
              break;
            case "m_bNotBookPrintMode":
              m_bIsBookPrintMode = (Convert.ToInt32(strEle) == 0) ? false : true;
              break;
            case "m_bLockGuide":
              m_bLockGuid = (Convert.ToInt32(strEle) == 0) ? false : true;
              break;
            case "m_bShowGrid":
              m_bIsGridOn = (Convert.ToInt32(strEle) == 0) ? false : true;
              break;
            case "m_bShowGuide":
              m_bIsGuideOn = (Convert.ToInt32(strEle) == 0) ? false : true;
              break;
            case "m_bShowRuler":
              m_bIsRulerOn = (Convert.ToInt32(strEle) == 0) ? false : true;
              break;
            case "m_bSnapInGrid":
              m_bIsSnapeToGrid = (Convert.ToInt32(strEle) == 0) ? false : true;
              break;
            case "m_bSnapInGuide":
              m_bIsSnapeToGuide = (Convert.ToInt32(strEle) == 0) ? false : true;
              break;
            case "m_bZoomIsAt":
              m_bIsAllView = (Convert.ToInt32(strEle) == 0) ? false : true;
              break;
            case "m_nGridColor":
              // Parses "r,g,b" into an opaque color; "0,128,255" gives alpha 255, red 0, green 128
              // and blue 255.
              idx = strEle.IndexOf(",");
              lastindex = strEle.IndexOf(",", idx + 1);
              int col1 = Convert.ToInt32(strEle.Substring(0, idx));
              int col2 = Convert.ToInt32(strEle.Substring(idx + 1, lastindex - idx - 1));
              int col3 = Convert.ToInt32(strEle.Substring(lastindex + 1, strEle.Length - lastindex - 1));
              m_colorGrid = Color.FromArgb(0xFF, col1, col2, col3);
              break;
            // Tags with an empty case are read and ignored.
            case "m_nGridWidth":
              break;
            case "m_fHorizInterval":
              // Grid steps are rounded to whole numbers: "15.6" becomes 16.
              m_ptGridSize.Width = Convert.ToInt32(Convert.ToSingle(strEle));
              break;
            case "m_fVertInterval":
              m_ptGridSize.Height = Convert.ToInt32(Convert.ToSingle(strEle));
              break;
            case "m_nViewGridPosition":
              break;
            case "m_nUnitMode":
              break;
            case "m_nSnapOrient":
              m_itiGridSnapDirect = (ItiGridSnapDirection)Convert.ToInt32(strEle);
              break;
            case "m_nSnapGuideWidth":
              break;
            case "m_guides":
              // Both guide lists are cleared, so the file's guides replace any existing ones.
              // Items come as type and position pairs: a nonzero type adds to m_listVGuide and
              // zero adds to m_listHGuide, with the position rounded to an integer.
              m_listVGuide.Clear();
              m_listHGuide.Clear();
              string strA = "m_nGuideType";
              string strB = "m_fPos";
              while (strEle.Length > strA.Length * 2)
              {
                idx = strEle.IndexOf("<" + strA + ">") + strA.Length + 2;
                lastindex = strEle.IndexOf("</" + strA + ">");
                bVV = (Convert.ToInt32(strEle.Substring(idx, lastindex - idx)) == 0) ? false : true;
                strEle = strEle.Remove(0, lastindex + strA.Length + 3);

                idx = strEle.IndexOf("<" + strB + ">") + strB.Length + 2;
                lastindex = strEle.IndexOf("</" + strB + ">");
                if (bVV)
                {
                  m_listVGuide.Add(Convert.ToInt32(Convert.ToSingle(strEle.Substring(idx, lastindex - idx))));
                }
                else
                {
                  m_listHGuide.Add(Convert.ToInt32(Convert.ToSingle(strEle.Substring(idx, lastindex - idx))));
                }
                strEle = strEle.Remove(0, lastindex + strB.Length + 3);
              }
              break;
            case "CDrawRect":
              // The default name (default-name entry 1 plus the index) is assigned even when
              // parsing fails, but only a successfully parsed rectangle is added to the document.
              ItiRect itritmp = new ItiRect(this);
              if (itritmp.ParsingItiXML(strEle))
                m_listObjects.Add(itritmp);
              itritmp.Name = ItiDrawObject.ObjectDefaultNameArrray[1] + itritmp.Index.ToString();
              break;
            case "CKDrawRect":
              ItiShape itrishape = new ItiShape(this);
              if (itrishape.ParsingItiXML(strEle))
                m_listObjects.Add(itrishape);
              break;
            case "CKDrawImg":
              ItiImage itriImg = new ItiImage(this);
              if (itriImg.ParsingItiXML(strEle))
                m_listObjects.Add(itriImg);
              break;
            case "CDrawBook":
              ItiTableLink itribook = new ItiTableLink(this);
              if (itribook.ParsingItiXML(strEle))
              {
                // A new table link starts at the sheet's active row, so the table must already be
                // parsed or the null sheet throws and ends the whole parse.
                itribook.BeginRow = m_itiTable.m_sheet.ActiveRowIndex;
                m_listObjects.Add(itribook);
              }
              break;
          }
        }
      }
      catch (Exception exp)
      {
        ItiApp.WriteEVNETECLogFile(exp.ToString());
      }
    }

    /// <summary>
    /// 認識した矩形の数を取得する
    /// </summary>
    /// <returns></returns>
    internal int GetRecogRegionCount()
    {
      // Counts only top-level recognition regions; regions inside groups are not counted.
      int nCount = 0;
      foreach (ItiDrawObject obj in m_listObjects)
      {
        if (obj is ItiRecogRegion)
          nCount++;
      }
      return nCount;
    }

    /// <summary>
    /// 自動で認識した矩形の数を取得する
    /// </summary>
    /// <returns></returns>
    internal int RecogRectCount()
    {
      // A dry run of RecogeRectangle that changes no objects. It renders the rotated background,
      // recognizes inside each recognition region (or the whole image when there are none) and
      // returns how many boxes the result file lists at offset 0. Temporary files are removed, and
      // any failure returns 0.
      int nCnt = 0;
      string strImagePath = ItiApp.WorkPath + "BackImageForRecog.bmp";
      string strResultFile = ItiApp.WorkPath + "RecognizedRect.tmp";
      try
      {
        if (System.IO.File.Exists(strImagePath))
          System.IO.File.Delete(strImagePath);
        if (System.IO.File.Exists(strResultFile))
          System.IO.File.Delete(strResultFile);
        // Renders to 24-bit RGB, rotated by m_fAngle about the centre, so the recognizer sees the
        // background as it is displayed.
        Bitmap bmpSrc = new Bitmap(BackgroundImage.Width, BackgroundImage.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
        Graphics graph = Graphics.FromImage(bmpSrc);
        graph.TranslateTransform(bmpSrc.Width / 2, bmpSrc.Height / 2);
        graph.RotateTransform(m_fAngle);
        graph.DrawImage(BackgroundImage, -bmpSrc.Width / 2, -bmpSrc.Height / 2, bmpSrc.Width, bmpSrc.Height);
        graph.Dispose();
        ImageCodec.Encode(bmpSrc, strImagePath);
        bmpSrc.Dispose();

        // Stays -1 only when no recognition region exists; in that case the whole image is
        // recognized below.
        int nWithasking = -1;
        for (int idx = m_listObjects.Count - 1; idx >= 0; idx--)
        {
          ItiDrawObject obj = m_listObjects[idx];
          RectangleF rctRecogedRegion;
          if (obj is ItiRecogRegion)
          {
            if (!DisplaySystemPixelUnit)
            {
              rctRecogedRegion = ItiObjectView.ConvertToPhysicPixel(obj.Region);
            }
            else
            {
              rctRecogedRegion = new Rectangle(Convert.ToInt32(Math.Round(ItiApp.ScreenResolution.X * obj.Region.Location.X / ItiApp.ScreenResolution.X) * ItiApp.MainFrame.Document.m_fZoom),
                                               (int)Math.Round(ItiApp.ScreenResolution.Y * obj.Region.Location.Y / ItiApp.ScreenResolution.Y * ItiApp.MainFrame.Document.m_fZoom),
                                               (int)Math.Round(ItiApp.ScreenResolution.X * obj.Region.Width / ItiApp.ScreenResolution.X * ItiApp.MainFrame.Document.m_fZoom),
                                               (int)Math.Round(ItiApp.ScreenResolution.Y * obj.Region.Height / ItiApp.ScreenResolution.Y * ItiApp.MainFrame.Document.m_fZoom));
            }
            // Both branches are divided by m_fZoom here. In the DisplaySystemPixelUnit branch this
            // cancels the multiply above, leaving the region's document coordinates rounded to
            // whole numbers.
            rctRecogedRegion.Location = new PointF(rctRecogedRegion.Location.X / ItiApp.MainFrame.Document.m_fZoom,
                                                   rctRecogedRegion.Location.Y / ItiApp.MainFrame.Document.m_fZoom);
            rctRecogedRegion.Width /= ItiApp.MainFrame.Document.m_fZoom;
            rctRecogedRegion.Height /= ItiApp.MainFrame.Document.m_fZoom;
            // Clipping to the image keeps the requested area inside the bitmap handed to the
            // recognizer.
            rctRecogedRegion.Intersect(new RectangleF(new PointF(), new SizeF(BackgroundImage.Width, BackgroundImage.Height)));
            // Repacks the box as left, top, right, bottom inside a RectangleF, so the size fields
            // carry right and bottom. Region (10,20,100,50) becomes location (10,20) with size
            // (110,70).
            rctRecogedRegion = new RectangleF(rctRecogedRegion.Location, new SizeF(rctRecogedRegion.Left + rctRecogedRegion.Width,
                                                                                   rctRecogedRegion.Top + rctRecogedRegion.Height));
            nWithasking = RecognizeRectangleOfImageFile(strImagePath, strResultFile, System.Drawing.Rectangle.Round(rctRecogedRegion));
          }
        }
        if (nWithasking == -1) nWithasking = RecognizeRectangleOfImageFile(strImagePath, strResultFile, new System.Drawing.Rectangle(0, 0, BackgroundImage.Width, BackgroundImage.Height));
        List<Rectangle> rectlist = ParsingRectangleFile(strResultFile, 0);
        if (System.IO.File.Exists(strImagePath))
          System.IO.File.Delete(strImagePath);
        if (System.IO.File.Exists(strResultFile))
          System.IO.File.Delete(strResultFile);
        nCnt = rectlist.Count;
      }
      catch (Exception exp)
      {
        ItiApp.WriteEVNETECLogFile(exp.ToString());
        nCnt = 0;
      }
      return nCnt;
    }

    internal void RecogeRectangle()
    {
      // Asks for an inset offset, checks the object limit, records an undo step, and then replaces
      // every recognition region with the boxes found inside it. The new ItiRect objects are
      // sorted top to bottom, then left to right, and numbered in that order. Cancelling the
      // dialog, or exceeding the limit, leaves the document unchanged.
      SetOffsetRecogRect frmOffset = new SetOffsetRecogRect();
      if (frmOffset.ShowDialog() != DialogResult.OK)
        return;
      // The projected count is current objects (groups expanded) plus predicted boxes minus the
      // regions that will be removed. For example, 1990 + 15 − 3 = 2002 exceeds 2000, so the
      // command is refused.
      if (GetObjectsCount(m_listObjects) + RecogRectCount() - GetRecogRegionCount() > ItiDocument.MaxObjects)
      {
        MessageBox.Show(Alrinex.Properties.Resources.ErrorOverloadObject, Application.ProductName);
        return;
      }
      // The undo snapshot is taken before any region is removed.
      ItiUndoRedoAction.Add(m_listObjects);
      int nOffset = Convert.ToInt32(frmOffset.numericOffset.Value);
      RectangleF rctRecogedRegion;
      string strImagePath = ItiApp.WorkPath + "BackImageForRecog.bmp";
      string strResultFile = ItiApp.WorkPath + "RecognizedRect.tmp";
      try
      {
        if (System.IO.File.Exists(strImagePath))
          System.IO.File.Delete(strImagePath);
        if (System.IO.File.Exists(strResultFile))
          System.IO.File.Delete(strResultFile);
        Bitmap bmpSrc = new Bitmap(BackgroundImage.Width, BackgroundImage.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
        Graphics graph = Graphics.FromImage(bmpSrc);
        graph.TranslateTransform(bmpSrc.Width / 2, bmpSrc.Height / 2);
        graph.RotateTransform(m_fAngle);
        graph.DrawImage(BackgroundImage, -bmpSrc.Width / 2, -bmpSrc.Height / 2, bmpSrc.Width, bmpSrc.Height);
        graph.Dispose();
        ImageCodec.Encode(bmpSrc, strImagePath);
        bmpSrc.Dispose();
        ItiApp.MainFrame.View.ClearSelectObjectList(null);
        int nWithasking = -1;
        // Iterating backwards keeps the indices valid when RemoveAt drops each region after it has
        // been recognized.
        for (int idx = m_listObjects.Count - 1; idx >= 0; idx--)
        {
          ItiDrawObject obj = m_listObjects[idx];
          if (obj is ItiRecogRegion)
          {
            if (!DisplaySystemPixelUnit)
            {
              rctRecogedRegion = ItiObjectView.ConvertToPhysicPixel(obj.Region);
            }
            else
            {
              rctRecogedRegion = new Rectangle(Convert.ToInt32(Math.Round((ItiApp.ScreenResolution.X * obj.Region.Location.X / ItiApp.ScreenResolution.X)) * ItiApp.MainFrame.Document.m_fZoom),
                                               (int)Math.Round((ItiApp.ScreenResolution.Y * obj.Region.Location.Y / ItiApp.ScreenResolution.Y * ItiApp.MainFrame.Document.m_fZoom)),
                                               (int)Math.Round((ItiApp.ScreenResolution.X * obj.Region.Width / ItiApp.ScreenResolution.X * ItiApp.MainFrame.Document.m_fZoom)),
                                               (int)Math.Round((ItiApp.ScreenResolution.Y * obj.Region.Height / ItiApp.ScreenResolution.Y * ItiApp.MainFrame.Document.m_fZoom)));
            }
            rctRecogedRegion.Location = new PointF(rctRecogedRegion.Location.X / ItiApp.MainFrame.Document.m_fZoom,
                                                   rctRecogedRegion.Location.Y / ItiApp.MainFrame.Document.m_fZoom);
            rctRecogedRegion.Width /= ItiApp.MainFrame.Document.m_fZoom;
            rctRecogedRegion.Height /= ItiApp.MainFrame.Document.m_fZoom;
            rctRecogedRegion.Intersect(new RectangleF(new PointF(), new SizeF(BackgroundImage.Width, BackgroundImage.Height)));
            rctRecogedRegion = new RectangleF(rctRecogedRegion.Location, new SizeF(rctRecogedRegion.Left + rctRecogedRegion.Width,
                                                                                   rctRecogedRegion.Top + rctRecogedRegion.Height));
            nWithasking = RecognizeRectangleOfImageFile(strImagePath, strResultFile, new System.Drawing.Rectangle(Convert.ToInt32(rctRecogedRegion.Left), Convert.ToInt32(rctRecogedRegion.Top), 
                                                                                        Convert.ToInt32(rctRecogedRegion.Width), Convert.ToInt32(rctRecogedRegion.Height)));
            m_listObjects.RemoveAt(idx);
          }
        }
        if (nWithasking == -1) nWithasking = RecognizeRectangleOfImageFile(strImagePath, strResultFile, new System.Drawing.Rectangle(0, 0, BackgroundImage.Width, BackgroundImage.Height));
        // Each recognized box is shrunk by nOffset on every side, and boxes that become too small
        // are dropped.
        List<Rectangle> rectlist = ParsingRectangleFile(strResultFile, nOffset);
        PointF ptDpi;
        // Same pixel-to-document scale that OpenJalrelin3File uses: 72 / dpi when
        // DisplaySystemPixelUnit is false, 1 otherwise.
        if (!DisplaySystemPixelUnit)
        {
          ptDpi = new PointF(72F / BackgroundImage.HorizontalResolution, 72F / BackgroundImage.VerticalResolution);
        }
        else
        {
          ptDpi = new PointF(1, 1);
        }
        List<ItiDrawObject> objList = new List<ItiDrawObject>();
        for (int i = 0; i < rectlist.Count; i++)
        {
          ItiRect rt = new ItiRect(this);
          rt.Region = new RectangleF(rectlist[i].Left * ptDpi.X, rectlist[i].Top * ptDpi.Y, rectlist[i].Width * ptDpi.X, rectlist[i].Height * ptDpi.Y);
          objList.Add(rt);
        }
        //for ascent-sorting object from top to bottom
        for (int i = 0; i < rectlist.Count - 1; i++)
        {
          for (int j = i + 1; j < rectlist.Count; j++)
          {
            if (objList[i].Region.Top > objList[j].Region.Top)
            {
              RectangleF rct = objList[i].Region;
              objList[i].Region = objList[j].Region;
              objList[j].Region = rct;
            }
            if (objList[i].Region.Top == objList[j].Region.Top)
            {
              if (objList[i].Region.Left > objList[j].Region.Left)
              {
                RectangleF rct = objList[i].Region;
                objList[i].Region = objList[j].Region;
                objList[j].Region = rct;
              }
            }
          }
        }
        // Each rectangle is added right after it gets its index, so the next
        // GetAvailableObjectIndex call sees it and hands out the next free number.
        foreach (ItiDrawObject obj in objList)
        {
          ((ItiRect)obj).Index = GetAvailableObjectIndex(typeof(ItiRect));
          // The constructor named every box after the same free index; the name follows the new index.
          obj.Name = ItiDrawObject.ObjectDefaultNameArrray[1] + obj.Index.ToString();
          m_listObjects.Add(obj);
        }

        // Temporary files are removed only on success; after a failure they remain until the next
        // run deletes them at its start.
        if (System.IO.File.Exists(strImagePath))
          System.IO.File.Delete(strImagePath);
        if (System.IO.File.Exists(strResultFile))
          System.IO.File.Delete(strResultFile);
      }
      catch (Exception exp)
      {
        ItiApp.WriteEVNETECLogFile(exp.ToString());
      }
    }

    public static List<Rectangle> ParsingRectangleFile(String strRecogRectFile, int nOffset)
    {
      // Reads "left,top,right,bottom" lines and shrinks each box by nOffset on all sides. A box is
      // kept only if both shrunk sides exceed 5. With offset 2, "10,20,60,40" becomes (12,22) with
      // size 46×16. A missing file gives an empty list, reading stops at the first line without a
      // comma, and non-numeric fields throw to the caller.
      int nLeft, nTop, nRight, nBottom;
      int index;
      List<Rectangle> recogRect = new List<Rectangle>();
      if (System.IO.File.Exists(strRecogRectFile))
      {
        using (System.IO.StreamReader rd = new System.IO.StreamReader(strRecogRectFile))
        {
          string strReadLine;
          while ((strReadLine = rd.ReadLine()) != null)
          {
            index = strReadLine.IndexOf(",");
            if (index < 0)
              break;
            int index1 = strReadLine.IndexOf(",", index + 1);
            int index2 = strReadLine.IndexOf(",", index1 + 1);
            nLeft = Convert.ToInt32(strReadLine.Substring(0, index));
            nTop = Convert.ToInt32(strReadLine.Substring(index + 1, index1 - index - 1));
            nRight = Convert.ToInt32(strReadLine.Substring(index1 + 1, index2 - index1 - 1));
            nBottom = Convert.ToInt32(strReadLine.Substring(index2 + 1, strReadLine.Length - index2 - 1));
            if (nRight - nLeft - 2 * nOffset > 5 && nBottom - nTop - 2 * nOffset > 5)
            {
              Rectangle rt = new Rectangle(new Point(nLeft + nOffset, nTop + nOffset), new Size(Math.Abs(nRight - nLeft - 2 * nOffset), Math.Abs(nBottom - nTop - 2 * nOffset)));
              recogRect.Add(rt);
            }
          }
        }
      }
      return recogRect;
    }
    #endregion Method for convertaion older JalreLin
    #region Method for adjusting printing location

    public static void AdjustOffsetAutoSecond()
    {
      // Second stage of automatic calibration, run once the test sheet has been scanned. It
      // recognizes boxes over the whole scan and converts them to points with m_DPIforAdjust. It
      // takes the first box near AdjustOffsetRect's size and sets the document offset to the
      // negative of its displacement, then reports that offset in millimetres. The finally block
      // always clears the adjusting flag.
      try
      {
        string strImagePath = ItiApp.MainFrame.strScanImageForAutoPrintAdjust;
        string strResultFile = ItiApp.WorkPath + "RecognizedRect.tmp";
        if (!System.IO.File.Exists(strImagePath))
        {
          ItiApp.WriteEVNETECLogFile("認識した範囲がありません。");
          return;
        }
        Bitmap bmp = ImageCodec.Decode(strImagePath);
        // The scan path is cleared, so each scan is used for calibration only once.
        ItiApp.MainFrame.strScanImageForAutoPrintAdjust = "";
        System.Drawing.Rectangle rctRecogRegion = new System.Drawing.Rectangle(new Point(), new System.Drawing.Size(bmp.Width, bmp.Height));
        bmp.Dispose();
        if (rctRecogRegion.IsEmpty)
        {
          MessageBox.Show("認識した範囲がありません。", Application.ProductName);
          return;
        }
        int nWithasking = RecognizeRectangleOfImageFile(strImagePath, strResultFile, rctRecogRegion);
        List<Rectangle> rectlist = ParsingRectangleFile(strResultFile, 0);
        if (System.IO.File.Exists(strResultFile))
          System.IO.File.Delete(strResultFile);
        if (System.IO.File.Exists(strImagePath))
          System.IO.File.Delete(strImagePath);

        float nDpiX = ItiDocument.m_DPIforAdjust.X;
        float nDpiY = ItiDocument.m_DPIforAdjust.Y;

        // At 300 dpi the factor is 0.24, so a box at pixel 834 sits at (834 − 1) × 0.24 ≈ 199.9
        // points.
        PointF ptDpi = new PointF(72F / nDpiX, 72F / nDpiY);
        List<RectangleF> objList = new List<RectangleF>();
        for (int i = 0; i < rectlist.Count; i++)
        {
          objList.Add(new RectangleF((rectlist[i].Left - 1) * ptDpi.X, (rectlist[i].Top - 1) * ptDpi.Y, rectlist[i].Width * ptDpi.X, rectlist[i].Height * ptDpi.Y));
        }
        // The size tolerance in points. Only the first nWithasking boxes are checked, in the order
        // they appear in the result file.
        float diff = 30F;
        if (nWithasking > 0)
        {
          RectangleF rctSelected = new RectangleF();
          for (int i = 0; i < nWithasking && i < objList.Count; i++)
          {
            if (Math.Abs(objList[i].Height - ItiDocument.AdjustOffsetRect.Height) < diff)
              if (Math.Abs(objList[i].Width - ItiDocument.AdjustOffsetRect.Width) < diff)
              {
                rctSelected = objList[i];
                break;
              }
          }
          if (rctSelected.IsEmpty)
          {
            MessageBox.Show("自動印刷位置調整が失敗しました。\n\nテスト用紙をスキャナに正確にセットして、もう一度操作をやり直してください。", "印刷位置調整の失敗");
            return;
          }
          // A box found at x = 210 points against the expected 200 gives an offset of −10 points.
          // Converting with 25.4 / 72 gives about −3.53 mm, which picks the leftward message. The
          // "R" format prints the value at full round-trip precision.
          float xOffset = ItiApp.MainFrame.Document.m_ptCoordinate.X = -(rctSelected.X - ItiDocument.AdjustOffsetRect.X);
          float yOffset = ItiApp.MainFrame.Document.m_ptCoordinate.Y = -(rctSelected.Y - ItiDocument.AdjustOffsetRect.Y);
          string sx, sy;
          xOffset = 25.4F * xOffset / 72;
          yOffset = 25.4F * yOffset / 72;
          if (xOffset >= 0F)
          {
            sx = string.Format("右へ{0:R}mmに設定しました。", xOffset);
          }
          else
          {
            sx = string.Format("左へ{0:R}mmに設定しました。", -xOffset);
          }
          if (yOffset >= 0F)
          {
            sy = string.Format("下へ{0:R}mm、", yOffset);
          }
          else
          {
            sy = string.Format("上へ{0:R}mm、", -yOffset);
          }

          MessageBox.Show("印刷位置調整の完了。 \n\n自動印刷位置調整が完了しました。\n\n(" + sy + sx + ")", Application.ProductName);
          // The new offset is saved with the usual X-to-vertical and Y-to-horizontal pairing, and
          // m_bUpdate marks the document for refresh.
          ItiRegistry.AutoValue.PrintVertMove = ItiApp.MainFrame.Document.m_ptCoordinate.X;
          ItiRegistry.AutoValue.PrintHorizMove = ItiApp.MainFrame.Document.m_ptCoordinate.Y;
          ItiApp.MainFrame.Document.m_bUpdate = true;
        }
        else
        {
          MessageBox.Show("自動印刷位置調整が失敗しました。\n\nテスト用紙をスキャナに正確にセットして、もう一度操作をやり直してください。","印刷位置調整の失敗");
        }
      }
      catch (Exception exp)
      {
        ItiApp.WriteEVNETECLogFile(exp.ToString());
      }
      finally
      {
        ItiObjectView.m_bNowAdjustOffsetPrint = false;
      }
    }

    public static void AdjustOffsetAuto(PrintDocument printDocument)
    {
      // First stage of automatic calibration. Yes prints a test page and then continues into the
      // scan step, and No goes straight to the scan step. In the scan step, confirming stores a
      // fresh work path on the main frame and starts the TWAIN read; AdjustOffsetAutoSecond later
      // reads that path. The finally block clears the adjusting flag on every path.
      ItiObjectView.m_bNowAdjustOffsetPrint = true;
      try
      {
        AdjustPrinterOffsetAuto0 frmAutoAdjust0 = new AdjustPrinterOffsetAuto0();
        switch (frmAutoAdjust0.ShowDialog())
        {
          case DialogResult.Yes:
            PrintDialog printDialog = new PrintDialog();
            printDialog.Document = printDocument;
            if (printDialog.ShowDialog() != DialogResult.OK)
            {
              // Cancelling the print dialog skips printing but still offers the scan step.
              goto case DialogResult.No;
            }
            PaperSize paperSize = new PaperSize();
            PaperSize nowPaperSize = printDocument.DefaultPageSettings.PaperSize;
            bool nowLandscape = printDocument.DefaultPageSettings.Landscape;
            // Uses the first paper whose name contains "A4". If none is found, the method returns
            // without printing or scanning.
            foreach (PaperSize pz in printDocument.PrinterSettings.PaperSizes)
            {
              if (pz.PaperName.Contains("A4"))
              {
                paperSize = pz;
                break;
              }
            }
            if (paperSize.Width == 0 || paperSize.Height == 0) return;
            // Paper and orientation are forced to A4 portrait only for this print and restored
            // right after, so the user's page settings survive.
            printDocument.DefaultPageSettings.PaperSize = paperSize;
            printDocument.DefaultPageSettings.Landscape = false;
            printDocument.Print();
            printDocument.DefaultPageSettings.PaperSize = nowPaperSize;
            printDocument.DefaultPageSettings.Landscape = nowLandscape;
            goto case DialogResult.No;
          case DialogResult.Cancel:
            ItiObjectView.m_bNowAdjustOffsetPrint = false;
            break;
          case DialogResult.No:
            AdjustPrinterOffsetAuto1 frmAutoAdjust1 = new AdjustPrinterOffsetAuto1();
            if (frmAutoAdjust1.ShowDialog() != DialogResult.Yes)
            {
              ItiObjectView.m_bNowAdjustOffsetPrint = false;
              break;
            }
            string strImagePath = ItiApp.WorkPath + "ImageFileForAdjustOffset.bmp";
            if (System.IO.File.Exists(strImagePath))
              System.IO.File.Delete(strImagePath);
            ItiApp.MainFrame.strScanImageForAutoPrintAdjust = strImagePath;
            ItiApp.MainFrame.ReadFromTwain();
            break;
        }
      }
      catch (Exception exp)
      {
        ItiApp.WriteEVNETECLogFile(exp.ToString());
      }
      finally
      {
        ItiObjectView.m_bNowAdjustOffsetPrint = false;
      }
    }
    #endregion Method for adjusting printing location

    #region Moethod for improving obejct
    internal bool IsNameChangable(ItiDrawObject itiObj, String strNewName)
    {
      // Validates a new name and, when it passes, applies it and refreshes the views. Rejected
      // names show a message and return false: empty names, names with a straight or typographic
      // double quote, names already in use, and names containing another type's default name. Any
      // exception is swallowed and the method still returns true.
      try
      {
        if (strNewName == "")
        {
          MessageBox.Show(Alrinex.Properties.Resources.InvalidEmptyName, Application.ProductName);
          return false;
        }
        if (strNewName.Contains('"') || strNewName.Contains('”'))
        {
          MessageBox.Show(string.Format(Alrinex.Properties.Resources.InvalidNameInput, '"'), Application.ProductName);
          return false;
        }
        int tempn = -1;
        if (strNewName != itiObj.Name && ItiApp.MainFrame.Document.IsUsedName(strNewName, ref tempn))
        {
          MessageBox.Show(Alrinex.Properties.Resources.SameNameUsed);
          return false;
        }
        // A name containing the default-name entry of the object's own type is allowed. For
        // example, an ItiRect may use entry 1, but a name containing the shape entry 2 is refused.
        // Types not listed use entry 0.
        if (strNewName != itiObj.Name)
        {
          int nlimit = 0;
          if (itiObj is ItiRect)
          {
            nlimit = 1; //RECT_OBJECT_NAME
          }
          else if (itiObj is ItiShape)
          {
            nlimit = 2; //SHAPE_OBJECT_NAME
          }
          else if (itiObj is ItiCheck)
          {
            nlimit = 8; //CHECK_OBJECT_NAME
          }
          else if (itiObj is ItiImage)
          {
            nlimit = 3; //IMAGE_OBJECT_NAME
          }
          else if (itiObj is ItiTableLink)
          {
            nlimit = 4; //BOOK_OBJECT_NAME
          }
          foreach (String str in ItiDrawObject.ObjectDefaultNameArrray)
          {
            tempn = strNewName.IndexOf(str);
            if (tempn <= -1) continue;
            if (ItiDrawObject.ObjectDefaultNameArrray[nlimit] == str)
              continue;
            MessageBox.Show(Alrinex.Properties.Resources.SameAsDefaultName);
            return false;
          }
        }
        // The name is applied here, so callers need not set Name themselves after a true result.
        itiObj.Name = strNewName;
        ItiApp.MainFrame.Document.IsModified = true;
        ItiApp.MainFrame.UpdateToolStrip();
        ItiApp.MainFrame.Workspace.Invalidate();
        ItiApp.MainFrame.RefreshObjectRectList();
      }
      catch { }
      return true;
    }

    internal bool IsUsedName(string strName, ref int nIdx)
    {
      // Returns the first match and writes its index to nIdx. For a match inside a group, nIdx
      // receives the group's Index, not the child's. Cells of top-level label tables return their
      // own Index. Table-link cells are not searched.
      foreach (ItiDrawObject obj in m_listObjects)
      {
        if (obj.Name.Equals(strName))
        {
          nIdx = obj.Index;
          return true;
        }
        if (obj is ItiLabelTable)
        {
          foreach (ItiRect rt in (obj as ItiLabelTable).m_listRects)
          {
            if (rt.Name.Equals(strName))
            {
              nIdx = rt.Index;
              return true;
            }
          }
        }
        if (obj is ItiGroup)
        {
          foreach (ItiDrawObject o in (obj as ItiGroup).m_listGroupObject)
          {
            if (o.Name.Equals(strName))
            {
              nIdx = obj.Index;
              return true;
            }
            if (o is ItiLabelTable)
              foreach (ItiRect rt in (o as ItiLabelTable).m_listRects)
              {
                if (rt.Name.Equals(strName))
                {
                  nIdx = obj.Index;
                  return true;
                }
              }
          }
        }
      }
      return false;
    }

    internal int GetLabelIdx()
    {
      // Next label number: 1 plus the forced-edit label table's cell count. While editing, one
      // page of cells (count divided by columns × rows) is taken off and the new cells are added.
      // With 12 cells in 2 × 3, the result is 13 normally, and 11 + the new cell count while
      // editing.
      int nIdx = 1;
      var labelTable = ItiApp.MainFrame.ForcedEdit_LabelTable;
      nIdx += labelTable.m_listRects.Count;
      if (labelTable.State == ItiLabelTable.ItiLabelTableState.EDITING)
      {
        nIdx -= labelTable.m_listRects.Count / (labelTable.m_nNumColumns * labelTable.m_nNumRows);
        nIdx += labelTable.NewCellRects.Count;
      }
      return nIdx;
    }

    internal int GetAvailableObjectIndex(Type objType)
    {
      // Finds the smallest positive index not used by an object of exactly this type (GetType
      // equality, not inheritance), at top level or in groups. For ItiRect, label-table cells
      // count too. Each collision bumps the candidate and restarts the scan; indices 1, 2 and 4 in
      // use yield 3.
      int nIndex = 1;
      bool bIndexFalg = true;
      while (bIndexFalg)
      {
        bIndexFalg = false;
        foreach (ItiDrawObject obj in m_listObjects)
        {
          if (obj.GetType() == objType && obj.Index == nIndex)
          {
            nIndex++;
            bIndexFalg = true;
            break;
          }
          if (objType == typeof(ItiRect) && obj is ItiLabelTable)
          {
            foreach (ItiRect rt in (obj as ItiLabelTable).m_listRects)
            {
              if (rt.Index == nIndex)
              {
                nIndex++;
                bIndexFalg = true;
                break;
              }
            }
          }
          if (obj is ItiGroup)
          {
            foreach (ItiDrawObject obj1 in (obj as ItiGroup).m_listGroupObject)
            {
              if (obj1.GetType() == objType && obj1.Index == nIndex)
              {
                nIndex++;
                bIndexFalg = true;
                break;
              }
              if (objType == typeof(ItiRect) && obj1 is ItiLabelTable)
              {
                foreach (ItiRect rt in (obj1 as ItiLabelTable).m_listRects)
                {
                  if (rt.Index == nIndex)
                  {
                    nIndex++;
                    bIndexFalg = true;
                    break;
                  }
                }
              }
            }
          }
        }
      }
      return nIndex;
    }

    public static String JaHalf2Full(string strHalf)
    {
      // Converts characters one at a time using Unicode offsets. Any exception is logged, and the
      // part converted so far is returned.
      String strFull = "";
      try
      {
        char c;
        for (int idx = 0; idx < strHalf.Length; idx++)
        {
          c = strHalf[idx];
          // The range '!' to 127 is shifted by 0xFF01 − 33, so 'A' (0x41) becomes 0xFF21. The
          // space character is not in the range and is copied unchanged.
          if ('!' <= c && c <= 127)
          {
            strFull += Convert.ToChar(0xFF01 + c - 33);
          }
          else if (0xFF67 <= c && c <= 0xFF9F)
          {
            if (0xFF67 <= c && c <= 0xFF75)
            {
              // Lookup string for 0xFF67–0xFF75, indexed by c − 0xFF67.
              String str = "ァィゥェォャュョッーアイウエオ";
              strFull += Convert.ToString(str[(int)(c - 0xFF67)]);
            }
            else if (0xFF76 <= c && c <= 0xFF84)
            {
              // When the next character is 0xFF9E, it is consumed together with the base and the
              // result is one code point higher. For 0xFF77 that gives 0x30AD alone and 0x30AE
              // with the mark. Bases from 0xFF82 on get one extra step.
              if (idx + 1 < strHalf.Length && strHalf[idx + 1] == 0xFF9E)
              {
                strFull += Convert.ToChar(0x30AB + (c - 0xFF76 + 1) * 2 - 1 + ((c >= 0xFF82) ? 1 : 0));
                idx++;
              }
              else
              {
                strFull += Convert.ToChar(0x30AB + (c - 0xFF76) * 2 + ((c >= 0xFF82) ? 1 : 0));
              }
            }
            else if (0xFF85 <= c && c <= 0xFF89)
            {
              strFull += Convert.ToChar(0x30CA + (c - 0xFF85));
            }
            else if (0xFF8A <= c && c <= 0xFF8E)
            {
              // These bases use three code points each: the base, +1 when followed by 0xFF9E, and
              // +2 when followed by 0xFF9F. For 0xFF8A this gives 0x30CF, 0x30D0 and 0x30D1.
              if (idx + 1 < strHalf.Length)
              {
                if (strHalf[idx + 1] == 0xFF9E)
                {
                  strFull += Convert.ToChar(0x30CF + (c - 0xFF8A + 1) * 3 - 2);
                  idx++;
                  continue;
                }
                else if (strHalf[idx + 1] == 0xFF9F)
                {
                  strFull += Convert.ToChar(0x30CF + (c - 0xFF8A + 1) * 3 - 1);
                  idx++;
                  continue;
                }
              }
              strFull += Convert.ToChar(0x30CF + (c - 0xFF8A) * 3);
            }
            else if (0xFF8F <= c && c <= 0xFF93)
            {
              strFull += Convert.ToChar(0x30DE + (c - 0xFF8F));
            }
            else if (0xFF94 <= c && c <= 0xFF96)
            {
              strFull += Convert.ToChar(0x30E4 + (c - 0xFF94) * 2);
            }
            else if (0xFF97 <= c && c <= 0xFF9D)
            {
              strFull += Convert.ToChar(c == 0xFF9D ? 0x30F3 : 0x30E9 + (c - 0xFF97) + ((c == 0xFF9C) ? 1 : 0));
            }
            else if (c == 0xFF9E || c == 0xFF9F)
            {
              // A mark that follows no matching base is dropped.
              continue;
            }
          }
          else
          {
            strFull += c;
          }
        }
      }
      catch (Exception exp)
      {
        ItiApp.WriteEVNETECLogFile(exp.ToString());
      }
      return strFull;
    }
    #endregion Moethod for improving obejct

    #region Methods for Snapping mouse point
    /// <summary>
    /// Grid, Guide直線表示
    /// </summary>
    /// <param name="ptMouse">実座標</param>
    /// <param name="strType">"BOTH" "GRID" "GUIDE"</param>
    /// <returns></returns>
    public PointF ThroughSnap(PointF ptMouse, String strType)
    {
      // Returns the point unchanged unless grid snapping or guide snapping is fully on, meaning
      // both the display flag and the snap flag are set. strType is compared without case.
      if ((!m_bIsGridOn || !m_bIsSnapeToGrid) && (!m_bIsGuideOn || !m_bIsSnapeToGuide))
        return ptMouse;
      PointF ptMousePos = new PointF();
      int nDefineMin = 20;
      strType = strType.ToUpper();

      PointF ptGridPoint = new PointF(0, 0);
      if (strType == "BOTH" || strType == "GRID")
      {
        // Rounds to the nearest grid multiple with Math.Round's default round-half-to-even. With a
        // step of 15, X = 37 gives 2.47, then 30; X = 37.5 gives 2.5, which rounds to 2, then 30.
        ptGridPoint.X = Convert.ToInt32(m_ptGridSize.Width * Math.Round(ptMouse.X / m_ptGridSize.Width));
        ptGridPoint.Y = Convert.ToInt32(m_ptGridSize.Height * Math.Round(ptMouse.Y / m_ptGridSize.Height));
      }

      PointF ptGuidePoint = new PointF(0, 0);
      if (strType == "BOTH" || strType == "GUIDE")
      {
        // The search starts from 0, so a guide is taken only when it is nearer than 0 to the mouse
        // coordinate.
        foreach (float pos in m_listVGuide)
        {
          float guideX = pos;
          if (Math.Abs(ptMouse.X - guideX) < Math.Abs(ptMouse.X - ptGuidePoint.X))
          {
            ptGuidePoint.X = guideX;
          }
        }

        foreach (float pos in m_listHGuide)
        {
          float guideY = pos;
          if (Math.Abs(ptMouse.Y - guideY) < Math.Abs(ptMouse.Y - ptGuidePoint.Y))
          {
            ptGuidePoint.Y = guideY;
          }
        }
      }
      // Grid & Guide 両表示
      if (m_bIsGridOn && m_bIsSnapeToGrid && m_bIsGuideOn && m_bIsSnapeToGuide)
      {
        // With both snap modes on, each axis takes the nearer of the grid and guide candidates; a
        // tie goes to the guide.
        if (strType == "BOTH")
        {
          if (Math.Abs(ptMouse.X - ptGridPoint.X) < Math.Abs(ptMouse.X - ptGuidePoint.X))
          {
            ptMousePos.X = ptGridPoint.X;
          }
          else
          {
            ptMousePos.X = ptGuidePoint.X;
          }
          if (Math.Abs(ptMouse.Y - ptGridPoint.Y) < Math.Abs(ptMouse.Y - ptGuidePoint.Y))
          {
            ptMousePos.Y = ptGridPoint.Y;
          }
          else
          {
            ptMousePos.Y = ptGuidePoint.Y;
          }
        }
        if (strType == "GRID")
        {
          ptMousePos = ptGridPoint;
        }
        if (strType == "GUIDE")
        {
          ptMousePos = ptGuidePoint;
        }
      }
      // Gridのみ
      else
      {
        // Only one snap mode can be active here, since the early return removed the case where
        // both are off.
        if (strType == "BOTH" || strType == "GRID")
        {
          if (m_bIsGridOn && m_bIsSnapeToGrid)
          {
            ptMousePos = ptGridPoint;
          }
        }
        // Guideのみ
        if (strType == "BOTH" || strType == "GUIDE")
        {
          if (m_bIsSnapeToGuide && m_bIsGuideOn)
          {
            ptMousePos = ptGuidePoint;
          }
        }
      }
      // A snap applies only within 20 units on each axis. With the 30 from the grid example, 37 is
      // 7 away and snaps to 30. A candidate 25 away would leave the mouse coordinate as it is.
      if (Math.Abs(ptMousePos.X - ptMouse.X) > nDefineMin)
      {
        ptMousePos.X = ptMouse.X;
      }
      if (Math.Abs(ptMousePos.Y - ptMouse.Y) > nDefineMin)
      {
        ptMousePos.Y = ptMouse.Y;
      }
      return ptMousePos;
    }
    #endregion Methods for Snapping mouse point

    #region Methods for Printing
    internal void GetPrintInfo(ref PrintDocument printDocument, ref int nRowsPerPage, ref int nPages)
    {
      // Scans objects one group level deep to find table links, label tables and field objects. A
      // later object overwrites the rows per page set by an earlier one. Rows count only when
      // column 0 holds true. Pages are ceil(rows ÷ rows per page) when a table link, or a label
      // table with a nonzero count, is present outside book mode. Otherwise field objects give one
      // page per row, and anything else gives 1. With 25 checked rows and a 10-row link, that is 3
      // pages.
      try
      {
        bool bLinkExist = false;
        bool bTableExist = false;
        bool bField = false;
        ItiGroup group = null;

        if (m_itiTable.m_sheet != null)
        {
          foreach (ItiDrawObject obj in m_listObjects)
          {
            if (obj is ItiRect && (obj as ItiRect).TextMode == ItiRectTextMode.Field)
              bField = true;
            else if (obj is ItiCheck && (obj as ItiCheck).TableFieldIndex >= 1)
              bField = true;
            else if (obj is ItiLabelTable)
            {
              bTableExist = true;
              nRowsPerPage = (obj as ItiLabelTable).GetPrintableRectsPerPage();
            }
            else if (obj is ItiTableLink)
            {
              bLinkExist = true;
              nRowsPerPage = (obj as ItiTableLink).m_nNumRows;
            }
            else if (obj is ItiGroup)
            {
              group = obj as ItiGroup;
              foreach (ItiDrawObject obj1 in group.m_listGroupObject)
              {
                if (obj1 is ItiRect && (obj1 as ItiRect).TextMode == ItiRectTextMode.Field)
                  bField = true;
                else if (obj1 is ItiTableLink)
                {
                  bLinkExist = true;
                  nRowsPerPage = (obj1 as ItiTableLink).m_nNumRows;
                }
                else if (obj1 is ItiLabelTable)
                {
                  bTableExist = true;
                  nRowsPerPage = (obj1 as ItiLabelTable).GetPrintableRectsPerPage();
                }
                else if (obj1 is ItiCheck && (obj1 as ItiCheck).TableFieldIndex >= 1)
                  bField = true;
              }
            }
          }
        }
        nPages = 1;
        int nValidRows = 0;
        if (m_itiTable.m_sheet != null)
        {
          for (int i = 0; i < m_itiTable.m_sheet.Rows.Count; i++)
          {
            // The first column is cast to bool; a value of another type throws, and the catch
            // leaves the out values as far as they were set.
            if (m_itiTable.m_sheet.GetValue(i, 0) != null && (bool)m_itiTable.m_sheet.GetValue(i, 0))
              nValidRows++;
          }
        }
        if (m_itiTable.m_sheet != null && bLinkExist && m_bIsBookPrintMode == false)
        {
          nPages = Convert.ToInt32(Math.Ceiling((float)nValidRows / nRowsPerPage));
        }
        else if (m_itiTable.m_sheet != null && bTableExist && nRowsPerPage != 0 && m_bIsBookPrintMode == false)
        {
          nPages = Convert.ToInt32(Math.Ceiling((float)nValidRows / nRowsPerPage));
        }
        else if (m_itiTable.m_sheet != null && bField)
        {
          nPages = nValidRows;
          nRowsPerPage = 1;
        }
        // The print range covers pages 1 to nPages, both as the selection and as the maximum the
        // print dialog allows.
        printDocument.PrinterSettings.PrintFileName = m_strFileName;
        printDocument.PrinterSettings.PrintRange = PrintRange.AllPages;
        printDocument.PrinterSettings.PrinterName = m_strPrinterName;
        printDocument.PrinterSettings.FromPage = 1;
        printDocument.PrinterSettings.ToPage = nPages;
        printDocument.PrinterSettings.MaximumPage = nPages;
        printDocument.DocumentName = m_strFileName;
      }
      catch (Exception e)
      {
        ItiApp.WriteEVNETECLogFile(e.ToString());
      }
    }
    internal int GetRowIdxOfPage(int nNowPage)
    {
      // Maps a page number to the sheet row of its first record. Rows per page come from the first
      // table link or label table found. With neither, the method needs a field-bound rect or
      // check, or it returns −1. It walks rows whose column 0 is true and returns the one after
      // the threshold: nNowPage in book mode or for one row per page, otherwise nNowPage × rows
      // per page. With 10 rows per page and nNowPage = 2, it returns the 21st checked row; past
      // the last checked row it returns −1.
      try
      {
        if (m_itiTable.m_sheet == null)
          return -1;
        int nRowsPerPage = 0;
        ItiGroup group = null;
        foreach (ItiDrawObject obj in m_listObjects)
        {
          if (obj is ItiTableLink)
            nRowsPerPage = (obj as ItiTableLink).m_nNumRows;
          else if (obj is ItiLabelTable)
            nRowsPerPage = (obj as ItiLabelTable).GetPrintableRectsPerPage();
          if (obj is ItiGroup)
          {
            group = obj as ItiGroup;
            foreach (ItiDrawObject obj1 in group.m_listGroupObject)
            {
              if (obj1 is ItiTableLink)
              {
                nRowsPerPage = (obj1 as ItiTableLink).m_nNumRows;
                break;
              }
              else if (obj1 is ItiLabelTable)
              {
                nRowsPerPage = (obj1 as ItiLabelTable).GetPrintableRectsPerPage();
                break;
              }
            }
          }
          // Stops at the first object that yields a positive rows-per-page, so only the first link
          // or label table counts.
          if (nRowsPerPage > 0)
            break;
        }
        if (nRowsPerPage < 1)
        {
          bool bField = false;
          foreach (ItiDrawObject obj in m_listObjects)
          {
            if (obj is ItiRect && (obj as ItiRect).TableFieldIndex >= 1)
              bField = true;
            if (obj is ItiCheck && (obj as ItiCheck).TableFieldIndex >= 1)
              bField = true;
            if (obj is ItiGroup)
            {
              group = obj as ItiGroup;
              foreach (ItiDrawObject obj1 in group.m_listGroupObject)
              {
                if (obj1 is ItiRect && (obj1 as ItiRect).TableFieldIndex >= 1)
                {
                  bField = true;
                  break;
                }
                if (obj1 is ItiCheck && (obj1 as ItiCheck).TableFieldIndex >= 1)
                {
                  bField = true;
                  break;
                }
              }
            }
            if (bField)
              break;
          }
          if (!bField)
            return -1;
        }
        int nValidRows = 0;
        for (int i = 0; i < m_itiTable.m_sheet.Rows.Count; i++)
        {
          if (m_itiTable.m_sheet.GetValue(i, 0) != null && (bool)m_itiTable.m_sheet.GetValue(i, 0))
          {
            nValidRows++;
            if (nValidRows > (m_bIsBookPrintMode ? nNowPage : (nRowsPerPage < 2 ? nNowPage : nNowPage * nRowsPerPage)))
              return i;
          }
        }
        return -1;
      }
      catch (Exception e)
      {
        ItiApp.WriteEVNETECLogFile(e.ToString());
        return -1;
      }
    }


    #endregion Methods for Printing

    internal ItiRect GetItiRectFromFormulaIndex(int nIdx)
    {
      // Returns the first ItiRect with this Index among top-level rects, cells of top-level table
      // links, and rects directly inside groups. Label-table cells and links inside groups are not
      // searched, and no match returns null.
      foreach (ItiDrawObject obj in m_listObjects)
      {
        if (obj is ItiRect && (obj as ItiRect).Index == nIdx)
          return obj as ItiRect;
        if (obj is ItiTableLink)
        {
          foreach (ItiRect rt in (obj as ItiTableLink).m_listLinkRect)
          {
            if (rt.Index == nIdx)
              return rt;
          }
        }
        if (obj is ItiGroup)
        {
          foreach (ItiDrawObject o in (obj as ItiGroup).m_listGroupObject)
          {
            if (o is ItiRect && (o as ItiRect).Index == nIdx)
              return o as ItiRect;
          }
        }
      }
      return null;
    }

    public static void EncoderConvert(string inputFileName, string outputFileName, Encoding enc)
    {
      // Re-encodes a text file into enc in chunks. The input is read by a StreamReader with its
      // default decoding, and the output file is overwritten with raw bytes, so no preamble is
      // written. The byte buffer holds at least 64 bytes, or enc's maximum for 10 characters if
      // that is larger, and each read takes four times that many characters.
      using (FileStream fso = new FileStream(outputFileName, FileMode.Create))
      using (BinaryWriter w = new BinaryWriter(fso))
      using (StreamReader sr = new StreamReader(inputFileName))
      {
        Encoder encoder = enc.GetEncoder();

        int bufferSize = 64;
        if (bufferSize < enc.GetMaxByteCount(10))
        {
          bufferSize = enc.GetMaxByteCount(10);
        }
        char[] charInput = new char[bufferSize * 4];
        byte[] byteOutput = new byte[bufferSize];
        int readLength;
        do
        {
          readLength = sr.Read(charInput, 0, (bufferSize * 4));
          bool completed = false;
          int i = 0;
          // Encoder.Convert may stop early when the byte buffer fills, so the loop repeats until it
          // reports completed, advancing by charsUsed each time. The final read of 0 sets flush,
          // which writes out any state the encoder still holds.
          while (completed == false)
          {
            int charsUsed, bytesUsed;
            bool flush = (readLength == 0);
            encoder.Convert(
                charInput, i, readLength - i,
                byteOutput, 0, bufferSize, flush,
                out charsUsed, out bytesUsed, out completed);
            w.Write(byteOutput, 0, bytesUsed);

            i += charsUsed;
          }
        } while (readLength != 0);


        //ファイルを閉じる
        w.Close();
        fso.Close();
        sr.Close();
      }
    }

    public static void DecoderConvert(string inputFileName, string outputFileName, Encoding enc)
    {
      // Inverse of EncoderConvert: raw bytes are decoded with enc and written as UTF-16
      // little-endian, with a byte-order mark written by the StreamWriter. The chunking rules are
      // the same, with Decoder.Convert looping until completed and flushing on the final empty
      // read.
      using (StreamWriter w = new StreamWriter(outputFileName, false, System.Text.Encoding.Unicode))
      using (FileStream fsi = new FileStream(inputFileName, FileMode.Open))
      using (BinaryReader r = new BinaryReader(fsi))
      {
        Decoder decoder = enc.GetDecoder();

        int bufferSize = 64;
        if (bufferSize < enc.GetMaxCharCount(10))
        {
          bufferSize = enc.GetMaxCharCount(10);
        }
        char[] charOutput = new char[bufferSize];
        byte[] byteInput = new byte[bufferSize * 4];
        int readLength;

        do
        {
          readLength = r.Read(byteInput, 0, (bufferSize * 4));
          bool completed = false;
          int i = 0;
          //文字列がデコード不能の場合のループ
          while (completed == false)
          {
            int bytesUsed, charsUsed;
            bool flush = (readLength == 0);
            //文字列をUCS-2形式に変換
            decoder.Convert(
                byteInput, i, readLength - i,
                charOutput, 0, bufferSize, flush,
                out bytesUsed, out charsUsed, out completed);
            w.Write(charOutput, 0, charsUsed);

            i += bytesUsed;
          }
        } while (readLength != 0);

        //ファイルを閉じる
        w.Close();
        fsi.Close();
        r.Close();
      }
    }

    #region Functions for SID Ver2.00 to ver3.00
    public static int GetObjectsCount(List<ItiDrawObject> listObject)
    {
      // Counts objects the way the MaxObjects limit does: a group counts as its direct children,
      // an empty group counts as 0, and nested groups are not expanded.
      int nCount = 0;
      foreach (ItiDrawObject obj in listObject)
      {
        if (obj is ItiGroup)
          nCount += (obj as ItiGroup).m_listGroupObject.Count;
        else
          nCount++;
      }
      return nCount;
    }
    #endregion Functions for SID Ver2.00 to ver3.00

    public ItiRect GetCellRect(int nRow, int nCol)
    {
      // Negative row or column returns null. A column equal to MaxColumns asks for the standalone
      // ItiRect whose Index is nRow + 1, top-level or in a group. Any other column is a sheet
      // column looked up in a table link.
      if (nRow < 0 || nCol < 0)
        return null;
      bool bRow = false;
      if (nCol != MaxColumns)
        bRow = true;
      foreach (ItiDrawObject obj in m_listObjects)
      {
        if (bRow && obj is ItiTableLink)
        {
          ItiTableLink link = obj as ItiTableLink;
          bool bExist = false;
          // The sheet column is matched one-based against the link's selection order, and its
          // position becomes the cell's column. For selection order [3,1,5], nCol 0 matches 1 at
          // position 1, and row 2 reads cell 2 × 3 + 1 = 7. The first link found decides the
          // result; an unmatched column or out-of-range cell returns null without checking later
          // links.
          for (int i = 0; i < link.m_listSelectOrder.Count; i++)
          {
            if (link.m_listSelectOrder[i] == nCol + 1)
            {
              nCol = i;
              bExist = true;
              break;
            }
          }
          if (bExist && ((nRow) * link.m_listSelectOrder.Count + nCol)< link.m_listLinkRect.Count)
            return link.m_listLinkRect[((nRow) * link.m_listSelectOrder.Count + nCol)];
          return null;
        }
        if (obj is ItiGroup)
        {
          foreach (ItiDrawObject obj1 in (obj as ItiGroup).m_listGroupObject)
          {
            if (bRow && obj1 is ItiTableLink)
            {
              ItiTableLink link = obj1 as ItiTableLink;
              bool bExist = false;
              for (int i = 0; i < link.m_listSelectOrder.Count; i++)
              {
                if (link.m_listSelectOrder[i] == nCol + 1)
                {
                  nCol = i;
                  bExist = true;
                  break;
                }
              }
              if (bExist && ((nRow) * link.m_listSelectOrder.Count + nCol) < link.m_listLinkRect.Count)
                return link.m_listLinkRect[((nRow) * link.m_listSelectOrder.Count + nCol)];
              return null;
            }
            if (bRow == false && obj1 is ItiRect && (obj1 as ItiRect).Index == nRow + 1)
              return obj1 as ItiRect;
          }
        }
        if (bRow == false && obj is ItiRect && (obj as ItiRect).Index == nRow + 1)
          return obj as ItiRect;
      }
      return null;
    }
    #endregion Methods
  }
}
