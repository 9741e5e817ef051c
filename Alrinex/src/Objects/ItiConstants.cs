using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using FarPoint.Win.Spread.Model;
using System.Windows.Forms;
using Alrinex.Objects;

namespace Alrinex.Objects
{
  #region "Constant definition"
  /// <summary>
  /// 吹き出しポイント指定
  /// </summary>
  internal enum ItiNumPoint
  {
    NumPoint0,
    NumPoint1,
    NumPoint2,
    NumPoint3,
    NumPointAuto,
  };

  internal enum ItiCurrencySign
  {
    None = -1,
    Yen = 0,
    Dollar = 1,
    Paund = 2,
    Yuro = 3
  }
  /// <summary>
  /// 吹き出し形
  /// </summary>
  internal enum ItiKindShape
  {
    none,
    line,
    rectangle,
    ellipse,
    roundedrectangle,
    star,
    diamond,
    heart,
    check1,
    check2,
    check3,
  };

  /// <summary>
  /// 背景モード
  /// </summary>
  internal enum ItiBackGroundMode
  {
    TRANSPARENT = 1,
    OPAQUE = 2,
  }

  /// <summary>
  /// 座標変換モード
  /// </summary>
  internal enum ItiMapMode
  {
    MM_ISOTROPIC = 7,
    MM_ANISOTROPIC = 8,
  }

  /// <summary>
  /// 描画モード
  /// </summary>
  internal enum ItiGraphicsMode
  {
    GM_COMPATIBLE = 1,
    GM_ADVANCED = 2
  }
  #endregion

  #region 図形

  /// <summary>
  /// 矩形テキストの種類
  /// </summary>
  internal enum ItiRectTextMode
  {
    Text,
    Field,
    Formula,
    Date,
  }

  /// <summary>
  ///  矩形文字の位置
  /// </summary>
  enum ItiTextAlignment
  {
    none = -1,
    left = 0,
    centre = 1,
    right = 2,
    justify = 3,
  };

  /// <summary>
  /// 丸め方法
  /// </summary>
  internal enum ItiRoundMethod
  {
    Round,
    CutDown,
    CutUp
  }
  /// <summary>
  /// 図形のテキストエディット状態
  /// </summary>
  internal enum EDITOR_STATE
  {
    HIDE, //非表示
    CANDIDATING,
    EDITING,
    UNSELECTABLE, //選択できない
    HIDED = HIDE,
  };
  /// <summary>
  /// 全角・半角モード
  /// </summary>
  internal enum CONVERT_HALF2FULL
  {
    NONE,
    HALF,
    FULL,
    KEEP = NONE, DO_NOT_CONVERT = NONE, NO_CHECKED = NONE, FULL_TO_HALF = HALF, HALF_TO_FULL = FULL, //呼び出し側の別名
  }

  /// <summary>
  /// チェックマークの種類
  /// </summary>
  enum CHECK_TYPE
  {
    CHECK,
    CROSS,
    CIRCLE,
    RECTANGLE,
    CIRCLE_FILL,
    RECTANGLE_FILL,
  }
  #endregion
  #region Win32 構造体
  /// <summary>
  /// Struct for IME operation.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 2, CharSet = CharSet.Auto)]
  internal struct COMPOSITIONFORM
  {
    public uint dwStyle;
    public Win32.POINT ptCurrentPos;
    public Win32.RECT rcArea;
  }
  /// <summary>
  /// Struct for InsertCandidateList
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 2, CharSet = CharSet.Auto)]
  internal struct CANDIDATEFORM
  {
    public uint dwIndex;
    public uint dwStyle;
    public Win32.POINT ptCurrentPos;
    public Win32.RECT rcArea;
  }
 
  /// <summary>
  /// LOGFONT structure for GDI+
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 2, CharSet = CharSet.Auto)]
  internal struct LOGFONT
  {
    // Win32 structure which is compatible with Unmanaged Code.
    public int lfHeight;
    public int lfWidth;
    public int lfEscapement;
    public int lfOrientation;
    public int lfWeight;
    public byte lfItalic;
    public byte lfUnderline;
    public byte lfStrikeOut;
    public byte lfCharSet;
    public byte lfOutPrecision;
    public byte lfClipPrecision;
    public byte lfQuality;
    public byte lfPitchAndFamily;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
    public string lfFaceName;
  }
  #endregion
}

namespace Alrinex
{
  #region 単位

  /// <summary>
  ///  長さの単位
  /// </summary>
  internal enum ItiUnit
  {
    /// <summary>
    /// ミリメートル
    /// </summary>
    Milimeter,
    /// <summary>
    /// インチ
    /// </summary>
    Inch,
    /// <summary>
    /// ポイント
    /// </summary>
    Point,
    /// <summary>
    /// センチメートル
    /// </summary>
    Centimeter,
    /// <summary>
    /// ピクセル
    /// </summary>
    Pixel,
    mm = Milimeter, //呼び出し側の別名
  }
  #endregion

  #region 元に戻す・やり直し

  /// <summary>
  /// Estructura que realiza el seguimiento de qué elemento ha cambiado.
  /// <param name="Action">Acción realizada</param>
  /// <param name="Range">Area de la Hoja de Calculo donde se han realizado alteraciones</param>
  /// <param name="ClipBoardData">El objeto DataObject del portapapeles</param>
  /// <param name="Changes">Cambios realizados en la dirección de inserción</param>
  /// </summary>
  [Serializable]
  internal struct ItiUnRedoInstance
  {
    public string ActionName;
    public ItiUnRedoAction Action;
    public CellRange Range;
    public DataObject ClipBoardData;
    public List<int> Changes;
  }

  /// <summary>
  /// Cambios realizados en la Hoja de Calculo
  /// </summary>
  public enum ItiUnRedoAction
  {
    None = -1,
    InsertColumns = 0,
    AddColumns = 1,
    DeleteColumns = 2,
    InsertRows = 3,
    AddRows = 4,
    DeleteRows = 5,
    ChangeCells = 6,
    ChangeCellSizes = 7,
    ChangeHeaderName = 8
  }

  /// <summary>
  /// 表属性相关的常数
  /// </summary>
  internal enum ItiTableEnterAction
  {
    none,
    up,
    right,
    down,
    left,
  }

  /// <summary>
  /// 描画モード
  ///  　描画、編集、
  /// </summary>
  internal enum ItiEnumCreateOption
  {
    select = 0,
    createText,
    createImage,
    createShap,
    createRectSet,
    createTableLinker,
    createRecogRegion,
    changeOriginal,
    Hold,
    createHGuide,
    createVGuide,
    zoomIn,
    zoomOut,
    createLabelTable,
    createChecker,
  }

  /// <summary>
  /// for TableEditArea
  /// </summary>
  internal enum ItiEnumResize
  {
    none,
    resizeLeftTop,
    resizeTop,
    resizeRightTop,
    resizeRight,
    resizeRightBottom,
    resizeBottom,
    resizeLeftBottom,
    resizeLeft,
    resizeRotate,
    resizeRound
  }
  #endregion

  #region Itiアプリケーション

  /// <summary>
  ///  起動時の動作
  /// </summary>
  internal enum ItiStartUpReqire
  {
    FileOpen,
    ImageFromFile,
    ImageFromScanner,
    ClosedByUser
  }
  #endregion

  #region 列合わせ
  /// <summary>
  ///   位置
  /// </summary>
  internal enum ItiAlignLocatin
  {
  /// <summary>
  /// First
  /// </summary>
    First,
  /// <summary>
  /// Last
  /// </summary>
    Last,
  /// <summary>
  /// Most
  /// </summary>
    Most,
  }

  /// <summary>
  ///   複数の図形にグリッドを作成する
  /// </summary>
  internal enum ItiGridSnapDirection
  {
  /// <summary>
  /// LeftTop
  /// </summary>
    LeftTop,
  /// <summary>
  /// RightTop
  /// </summary>
    RightTop,
  /// <summary>
  /// LeftBottom
  /// </summary>
    LeftBottom,
  /// <summary>
  /// RightBottom
  /// </summary>
    RightBottom,
  /// <summary>
  /// NONE
  /// </summary>
    NONE,
  /// <summary>
  /// Left
  /// </summary>
    Left,
  /// <summary>
  /// Top
  /// </summary>
    Top,
  /// <summary>
  /// Right
  /// </summary>
    Right,
  /// <summary>
  /// Bottom
  /// </summary>
    Bottom,
  }

  /// <summary>
  /// 同じサイズにするの方法
  ///   First　および  Last。 
  /// </summary>
  internal enum ItiEqualSize
  {
  /// <summary>
  /// First
  /// </summary>
     First,
  /// <summary>
  /// Last
  /// </summary>
     Last,
  }
  #endregion
}
