/*
 * Holds the text side of a serializable rectangle draw object: per-character font name, size,
 * style and colour lists, the wrap, vertical and auto-size switches, and the display format
 * string. Most setters follow the same path. They write the new value into the default font and
 * every per-character entry, rebuild the format string, then lay the text out again. With
 * auto-size on, that means AutoSizingFont then ArrangeText; otherwise MeasureFontSize,
 * ConfirmRegion and ArrangeText. Around each ArrangeText call a per-character font list is built
 * and then cleared and set to null. A static list of date patterns, filled by
 * LoadDateTimeFormatList, decides which formats DateTimeFormat accepts. Outside date mode,
 * TextFormat writes the number found in the text, or the text itself, into a formula sheet cell
 * for the frame's row.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.Globalization;
using System.Collections.Generic;
using Alrinex;
namespace Alrinex.Objects
{
    [Serializable()]
	internal partial class ItiRect : ItiDrawObject
    {
		/// <summary>
		/// The yen, dollar, pound and euro signs in one string; a const is static, so it is never
		/// part of the serialized instance state.
		/// </summary>
		[NonSerialized()] public const string CurrencySign = "¥$£€";

        /// <summary>
        /// Backs IsInLabelTable. OptionalField lets streams written before version 5 load without
        /// it, and the field then keeps its default of false.
        /// </summary>
        [OptionalField(VersionAdded = 5)] bool _bIsLabelRect = false;
		/// <summary>
		/// Runtime-only flag; being NonSerialized, it is false on a freshly deserialized object.
		/// </summary>
		[NonSerialized()]
        public bool m_bIsCellAndMoving;
		/// <summary>
		/// Also runtime-only, and false after deserialization.
		/// </summary>
		[NonSerialized()]
        public bool m_bInputTextStatus;
		/// <summary>
		/// Backs IsGeneralizedFontSize. NonSerialized means the value is never written out and
		/// reads as false after loading; the OptionalField mark does not change that.
		/// </summary>
		[NonSerialized()] [OptionalField(VersionAdded = 5)] bool _bIsGeneralize = false;

        /// <summary>
        /// Holds a CONVERT_HALF2FULL value as an int, cast both ways by NumericConvertState; new
        /// objects start at NONE.
        /// </summary>
        [OptionalField(VersionAdded = 5)] protected int _convert_half_full = (int)CONVERT_HALF2FULL.NONE;
		/// <summary>
		/// Graphics handle kept only in memory; it is null after deserialization.
		/// </summary>
		[NonSerialized()]
        private System.Drawing.Graphics m_grpOneself = null;
        /// <summary>
        /// Serialized with the object, unlike the column and row counts below.
        /// </summary>
        private int m_nLabelIdx;
		/// <summary>
		/// Column and row counts are NonSerialized, so they come back as 0 after deserialization.
		/// </summary>
		[NonSerialized()]
        private int m_nColumns;
		[NonSerialized()]
        private int m_nRows;
        /// <summary>
        /// The setters in this file fill it with one ItiFont per character of _text right before
        /// ArrangeText, then clear it and set it to null straight after.
        /// </summary>
        private List<ItiFont> m_listTempFont; // 一時使用のフォントリスト
        /// <summary>
        /// Runtime-only, so it is false after deserialization.
        /// </summary>
        [NonSerialized()]
        private bool m_bIsOverRegion;
        /// <summary>
        /// Plain wrapper over _bIsLabelRect; setting it triggers no redraw or layout, unlike Trim.
        /// </summary>
        public bool IsInLabelTable
        {
            get { return _bIsLabelRect; }
            set { _bIsLabelRect = value; }
        }

        /// <summary>
        /// フレーム上文字が切られるかどうか.
        /// </summary>
        public bool Trim
        {
            get { return _is_trimmed; }
            // Calls Refresh on every set, even when the value is unchanged; the text is not
            // re-laid out here.
            set
            {
                _is_trimmed = value;
                Refresh();
            }
        }

        /// <summary>
        /// フレームの上文字の取り扱いで折り返しオンの場合、ギュウギュウに文字が押し込まれた時
        /// 文字フォントの上下に関わらず行間を指定文字サイズで均等にするかどうか。
        /// </summary>
        public bool IsGeneralizedFontSize
        {
            // Setting it does nothing at once. The fontSize setter reads it and skips the
            // auto-size path while it is true.
            get { return _bIsGeneralize; }
            set { _bIsGeneralize = value; }
        }

        // プロパティのセット、リターン
        /// <summary> 折り返しなしかどうかを取得・設定します。
        /// </summary>
        public bool NoWrap
        {
            get { return _bnowrap; }
            set
            {
                if (this._bautofontsize) // フォントサイズを自動で縮めるモードの場合は変更しない
                {
                    // Returning early leaves _bnowrap unchanged, so wrapping cannot be switched
                    // while FontAutoSize is on.
                    return;
                }
                _bnowrap = value;
                // The per-character font list is rebuilt from scratch for this layout pass; with
                // no stored sizes it stays null.
                this.m_listTempFont = null;
                if (this.m_listFontSize.Count > 0)
                {
                    this.m_listTempFont = new List<ItiFont>();
                    // The loop runs over _text, not over the font lists, so the size, name and
                    // style lists must each hold at least _text.Length entries or indexing throws.
                    for (int I = 0; I < this._text.Length; I++)
                    {
                        // A character whose size, name and style equal the previous one's shares
                        // that same ItiFont object. A run of five characters in one font therefore
                        // creates one font and adds it five times.
                        if (I >= 1 && this.m_listFontSize[I] == this.m_listFontSize[I - 1] && this.m_listFontName[I] == this.m_listFontName[I - 1] && this.m_listFontStyle[I] == this.m_listFontStyle[I - 1])
                        {
                            this.m_listTempFont.Add(this.m_listTempFont[I - 1]);
                        }
                        else
                        {
                            // In vertical mode '@' is prepended to the face name, the prefix
                            // Windows uses for a font's vertical-writing form. Convert.ToInt32
                            // rounds the float size to the nearest integer with ties to even: 10.5
                            // becomes 10 and 11.5 becomes 12.
                            this.m_listTempFont.Add(ItiFont.CreateItiFont((this._bvertical ? "@" : "") + this.m_listFontName[I], Convert.ToInt32(this.m_listFontSize[I]), this.m_listFontStyle[I]));
                        }
                    }
                }
                // Wrapping changes the text region, so ConfirmRegion runs before ArrangeText;
                // MeasureFontSize is not called on this path.
                ConfirmRegion();
                ArrangeText();
                // Clearing and then nulling the list means the fonts built above are held only for
                // the ArrangeText call.
                if (this.m_listTempFont != null)
                {
                    this.m_listTempFont.Clear();
                }
                this.m_listTempFont = null;
            }
		}

		/// <summary> フォント文字サイズの自動設定.
		/// </summary>
        public bool FontAutoSize
        {
            get { return _bautofontsize; }
            set
            {
                // No-op when the value is unchanged, so a repeated set causes no re-layout.
                if (this._bautofontsize == value)
                {
                    return;
                }
                this._bautofontsize = value;
                if (this._bautofontsize)
                {
                    // Turning auto-size on first gives every character the first one's size; sizes
                    // 9, 12, 14 become 9, 9, 9 before AutoSizingFont runs. Starting at 1 leaves an
                    // empty list alone.
                    for (int I = 1; I < this.m_listFontSize.Count; I++)
                    {
                        this.m_listFontSize[I] = this.m_listFontSize[0];
                    }
                    // AutoSizingFont runs before the fonts are built from the size list, so they
                    // are made from whatever sizes that list holds once it returns.
                    AutoSizingFont();
                    this.m_listTempFont = null;
                    if (this.m_listFontSize.Count > 0)
                    {
                        this.m_listTempFont = new List<ItiFont>();
                        for (int I = 0; I < this._text.Length; I++)
                        {
                            if (I >= 1 && this.m_listFontSize[I] == this.m_listFontSize[I - 1] && this.m_listFontName[I] == this.m_listFontName[I - 1] && this.m_listFontStyle[I] == this.m_listFontStyle[I - 1])
                            {
                                this.m_listTempFont.Add(this.m_listTempFont[I - 1]);
                            }
                            else
                            {
                                this.m_listTempFont.Add(ItiFont.CreateItiFont((this._bvertical ? "@" : "") + this.m_listFontName[I], Convert.ToInt32(this.m_listFontSize[I]), this.m_listFontStyle[I]));
                            }
                        }
                    }
                    // The auto-size path goes straight to ArrangeText, without MeasureFontSize or
                    // ConfirmRegion.
                    ArrangeText();
                    if (this.m_listTempFont != null)
                    {
                        this.m_listTempFont.Clear();
                    }
                    this.m_listTempFont = null;
                }
                else
                {
                    // Turning auto-size off keeps the per-character sizes as they are and re-lays
                    // out with them.
                    this.m_listTempFont = null;
                    if (this.m_listFontSize.Count > 0)
                    {
                        this.m_listTempFont = new List<ItiFont>();
                        for (int I = 0; I < this._text.Length; I++)
                        {
                            if (I >= 1 && this.m_listFontSize[I] == this.m_listFontSize[I - 1] && this.m_listFontName[I] == this.m_listFontName[I - 1] && this.m_listFontStyle[I] == this.m_listFontStyle[I - 1])
                            {
                                this.m_listTempFont.Add(this.m_listTempFont[I - 1]);
                            }
                            else
                            {
                                this.m_listTempFont.Add(ItiFont.CreateItiFont((this._bvertical ? "@" : "") + this.m_listFontName[I], Convert.ToInt32(this.m_listFontSize[I]), this.m_listFontStyle[I]));
                            }
                        }
                    }
                    // Measure, confirm the region, then arrange: the same three-step order as the
                    // other non-auto-size branches.
                    MeasureFontSize();
                    ConfirmRegion();
                    ArrangeText();
                    if (this.m_listTempFont != null)
                    {
                        this.m_listTempFont.Clear();
                    }
                    this.m_listTempFont = null;
                }
            }
		}

		/// <summary> 文字列を、縦書きにしたいかどうかを決めるプロパティ.
		/// </summary>
        public bool Vertical
        {
            get { return _bvertical; }
            set
            {
                // The flag is set before the fonts are rebuilt, so the '@' prefix below follows
                // the new orientation.
                this._bvertical = value;
                if (this._bautofontsize)
                {
                    // Same two branches as FontAutoSize: auto-size recomputes sizes and arranges;
                    // otherwise the text is measured, the region confirmed and the text arranged.
                    AutoSizingFont();
                    this.m_listTempFont = null;
                    if (this.m_listFontSize.Count > 0)
                    {
                        this.m_listTempFont = new List<ItiFont>();
                        for (int I = 0; I < this._text.Length; I++)
                        {
                            if (I >= 1 && this.m_listFontSize[I] == this.m_listFontSize[I - 1] && this.m_listFontName[I] == this.m_listFontName[I - 1] && this.m_listFontStyle[I] == this.m_listFontStyle[I - 1])
                            {
                                this.m_listTempFont.Add(this.m_listTempFont[I - 1]);
                            }
                            else
                            {
                                this.m_listTempFont.Add(ItiFont.CreateItiFont((this._bvertical ? "@" : "") + this.m_listFontName[I], Convert.ToInt32(this.m_listFontSize[I]), this.m_listFontStyle[I]));
                            }
                        }
                    }
                    ArrangeText();
                    if (this.m_listTempFont != null)
                    {
                        this.m_listTempFont.Clear();
                    }
                    this.m_listTempFont = null;
                }
                else
                {
                    this.m_listTempFont = null;
                    if (this.m_listFontSize.Count > 0)
                    {
                        this.m_listTempFont = new List<ItiFont>();
                        for (int I = 0; I < this._text.Length; I++)
                        {
                            if (I >= 1 && this.m_listFontSize[I] == this.m_listFontSize[I - 1] && this.m_listFontName[I] == this.m_listFontName[I - 1] && this.m_listFontStyle[I] == this.m_listFontStyle[I - 1])
                            {
                                this.m_listTempFont.Add(this.m_listTempFont[I - 1]);
                            }
                            else
                            {
                                this.m_listTempFont.Add(ItiFont.CreateItiFont((this._bvertical ? "@" : "") + this.m_listFontName[I], Convert.ToInt32(this.m_listFontSize[I]), this.m_listFontStyle[I]));
                            }
                        }
                    }
                    // Non-auto-size branch for a change of orientation.
                    MeasureFontSize();
                    ConfirmRegion();
                    ArrangeText();
                    if (this.m_listTempFont != null)
                    {
                        this.m_listTempFont.Clear();
                    }
                    this.m_listTempFont = null;
                }
            }
		}

        /// <summary>
        /// 全角半角をどのように変換していますか？
        /// </summary>
        public CONVERT_HALF2FULL NumericConvertState
        {
            get { return (CONVERT_HALF2FULL)_convert_half_full; }
            // Every set, changed or not, calls Refresh; the text is not re-laid out.
            set { _convert_half_full = (int)value; Refresh(); }
        }

		/// <summary> フォントタイプ.
		/// </summary>
        public System.Drawing.FontStyle fontStyle //全体のフォントスタイル
        {
            get
            {
                // With no per-character styles, the stored default is reported. Otherwise the
                // first character's style stands for the whole frame, even when styles are mixed;
                // IsSameFontFormat tells which.
                if (m_listFontStyle.Count < 1)
                    return _defaultfontstyle;
                else
                    return m_listFontStyle[0];
            }
            set
            {
                //フォント未設定の場合の既定値を保存
                if (this.m_listFontStyle.Count > 0)
                {
                    // Overwrites every character's style, discarding any per-character bold or
                    // italic.
                    for (int I = 0; I < this.m_listFontStyle.Count; I++)
                    {
                        this.m_listFontStyle[I] = value;
                    }
                }
                this._defaultfontstyle = value;
                // The default font is rebuilt with the current default name and size, with the '@'
                // prefix in vertical mode.
                this._defaultfont = ItiFont.CreateItiFont((this._bvertical ? "@" : "") + this._defaultfontname, Convert.ToInt32(this._defaultfontsize), value);

                // Rebuilt after the lists change, so it is made from the new values.
                this._format = MakingFormatString();
                if (this._bautofontsize)
                {
                    AutoSizingFont();
                    this.m_listTempFont = null;
                    if (this.m_listFontSize.Count > 0)
                    {
                        this.m_listTempFont = new List<ItiFont>();
                        for (int I = 0; I < this._text.Length; I++)
                        {
                            if (I >= 1 && this.m_listFontSize[I] == this.m_listFontSize[I - 1] && this.m_listFontName[I] == this.m_listFontName[I - 1] && this.m_listFontStyle[I] == this.m_listFontStyle[I - 1])
                            {
                                this.m_listTempFont.Add(this.m_listTempFont[I - 1]);
                            }
                            else
                            {
                                this.m_listTempFont.Add(ItiFont.CreateItiFont((this._bvertical ? "@" : "") + this.m_listFontName[I], Convert.ToInt32(this.m_listFontSize[I]), this.m_listFontStyle[I]));
                            }
                        }
                    }
                    ArrangeText();
                    if (this.m_listTempFont != null)
                    {
                        this.m_listTempFont.Clear();
                    }
                    this.m_listTempFont = null;
                }
                else
                {
                    this.m_listTempFont = null;
                    if (this.m_listFontSize.Count > 0)
                    {
                        this.m_listTempFont = new List<ItiFont>();
                        for (int I = 0; I < this._text.Length; I++)
                        {
                            if (I >= 1 && this.m_listFontSize[I] == this.m_listFontSize[I - 1] && this.m_listFontName[I] == this.m_listFontName[I - 1] && this.m_listFontStyle[I] == this.m_listFontStyle[I - 1])
                            {
                                this.m_listTempFont.Add(this.m_listTempFont[I - 1]);
                            }
                            else
                            {
                                this.m_listTempFont.Add(ItiFont.CreateItiFont((this._bvertical ? "@" : "") + this.m_listFontName[I], Convert.ToInt32(this.m_listFontSize[I]), this.m_listFontStyle[I]));
                            }
                        }
                    }
                    // Non-auto-size branch for a style change.
                    MeasureFontSize();
                    ConfirmRegion();
                    ArrangeText();
                    if (this.m_listTempFont != null)
                    {
                        this.m_listTempFont.Clear();
                    }
                    this.m_listTempFont = null;
                }
            }
        }

        /// <summary> フォントの色.
        /// </summary>
        public System.Drawing.Color fontColor //全体のフォントの色
        {
            get
            {
                // Falls back to colorDefault when no per-character colours exist; otherwise the
                // first character's colour is reported.
                if (this.m_listFontColor.Count < 1)
                    return this.colorDefault;
                else
                    return this.m_listFontColor[0];
            }
            set
            {
                //フォント未設定の場合の既定値を保存
                if (this.m_listFontColor.Count > 0)
                {
                    for (int I = 0; I < this.m_listFontColor.Count; I++)
                    {
                        this.m_listFontColor[I] = value;
                    }
                }

                // A colour change only updates the lists, the default and the format string; no
                // measure or layout step follows.
                this.colorDefault = value;
                this._format = MakingFormatString();
            }
        }

        /// <summary> フォントサイズ.
        /// </summary>
        public float fontSize
        {
            get
            {
                // Falls back to _defaultfontsize when the size list is empty.
                if (this.m_listFontSize.Count < 1)
                    return this._defaultfontsize;
                else
                    return this.m_listFontSize[0];
            }
            set
            {
                // _defaultfontsize is assigned before the font is created. If CreateItiFont
                // throws, the new size stays in _defaultfontsize while the per-character sizes and
                // layout stay as they were.
                try
                {
                    this._defaultfontsize = value;
                    this._defaultfont = ItiFont.CreateItiFont((this._bvertical ? "@" : "") + this._defaultfontname, Convert.ToInt32(value), this._defaultfontstyle);
                }
                catch (Exception ex)
                {
                    // The failure is logged and the setter returns, skipping the list update and
                    // the re-layout.
                    ItiApp.WriteBJYLogFile(ex.ToString());
                    return;
                }

                //フォント未設定の場合の既定値を保存
                if (this.m_listFontSize.Count > 0)
                {
                    // Every character gets the same new size.
                    for (int I = 0; I < this.m_listFontSize.Count; I++)
                    {
                        this.m_listFontSize[I] = value;
                    }
                }

                this._format = MakingFormatString();
                // IsGeneralizedFontSize overrides auto-size here. With both flags on, the else
                // branch measures and confirms the region with the size just set, instead of
                // calling AutoSizingFont.
                if (this._bautofontsize && !_bIsGeneralize)
                {
                    AutoSizingFont();
                    this.m_listTempFont = null;
                    if (this.m_listFontSize.Count > 0)
                    {
                        this.m_listTempFont = new List<ItiFont>();
                        for (int I = 0; I < this._text.Length; I++)
                        {
                            if (I >= 1 && this.m_listFontSize[I] == this.m_listFontSize[I - 1] && this.m_listFontName[I] == this.m_listFontName[I - 1] && this.m_listFontStyle[I] == this.m_listFontStyle[I - 1])
                            {
                                this.m_listTempFont.Add(this.m_listTempFont[I - 1]);
                            }
                            else
                            {
                                this.m_listTempFont.Add(ItiFont.CreateItiFont((this._bvertical ? "@" : "") + this.m_listFontName[I], Convert.ToInt32(this.m_listFontSize[I]), this.m_listFontStyle[I]));
                            }
                        }
                    }
                    ArrangeText();
                    if (this.m_listTempFont != null)
                    {
                        this.m_listTempFont.Clear();
                    }
                    this.m_listTempFont = null;
                }
                else
                {
                    this.m_listTempFont = null;
                    if (this.m_listFontSize.Count > 0)
                    {
                        this.m_listTempFont = new List<ItiFont>();
                        for (int I = 0; I < this._text.Length; I++)
                        {
                            if (I >= 1 && this.m_listFontSize[I] == this.m_listFontSize[I - 1] && this.m_listFontName[I] == this.m_listFontName[I - 1] && this.m_listFontStyle[I] == this.m_listFontStyle[I - 1])
                            {
                                this.m_listTempFont.Add(this.m_listTempFont[I - 1]);
                            }
                            else
                            {
                                this.m_listTempFont.Add(ItiFont.CreateItiFont((this._bvertical ? "@" : "") + this.m_listFontName[I], Convert.ToInt32(this.m_listFontSize[I]), this.m_listFontStyle[I]));
                            }
                        }
                    }
                    // Also reached with auto-size on when IsGeneralizedFontSize is true.
                    MeasureFontSize();
                    ConfirmRegion();
                    ArrangeText();
                    if (this.m_listTempFont != null)
                    {
                        this.m_listTempFont.Clear();
                    }
                    this.m_listTempFont = null;
                }
            }
        }

		/// <summary> フォントの書式が全文字で同じかどうかを調べる.
		/// </summary>
        public int[] IsSameFontFormat()
        {
            int[] iRet = new int[8]; // 0:名前 1:大きさ 2:色 3:太字(-1:混在 0:弱 1:強) 4:斜字(-1:混在 0:弱 1:強) 5:アンダーライン(-1:混在 0:弱 1:強) 6:打ち消し線(-1:混在 0:弱 1:強)
            // Name, size and colour start as "same" (1) and can only drop to -1; index 7 is never
            // written and stays 0.
            iRet[0] = 1;
            iRet[1] = 1;
            iRet[2] = 1;
            // Style flags are seeded from the first character, or from the registry's default
            // style when there are no per-character styles.
            if (this.m_listFontStyle.Count > 0)
            {
                if ((this.m_listFontStyle[0] & System.Drawing.FontStyle.Bold) == System.Drawing.FontStyle.Bold)
                {
                    iRet[3] = 1;
                }
                else
                {
                    iRet[3] = 0;
                }
                if ((this.m_listFontStyle[0] & System.Drawing.FontStyle.Italic) == System.Drawing.FontStyle.Italic)
                {
                    iRet[4] = 1;
                }
                else
                {
                    iRet[4] = 0;
                }
                if ((this.m_listFontStyle[0] & System.Drawing.FontStyle.Underline) == System.Drawing.FontStyle.Underline)
                {
                    iRet[5] = 1;
                }
                else
                {
                    iRet[5] = 0;
                }
                if ((this.m_listFontStyle[0] & System.Drawing.FontStyle.Strikeout) == System.Drawing.FontStyle.Strikeout)
                {
                    iRet[6] = 1;
                }
                else
                {
                    iRet[6] = 0;
                }
            }
            else
            {
                if ((ItiRegistry.Default.FontStyle & System.Drawing.FontStyle.Bold) == System.Drawing.FontStyle.Bold)
                {
                    iRet[3] = 1;
                }
                else
                {
                    iRet[3] = 0;
                }
                if ((ItiRegistry.Default.FontStyle & System.Drawing.FontStyle.Italic) == System.Drawing.FontStyle.Italic)
                {
                    iRet[4] = 1;
                }
                else
                {
                    iRet[4] = 0;
                }
                if ((ItiRegistry.Default.FontStyle & System.Drawing.FontStyle.Underline) == System.Drawing.FontStyle.Underline)
                {
                    iRet[5] = 1;
                }
                else
                {
                    iRet[5] = 0;
                }
                if ((ItiRegistry.Default.FontStyle & System.Drawing.FontStyle.Strikeout) == System.Drawing.FontStyle.Strikeout)
                {
                    iRet[6] = 1;
                }
                else
                {
                    iRet[6] = 0;
                }
            }

            // The bound is the font-name count, yet the size, colour and style lists are read at
            // the same index, so all four must be at least that long. With zero or one name, the
            // seeded values are returned unchanged.
            for (int i = 1; i < this.m_listFontName.Count; i++)
            {
                // Each check compares neighbours; one mismatch anywhere sets -1, and the guard
                // stops further checks for that entry.
                if (iRet[0] == 1) if (m_listFontName[i - 1] != m_listFontName[i])
                    {
                        iRet[0] = -1;
                    }
                if (iRet[1] == 1) if (m_listFontSize[i - 1] != m_listFontSize[i])
                    {
                        iRet[1] = -1;
                    }
                if (iRet[2] == 1) if (m_listFontColor[i - 1] != m_listFontColor[i])
                    {
                        iRet[2] = -1;
                    }

                // A style flag stays 1 or 0 only while every character agrees, and once it is -1
                // neither ternary can restore it. Bold, Bold, Regular gives 1, then 1, then -1.
                if ((this.m_listFontStyle[i] & System.Drawing.FontStyle.Bold) == System.Drawing.FontStyle.Bold)
                {
                    iRet[3] = (iRet[3] == 1 ? 1 : -1);
                }
                else
                {
                    iRet[3] = (iRet[3] == 0 ? 0 : -1);
                }
                if ((this.m_listFontStyle[i] & System.Drawing.FontStyle.Italic) == System.Drawing.FontStyle.Italic)
                {
                    iRet[4] = (iRet[4] == 1 ? 1 : -1);
                }
                else
                {
                    iRet[4] = (iRet[4] == 0 ? 0 : -1);
                }
                if ((this.m_listFontStyle[i] & System.Drawing.FontStyle.Underline) == System.Drawing.FontStyle.Underline)
                {
                    iRet[5] = (iRet[5] == 1 ? 1 : -1);
                }
                else
                {
                    iRet[5] = (iRet[5] == 0 ? 0 : -1);
                }
                if ((this.m_listFontStyle[i] & System.Drawing.FontStyle.Strikeout) == System.Drawing.FontStyle.Strikeout)
                {
                    iRet[6] = (iRet[6] == 1 ? 1 : -1);
                }
                else
                {
                    iRet[6] = (iRet[6] == 0 ? 0 : -1);
                }
            }
            return iRet;
        }

		/// <summary> 日付フォーマット専用表示フレームでの日付表示形式のリストを作成する.
		/// </summary>
        public static void LoadDateTimeFormatList()
        {
            // Creates the shared static list on first call; later calls clear and refill it, so
            // the entries follow the year and culture at the time of the latest call.
            if (ItiRect.ListDateTimeFormat == null)
            {
                ItiRect.ListDateTimeFormat = new List<string>();
            }

            ListDateTimeFormat.Clear();

            //年号の取得
            int year = DateTime.Now.Year;
            // Picks the Japanese era by comparing the current year with each era's first year, and
            // numbers the year within the era from 1. SpecialYear becomes the two-character era
            // name followed by that number.
            if (year < 1868)
            {
                SpecialYear = "明治";
            }
            else if (year < 1912)
            {
                SpecialYear = String.Format("明治{0}", year - 1868 + 1);
            }
            else if (year < 1926)
            {
                SpecialYear = String.Format("大正{0}", year - 1912 + 1);
            }
            else if (year < 1989)
            {
                SpecialYear = String.Format("昭和{0}", year - 1926 + 1);
            }
            else if (year < 2019)
            {
                SpecialYear = String.Format("平成{0}", year - 1989 + 1);
            }
            else
            {
                SpecialYear = String.Format("令和{0}", year - 2019 + 1);
            }

            // Read from the current culture, so the six culture-based entries further down change
            // with the user's regional settings.
            System.Globalization.DateTimeFormatInfo DateInfo = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat;

            // The first six entries are single date parts: four-digit year, era year digits,
            // two-digit year, month, day and abbreviated weekday.
            ListDateTimeFormat.Add("yyyy");
            // A one-digit era year gets %, so it is read as a custom format, not a standard one.
            ListDateTimeFormat.Add((SpecialYear.Length == 3 ? "%" : "") + SpecialYear.Substring(2, SpecialYear.Length - 2));
            ListDateTimeFormat.Add("yy");
            ListDateTimeFormat.Add("MM");
            ListDateTimeFormat.Add("dd");
            ListDateTimeFormat.Add("ddd");

            // The era name and year number are baked into the pattern as literal text. With an era
            // year of 5, it reads era name, 5, then the 年M月d日 part, and those digits stay fixed
            // until the list is rebuilt.
            ListDateTimeFormat.Add(String.Format("{0}年M月d日", SpecialYear));
            // Full-width Ｈ or Ｒ is chosen by the same year boundary that selects the last era,
            // followed by the era year digits.
            ListDateTimeFormat.Add(String.Format("{0}{1}.M.d.", year < 2019 ? "Ｈ" : "Ｒ", SpecialYear.Substring(2, SpecialYear.Length - 2)));
            ListDateTimeFormat.Add("yyyy/MM/d");
            ListDateTimeFormat.Add("yy/MM/d");
            ListDateTimeFormat.Add("yy/M/d");
            ListDateTimeFormat.Add("yyyy/M/d");
            ListDateTimeFormat.Add("yy/MM/d(ddd)");
            ListDateTimeFormat.Add("yy/M/d(ddd)");
            ListDateTimeFormat.Add("yyyy/MM/dd' ('ddd')'");
            ListDateTimeFormat.Add("yyyy-MM-d");
            // gg is the .NET era specifier; DateTimeFormat strips it before formatting.
            ListDateTimeFormat.Add("gg y/M/d");
            ListDateTimeFormat.Add("gg y/M/d' ('ddd')'");
            ListDateTimeFormat.Add("y/M/d");
            ListDateTimeFormat.Add("y/M/d' ('ddd')'");
            ListDateTimeFormat.Add("gg yy/MM/dd");
            ListDateTimeFormat.Add("gg yy/MM/dd' ('ddd')'");
            ListDateTimeFormat.Add("M/d/yyyy");
            ListDateTimeFormat.Add("M/d/yy");
            ListDateTimeFormat.Add("MM/dd/yy");
            ListDateTimeFormat.Add("MM/d/yyyy");
            ListDateTimeFormat.Add("yyyy年M月d日");
            ListDateTimeFormat.Add("yyyy年MM月d日");
            ListDateTimeFormat.Add("yyyy年M月d日 dddd");
            ListDateTimeFormat.Add("yyyy年MM月d日 dddd");
            ListDateTimeFormat.Add("gg y'年'M'月'd'日'");
            ListDateTimeFormat.Add("gg y'年'M'月'd'日' dddd");
            ListDateTimeFormat.Add("y'年'M'月'd'日'");
            ListDateTimeFormat.Add("yy年M月d日 dddd");
            ListDateTimeFormat.Add("gg yy'年'MM'月'dd'日'");
            ListDateTimeFormat.Add("gg yy'年'MM'月'dd'日' dddd");
            ListDateTimeFormat.Add("yy年MM月d日");
            ListDateTimeFormat.Add("yy年MM月d日 dddd");
            ListDateTimeFormat.Add("dddd, M月d,yyyy");
            ListDateTimeFormat.Add("M月d,yyyy");
            // Standard patterns of the current culture, added as full pattern strings rather than
            // one-letter specifiers.
            ListDateTimeFormat.Add(DateInfo.ShortDatePattern);
            ListDateTimeFormat.Add(DateInfo.LongDatePattern);
            ListDateTimeFormat.Add(DateInfo.FullDateTimePattern);
            ListDateTimeFormat.Add(DateInfo.MonthDayPattern);
            ListDateTimeFormat.Add(DateInfo.SortableDateTimePattern);
            ListDateTimeFormat.Add(DateInfo.YearMonthPattern);
            ListDateTimeFormat.Add("yyMMdd");
            ListDateTimeFormat.Add("yyyyMMdd");
            ListDateTimeFormat.Add("gg yy/MM/dd' ('ddd')'");
            ListDateTimeFormat.Add("yy/M/d' ('ddd')'");
            ListDateTimeFormat.Add("yy/MM/dd");
            ListDateTimeFormat.Add("yy/MM/dd' ('ddd')'");
            ListDateTimeFormat.Add("yyyy-MM-dd");
            ListDateTimeFormat.Add("MM/dd/yyyy");
            ListDateTimeFormat.Add("yy'年'MM'月'dd'日' dddd");
            ListDateTimeFormat.Add("dddd, MMMM dd, yyyy");
            ListDateTimeFormat.Add("MMMM dd, yyyy");
            ListDateTimeFormat.Add("yy'年'MM'月'dd'日'");
            ListDateTimeFormat.Add("yyyy'年'MM'月'dd'日' dddd");
            ListDateTimeFormat.Add("yy'年'MM'月'dd'日'");
            ListDateTimeFormat.Add("yy'年'MM'月'dd'日'");
            ListDateTimeFormat.Add("yyyy'年'MM'月'dd'日'");
            ListDateTimeFormat.Add("y'年'M'月'd'日' dddd");
            ListDateTimeFormat.Add("dddd, MMMM dd, yyyy");
            ListDateTimeFormat.Add("MMMM dd, yyyy");
            ListDateTimeFormat.Add("yyyy'年'M'月'd'日' dddd");
            // Era year digits followed by month and day; an era year of 5 gives a pattern that
            // prints 5 then MMdd.
            ListDateTimeFormat.Add(SpecialYear.Substring(2, SpecialYear.Length - 2) + "MMdd");
        }

		/// <summary> 日付形式.
		/// </summary>
        public string DateTimeFormat //日付のフォーマット形式　""の場合はフォーマット形式変更しない
        {
            get { return _datetimeformat; }
            set
            {
                // An empty value leaves date mode and restores the saved user format. Any other
                // value must already be in ListDateTimeFormat, so LoadDateTimeFormatList must have
                // filled the list first; unlisted patterns are silently ignored.
                if (value != "")
                {
                    if (ItiRect.ListDateTimeFormat.IndexOf(value) < 0)
                        return;

                    //フォーマット変更前に通常入力のフォーマットを保存
                    if (this.TextMode != ItiRectTextMode.Date)
                    {
                        // Saving the current format before anything changes lets the empty-value
                        // branch put it back later.
                        this._usertext = this.TextFormat;
                    }
                    // Applying a date pattern detaches the frame from any table field and formula.
                    this._tablefieldindex = -1;
                    this._formula = "";
                    this._datetimeformat = value;
                    System.Globalization.DateTimeFormatInfo DateInfo = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat;
                    System.DateTime dateNow = DateTime.Now;
                    // The era specifier gg is removed before formatting, so era-based patterns
                    // print without the era name.
                    String strtest = this._datetimeformat.Replace("gg", "");
                    String strdate = dateNow.ToString(strtest, DateInfo);
                    // Outside date mode, the pattern is applied only if it reproduces the current
                    // text exactly. A frame showing today's date in that pattern is accepted; any
                    // other text drops the format and refreshes the saved user format.
                    if (this.TextMode != ItiRectTextMode.Date && strdate != _text)
                    {
                        this._datetimeformat = "";
                        this._usertext = this.TextFormat;
                        return;
                    }
                    // Goes through TextFormat, so parsing and layout run for the date string as
                    // they would for typed text.
                    TextFormat = strdate;
                }
                else
                {
                    this._datetimeformat = value;
                    // Restores the text format saved when the date pattern was applied.
                    TextFormat = this._usertext;
                }
            }
        }

        /// <summary> おもに表示文字列.
        /// </summary>
        public String Text { get { return this._text; } }

        /// <summary> フォントの書体.
        /// </summary>
        public string fontName//全体のフォント名
        {
            get
            {
                if (this.m_listFontName.Count < 1)
                    return this._defaultfontname;
                else
                    return this.m_listFontName[0];
            }
            set
            {
                //既定のフォント名を保存
                try
                {
                    // '@' is stripped so the stored default and per-character names are plain; the
                    // prefix is added back only when fonts are created in vertical mode.
                    this._defaultfontname = value.Replace("@", "");
                    // Reuses the existing default font's lfHeight rather than _defaultfontsize. On
                    // any exception, including a null value, the error is logged and the setter
                    // returns before the per-character names or the layout are touched.
                    this._defaultfont = ItiFont.CreateItiFont((this._bvertical ? "@" : "") + this._defaultfontname, _defaultfont.lfHeight, this._defaultfontstyle);
                }
                catch (Exception ex)
                {
                    ItiApp.WriteBJYLogFile(ex.ToString());
                    return;
                }
                //フォント未設定の場合の既定値を保存
                if (this.m_listFontName.Count > 0)
                {
                    for (int I = 0; I < this.m_listFontName.Count; I++)
                    {
                        // Every character gets the stripped name.
                        this.m_listFontName[I] = this._defaultfontname;
                    }
                }

                this._format = MakingFormatString();
                if (this._bautofontsize)
                {
                    AutoSizingFont();
                    this.m_listTempFont = null;
                    if (this.m_listFontSize.Count > 0)
                    {
                        this.m_listTempFont = new List<ItiFont>();
                        for (int I = 0; I < this._text.Length; I++)
                        {
                            if (I >= 1 && this.m_listFontSize[I] == this.m_listFontSize[I - 1] && this.m_listFontName[I] == this.m_listFontName[I - 1] && this.m_listFontStyle[I] == this.m_listFontStyle[I - 1])
                            {
                                this.m_listTempFont.Add(this.m_listTempFont[I - 1]);
                            }
                            else
                            {
                                this.m_listTempFont.Add(ItiFont.CreateItiFont((this._bvertical ? "@" : "") + this.m_listFontName[I], Convert.ToInt32(this.m_listFontSize[I]), this.m_listFontStyle[I]));
                            }
                        }
                    }
                    ArrangeText();
                    if (this.m_listTempFont != null)
                    {
                        this.m_listTempFont.Clear();
                    }
                    this.m_listTempFont = null;
                }
                else
                {
                    this.m_listTempFont = null;
                    if (this.m_listFontSize.Count > 0)
                    {
                        this.m_listTempFont = new List<ItiFont>();
                        for (int I = 0; I < this._text.Length; I++)
                        {
                            if (I >= 1 && this.m_listFontSize[I] == this.m_listFontSize[I - 1] && this.m_listFontName[I] == this.m_listFontName[I - 1] && this.m_listFontStyle[I] == this.m_listFontStyle[I - 1])
                            {
                                this.m_listTempFont.Add(this.m_listTempFont[I - 1]);
                            }
                            else
                            {
                                this.m_listTempFont.Add(ItiFont.CreateItiFont((this._bvertical ? "@" : "") + this.m_listFontName[I], Convert.ToInt32(this.m_listFontSize[I]), this.m_listFontStyle[I]));
                            }
                        }
                    }
                    MeasureFontSize();
                    ConfirmRegion();
                    ArrangeText();
                    if (this.m_listTempFont != null)
                    {
                        this.m_listTempFont.Clear();
                    }
                    this.m_listTempFont = null;
                }
            }
        }

        /// <summary> // 主に表示文字列の書式形式
        /// </summary>
        public string TextFormat // 主に表示文字列の書式形式
        {
            // The getter rebuilds the string with MakingFormatString on each read rather than
            // returning _format.
            get { return MakingFormatString(); }
            set
            {
                this._format = value;
                // Values not already in the formatted form are normalised by UnifiedTextFormat
                // before parsing.
                if (!IsFormatedType(value))
                {
                    this._format = UnifiedTextFormat(value);
                }

                // Parsing comes first; the empty-text check that follows reads _text after it.
                ParsingFormatString();
                if (this._text == "")
                {
                    InitTxtBound();
                }

                // 文章中から「数字部分」をm_StrNumericalに取り出して
                String targetstr = _text;
                // RemoveFormatNumber edits targetstr through ref and returns whether a number was
                // found.
                bool bIsExistNumeric = RemoveFormatNumber(ref targetstr);
                if (this.TextMode != ItiRectTextMode.Date) // 日付表示以外の書式マスクフレームでは数値は計算用の隠しセル(5列目)を参照するようにする
                {
                    try
                    {
                        // Uses the main window's formula sheet in interactive runs and the
                        // application-level sheet in command-line runs.
                        FarPoint.Win.Spread.SheetView fpSheet = (ItiApp.IsProcessCommandLine == false) ? ItiApp.MainFrame.fpSheetForFormula : ItiApp.fpSheetForFormula;
                        if (bIsExistNumeric == true)
                        {
                            m_strNumerical = targetstr; //表示文字列の数値を文字列として取り出してm_strNumericalに保持
                            MakeFormatNumber();
                            // Sheet rows are Index minus one: Index 3 writes row 2, and Index 0 or
                            // less writes nothing.
                            if (Index > 0)
                            {
                                // Clears any formula in that cell, then stores the extracted
                                // number as its value.
                                fpSheet.SetFormula(Index - 1, ItiDocument.MaxColumns, ""); //計算用のセルの式は消して
                                fpSheet.SetValue(Index - 1, ItiDocument.MaxColumns, targetstr); //値を設定する
                                // Returning here skips the re-layout below. On this path the text
                                // is parsed, but neither AutoSizingFont nor MeasureFontSize,
                                // ConfirmRegion and ArrangeText are called.
                                return;
                            }
                        }
                        else
                        {
                            m_strNumerical = "";
                            if (Index > 0)
                            {
                                // With no number, the cell gets formula "0" and then the whole
                                // text as its value.
                                fpSheet.SetFormula(Index - 1, ItiDocument.MaxColumns, "0");
                                fpSheet.SetValue(Index - 1, ItiDocument.MaxColumns, _text);
                            }
                        }
                    }
                    catch
                    {
                        // Any exception in the sheet update, including one from MakeFormatNumber,
                        // falls back to a stored numeric string of "0" and a cell value of "0".
                        m_strNumerical = "0";
                        if (ItiApp.IsProcessCommandLine == false)
                            ItiApp.MainFrame.fpSheetForFormula.SetValue(Index - 1, ItiDocument.MaxColumns, "0");
                        else
                            ItiApp.fpSheetForFormula.SetValue(Index - 1, ItiDocument.MaxColumns, "0");
                    }
                }
                // The remaining steps match the re-layout the other setters perform, and run in
                // date mode too.
                if (this._bautofontsize)
                {
                    AutoSizingFont();
                    this.m_listTempFont = null;
                    if (this.m_listFontSize.Count > 0)
                    {
                        this.m_listTempFont = new List<ItiFont>();
                        for (int I = 0; I < this._text.Length; I++)
                        {
                            if (I >= 1 && this.m_listFontSize[I] == this.m_listFontSize[I - 1] && this.m_listFontName[I] == this.m_listFontName[I - 1] && this.m_listFontStyle[I] == this.m_listFontStyle[I - 1])
                            {
                                this.m_listTempFont.Add(this.m_listTempFont[I - 1]);
                            }
                            else
                            {
                                this.m_listTempFont.Add(ItiFont.CreateItiFont((this._bvertical ? "@" : "") + this.m_listFontName[I], Convert.ToInt32(this.m_listFontSize[I]), this.m_listFontStyle[I]));
                            }
                        }
                    }
                    ArrangeText();
                    if (this.m_listTempFont != null)
                    {
                        this.m_listTempFont.Clear();
                    }
                    this.m_listTempFont = null;
                }
                else
                {
                    this.m_listTempFont = null;
                    if (this.m_listFontSize.Count > 0)
                    {
                        this.m_listTempFont = new List<ItiFont>();
                        for (int I = 0; I < this._text.Length; I++)
                        {
                            if (I >= 1 && this.m_listFontSize[I] == this.m_listFontSize[I - 1] && this.m_listFontName[I] == this.m_listFontName[I - 1] && this.m_listFontStyle[I] == this.m_listFontStyle[I - 1])
                            {
                                this.m_listTempFont.Add(this.m_listTempFont[I - 1]);
                            }
                            else
                            {
                                this.m_listTempFont.Add(ItiFont.CreateItiFont((this._bvertical ? "@" : "") + this.m_listFontName[I], Convert.ToInt32(this.m_listFontSize[I]), this.m_listFontStyle[I]));
                            }
                        }
                    }
                    // Non-auto-size branch after a format change.
                    MeasureFontSize();
                    ConfirmRegion();
                    ArrangeText();
                    if (this.m_listTempFont != null)
                    {
                        this.m_listTempFont.Clear();
                    }
                    this.m_listTempFont = null;
                }
            }
        }

        /// <summary>
        /// double値を返す
        /// </summary>
        public double Value { get { try { return Convert.ToDouble(_text); } catch { return 0.0; } } }

        /// <summary>フォーミュラーテキストを取得・設定します。</summary>
        public string FormulaText { get { return this._formulaText; } set { this._formulaText = value; } }
	}
}
