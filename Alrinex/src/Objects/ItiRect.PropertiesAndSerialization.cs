/*
 * Keeps a text box's formula, alignment and spacing settings, binding to a data table cell, and
 * saving and loading. A formula is written into column 500 of a formula sheet at row Index - 1,
 * and the value the sheet computes becomes the box's numeric text. Changing alignment or spacing
 * rebuilds a per-character font list, lays the text out again, then drops the list. The box's mode
 * is not stored but derived from which of field index, formula and date format is set. Saving
 * packs the formatted text into _format; loading fills in missing fields, parses _format back into
 * per-character lists and refreshes the layout.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Text;
using System.Runtime.Serialization;
using System.Collections.Generic;
using FarPoint.Win.Spread;
using Alrinex;

namespace Alrinex.Objects
{
  internal partial class ItiRect : ItiDrawObject
  {
    // ワークシートの再計算用
    public string Formula
    {
      get
      {
        return _formula;
      }
      set
      {
        // The formula sheet comes from the main window, or from the application itself when
        // running from the command line without that window.
        FarPoint.Win.Spread.SheetView sheetView;
        if (!ItiApp.IsProcessCommandLine)
        {
					sheetView = ItiApp.MainFrame.fpSheetForFormula;
        }
        else
        {
					sheetView = ItiApp.fpSheetForFormula;
        }
        try
        {
          // The cross-reference check starts from this box's own Index. CheckIdxCross returning
          // true makes the formula rejected as a duplicate reference. The check only runs when the
          // main window's document has a background image.
          List<int> IndexList = new List<int>();
          IndexList.Add(Index);
          bool found;
          if (ItiApp.MainFrame != null && ItiApp.MainFrame.Document != null && ItiApp.MainFrame.Document.BackgroundImage != null)
          {
            found = CheckIdxCross(value, IndexList);
            if (found == true)
            {
              throw new Exception("", new Exception(Alrinex.Properties.Resources.DuplicateReferenceObject)); ;
            }
          }
        }
        catch (Exception ex)
        {
          // Every error leaves as an Exception with an empty message whose inner exception carries
          // the text to show. An existing inner message is kept; otherwise NullReferenceObject is
          // reported.
          if (ex.InnerException != null)
          {
            throw new Exception("", new Exception(ex.InnerException.Message));
          }
          else
          {
            throw new Exception("", new Exception(Alrinex.Properties.Resources.NullReferenceObject));
          }
        }
        // Setting a formula unbinds the field and clears the date format. Those two are cleared
        // first and _formula still holds the old value, so TextMode reads Text only when the box
        // had no formula before. The plain text in _format is therefore copied to _usertext only
        // on that first switch.
        if (value != "")
        {
          _tablefieldindex = -1;
          _datetimeformat = "";
          if (TextMode == ItiRectTextMode.Text)
          {
            _usertext = _format;
          }
        }

        try
        {
          _formula = value;
          // RegulateFormula normalises the stored formula. Before it goes to the sheet, every n
          // becomes SG and every t is removed. If removing t turns a non-empty string into an
          // empty one, the version that still has t is used.
          string Formula = RegulateFormula(_formula);

          string str = Formula.Replace("n", "SG");
          string strCalc = str.Replace("t", "");
          if (strCalc == "" && str != "")
          {
            strCalc = str;
          }

          // Each box owns row Index - 1 in column 500. An empty formula writes 0 there, so the
          // cell holds no earlier expression.
          if (_formula == "")
          {
            sheetView.SetFormula(Index - 1, ItiDocument.MaxColumns, "0");
          }
          else
          {
            sheetView.SetFormula(Index - 1, ItiDocument.MaxColumns, strCalc);
          }
        }
        catch (Exception e)
        {
          // A rejected formula drops the formula and its numeric text and shows the saved user
          // text again. An overflow is reported as an out-of-range number, anything else as an
          // invalid formula.
          _formula = "";
          m_strNumerical = "";

          TextFormat = _usertext;
          if (e is System.OverflowException)
          {
            throw new Exception("", new Exception(Alrinex.Properties.Resources.InvalidNumRange));
          }
          else
          {
            throw new Exception("", new Exception(Alrinex.Properties.Resources.InvalidFormula));
          }
        }
        if (_formula != "")
        {
          try
          {
            string t = Convert.ToString(sheetView.GetValue(Index - 1, ItiDocument.MaxColumns));
            double r = (t.Length > 0 && t[0] == '#') ? 0.0d : Convert.ToDouble(sheetView.GetValue(Index - 1, ItiDocument.MaxColumns));
            // Non-zero results of magnitude up to 0.0001 are shifted one unit away from zero and
            // printed in round-trip format. The leading 1 is then replaced by 0, so the text stays
            // in plain decimals instead of the 5E-05 form the default conversion gives. Example:
            // 0.00005 becomes 1.00005, printed as 1.00005, then 0.00005. Likewise -0.00005 becomes
            // -1.00005, then -0.00005.
            if (r != 0.0d)
            {
              if (Math.Abs(r) <= Math.Pow(10.0d, -4.0d))
              {
                r += 1.0d * Math.Abs(r) / r;

                t = r.ToString("r");
                t = r > 0.0d ? "0" + t.Substring(1) : t[0] + "0" + t.Substring(2);
              }
            }

            // Text beginning with # and ending in ! or ? is treated as an error result. The
            // display goes back to the user text, and _formula is saved and put back around that
            // assignment so it stays recorded. The formula is then reported invalid.
            if (t.Length > 0 && t[0] == '#')
            {
              if (t[t.Length - 1] == '!' || t[t.Length - 1] == '?')
              {
                string strFormula = _formula;

                TextFormat = _usertext;
                _formula = strFormula;

                throw new Exception("", new Exception(Alrinex.Properties.Resources.InvalidFormula));
              }
            }

            m_strNumerical = t;

            if (m_strNumerical != "#DIV/0!")
            {
              // When RemoveFormatNumber accepts the value, MakeFormatNumber must give a non-empty
              // result or the set fails. Otherwise error text clears the numeral and fails, and an
              // empty result is shown as 0.
              if (RemoveFormatNumber(ref m_strNumerical))
              {
                if ("" == this.MakeFormatNumber())
                {
                  throw new Exception();
                }
              }
              else
              {
                if (m_strNumerical.Length > 0 && m_strNumerical[0] == '#')
                {
                  if (m_strNumerical[m_strNumerical.Length - 1] == '!' || m_strNumerical[m_strNumerical.Length - 1] == '?')
                  {
                    m_strNumerical = "";
                    throw new Exception();
                  }
                }
                if (m_strNumerical == "")
                {
                  m_strNumerical = "0";
                  TextFormat = UnifiedTextFormat(m_strNumerical);
                }
              }
            }
          }
          catch
          {
            throw;
          }
        }
        else
        {
          // With no formula the box shows its saved user text.
          TextFormat = _usertext;
        }
      }
    }

    #region get and set about graphics context
    /// <summary>
    /// Creates the measuring Graphics once and keeps it in m_grpOneself until the finalizer
    /// disposes it. Without the main window, one Form shared by all boxes supplies the surface.
    /// </summary>
    private static System.Windows.Forms.Form s_measureForm;
    private Graphics GetGraphics()
    {
      if (m_grpOneself == null)
      {
        if (!ItiApp.IsProcessCommandLine)
        {
          m_grpOneself = ItiApp.MainFrame.Workspace.CreateGraphics();
        }
        else
        {
          System.Windows.Forms.Form form = s_measureForm ?? (s_measureForm = new System.Windows.Forms.Form());
          m_grpOneself = form.CreateGraphics();
        }
      }
      return m_grpOneself;
    }
    #endregion

    /// <summary>
    /// Number display settings start from the registry defaults each time a box is created:
    /// currency sign, decimal point, rounding method and thousands separator.
    /// </summary>
    public ItiCurrencySign m_enumCurrencyIdx = (ItiCurrencySign)ItiRegistry.Default.Currency;
    public ItiNumPoint m_enumNumPoint = (ItiNumPoint)ItiRegistry.Default.DecimalPoint;
    public ItiRoundMethod m_enumRound = (ItiRoundMethod)ItiRegistry.Default.DecimalRound;
    public bool m_bUseComma = ItiRegistry.Default.Use1000;

    #region property of text alignment
    public ItiTextAlignment AlignTextHorizon
    {
      get { return _enumHorzontal; }
      set
      {
        // A new horizontal alignment only moves the text, so the fonts are rebuilt from the
        // current per-character lists and the text is laid out again.
        _enumHorzontal = value;
        m_listTempFont = null;
        // One ItiFont is built for each character of _text, read from the size, name and style
        // lists at the same index, so those lists must be at least as long as _text. A character
        // whose size, name and style equal the previous one reuses that font object. For example,
        // a five-character text in a single style creates only one font. Vertical text gets @ in
        // front of the font name.
        if (m_listFontSize.Count > 0)
        {
          m_listTempFont = new List<ItiFont>();
          for (int nIdx = 0; nIdx < _text.Length; nIdx++)
          {
            if (nIdx >= 1 && m_listFontSize[nIdx] == m_listFontSize[nIdx - 1] &&
                             m_listFontName[nIdx] == m_listFontName[nIdx - 1] && m_listFontStyle[nIdx] == m_listFontStyle[nIdx - 1])
            {
              m_listTempFont.Add(m_listTempFont[nIdx - 1]);
            }
            else
            {
              m_listTempFont.Add(ItiFont.CreateItiFont(
                               (_bvertical ? "@" : "") + m_listFontName[nIdx],
                               Convert.ToInt32(m_listFontSize[nIdx]),
                               m_listFontStyle[nIdx]));
            }
          }
        }
        ArrangeText();
        // The temporary list lives only while ArrangeText runs and is dropped straight after.
        if (m_listTempFont != null)
        {
          m_listTempFont.Clear();
        }
        m_listTempFont = null;
      }
    }
    public ItiTextAlignment AlignTextVertical
    {
      get { return _enumVertical; }
      set
      {
        // Same rebuild and layout as for horizontal alignment.
        _enumVertical = value;
        m_listTempFont = null;
        if (m_listFontSize.Count > 0)
        {
          m_listTempFont = new List<ItiFont>();
          for (int nIdx = 0; nIdx < _text.Length; nIdx++)
          {
            if (nIdx >= 1 && m_listFontSize[nIdx] == m_listFontSize[nIdx - 1] &&
                             m_listFontName[nIdx] == m_listFontName[nIdx - 1] && m_listFontStyle[nIdx] == m_listFontStyle[nIdx - 1])
            {
              m_listTempFont.Add(m_listTempFont[nIdx - 1]);
            }
            else
            {
              m_listTempFont.Add(ItiFont.CreateItiFont(
                               (_bvertical ? "@" : "") + m_listFontName[nIdx],
                               Convert.ToInt32(m_listFontSize[nIdx]),
                               m_listFontStyle[nIdx]));
            }
          }
        }
        ArrangeText();
        if (m_listTempFont != null)
        {
          m_listTempFont.Clear();
        }
        m_listTempFont = null;
      }
    }
    #endregion
    public float LineSpace
    {
      get { return _linespace; }
      set
      {
        float nOld = _linespace;
        _linespace = value;
        // With automatic sizing, the font size is recomputed first. If spacing grows while the
        // first character is already at 4 points or less, the change is undone and sizing
        // repeated. So spacing raised from 2 to 3 at 4 points stays 2.
        if (_bautofontsize)
        {
          this.AutoSizingFont();
          if (nOld < value && m_listFontSize.Count > 0 && m_listFontSize[0] <= 4)
          {
            _linespace = nOld;
            this.AutoSizingFont();
            return;
          }

          m_listTempFont = null;
          if (m_listFontSize.Count > 0)
          {
            m_listTempFont = new List<ItiFont>();
            for (int nIdx = 0; nIdx < _text.Length; nIdx++)
            {
              if (nIdx >= 1 && m_listFontSize[nIdx] == m_listFontSize[nIdx - 1] &&
                               m_listFontName[nIdx] == m_listFontName[nIdx - 1] && m_listFontStyle[nIdx] == m_listFontStyle[nIdx - 1])
              {
                m_listTempFont.Add(m_listTempFont[nIdx - 1]);
              }
              else
              {
                m_listTempFont.Add(ItiFont.CreateItiFont(
                                 (_bvertical ? "@" : "") + m_listFontName[nIdx],
                                 Convert.ToInt32(m_listFontSize[nIdx]),
                                 m_listFontStyle[nIdx]));
              }
            }
          }
          this.ArrangeText();
          if (m_listTempFont != null)
          {
            m_listTempFont.Clear();
          }
          m_listTempFont = null;

        }
        else
        {
          // Without automatic sizing, the fonts are measured, the region is checked against them,
          // and the text is laid out, in that order.
          m_listTempFont = null;
          if (m_listFontSize.Count > 0)
          {
            m_listTempFont = new List<ItiFont>();
            for (int nIdx = 0; nIdx < _text.Length; nIdx++)
            {
              if (nIdx >= 1 && m_listFontSize[nIdx] == m_listFontSize[nIdx - 1] &&
                               m_listFontName[nIdx] == m_listFontName[nIdx - 1] && m_listFontStyle[nIdx] == m_listFontStyle[nIdx - 1])
              {
                m_listTempFont.Add(m_listTempFont[nIdx - 1]);
              }
              else
              {
                m_listTempFont.Add(ItiFont.CreateItiFont(
                                 (_bvertical ? "@" : "") + m_listFontName[nIdx],
                                 Convert.ToInt32(m_listFontSize[nIdx]),
                                 m_listFontStyle[nIdx]));
              }
            }
          }

          this.MeasureFontSize();
          this.ConfirmRegion();
          this.ArrangeText();
          if (m_listTempFont != null)
          {
            m_listTempFont.Clear();
          }
          m_listTempFont = null;
        }
      }
    }
    public float CharDistance
    {
      get { return _chardis; }
      set
      {
        float nOld = _chardis;
        _chardis = value;
        // Works like LineSpace with one extra rule: if automatic sizing reports the text as over
        // the region, the old distance is restored at once, without sizing again.
        if (_bautofontsize)
        {
          this.AutoSizingFont();
          if (m_bIsOverRegion)
          {
            _chardis = nOld;
            return;
          }

          if (nOld < value && m_listFontSize.Count > 0 && m_listFontSize[0] <= 4)
          {
            _chardis = nOld;
            this.AutoSizingFont();
            return;
          }

          m_listTempFont = null;
          if (m_listFontSize.Count > 0)
          {
            m_listTempFont = new List<ItiFont>();
            for (int nIdx = 0; nIdx < _text.Length; nIdx++)
            {
              if (nIdx >= 1 && m_listFontSize[nIdx] == m_listFontSize[nIdx - 1] &&
                               m_listFontName[nIdx] == m_listFontName[nIdx - 1] && m_listFontStyle[nIdx] == m_listFontStyle[nIdx - 1])
              {
                m_listTempFont.Add(m_listTempFont[nIdx - 1]);
              }
              else
              {
                m_listTempFont.Add(ItiFont.CreateItiFont(
                                 (_bvertical ? "@" : "") + m_listFontName[nIdx],
                                 Convert.ToInt32(m_listFontSize[nIdx]),
                                 m_listFontStyle[nIdx]));
              }
            }
          }
          this.ArrangeText();
          if (m_listTempFont != null)
          {
            m_listTempFont.Clear();
          }
          m_listTempFont = null;
        }
        else
        {
          m_listTempFont = null;
          if (m_listFontSize.Count > 0)
          {
            m_listTempFont = new List<ItiFont>();
            for (int nIdx = 0; nIdx < _text.Length; nIdx++)
            {
              if (nIdx >= 1 && m_listFontSize[nIdx] == m_listFontSize[nIdx - 1] &&
                               m_listFontName[nIdx] == m_listFontName[nIdx - 1] && m_listFontStyle[nIdx] == m_listFontStyle[nIdx - 1])
              {
                m_listTempFont.Add(m_listTempFont[nIdx - 1]);
              }
              else
              {
                m_listTempFont.Add(ItiFont.CreateItiFont(
                                 (_bvertical ? "@" : "") + m_listFontName[nIdx],
                                 Convert.ToInt32(m_listFontSize[nIdx]),
                                 m_listFontStyle[nIdx]));
              }
            }
          }

          this.MeasureFontSize();
          this.ConfirmRegion();
          this.ArrangeText();
          if (m_listTempFont != null)
          {
            m_listTempFont.Clear();
          }
          m_listTempFont = null;
        }
      }
    }
    #region properties for table information
    /// <summary>
    /// Row of the bound table read by TableFieldIndex. -1 means none chosen, and a new binding then
    /// takes the sheet's active row.
    /// </summary>
    public int TableRowIndex
    {
      get { return _tablerowindex; }
      set { _tablerowindex = value; }
    }
    public int TableFieldIndex
    {
      get { return _tablefieldindex; }
      set
      {
        try
        {
          // A positive value binds the box to that column. The current text is kept in _usertext
          // only when the box was not yet bound, has text and is not in date mode. Rebinding to
          // another field therefore keeps the first user text.
          if (value > 0)
          {
            if (_text != "" && _tablefieldindex == -1 && TextMode != ItiRectTextMode.Date)
            {
              _usertext = TextFormat;
            }
            // The index stays -1 until a table sheet is found, so a missing sheet leaves the box
            // unbound.
            _tablefieldindex = -1;

            if (ItiApp.IsProcessCommandLine)
            {
              FarPoint.Win.Spread.FpSpread spread = ItiApp.fpSpread;
            }
            else
            {
              ItiApp.MainFrame.GetSpread();
            }
            FarPoint.Win.Spread.SheetView view = GetTableSheet();
            if (view != null)
            {
              // Binding clears any formula and date format.
              _formula = "";
              _datetimeformat = "";
              // A row below zero or past the last row holding data falls back to the active row.
              // For example, row 12 in a sheet whose last data row is 9 becomes the active row.
              if (_tablerowindex < 0)
              {
                _tablerowindex = view.ActiveRowIndex;
              }
              if (_tablerowindex > view.GetLastNonEmptyRow(FarPoint.Win.Spread.NonEmptyItemFlag.Data))
              {
                _tablerowindex = view.ActiveRowIndex;
              }
              ItiApp.m_nBeginRow = _tablerowindex;
              _tablefieldindex = value;
              string strText = "";

              try
              {
                strText = Convert.ToString(view.GetValue(_tablerowindex, value));
              }
              catch (Exception e)
              {
                strText = e.Message;
                _usertext = _text;
                strText = _text;
              }

              // Field text is trimmed when _is_trimmed is set. It is converted between half- and
              // full-width digits when NumericConvertState asks for it, before formatting.
              if (_is_trimmed)
              {
                strText = strText.Trim();
              }
              if (this.NumericConvertState != CONVERT_HALF2FULL.NONE)
              {
                strText = ConvertNumberToHalfOrFull(strText, (this.NumericConvertState == CONVERT_HALF2FULL.FULL ? true : false));
              }

              TextFormat = UnifiedTextFormat(strText);
            }
          }
          else
          {
            // Zero or a negative value unbinds. A previously bound box shows its saved user text,
            // or a single space in its first character's font when there is none. Both indexes
            // then return to -1.
            if (_tablefieldindex >= 0)
            {
              if (_usertext != null && _usertext != "")
              {
                TextFormat = _usertext;
              }
              else
              {
                TextFormat = this.MakingFormatText(" ",
                            this.GetFirstFontSize(),
                            this.GetFirstFontStyle(),
                            this.GetFirstFontName(),
                            this.GetFirstFontColor());
              }
            }
            _tablefieldindex = -1;
            _tablerowindex = -1;
          }
        }
        catch (Exception e)
        {
          // Errors are written to the log file before ThrowOutException is called.
          Alrinex.ItiApp.WriteEVNETECLogFile(e.ToString());
          ThrowOutException();
        }
      }
    }
    #endregion
    #region property of LabelIndex
    public int LabelIndex
    {
      get { return m_nLabelIdx; }
      set
      {
        m_nLabelIdx = value;
        // The name is the default name at ObjectDefaultNameArrray[10] followed by the label index.
        Name = ItiDrawObject.ObjectDefaultNameArrray[10] + m_nLabelIdx.ToString();
      }
    }
    #endregion
    #region proprety of TextMode
    public ItiRectTextMode TextMode
    {
      // The mode has a fixed priority: field, then formula, then date, then text. A box with field
      // index 3 and a formula reports Field.
      get
      {
        if (_tablefieldindex > 0)
        {
          return ItiRectTextMode.Field;
        }
        else if (_formula != "")
        {
          return ItiRectTextMode.Formula;
        }
        else if (_datetimeformat != "")
        {
          return ItiRectTextMode.Date;
        }
        return ItiRectTextMode.Text;
      }
    }
    #endregion

    /// <summary>
    /// The style, size and name lists are read by character position in _text by the alignment and
    /// spacing setters.
    /// </summary>
    private List<FontStyle> m_listFontStyle = new List<FontStyle>();
    /// <summary>
    /// Not saved, so it is rebuilt from the default name, size and style after loading.
    /// </summary>
    [NonSerialized]
    private ItiFont _defaultfont = ItiFont.CreateItiFont(ItiRegistry.Default.FontName, Convert.ToInt32(ItiRegistry.Default.FontSize), ItiRegistry.Default.FontStyle);
    float _defaultfontsize = ItiRegistry.Default.FontSize;
    string _defaultfontname = ItiRegistry.Default.FontName;
    FontStyle _defaultfontstyle = ItiRegistry.Default.FontStyle;

    private List<float> m_listFontSize = new List<float>();
    private List<RectangleF> m_listFontBound = new List<RectangleF>();
    private List<string> m_listFontName = new List<string>();
    private List<Color> m_listFontColor = new List<Color>();

    Color colorDefault = ItiRegistry.Default.FontColor;
    private List<RectangleF> m_rtlistClips = new List<RectangleF>();

    public bool m_bHideZero = ItiRegistry.Default.HideZero;

    /// <summary>
    /// Files saved before this field existed load without it. Field initializers do not run during
    /// deserialization, so it is then false and field text is not trimmed.
    /// </summary>
    [OptionalField(VersionAdded = 5)]
    protected bool _is_trimmed = true;
    private bool _bnowrap = ItiRegistry.Default.NoWrap;
    private bool _bautofontsize = ItiRegistry.Default.FontAutoSize;
    private bool _bvertical = ItiRegistry.Default.StringVertical;

    public bool m_bNoBackColor = ItiRegistry.Default.NoBackColor;
    public bool m_bNoBackInPrint = ItiRegistry.Default.NoBackInPrint;
    public bool m_bNotPrinted = ItiRegistry.Default.IsPrinted;
    public Color EdgeColor = Color.Black;

    /// <summary>
    /// A non-empty value puts the box in date mode unless a field or formula takes priority.
    /// </summary>
    private string _datetimeformat = "";
    /// <summary>
    /// Text restored when a formula or field binding is removed; not saved.
    /// </summary>
    [NonSerialized]
    private string _usertext = "";

    /// <summary>
    /// The displayed text; not saved, it is rebuilt from _format after loading.
    /// </summary>
    [NonSerialized]
    private string _text = "";
    [NonSerialized]
    public string m_TableCellLabel = "";
    /// <summary>
    /// Numeric value of the text, set from the formula result or found in comma-separated text
    /// after loading.
    /// </summary>
    public string m_strNumerical = "";
    /// <summary>
    /// Formatted text with its character formatting. OnSerializing writes it and
    /// ParsingFormatString reads it back after loading.
    /// </summary>
    private string _format = "";

    /// <summary>
    /// Display form of the formula, built after loading when absent.
    /// </summary>
    [OptionalField(VersionAdded = 5)]
    private string _formulaText = "";
    private string _formula = "";

    private Padding _pdMargin = new Padding(0);
    [NonSerialized]
    private RectangleF m_rtTxtBound = new RectangleF();

    private ItiTextAlignment _enumHorzontal = (ItiTextAlignment)ItiRegistry.Default.AlignTextHorizon;
    private ItiTextAlignment _enumVertical = (ItiTextAlignment)ItiRegistry.Default.AlignTextVertical;

    private float _linespace = ItiRegistry.Default.LineSpace;
    private float _chardis = ItiRegistry.Default.CharDistance;

    /// <summary>
    /// -1 in both means the box is not bound to a table.
    /// </summary>
    int _tablerowindex = -1;
    int _tablefieldindex = -1;
    /// <summary>
    /// When a loaded file carries a value here, OnDeserialized moves it into _nIndex and resets it
    /// to -1.
    /// </summary>
    public int m_nIndex = -1;

    #region constructor/destructor
    public ItiRect(ItiDocument itiDoc)
        : base(itiDoc)
    {
      m_pDocument = itiDoc;
      // Takes the next free object index for text boxes from the document.
      Index = m_pDocument.GetAvailableObjectIndex(typeof(ItiRect));

      if (ItiApp.IsProcessCommandLine)
      {
        Name = ItiDrawObject.ObjectDefaultNameArrray[1] + Index.ToString();
      }
      else
      {
        // While a label table is being edited in the main window, the box is named from a label
        // index. Otherwise its name is the default name at ObjectDefaultNameArrray[1] plus its
        // Index.
        ItiLabelTable labelTable = ItiApp.MainFrame.ForcedEdit_LabelTable;
        if (labelTable != null && labelTable.State == ItiLabelTable.ItiLabelTableState.EDITING)
        {
          LabelIndex = m_pDocument.GetLabelIdx();
        }
        else
        {
          Name = ItiDrawObject.ObjectDefaultNameArrray[1] + Index.ToString();
        }
      }

      m_nTransparent = ItiRegistry.Default.DecimalTransparent;
    }
    ~ItiRect()
    {
      // Clears the lists and disposes the cached Graphics created by GetGraphics.
      if (m_listFontBound != null)
      {
        m_listFontBound.Clear();
      }
      m_listFontBound = null;
      if (m_listFontColor != null)
      {
        m_listFontColor.Clear();
      }
      m_listFontColor = null;
      if (m_listFontName != null)
      {
        m_listFontName.Clear();
      }
      m_listFontName = null;
      if (m_listFontSize != null)
      {
        m_listFontSize.Clear();
      }
      m_listFontSize = null;
      if (m_rtlistClips != null)
      {
        m_rtlistClips.Clear();
      }
      m_rtlistClips = null;
      if (m_listFontStyle != null)
      {
        m_listFontStyle.Clear();
      }
      m_listFontStyle = null;
      if (m_listTempFont != null)
      {
        m_listTempFont.Clear();
      }
      m_listTempFont = null;
      if (m_grpOneself != null)
      {
        m_grpOneself.Dispose();
      }
      m_grpOneself = null;
    }
    #endregion
    #region serialize and deserialize
    [OnDeserializing()]
    private void OnDeserializing(StreamingContext context)
    {
    }
    [OnDeserialized()]
    private void OnDeserialized(StreamingContext context)
    {
      if (m_nIndex != -1)
      {
        _nIndex = m_nIndex;
        m_nIndex = -1;
      }
      // A missing name is rebuilt the same way as in the constructor.
      if (Name == "")
      {
        Name = ItiDrawObject.ObjectDefaultNameArrray[1] + Index.ToString();
      }

      // A box loaded without a centre takes centre and size from Region. A region at (10, 20)
      // sized 100 by 40 gives centre (60, 40) and size 100 by 40.
      if (_ptfcenter.IsEmpty == true)
      {
        RectangleF rtfBound = this.Region;
        if (rtfBound.IsEmpty == false)
        {
          _ptfcenter = new PointF(Region.Left + Region.Width / 2.0f, Region.Top + Region.Height / 2.0f);
          _szfsize = new SizeF(Region.Width, Region.Height);
          _is_printed = true;
        }
      }

      // The owning document is set to the one currently open.
      m_pDocument = ItiApp.IsProcessCommandLine ? ItiApp.itiDoc : ItiApp.MainFrame.Document;

      // When all lists, the text, the numeral and the default font are present, the defaults are
      // taken from the first character and the box is refreshed.
      if (m_listFontStyle != null && m_listFontSize != null && m_listFontBound != null &&
          m_listFontName != null && m_listFontColor != null && _text != null &&
          m_strNumerical != "" && _defaultfont != null)
      {
        this._defaultfontstyle = GetFirstFontStyle();
        this._defaultfontname = GetFirstFontName();
        this._defaultfontsize = GetFirstFontSize();
        this._defaultfont = ItiFont.CreateItiFont((_bvertical ? "@" : "") + this._defaultfontname,
                        Convert.ToInt32(this._defaultfontsize),
                        this._defaultfontstyle);
        this.colorDefault = GetFirstFontColor();
        this.Refresh();
      }
      else
      {
        // Otherwise missing lists are created, and an unset size or name falls back to the
        // registry. The default font is then built again before the text is parsed.
        if (m_listFontStyle == null)
        {
          m_listFontStyle = new List<FontStyle>();
        }
        if (m_listFontSize == null)
        {
          m_listFontSize = new List<float>();
        }
        if (m_listFontBound == null)
        {
          m_listFontBound = new List<RectangleF>();
        }
        if (m_listFontName == null)
        {
          m_listFontName = new List<string>();
        }
        if (m_listFontColor == null)
        {
          m_listFontColor = new List<Color>();
        }
        if (m_rtlistClips == null)
        {
          m_rtlistClips = new List<RectangleF>();
        }

        if (_defaultfontsize == 0.0f)
        {
          _defaultfontsize = ItiRegistry.Default.FontSize;
        }
        if (_defaultfontname == null)
        {
          _defaultfontname = ItiRegistry.Default.FontName;
        }

        _defaultfont = ItiFont.CreateItiFont((_bvertical ? "@" : "") + _defaultfontname,
                        Convert.ToInt32(_defaultfontsize),
                        _defaultfontstyle);

        // Text, user text and numeral are cleared so ParsingFormatString rebuilds them from
        // _format, followed by SetEmptyedDefaultFont.
        _text = "";
        _usertext = "";
        m_strNumerical = "";

        ParsingFormatString();

        SetEmptyedDefaultFont();

        // With thousands separators on, commas and a leading currency sign are removed. The rest
        // is kept as the numeral if numeric, so 1,234 gives 1234.
        if (m_bUseComma == true)
        {
          string strNum = "";
          strNum = _text.Replace(",", "");
          if (m_enumCurrencyIdx != ItiCurrencySign.None)
          {
            for (int nIdx = 0; nIdx < CurrencySign.Length; nIdx++)
            {
              if (strNum.StartsWith(Convert.ToString(CurrencySign[nIdx])))
              {
                strNum = strNum.Substring(Convert.ToString(CurrencySign[nIdx]).Length);
              }
            }
          }
          if (Alrinex.ItiApp.IsNumeric(strNum, true))
          {
            m_strNumerical = strNum;
          }
        }
        // A field-bound box whose document has no table sheet returns here, skipping the refresh
        // and the formula text conversion below.
        if (_tablefieldindex > 0)
        {
          if (m_pDocument.m_itiTable == null || m_pDocument.m_itiTable.m_sheet == null)
          {
            return;
          }
        }
        this.Refresh();
      }

      // With ItiApp.IsTP4 set, a saved no-background flag is applied through IsNoBackColor.
      if (Alrinex.ItiApp.IsTP4 && m_bNoBackColor == true)
      {
        IsNoBackColor = true;
      }

      #region Formulaの変換
      // A formula loaded without display text gets one. Each match of word characters followed by
      // a digit is quoted, and one whose name part is n becomes the default name at
      // ObjectDefaultNameArrray[1] plus that digit. Operators and brackets then become full-width
      // characters, such as × for * and ÷ for /.
      if (Formula != "")
      {
        if (FormulaText == "" || FormulaText == null)
        {
          FormulaText = Formula;
          System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"(?<name>\w+?)(?<index>\d+)");
          System.Text.RegularExpressions.MatchCollection matches = regex.Matches(Formula);
          foreach (System.Text.RegularExpressions.Match match in matches)
          {
            string name = match.Groups["name"].Value;
            string index = match.Groups["index"].Value;
            FormulaText = System.Text.RegularExpressions.Regex.Replace(FormulaText, @"(?<![\w""])" + System.Text.RegularExpressions.Regex.Escape(match.Value) + @"(?!\d)", m => name == "n" ? "\"" + ObjectDefaultNameArrray[1] + index + "\"" : "\"" + match.Value + "\"");
          }
          FormulaText = FormulaText.Replace("*", "×");
          FormulaText = FormulaText.Replace("/", "÷");
          FormulaText = FormulaText.Replace("+", "＋");
          FormulaText = FormulaText.Replace("-", "－");
          FormulaText = FormulaText.Replace("(", "（");
          FormulaText = FormulaText.Replace(")", "）");
        }
      }
      #endregion
    }
    [OnSerializing()]
    private void OnSerializing(StreamingContext context)
    {
      // The current text and formatting are packed into _format just before saving.
      _format = MakingFormatString();
    }
    [OnSerialized()]
    private void OnSerialized(StreamingContext context)
    {
    }
    #endregion

  }
}
