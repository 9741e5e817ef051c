/*
 * Edits a text frame's characters as rich text, overlaid on the frame. Setting State to EDITING
 * runs BeginEdit, which copies the frame's settings into fields, shows the control and loads the
 * frame's TextFormat into the RichTextBox. Each run of characters gets a pixel font scaled by
 * m_fScale. Setters and font methods change only the editor, either the selected characters or the
 * pending input format held in m_fontInput and m_colorInput. Leaving EDITING runs EndEdit, and
 * SaveItiRect reads every character back in points and writes any differences to the frame with an
 * undo record. m_itiRect must be assigned before State is set to EDITING, and m_bBusy marks
 * selection and visibility changes the code makes itself, so its event handlers ignore them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Alrinex.MainClasses;

namespace Alrinex.Objects
{
    /// <summary>
    /// テキスト枠の上に重ねて文字を編集するコントロール（リッチテキスト）。
    /// 枠の書式文字列（TextFormat）を読み込み、SaveItiRect で書き戻す。
    /// </summary>
    internal class ItiEditBox : UserControl
    {
        /// <summary>編集中のテキスト枠</summary>
        public ItiRect m_itiRect = null;

        /// <summary>
        /// The only child control, holding all text, fonts and selection; its fonts are in pixels
        /// (point size times m_fScale), not points.
        /// </summary>
        private RichTextBox m_rtb;
        /// <summary>
        /// Only the EDITING value triggers loading, and only leaving EDITING triggers the
        /// write-back.
        /// </summary>
        private EDITOR_STATE m_state = EDITOR_STATE.UNSELECTABLE;
        /// <summary>エディタに読み込んだ枠と、その時の書式文字列</summary>
        private ItiRect m_itiLoaded = null;
        /// <summary>
        /// Baseline for change detection: the frame's format string as loaded, or as last saved;
        /// SaveItiRect skips writing while GetFormatText still equals it.
        /// </summary>
        private string m_strLoadedFormat = "";
        /// <summary>
        /// This and the next five fields are working copies of the frame's settings; their setters
        /// change only these copies, and SaveItiRect pushes the differences back.
        /// </summary>
        private float m_fCharDistance;
        private float m_fLineSpace;
        private bool m_bFontAutoSize;
        private bool m_bNoWrap;
        private bool m_bVertical;
        /// <summary>
        /// Kept in document units; ApplyMargin converts it to pixel Padding.
        /// </summary>
        private Padding m_pdMargin = new Padding(0);
        /// <summary>ポイント→エディタ上のピクセルの倍率</summary>
        private float m_fScale = 1.0f;
        /// <summary>
        /// While true, rtb_SelectionChanged, OnVisibleChanged and OnSizeChanged treat the events as
        /// self-made and do not react.
        /// </summary>
        private bool m_bBusy = false;
        /// <summary>
        /// True while a property-panel refresh is queued, so a burst of selection changes posts
        /// only one BeginInvoke.
        /// </summary>
        private bool m_bRefreshPosted = false;
        /// <summary>
        /// Non-null once the workspace KeyPress handler has been attached, so it is attached only
        /// once.
        /// </summary>
        private Control m_ctrlWorkspace = null;
        private HorizontalAlignment m_align = HorizontalAlignment.Left;
        /// <summary>これから入力する文字の書式（カーソルを動かすと消える）</summary>
        private Font m_fontInput = null;
        /// <summary>
        /// Only used together with m_fontInput; ignored while m_fontInput is null.
        /// </summary>
        private Color m_colorInput = Color.Empty;

        /// <summary>
        /// The editor starts hidden and disabled, and stays so until State becomes EDITING.
        /// </summary>
        public ItiEditBox()
        {
            m_rtb = new RichTextBox();
            m_rtb.BorderStyle = BorderStyle.None;
            m_rtb.Dock = DockStyle.Fill;
            m_rtb.ScrollBars = RichTextBoxScrollBars.None;
            m_rtb.DetectUrls = false;
            // Mono の RichTextBox は折り返し位置の文字の書式を崩すため、エディタでは折り返さない
            m_rtb.WordWrap = false;
            m_rtb.ContextMenuStrip = CreateContextMenu();
            m_rtb.SelectionChanged += new EventHandler(rtb_SelectionChanged);
            m_rtb.KeyDown += new KeyEventHandler(rtb_KeyDown);
            m_rtb.KeyPress += new KeyPressEventHandler(rtb_KeyPress);
            this.BackColor = Color.White;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Controls.Add(m_rtb);
            this.Visible = false;
            this.Enabled = false;
        }

        #region 状態
        /// <summary>
        /// 編集状態。EDITING にすると m_itiRect を読み込んで表示し、EDITING から他の状態にすると書き戻して隠す。
        /// </summary>
        public EDITOR_STATE State
        {
            get { return m_state; }
            set
            {
                // Assigning EDITING while already editing runs BeginEdit again without calling
                // SaveItiRect first, so the editor is reloaded from m_itiRect.
                if (value == EDITOR_STATE.EDITING)
                {
                    // The state is stored before BeginEdit because BeginEdit may overwrite it with
                    // HIDE, and OnSizeChanged checks for EDITING.
                    m_state = value;
                    BeginEdit();
                }
                else
                {
                    // Captured before the overwrite so that EndEdit runs only on a change out of
                    // EDITING; the new state is already stored by then, so hiding inside EndEdit
                    // cannot re-enter through OnVisibleChanged.
                    bool bEditing = (m_state == EDITOR_STATE.EDITING);
                    m_state = value;
                    if (bEditing)
                        EndEdit();
                }
            }
        }

        /// <summary>枠の文字と書式・設定をエディタに読み込んで表示する。</summary>
        private void BeginEdit()
        {
            // With no frame assigned, nothing is shown and the state falls back to HIDE.
            if (m_itiRect == null)
            {
                m_state = EDITOR_STATE.HIDE;
                return;
            }
            m_bBusy = true;
            try
            {
                ItiRect r = m_itiRect;
                m_fCharDistance = r.CharDistance;
                m_fLineSpace = r.LineSpace;
                m_bFontAutoSize = r.FontAutoSize;
                m_bNoWrap = r.NoWrap;
                m_bVertical = r.Vertical;
                m_pdMargin = r.GetMargin();
                // Example: FontScale 1, DisplaySystemPixelUnit false, 96 dpi, zoom 1 gives 96/72 =
                // 1.333, so a 12-point character is drawn with a 16-pixel font.
                m_fScale = r.FontScale() * PixelPerUnit();
                // 表示してから読み込む（非表示のリッチテキストには書式が付かない）
                ItiApp.MainFrame.UpdateItiRectRegion();
                this.Enabled = true;
                this.Visible = true;
                this.BringToFront();

                // The frame's first-character format is the fallback for unformatted text and for
                // the input position.
                string strName = r.GetFirstFontName();
                float fSize = r.GetFirstFontSize();
                Color color = r.GetFirstFontColor();
                FontStyle style = r.GetFirstFontStyle();
                // Any alignment other than centre or right becomes Left.
                switch (r.AlignTextHorizon)
                {
                    case ItiTextAlignment.centre: m_align = HorizontalAlignment.Center; break;
                    case ItiTextAlignment.right: m_align = HorizontalAlignment.Right; break;
                    default: m_align = HorizontalAlignment.Left; break;
                }
                // LoadFormat returns its argument unchanged, so the baseline is the frame's exact
                // TextFormat.
                m_strLoadedFormat = LoadFormat(r.TextFormat, strName, fSize, color, style);
                // For empty text the baseline becomes the string MakingFormatText builds from the
                // fallback format, the same call GetFormatText makes for empty text.
                if (m_rtb.TextLength == 0)
                    m_strLoadedFormat = r.MakingFormatText("", fSize, style, strName, color);
                // Set only after loading finishes; SaveItiRect and OnSizeChanged require m_itiRect
                // == m_itiLoaded, so a frame put into m_itiRect without BeginEdit is never
                // written.
                m_itiLoaded = r;
                ApplyMargin();
                // The handler is attached once and never detached, so later editing sessions share
                // it.
                if (m_ctrlWorkspace == null)
                {
                    // 背景で文字キーを押して編集を始めた時、その文字をエディタに入れる
                    m_ctrlWorkspace = ItiApp.MainFrame.Workspace;
                    m_ctrlWorkspace.KeyPress += new KeyPressEventHandler(workspace_KeyPress);
                }

            }
            finally
            {
                m_bBusy = false;
            }
            // Runs after m_bBusy is cleared; Focus does nothing when the control is hidden.
            this.Focus();
            ItiApp.MainFrame.Workspace.Invalidate();
            ItiApp.MainFrame.UpdateToolStrip();
        }

        /// <summary>
        /// 書式文字列をエディタに読み込む（文字ごとのフォント・色、入力位置の書式は最後の文字の書式）。
        /// 書式の無い文字列は引数の書式になる。読み込んだ書式文字列を返す。
        /// </summary>
        private string LoadFormat(string strFormat, string strName, float fSize, Color color, FontStyle style)
        {
            // ParseFormat fills these lists with one entry per character and updates the ref
            // fallback values, which later become the input format.
            List<string> listName = new List<string>();
            List<float> listSize = new List<float>();
            List<Color> listColor = new List<Color>();
            List<FontStyle> listStyle = new List<FontStyle>();
            string strText = ItiRect.ParseFormat(strFormat, ref strName, ref fSize, ref color, ref style, listName, listSize, listColor, listStyle);
            m_rtb.Clear();
            m_rtb.Text = strText;
            m_rtb.SelectAll();
            m_rtb.SelectionAlignment = m_align;
            int nBegin = 0;
            // Groups equal neighbours into runs; i runs to Length inclusive so the last run is
            // flushed. Example: "abC" with only C bold applies [0,2) at i=2 and [2,3) at i=3.
            // Empty text skips the loop.
            for (int i = 1; i <= strText.Length; i++)
            {
                if (i == strText.Length || listName[i] != listName[nBegin] || listSize[i] != listSize[nBegin] ||
                    listColor[i] != listColor[nBegin] || listStyle[i] != listStyle[nBegin])
                {
                    m_rtb.Select(nBegin, i - nBegin);
                    m_rtb.SelectionFont = MakeFont(listName[nBegin], listSize[nBegin], listStyle[nBegin]);
                    m_rtb.SelectionColor = listColor[nBegin];
                    nBegin = i;
                }
            }
            // Leaves the caret at the end with nothing selected.
            m_rtb.Select(strText.Length, 0);
            m_fontInput = MakeFont(strName, fSize, style);
            m_colorInput = color;
            return strFormat;
        }

        /// <summary>
        /// Keeps on-screen pixel sizes consistent with the document's point sizes when the zoom
        /// changes.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // 表示倍率が変わったら文字の大きさと余白を合わせる
            if (m_state != EDITOR_STATE.EDITING || m_itiRect == null || m_itiRect != m_itiLoaded || m_bBusy)
                return;
            float fScale = m_itiRect.FontScale() * PixelPerUnit();
            // Zoom-independent resizes leave the content untouched.
            if (Math.Abs(fScale - m_fScale) < 0.0001f)
                return;
            m_bBusy = true;
            int nStart = m_rtb.SelectionStart, nLength = m_rtb.SelectionLength;
            Font font;
            Color color;
            // The input format, or else the character before the caret, is read now so it can be
            // restored after the reload.
            GetCharFormat(-1, out font, out color);
            // GetFormatText and FontSize divide by the old m_fScale, so they must run before
            // m_fScale is replaced.
            string strFormat = GetFormatText();
            string strName = FontName(font);
            float fSize = FontSize(font);
            // Example: zoom 1 to 2 at 96 dpi moves the scale from 1.333 to 2.667, so a 12-point
            // character goes from 16 to 32 pixels.
            m_fScale = fScale;
            LoadFormat(strFormat, strName, fSize, color, font.Style);
            // LoadFormat moved the caret to the end; the user's selection is put back.
            m_rtb.Select(nStart, nLength);
            m_fontInput = MakeFont(strName, fSize, font.Style);
            m_colorInput = color;
            ApplyMargin();
            m_bBusy = false;
        }

        /// <summary>書き戻して隠す。</summary>
        private void EndEdit()
        {
            // Must run before the references are cleared, because SaveItiRect requires m_itiRect
            // == m_itiLoaded.
            SaveItiRect();
            m_itiRect = null;
            m_itiLoaded = null;
            if (this.Visible)
            {
                m_bBusy = true;
                this.Visible = false;
                this.Enabled = false;
                m_bBusy = false;
            }
            // MainFrame may be null here, as the check shows, so the workspace refresh is skipped
            // in that case.
            if (ItiApp.MainFrame != null)
            {
                ItiApp.MainFrame.Workspace.Invalidate();
                ItiApp.MainFrame.UpdateToolStrip();
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // 編集中に隠された場合は書き戻して編集を終える
            if (!this.Visible && !m_bBusy && m_state == EDITOR_STATE.EDITING)
                State = EDITOR_STATE.HIDED;
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // Focus given to the container is forwarded to the RichTextBox.
            m_rtb.Focus();
        }

        /// <summary>
        /// Hides Control.Focus with new, so calls made through a Control reference reach the base
        /// method instead of this one.
        /// </summary>
        public new bool Focus()
        {
            if (!this.Visible)
                return false;
            this.ActiveControl = m_rtb;
            return m_rtb.Focus();
        }

        /// <summary>
        /// 編集した文字・書式・設定を枠に書き戻す（変更がある場合だけ、元に戻す履歴を残す）。
        /// </summary>
        public void SaveItiRect()
        {
            ItiRect r = m_itiRect;
            // Returns without writing if no session is loaded or if m_itiRect was swapped after
            // loading.
            if (r == null || r != m_itiLoaded)
                return;
            string strFormat = GetFormatText();
            // Padding is compared with its equality operator, so one changed side counts as a
            // change.
            bool bChanged = strFormat != m_strLoadedFormat || m_fCharDistance != r.CharDistance || m_fLineSpace != r.LineSpace ||
                m_bFontAutoSize != r.FontAutoSize || m_bNoWrap != r.NoWrap || m_bVertical != r.Vertical || m_pdMargin != r.GetMargin();
            if (!bChanged)
                return;
            ItiDocument doc = r.m_pDocument;
            // The undo record is taken before any property is assigned; none is added when
            // IsPreviewObjectPanel is set.
            if (doc != null && !ItiApp.IsPreviewObjectPanel)
                ItiUndoRedoAction.Add(doc.m_listObjects);
            try
            {
                // Each property is assigned only when it differs, so unchanged settings are never
                // written.
                if (m_bFontAutoSize != r.FontAutoSize) r.FontAutoSize = m_bFontAutoSize;
                if (m_bNoWrap != r.NoWrap) r.NoWrap = m_bNoWrap;
                if (m_bVertical != r.Vertical) r.Vertical = m_bVertical;
                if (m_fCharDistance != r.CharDistance) r.CharDistance = m_fCharDistance;
                if (m_fLineSpace != r.LineSpace) r.LineSpace = m_fLineSpace;
                if (m_pdMargin != r.GetMargin()) r.SetMargin(m_pdMargin);
                if (strFormat != m_strLoadedFormat)
                {
                    r.TextFormat = strFormat;
                    // 表のフィールドに連結している枠は表のセルにも書く
                    if (r.TableFieldIndex > 0 && doc != null && doc.m_itiTable != null && doc.m_itiTable.m_sheet != null && r.TableRowIndex >= 0)
                        doc.m_itiTable.m_sheet.SetValue(r.TableRowIndex, r.TableFieldIndex, r.Text);
                }
            }
            catch (Exception ex)
            {
                ItiApp.WriteEVNETECLogFile(ex.ToString());
            }
            // Updating the baseline makes a second save without new edits return early.
            m_strLoadedFormat = strFormat;
            if (doc != null)
                doc.IsModified = true;
        }

        /// <summary>枠の上のマウス操作（右クリック）をエディタに渡す。x, y は枠の左上（ピクチャボックス座標）。</summary>
        public void MouseProcess(MouseEventArgs e, int x, int y)
        {
            if (m_state != EDITOR_STATE.EDITING)
                return;
            // Converts picture-box coordinates to RichTextBox client coordinates. Example: click
            // (150,80), frame at (100,50), RichTextBox offset (3,2) by padding gives (47,28).
            Point pt = new Point(e.X - x - m_rtb.Left, e.Y - y - m_rtb.Top);
            // A left click always moves the caret; a right click keeps an existing selection so
            // the menu acts on it.
            if (e.Button == MouseButtons.Left || m_rtb.SelectionLength == 0)
                m_rtb.Select(m_rtb.GetCharIndexFromPosition(pt), 0);
            Focus();
            if (e.Button == MouseButtons.Right && m_rtb.ContextMenuStrip != null)
                m_rtb.ContextMenuStrip.Show(m_rtb, pt);
        }
        #endregion

        #region 設定
        /// <summary>文字間隔</summary>
        public float CharDistance
        {
            get { return m_fCharDistance; }
            // No redraw happens; the value takes effect only when SaveItiRect writes it.
            set { m_fCharDistance = value; }
        }

        /// <summary>行間隔</summary>
        public float LineSpace
        {
            get { return m_fLineSpace; }
            set { m_fLineSpace = value; }
        }

        /// <summary>フォントサイズの自動調整</summary>
        public bool FontAutoSize
        {
            get { return m_bFontAutoSize; }
            set
            {
                // Turning auto-size off only clears the flag; turning it on resizes every
                // character.
                m_bFontAutoSize = value;
                if (value)
                {
                    // 自動調整では全文字を先頭の文字の大きさにそろえる
                    float fSize = GetFirstFontSize();
                    m_bBusy = true;
                    int nStart = m_rtb.SelectionStart, nLength = m_rtb.SelectionLength;
                    m_rtb.SelectAll();
                    // The delegate ignores the old size s and keeps each character's name and
                    // style.
                    ChangeSelection(delegate (string n, float s, FontStyle st) { return MakeFont(n, fSize, st); });
                    m_rtb.Select(nStart, nLength);
                    m_bBusy = false;
                }
            }
        }

        /// <summary>折り返しなし</summary>
        public bool NoWrap
        {
            get { return m_bNoWrap; }
            set { m_bNoWrap = value; }
        }

        /// <summary>縦書き</summary>
        public bool Vertical
        {
            get { return m_bVertical; }
            set { m_bVertical = value; }
        }

        /// <summary>文字列（書式なし）</summary>
        public override string Text
        {
            // m_rtb is null until the constructor body assigns it, so the getter and setter check
            // for null.
            get { return m_rtb == null ? "" : m_rtb.Text; }
            set { if (m_rtb != null) m_rtb.Text = value; }
        }

        public Padding GetMargin()
        {
            return m_pdMargin;
        }

        /// <summary>
        /// The margin takes effect on screen immediately, unlike the other settings.
        /// </summary>
        public void SetMargin(Padding pdMargin)
        {
            m_pdMargin = pdMargin;
            ApplyMargin();
        }

        private void ApplyMargin()
        {
            float f = PixelPerUnit();
            // Truncates to whole pixels. Example: a margin of 6 at 1.333 pixels per unit becomes 8
            // pixels.
            this.Padding = new Padding((int)(m_pdMargin.Left * f), (int)(m_pdMargin.Top * f), (int)(m_pdMargin.Right * f), (int)(m_pdMargin.Bottom * f));
        }
        #endregion

        #region 書式
        /// <summary>文書単位 1 あたりの画面ピクセル数</summary>
        private static float PixelPerUnit()
        {
            // Without a current document the zoom is 1.
            float fZoom = (ItiApp.MainFrame != null && ItiApp.MainFrame.Document != null) ? ItiApp.MainFrame.Document.m_fZoom : 1.0f;
            // With DisplaySystemPixelUnit a unit is one screen pixel times zoom; otherwise a unit
            // is a point. Example: 144 dpi and zoom 0.5 give 144/72*0.5 = 1.0.
            return ItiDocument.DisplaySystemPixelUnit ? fZoom : ItiApp.ScreenResolution.Y / 72.0f * fZoom;
        }

        /// <summary>ポイントのサイズからエディタ表示用のフォントを作る（ピクセル単位、元の書体名を保持）。</summary>
        private Font MakeFont(string strName, float fSize, FontStyle style)
        {
            // An empty name falls back to the system default font, and the pixel size is clamped
            // to at least 1, so tiny sizes read back as 1/m_fScale points.
            return new Font(string.IsNullOrEmpty(strName) ? SystemFonts.DefaultFont.Name : strName, Math.Max(1.0f, fSize * m_fScale), style, GraphicsUnit.Pixel);
        }

        private static string FontName(Font font)
        {
            // OriginalFontName keeps the requested name even when the system substituted another
            // face, so the frame's font name round-trips.
            return string.IsNullOrEmpty(font.OriginalFontName) ? font.Name : font.OriginalFontName;
        }

        /// <summary>エディタのフォントのサイズ（ポイント）</summary>
        private float FontSize(Font font)
        {
            // Fonts not in pixels, such as the control's default font, are converted at an assumed
            // 96 dpi.
            float fPixel = font.Unit == GraphicsUnit.Pixel ? font.Size : font.SizeInPoints * 96.0f / 72.0f;
            // Rounding to two decimals removes float noise. Example: 16 px / 1.3333 gives 12.0, so
            // equal sizes compare equal in IsSameFontFormat.
            return (float)Math.Round(fPixel / m_fScale, 2);
        }

        /// <summary>idx の文字（範囲外ならカーソル位置）のフォントと色を返す。選択範囲は変えない。</summary>
        private void GetCharFormat(int idx, out Font font, out Color color)
        {
            int nStart = m_rtb.SelectionStart, nLength = m_rtb.SelectionLength;
            // A pending input format takes priority for out-of-range indexes.
            if ((idx < 0 || idx >= m_rtb.TextLength) && m_fontInput != null)
            {
                font = m_fontInput;
                color = m_colorInput;
                return;
            }
            // カーソル位置の書式は直前の文字（先頭では最初の文字）の書式
            if (idx < 0 || idx >= m_rtb.TextLength)
                idx = nStart > 0 ? nStart - 1 : 0;
            // The previous busy flag is saved and restored because callers may already be busy;
            // the temporary selection must not clear the input format.
            bool bBusy = m_bBusy;
            m_bBusy = true;
            // With empty text idx 0 is not below TextLength, so the caret itself is selected.
            if (idx < m_rtb.TextLength)
                m_rtb.Select(idx, 1);
            else
                m_rtb.Select(nStart, 0);
            // A one-character selection normally has a font; the control font covers a null
            // result.
            font = m_rtb.SelectionFont ?? m_rtb.Font;
            color = m_rtb.SelectionColor;
            if (color.IsEmpty)
                color = m_rtb.ForeColor;
            // The caller's selection is put back, so reading has no visible effect.
            m_rtb.Select(nStart, nLength);
            m_bBusy = bBusy;
        }

        /// <summary>エディタの内容を書式文字列にする。空の場合はカーソル位置の書式だけを返す。</summary>
        private string GetFormatText()
        {
            string strText = m_rtb.Text;
            List<string> listName = new List<string>();
            List<float> listSize = new List<float>();
            List<Color> listColor = new List<Color>();
            List<FontStyle> listStyle = new List<FontStyle>();
            Font font;
            Color color;
            // Math.Max guarantees one entry for empty text, read with index -1, which gives the
            // input format.
            for (int i = 0; i < Math.Max(1, strText.Length); i++)
            {
                GetCharFormat(strText.Length == 0 ? -1 : i, out font, out color);
                listName.Add(FontName(font));
                listSize.Add(FontSize(font));
                // Drops any known-color identity and keeps only the ARGB value.
                listColor.Add(Color.FromArgb(color.ToArgb()));
                listStyle.Add(font.Style);
            }
            if (strText.Length == 0)
                return m_itiRect.MakingFormatText("", listSize[0], listStyle[0], listName[0], listColor[0]);
            return ItiRect.BuildFormatString(strText, listName, listSize, listColor, listStyle);
        }

        /// <summary>
        /// The four first-character getters read character 0, falling back to the input or caret
        /// format when the text is empty.
        /// </summary>
        public float GetFirstFontSize()
        {
            Font font; Color color;
            GetCharFormat(0, out font, out color);
            return FontSize(font);
        }

        public FontStyle GetFirstFontStyle()
        {
            Font font; Color color;
            GetCharFormat(0, out font, out color);
            return font.Style;
        }

        public string GetFirstFontName()
        {
            Font font; Color color;
            GetCharFormat(0, out font, out color);
            return FontName(font);
        }

        public Color GetFirstFontColor()
        {
            Font font; Color color;
            GetCharFormat(0, out font, out color);
            return color;
        }

        /// <summary>選択範囲の文字の位置（選択が無ければカーソル位置の -1）。</summary>
        private List<int> SelectionIndexes()
        {
            // An empty selection yields [-1], which GetCharFormat turns into the input format.
            List<int> list = new List<int>();
            for (int i = m_rtb.SelectionStart; i < m_rtb.SelectionStart + m_rtb.SelectionLength; i++)
                list.Add(i);
            if (list.Count == 0)
                list.Add(-1);
            return list;
        }

        /// <summary>選択範囲のフォントサイズ（混在時は 0）。</summary>
        public float GetSelectionFontSize()
        {
            int[] nState = IsSameFontFormat();
            // Returns 0 when sizes are mixed, reading the same array as IsSameFontFormat.
            if (nState[1] < 0)
                return 0;
            Font font; Color color;
            GetCharFormat(SelectionIndexes()[0], out font, out color);
            return FontSize(font);
        }

        /// <summary>選択範囲の書体名（混在時は ""）。</summary>
        public string GetSelectionFontName()
        {
            int[] nState = IsSameFontFormat();
            if (nState[0] < 0)
                return "";
            Font font; Color color;
            GetCharFormat(SelectionIndexes()[0], out font, out color);
            return FontName(font);
        }

        /// <summary>選択範囲の先頭の文字の色。</summary>
        public Color GetSelectionFontColor()
        {
            Font font; Color color;
            GetCharFormat(SelectionIndexes()[0], out font, out color);
            return color;
        }

        /// <summary>
        /// 選択範囲の書式が同じかどうか（ItiRect.IsSameFontFormat と同じ配列:
        /// 0:名前 1:大きさ 2:色 (1:同じ -1:混在) 3:太字 4:斜体 5:下線 6:取り消し線 (-1:混在 0:なし 1:あり)）。
        /// </summary>
        public int[] IsSameFontFormat()
        {
            // Index 7 is never assigned and stays 0.
            int[] nRet = new int[8];
            FontStyle[] aStyle = { FontStyle.Bold, FontStyle.Italic, FontStyle.Underline, FontStyle.Strikeout };
            Font font0 = null;
            Color color0 = Color.Empty;
            // Name, size and color start as "same"; the first character sets the four style flags,
            // and each later character can only turn a flag to -1.
            nRet[0] = nRet[1] = nRet[2] = 1;
            foreach (int idx in SelectionIndexes())
            {
                Font font; Color color;
                GetCharFormat(idx, out font, out color);
                if (font0 == null)
                {
                    font0 = font;
                    color0 = color;
                    for (int k = 0; k < aStyle.Length; k++)
                        nRet[3 + k] = (font.Style & aStyle[k]) == aStyle[k] ? 1 : 0;
                    continue;
                }
                // Later characters compare with the first. Example: "ab" with only a bold sets
                // nRet[3] to 1, then to -1 at b.
                if (FontName(font) != FontName(font0)) nRet[0] = -1;
                if (FontSize(font) != FontSize(font0)) nRet[1] = -1;
                // Comparing ARGB values lets a named color match an equal unnamed one.
                if (color.ToArgb() != color0.ToArgb()) nRet[2] = -1;
                for (int k = 0; k < aStyle.Length; k++)
                {
                    if (nRet[3 + k] != ((font.Style & aStyle[k]) == aStyle[k] ? 1 : 0))
                        nRet[3 + k] = -1;
                }
            }
            return nRet;
        }

        private delegate Font FontChanger(string strName, float fSize, FontStyle style);

        /// <summary>選択範囲（無ければ入力位置）の各文字のフォントを変える。</summary>
        private void ChangeSelection(FontChanger changer)
        {
            bool bBusy = m_bBusy;
            m_bBusy = true;
            int nStart = m_rtb.SelectionStart, nLength = m_rtb.SelectionLength;
            // With no selection only the pending input format changes and no text is touched.
            if (nLength == 0)
            {
                Font font;
                Color color;
                GetCharFormat(-1, out font, out color);
                m_fontInput = changer(FontName(font), FontSize(font), font.Style);
                m_colorInput = color;
            }
            // Works one character at a time so each keeps its own name, size or style apart from
            // what the changer replaces.
            for (int i = nStart; i < nStart + nLength; i++)
            {
                m_rtb.Select(i, 1);
                Font font = m_rtb.SelectionFont ?? m_rtb.Font;
                m_rtb.SelectionFont = changer(FontName(font), FontSize(font), font.Style);
            }
            m_rtb.Select(nStart, nLength);
            m_bBusy = bBusy;
            m_rtb.Invalidate();
        }

        public void SetSelectionFontSize(float fSize)
        {
            ChangeSelection(delegate (string n, float s, FontStyle st) { return MakeFont(n, fSize, st); });
        }

        public void SetSelectionFontName(string strName)
        {
            ChangeSelection(delegate (string n, float s, FontStyle st) { return MakeFont(strName, s, st); });
        }

        public void SetSelectionFontColor(Color color)
        {
            // With no selection the current input or caret font is kept as the input format,
            // together with the new color.
            if (m_rtb.SelectionLength == 0)
            {
                Font font;
                Color colorOld;
                GetCharFormat(-1, out font, out colorOld);
                m_fontInput = font;
                m_colorInput = color;
                return;
            }
            // A color applies to the whole selection at once, with no per-character loop.
            m_rtb.SelectionColor = color;
            m_rtb.Invalidate();
        }

        public void SetSelectionFontStyle(FontStyle fontStyle, bool bIsSet)
        {
            ChangeSelection(delegate (string n, float s, FontStyle st) { return MakeFont(n, s, bIsSet ? (st | fontStyle) : (st & ~fontStyle)); });
        }

        /// <summary>入力位置（これから入力する文字）の書体名を変える。</summary>
        public void SetFontName(string strName)
        {
            // Does nothing while text is selected.
            if (m_rtb.SelectionLength == 0)
                SetSelectionFontName(strName);
        }

        private void SetInputStyle(FontStyle fontStyle, bool bIsSet)
        {
            // Goes through SetSelectionFontStyle, so selected characters change too, not only the
            // input format.
            SetSelectionFontStyle(fontStyle, bIsSet);
        }

        public void SetFontBoldStyle(bool bIsSet) { SetInputStyle(FontStyle.Bold, bIsSet); }
        public void SetFontItalicStyle(bool bIsSet) { SetInputStyle(FontStyle.Italic, bIsSet); }
        public void SetFontStrikeStyle(bool bIsSet) { SetInputStyle(FontStyle.Strikeout, bIsSet); }
        public void SetFontUnderlineStyle(bool bIsSet) { SetInputStyle(FontStyle.Underline, bIsSet); }
        #endregion

        #region イベント
        private void rtb_SelectionChanged(object sender, EventArgs e)
        {
            // 選択範囲が変わったらプロパティ画面のフォント表示を更新する（まとめて一度）
            if (!m_bBusy && m_rtb.TextLength > 0)
                m_fontInput = null;
            if (m_bBusy || m_bRefreshPosted || m_state != EDITOR_STATE.EDITING || !this.IsHandleCreated)
                return;
            m_bRefreshPosted = true;
            // BeginInvoke requires a created handle and defers the refresh until after the current
            // event; clearing the flag inside lets the next change post again.
            this.BeginInvoke(new MethodInvoker(delegate
            {
                m_bRefreshPosted = false;
                try
                {
                    if (m_state == EDITOR_STATE.EDITING && ItiApp.MainFrame != null)
                        ItiApp.MainFrame.RefreshProperty();
                }
                catch (Exception ex)
                {
                    ItiApp.WriteEVNETECLogFile(ex.ToString());
                }
            }));
        }

        private void workspace_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Printable characters typed while the workspace has focus go into the visible editor;
            // control characters pass through.
            if (m_state == EDITOR_STATE.EDITING && this.Visible && !char.IsControl(e.KeyChar))
            {
                InsertText(e.KeyChar.ToString());
                e.Handled = true;
            }
        }

        private void rtb_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Every printable character goes through InsertText instead of the default insertion;
            // control characters keep the default handling.
            if (!char.IsControl(e.KeyChar))
            {
                InsertText(e.KeyChar.ToString());
                e.Handled = true;
            }
        }

        /// <summary>
        /// 文字を入力する。入力した文字はカーソル位置の書式になり、前後の文字の書式は変えない。
        /// </summary>
        private void InsertText(string str)
        {
            Font font, fontPrev = null, fontNext = null;
            Color color, colorPrev = Color.Empty, colorNext = Color.Empty;
            int nPos = m_rtb.SelectionStart;
            int nNext = nPos + m_rtb.SelectionLength;
            // The new text's format is the input format if one is pending, otherwise that of the
            // character before the caret.
            GetCharFormat(-1, out font, out color);
            if (nPos > 0)
                GetCharFormat(nPos - 1, out fontPrev, out colorPrev);
            // nNext is the first character after the selection that the insertion replaces.
            if (nNext < m_rtb.TextLength)
                GetCharFormat(nNext, out fontNext, out colorNext);
            // Busy stops rtb_SelectionChanged from clearing m_fontInput, so consecutive keystrokes
            // keep the same pending format.
            m_bBusy = true;
            m_rtb.SelectedText = str;
            m_rtb.Select(nPos, str.Length);
            m_rtb.SelectionFont = font;
            m_rtb.SelectionColor = color;
            // The saved formats of the neighbours are written back, so the adjacent characters end
            // up with their former font and color.
            if (fontPrev != null)
            {
                m_rtb.Select(nPos - 1, 1);
                m_rtb.SelectionFont = fontPrev;
                m_rtb.SelectionColor = colorPrev;
            }
            if (fontNext != null)
            {
                m_rtb.Select(nPos + str.Length, 1);
                m_rtb.SelectionFont = fontNext;
                m_rtb.SelectionColor = colorNext;
            }
            m_rtb.Select(nPos + str.Length, 0);
            m_bBusy = false;
        }

        private void rtb_KeyDown(object sender, KeyEventArgs e)
        {
            // Esc で編集を終える
            if (e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                // SuppressKeyPress prevents a KeyPress for Escape from reaching rtb_KeyPress.
                e.SuppressKeyPress = true;
                // Ending the edit here saves through EndEdit.
                State = EDITOR_STATE.HIDED;
                if (ItiApp.MainFrame != null)
                    ItiApp.MainFrame.Workspace.Focus();
            }
        }

        private ContextMenuStrip CreateContextMenu()
        {
            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Items.Add("切り取り", null, delegate { m_rtb.Cut(); });
            menu.Items.Add("コピー", null, delegate { m_rtb.Copy(); });
            // Paste inserts plain clipboard text, which takes the formatting RichTextBox gives to
            // replaced text.
            menu.Items.Add("貼り付け", null, delegate { m_rtb.SelectedText = Clipboard.GetText(); });
            menu.Items.Add("削除", null, delegate { m_rtb.SelectedText = ""; });
            menu.Items.Add(new ToolStripSeparator());
            menu.Items.Add("すべて選択", null, delegate { m_rtb.SelectAll(); });
            return menu;
        }
        #endregion
    }
}
