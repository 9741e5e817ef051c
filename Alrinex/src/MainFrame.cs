/*
 * Holds the state of the application's main window: menus, toolbars, context menus, status labels,
 * splitters, docking panels, cursors and several FpSpread grids, along with flags that other code
 * of this partial class reads and sets. The class is both a Form and an IMessageFilter, so once
 * registered with Application.AddMessageFilter it can inspect window messages before they are
 * dispatched. Three static helpers hand print-dialog and file open and save requests, unchanged,
 * to static methods of the same names and return their int results as is. GetCursorPos comes from
 * user32.dll. Fields without an initializer start at the C# defaults of null, false or 0.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Forms;
using Alrinex.PropSheet.Background;
using Alrinex.PropSheet.Commons;
using Alrinex.Objects;
using Alrinex.MainClasses;
using System.Security.AccessControl;
using System.Security.Principal;

using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread.Model;
using System.Runtime.Remoting.Lifetime;


namespace Alrinex
{
    internal partial class MainFrame : System.Windows.Forms.Form, IMessageFilter
    {

        /// <summary>
        /// Field initializers run before the constructor body, so the registry is read once, when
        /// each MainFrame is built. A registry change made later is not seen through this
        /// initializer; only a new assignment in the class would pick it up.
        /// </summary>
        private bool bUseJalrelinLinker = ItiFileManager.GetUseJalrelinLinkerFromRegistry();//Item376M

        #region import_dlls
        //call by import
        // PageSetupDlg.dll: the managed stand-in in stubs/StandIns
        public static int GetPrintDlg(
                ref string strPrinterName,
                ref int nPageIndex,
                ref int nLandScape,
                ref int nPgDefSrc) { return Alrinex.StandIns.PageSetupDlg.GetPrintDlg(ref strPrinterName, ref nPageIndex, ref nLandScape, ref nPgDefSrc); }
        #endregion

        //Add Item1076
        // FileOpenWithPreview.dll: the managed stand-in in stubs/StandIns
        static int GetFileOpenNameWithPreview(
            string strOutXML,
            string strInputXML) { return Alrinex.StandIns.FileOpenWithPreview.GetFileOpenNameWithPreview(strOutXML, strInputXML); }

        /// <summary>
        /// Both XML paths go through without change, and the int from the called method comes back
        /// as is. What that int means is decided by the called method, not here.
        /// </summary>
        static int GetJalrelinFileSave(
            string lpstrReadXmlPath,
            string lpstrWriteXmlPath
            ) { return Alrinex.StandIns.FileOpenWithPreview.GetJalrelinFileSave(lpstrReadXmlPath, lpstrWriteXmlPath); }
        //Item1076 End

        

        [DllImport("user32.dll")]
        private static extern bool GetCursorPos(ref System.Drawing.Point lpPoint);

        //起動時にプロパティパネルを表示するかどうか(true:初期状態で表示、false:初期状態で非表示)
        public const bool INITIAL_PROPERTY_WND = true;

        /// <summary>
        /// Starts false, so any check of this flag sees the form as past initialization until code
        /// sets it to true.
        /// </summary>
        private bool IsLoading = false;                       //アプリケーションの初期化中かどうかを表す
        /// <summary>
        /// Has no initializer, so it starts false, as does bIsColumnWidthChanged below. Both are
        /// private, so only code of this partial class can change them.
        /// </summary>
        private bool bIsApplyedEditorChange;
        private bool bIsColumnWidthChanged;
        /// <summary>
        /// Explicitly false at start. Like the flags above, it has no effect until code in this
        /// class sets it.
        /// </summary>
        private bool bIsSawChangeWH = false;//2010/10/6 Item#325 バグ：編集中図形が画面から消えるときがある

        /// <summary>
        /// Public, so other classes can reach the property dialog frame through the main window. It
        /// is null until assigned, so callers that run before that would get a
        /// NullReferenceException.
        /// </summary>
        public ItiPrpDlgFrame form_property;

        /// <summary>
        /// Bitmap wraps a GDI+ image that is released by Dispose. This field and bmpExpand both
        /// start null until images are loaded into them.
        /// </summary>
        private Bitmap bmpCollap;
        private Bitmap bmpExpand;

        /// <summary>
        /// Public and false at start, so code outside this class can read or set it directly.
        /// </summary>
        public bool m_bItiRectIsRotatingByAngleNumeric = false;

        /// <summary>
        /// Null until the startup dialog is created. Code that uses it before then must test for
        /// null.
        /// </summary>
        private StartUpDialog startupdlg; //item#166
        /// <summary>
        /// The class implements IMessageFilter, whose PreFilterMessage is called only after the
        /// form is added with Application.AddMessageFilter. This private flag starts false.
        /// </summary>
        private bool msgfilter = false;
        /// <summary>
        /// Public and false at start. The toolStripTableDock button below shares the table-dock
        /// wording, but this field declares no tie to it.
        /// </summary>
        public bool m_bIsTablePanelDocked = false;

        /// <summary>
        /// Both ruler lengths are ints that start at 0 until computed. The units are not stated
        /// here; the ruler PictureBoxes panelHRuler and panelVRuler are declared further down.
        /// </summary>
        private int m_nVerLength;               //垂直定規の長さ
        private int m_nHorLength;               //水平定規の長さ

        /// <summary>
        /// Private and false at start.
        /// </summary>
        private bool bIsHoldView = false;
        #region Auto-User Code
        /// <summary>
        /// IContainer collects components so they can be disposed together with the form. The field
        /// is null until a container is created.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Public Cursor field that other classes can assign or read. It is null until set.
        /// </summary>
        public Cursor spreadNormalCursor;
        
        #region 独立プロパティパネル
        /// <summary>
        /// Six DockingForm fields, one per toolbar-group name (edit, arrange, control, create
        /// objects, standard, create shape). Each stays null until its floating form is created, so
        /// code that shows or hides them must allow for null.
        /// </summary>
        private Alrinex.PropSheet.Background.DockingForm floatEditForm;
        private Alrinex.PropSheet.Background.DockingForm floatArrangeObjectForm;
        private Alrinex.PropSheet.Background.DockingForm floatControlObjectForm;
        private Alrinex.PropSheet.Background.DockingForm floatCreateObjectsForm;
        private Alrinex.PropSheet.Background.DockingForm floatStandardForm;
        /// <summary>
        /// The field name is spelled float_tool_reate_shape. References must use it exactly as
        /// written.
        /// </summary>
        private Alrinex.PropSheet.Background.DockingForm float_tool_reate_shape;
        #endregion

        /// <summary>
        /// CollapsibleSplitter comes from Alrinex.Extension, not from WinForms. horzSpliterAll
        /// below is a second field of the same type.
        /// </summary>
        private Alrinex.Extension.CollapsibleSplitter horzSpliter;
        /// <summary>
        /// The ToolStripStatusLabel fields statusHelp through statusSCROLL, declared further down,
        /// are the labels meant for this status strip.
        /// </summary>
        private StatusStrip itiStatusBar;

        /// <summary>
        /// CustomToolStrip for edit commands. Its eight buttons are declared directly after it, and
        /// they match the menuEdit items of the same names.
        /// </summary>
        private CustomToolStrip toolStripEdit;
        private ToolStripButton toolStripEditUndo;
        private ToolStripButton toolStripEditRedo;
        private ToolStripButton toolStripEditCut;
        private ToolStripButton toolStripEditCopy;
        private ToolStripButton toolStripEditPaste;
        private ToolStripButton toolStripEditDelete;
        private ToolStripButton toolStripEditFindText;
        private ToolStripButton toolStripEditReplaceText;

        /// <summary>
        /// Table toolbar and its buttons. The toolbar button fields carry the same names as the
        /// menuTable items New, Open, Save, AutoSize and Size.
        /// </summary>
        private CustomToolStrip toolStripTable;
        private ToolStripButton toolStripTableNew;
        private ToolStripButton toolStripTableOpen;
        private ToolStripButton toolStripTableSave;
        private ToolStripButton toolStripTableAutoSize;
        private ToolStripButton toolStripTableSize;
        private ToolStripSeparator toolStripSeparator40;

        /// <summary>
        /// No button fields for this toolbar are declared in this file.
        /// </summary>
        private CustomToolStrip toolStripControlObject;

        /// <summary>
        /// The arrange toolbar's alignment, equalize and rotate buttons mirror the menuObjectAlign
        /// and menuObjectRotate items of the same names.
        /// </summary>
        private CustomToolStrip toolStripArrangeObject;
        private ToolStripButton toolStripObjectAlignTop;
        private ToolStripButton toolStripObjectAlignBottom;
        private ToolStripButton toolStripObjectAlignLeft;
        private ToolStripButton toolStripObjectAlignRight;
        private ToolStripButton toolStripObjectAlignCenter;
        private ToolStripButton toolStripObjectAlignMiddle;
        private ToolStripButton toolStripObjectAlignEqualizeVertSpace;
        private ToolStripButton toolStripObjectAlignEqualizeHorzSpace;
        private ToolStripButton toolStripObjectAlignEqualizeWidth;
        private ToolStripButton toolStripObjectAlignEqualizeHeight;
        private ToolStripButton toolStripObjectAlignEqualizeSize;
        private ToolStripButton toolStripObjectRotateImageCCW90;
        private ToolStripButton toolStripObjectRotateImageFlip;
        private ToolStripButton toolStripObjectRotateCW90;

        /// <summary>
        /// Background toolbar with scanner, file, zoom, offset, angle and rotate buttons.
        /// toolStripComboBoxZoom is private, while the table zoom combo box further down is public.
        /// </summary>
        private CustomToolStrip toolStripBackground;
        private ToolStripButton toolStripBackgroundFromScanner;
        private ToolStripButton toolStripBackgroundFromFile;
        private ToolStripButton toolStripBackgroundExpert;
        private ToolStripSeparator toolStripSeparator37;
        private ToolStripComboBox toolStripComboBoxZoom;
        private ToolStripButton toolStripBackgroundZoomIn;
        private ToolStripButton toolStripBackgroundZoomOut;
        private ToolStripButton toolStripBackgroundZoomNormal;
        private ToolStripButton toolStripBackgroundZoomAll;
        private ToolStripButton toolstripBackgroundAdjustOffset;
        private ToolStripButton toolStripBackgroundAdjustAngle;
        private ToolStripButton toolStripBackgroundRotateCCW;
        private ToolStripButton toolStripBackgroundRotateFlip;
        private ToolStripButton toolStripBackgroundRotateCW;

        /// <summary>
        /// Object-creation toolbar. Its buttons pair by name with menuObject items such as NewText,
        /// NewMatrix, NewImage and NewTableLinker.
        /// </summary>
        private CustomToolStrip toolStripCreateObjects;
        private ToolStripButton toolStripObjectRecogRegion;
        private ToolStripButton toolStripNewRecogRegion;
        private ToolStripButton toolStripObjectSelectObject;
        private ToolStripButton toolStripObjectNewText;
        private ToolStripButton toolStripObjectNewMatrix;
        private ToolStripButton toolStripObjectFieldInfo;
        private ToolStripButton toolStripObjectNewImage;
        private ToolStripButton toolStripObjectNewTableLinker;
        private ToolStripButton toolStripObjectProperty;
        private ToolStripSeparator toolStripSeparatorObject1;

        /// <summary>
        /// Standard toolbar with file, print and view buttons. toolStripViewRuler and
        /// toolStripViewGrid carry the same names as menuViewRuler and menuViewGrid.
        /// </summary>
        private CustomToolStrip toolStripStandard;
        private ToolStripButton toolStripFileNew;
        private ToolStripButton toolStripFileOpen;
        private ToolStripButton toolStripFileSave;
        private ToolStripSeparator toolStripSeparator;
        private ToolStripButton toolStripFilePrintAdjust;
        private ToolStripButton toolStripFilePrintWithBackground;
        private ToolStripSeparator toolStripSeparatorPrintPreview;
        private ToolStripButton toolStripFilePrintPreview;
        private ToolStripButton toolStripFilePrint;
        private ToolStripButton toolStripViewRuler;
        private ToolStripButton toolStripViewGrid;
        private ToolStripSeparator toolStripSeparator41;

        /// <summary>
        /// CustomMenuStrip for the main menu bar. The menu item fields after it are grouped by top
        /// menu: Setting, File, Edit, View, Object, Background, Table, Window and Help.
        /// </summary>
        private CustomMenuStrip itiMenuBar;
        private ToolStripMenuItem menuSetting;
        private ToolStripMenuItem menuFile;
        private ToolStripMenuItem menuFileNew;
        private ToolStripMenuItem menuFileOpen;
        private ToolStripMenuItem menuFileSave;
        private ToolStripMenuItem menuFileSaveAs;
        private ToolStripMenuItem menuFileSaveToImage;
        private ToolStripMenuItem menuFileSaveToPDF;
        private ToolStripMenuItem menuFileSetTwain;
        private ToolStripMenuItem menuFilePrintAdjust;
        private ToolStripMenuItem menuFilePrintWithBackground;
        private ToolStripMenuItem menuFileSetUpPrint;
        private ToolStripMenuItem menuFilePrintPreview;
        private ToolStripMenuItem menuFilePrint;
        private ToolStripSeparator toolStripSeparatorBeforeRecent;
        private ToolStripMenuItem menuFileMRU;
        private ToolStripMenuItem menuFileAppExit;
        private ToolStripMenuItem menuEdit;
        private ToolStripMenuItem menuEditUndo;
        private ToolStripMenuItem menuEditRedo;
        private ToolStripMenuItem menuEditCut;
        private ToolStripMenuItem menuEditCopy;
        private ToolStripMenuItem menuEditPaste;
        private ToolStripMenuItem menuEditDelete;
        //=============================ADD===============================
        private ToolStripMenuItem menuEditCopyText;
        /// <summary>
        /// Text-level paste, delete, find and replace items, kept apart from the object-level cut,
        /// copy, paste and delete items above.
        /// </summary>
        private ToolStripMenuItem menuEditPasteText;
        private ToolStripMenuItem menuEditDeleteText;
        private ToolStripMenuItem menuEditFindText;
        private ToolStripMenuItem menuEditReplaceText;
        //-----------------------------------------------
        private ToolStripMenuItem menuEditSelectAll;
        /// <summary>
        /// Parent item for selection by object kind. Its four children, for text, shape, image and
        /// check, follow it.
        /// </summary>
        private ToolStripMenuItem menuEditSelect;
        private ToolStripMenuItem menuEditSelectText;
        private ToolStripMenuItem menuEditSelectShape;
        private ToolStripMenuItem menuEditSelectImage;
        private ToolStripMenuItem menuEditSelectCheck;
        private ToolStripMenuItem menuView;
        private ToolStripMenuItem menuViewMainToolbar;
        private ToolStripMenuItem menuViewEditToolbar;
        private ToolStripMenuItem menuViewObjectToolbar;
        private ToolStripMenuItem menuViewCreateShapeToolbar;
        private ToolStripMenuItem menuViewArrangeToolbar;
        private ToolStripMenuItem menuViewControlToolbar;
        private ToolStripMenuItem menuViewStatusBar;
        private ToolStripMenuItem menuViewSwitchToolbarIcon;
        private ToolStripMenuItem menuViewObjectProperty;
        private ToolStripMenuItem menuViewResetToolbar;
        private ToolStripMenuItem menuViewRuler;
        private ToolStripMenuItem menuViewGrid;
        private ToolStripMenuItem menuViewGuide;
        private ToolStripMenuItem menuViewNewGuide;
        private ToolStripMenuItem menuViewDeleteAllGuide;
        private ToolStripMenuItem menuViewLockGuide;
        private ToolStripMenuItem menuViewGuideSnap;
        private ToolStripMenuItem menuViewGrideSnap;
        /// <summary>
        /// Parent for exactly four corner choices: left-top, right-top, left-bottom and
        /// right-bottom.
        /// </summary>
        private ToolStripMenuItem menuViewGrideSnapDirection;
        private ToolStripMenuItem menuViewGrideSnapDirectionLeftTop;
        private ToolStripMenuItem menuViewGrideSnapDirectionRightTop;
        private ToolStripMenuItem menuViewGrideSnapDirectionLeftBottom;
        private ToolStripMenuItem menuViewGrideSnapDirectionRightBottom;

        /// <summary>
        /// Object menu. Its items cover creating objects, transparency, locking, rotation,
        /// alignment, z-order, recognition regions and field information.
        /// </summary>
        private ToolStripMenuItem menuObject;
        private ToolStripMenuItem menuObjectNewText;
        private ToolStripMenuItem menuObjectNewMatrix;
        private ToolStripMenuItem menuObjectNewShape;
        private ToolStripMenuItem menuObjectNewImage;
        private ToolStripMenuItem menuObjectNewTableLinker;
        private ToolStripMenuItem menuObjectSelectObject;
        private ToolStripMenuItem menuObjectTransparency;
        private ToolStripMenuItem menuObjectLock;
        private ToolStripMenuItem menuObjectRotateImage;
        private ToolStripMenuItem menuObjectRotateImageCCW90;
        private ToolStripMenuItem menuObjectRotateCW90;
        private ToolStripMenuItem menuObjectRotateImageFlip;
        private ToolStripMenuItem menuObjectAlign;
        private ToolStripMenuItem menuObjectAlignTop;
        private ToolStripMenuItem menuObjectAlignBottom;
        private ToolStripMenuItem menuObjectAlignLeft;
        private ToolStripMenuItem menuObjectAlignRight;
        private ToolStripMenuItem menuObjectAlignCenter;
        private ToolStripMenuItem menuObjectAlignMiddle;
        private ToolStripSeparator toolStripSeparator17;
        private ToolStripMenuItem menuObjectAlignEqualizeVertSpace;
        private ToolStripMenuItem menuObjectAlignEqualizeHorzSpace;
        private ToolStripSeparator toolStripSeparator18;
        private ToolStripMenuItem menuObjectAlignEqualizeHeight;
        private ToolStripMenuItem menuObjectAlignEqualizeWidth;
        private ToolStripMenuItem menuObjectAlignEqualizeSize;
        private ToolStripMenuItem menuObjectFieldInfo;
        private ToolStripMenuItem menuObjectLockAll;
        private ToolStripMenuItem menuObectTransparentAll;
        private ToolStripMenuItem menuObjectOrderTop;
        private ToolStripMenuItem menuObjectOrderBottom;
        private ToolStripMenuItem menuObjectOrderFront;
        private ToolStripMenuItem menuObjectOrderBack;
        private ToolStripSeparator toolStripSeparator21;
        private ToolStripMenuItem menuObjectRecognizeTable;
        private ToolStripMenuItem menuObjectNewRecogRegion;

        private ToolStripMenuItem menuSettingDefaultProperty;

        private ToolStripMenuItem menuObjectDeleteOutdoor;

        /// <summary>
        /// Background menu with angle, source, rotate, zoom and DPI items. Several of these pair by
        /// name with toolStripBackground buttons.
        /// </summary>
        private ToolStripMenuItem menuBackground;
        private ToolStripMenuItem menuBackgroundInitAngle;
        private ToolStripMenuItem menuBackgroundAdjustAngle;
        private ToolStripMenuItem menuBackgroundFromScanner;
        private ToolStripMenuItem menuBackgroundFromFile;
        private ToolStripMenuItem menuBackgroundExpert;
        private ToolStripMenuItem menuBackgroundEdit;
        private ToolStripMenuItem menuBackgroundRotate;
        private ToolStripMenuItem menuBackgroundRotateCCW;
        private ToolStripMenuItem menuBackgroundRotateFlip;
        private ToolStripMenuItem menuBackgroundRotateCW;
        private ToolStripMenuItem menuBackgroundZoom;
        private ToolStripMenuItem menuBackgroundZoomIn;
        private ToolStripMenuItem menuBackgroundZoomOut;
        private ToolStripMenuItem menuBackgroundZoomNormal;
        private ToolStripMenuItem menuBackgroundZoomAll;
        private ToolStripMenuItem menuBackgroundSetDPI;
        /// <summary>
        /// Table menu. It includes four moving-direction items (down, right, up, left) and separate
        /// print setup, preview and print items for the table.
        /// </summary>
        private ToolStripMenuItem menuTable;
        private ToolStripMenuItem menuTableNew;
        private ToolStripMenuItem menuTableOpen;
        private ToolStripMenuItem menuTableSave;
        private ToolStripMenuItem menuTableInit;
        private ToolStripMenuItem menuTableAutoSize;
        private ToolStripMenuItem menuTableSize;
        private ToolStripMenuItem menuTableZoomOut;
        private ToolStripMenuItem menuTableZoomIn;
        private ToolStripMenuItem menuTableMovingDirection;
        private ToolStripMenuItem menuTableMovingDirectionDown;
        private ToolStripMenuItem menuTableMovingDirectionRight;
        private ToolStripMenuItem menuTableMovingDirectionUp;
        private ToolStripMenuItem menuTableMovingDirectionLeft;
        private ToolStripMenuItem menuTableViewField;
        private ToolStripMenuItem menuTableSetUpPrint;
        private ToolStripMenuItem menuTablePrintPreview;
        private ToolStripMenuItem menuTablePrint;
        /// <summary>
        /// The window menu's three items are named for the object view, the table, and both.
        /// </summary>
        private ToolStripMenuItem menuWindow;
        private ToolStripMenuItem menuWindowObjectView;
        private ToolStripMenuItem menuWindowTable;
        private ToolStripMenuItem menuWindowBoth;
        private ToolStripMenuItem menuHelp;
        private ToolStripMenuItem menuHelpSearch;
        private ToolStripMenuItem menuHelpTutorial;
        private ToolStripMenuItem menuHelpRegister;
        private ToolStripMenuItem menuHelpUpdate;
        private ToolStripMenuItem menuHelpAbout;
        /// <summary>
        /// ToolStripContainer whose four edge panels and content panel are declared directly below.
        /// The CustomToolStrip bars are the strips that can sit in those panels.
        /// </summary>
        private ToolStripContainer toolStripContainer;
        private TableLayoutPanel tableLayoutPane;
        private ToolStripPanel BottomToolStripPanel;
        private ToolStripPanel TopToolStripPanel;
        private ToolStripPanel RightToolStripPanel;
        private ToolStripPanel LeftToolStripPanel;
        private ToolStripContentPanel ContentPanel;
        /// <summary>
        /// A separate MenuStrip with one titlebar property item and a restore item under it.
        /// </summary>
        private MenuStrip menuStripVirtualHandProperty;
        private ToolStripMenuItem menuStripTitlebarProperty;
        private ToolStripMenuItem restoreToolStripMenuItem;
        #endregion//Auto-User Code

        #region printing
        //印刷
        public PrintDocument printDocument;
        #endregion printing

        #region background view
        /// <summary>
        /// Despite its name, this field is of type Alrinex.MainClasses.Background, not PictureBox.
        /// </summary>
        private Alrinex.MainClasses.Background _picturebox;//Item1009
        /// <summary>
        /// Scroll bars for the object view. Both are null until created.
        /// </summary>
        private VScrollBar vscrollObjectView;
        private HScrollBar hscrollObjectView;
        #endregion background view
        #region Object View
        //帳票
        public FpSpread fpSpread;
        #endregion

        #region print background
        //印刷用
        public FpSpread fpSpreadForPrint;
        #endregion

        /// <summary>
        /// Object-view context menu. Its items mirror the edit commands, including undo, redo, cut,
        /// copy, paste, delete, string-level copy, paste and delete, and format copy and paste.
        /// </summary>
        private ContextMenuStrip contextObjectView;
        private ToolStripMenuItem contextUndo;
        private ToolStripMenuItem contextRedo;
        private ToolStripMenuItem contextCut;
        private ToolStripMenuItem contextCopy;
        private ToolStripMenuItem contextPaste;
        private ToolStripMenuItem contextDelete;
        private ToolStripSeparator toolStripSeparator53;
        private ToolStripMenuItem contextCopyString;
        private ToolStripMenuItem contextPasteString;
        private ToolStripMenuItem contextDeleteString;
        private ToolStripSeparator toolStripSeparator54;
        private ToolStripSeparator toolStripSeparator55;
        /// <summary>
        /// Status labels for help text, image size, image DPI and table size. The four labels after
        /// them are named for the KANA, CAPS LOCK, NUM LOCK and SCROLL LOCK key states.
        /// </summary>
        private ToolStripStatusLabel statusHelp;
        private ToolStripStatusLabel statusImageSize;
        private ToolStripStatusLabel statusImageDPI;
        private ToolStripStatusLabel statusTableSize;
        private ToolStripStatusLabel statusIsKANA;
        private ToolStripStatusLabel statusCAPSLOCK;
        private ToolStripStatusLabel statusNUM;
        private ToolStripStatusLabel statusSCROLL;

        /// <summary>
        /// Public, unlike the background zoom combo box, so other classes can read or change the
        /// table zoom selection directly.
        /// </summary>
        public ToolStripComboBox toolStripComboBoxTableZoom;
        private ToolStripSeparator toolStripSeparatorAfterRecent;

        /// <summary>
        /// Private cancel flag that starts false.
        /// </summary>
        private bool m_bCancel = false;
        /// <summary>
        /// Private reference to the document. It is null until assigned.
        /// </summary>
        private ItiDocument _itidocument;
        /// <summary>
        /// Process holds an OS handle released by Dispose. This field is null until a tutorial
        /// process is started and stored in it.
        /// </summary>
        private Process procTurtorial;


        #region bg_adjust_tab
        /// <summary>
        /// Starts false. The ruler state also has two controls, toolStripViewRuler and
        /// menuViewRuler.
        /// </summary>
        private bool m_bShowRuler = false;//表示メニュー下の定規

        #region Item1109
        /// <summary>
        /// This cursor and m_cursorHandUnhold are a matched pair of hand cursors. Both are null
        /// until loaded.
        /// </summary>
        private Cursor m_cursorHandHold;            //掴む
        private Cursor m_cursorHandUnhold;          //掴む終える

        /// <summary>
        /// Public focus flags, this one for the property panel and the next for the table panel.
        /// Both start false, so nothing counts as focused until code sets them.
        /// </summary>
        public  bool   bIsPropertyPanelFocused;     // プロパティパネルにフォカス
        public  bool   bIsTablePanelFocused;        // テーブルパネルにフォカス
        #endregion Item1109
        #region Item#44 by 20130512
        /// <summary>
        /// Three zoom cursors: zoom in, zoom out and plain zoom. Each is null until loaded.
        /// </summary>
        private Cursor m_cursorZoomIn;              //虫メガネ＋
        private Cursor m_cursorZoomOut;             //虫メガネー
        private Cursor m_cursorZoom;                //虫メガネ

        /// <summary>
        /// Private Cursor field with no initializer, so it starts null.
        /// </summary>
        private Cursor cursorPre;
        #endregion Item#44
        /// <summary>
        /// Static, so one rotate cursor is shared by every MainFrame instance, and assigning it
        /// from one window changes it for all of them.
        /// </summary>
        public static  Cursor m_cursorRotate;       // item#44
        #endregion


        #region 「Block:doc&mainframe&view 2014/05/22 TM3 023」
        //Document
        private ItiObjectView _itiobject_viewer;
        /// <summary>
        /// Public object-list window. It is null until created.
        /// </summary>
        public ItiObjectList form_view_objects;
        #region 「Block:edit_on_paper 2014/04/15 TM3 021」
        /// <summary>
        /// Public rectangle-object dialog and favourite-words window. Both are null until created.
        /// </summary>
        public DlgViewRectObject form_view_text_object;
        public InputFavouriteWordsWnd wnd_favourite;

        /// <summary>
        /// Public integer lists named for widths and heights. Both are null until assigned, so code
        /// must create them before calling Add.
        /// </summary>
        public List< int > listWidth;
        public List< int >listHeight;

        //Document:サブ窓（Spreadと同じ）にバインドされた、「エディットオンペーパー」で編集する特殊なObjectView
        //ItiObjectViewはスプレッドに一時的なオブジェクトを作ってて編集を行う、ややこしい
        //ItiObjectView.RequestActivateTable() function 参考
        public ItiLabelTable ForcedEdit_LabelTable;

        #endregion
        #endregion


        /// <summary>
        /// An enum field, so it starts at the enum's zero value rather than null.
        /// </summary>
        public ItiEnumCreateOption enumPreCreateState;

        /// <summary>
        /// Public and false at start, so the first run of the code that checks it can be told apart
        /// from later runs.
        /// </summary>
        public bool m_bIsShown = false;//ActivateWindowMain初めて呼べるかを判断するのに用いる

        #region find & replace
        /// <summary>
        /// Private flag for find and replace that starts false.
        /// </summary>
        private bool bIsOnlyTextAssign;
        #endregion

        //EnCryptDecrypt用 add 2013.05.xx Item851 AddTest
        private bool bCtrlPressed;
        /// <summary>
        /// Paired with bCtrlPressed. Both start false, and they keep their values only until code
        /// in this class updates them.
        /// </summary>
        private bool bShiftPressed;

        /// <summary>
        /// Find and replace dialog fields. Both are null until first created, so a reuse check must
        /// test for null.
        /// </summary>
        private FindString finddlg;
        private ReplaceString replacedlg;

        /// <summary>
        /// Private ItiEditBox. It is null until created.
        /// </summary>
        private ItiEditBox m_itiInBox;
        /// <summary>
        /// Three PictureBox fields for the horizontal ruler, the vertical ruler and their origin
        /// corner. They pair with m_nHorLength and m_nVerLength.
        /// </summary>
        private PictureBox panelHRuler;
        private PictureBox panelVRuler;
        private PictureBox panelOriginRuler;

        /// <summary>
        /// The group menu item has group and ungroup sub-items. contextGroup and contextUnGroup
        /// carry the same names in the context menu.
        /// </summary>
        private ToolStripMenuItem menuEditGroup;
        private ToolStripMenuItem toolEditGroup;
        private ToolStripMenuItem toolEditUnGroup;
        private ToolStripSeparator toolStripSeparator5;
        /// <summary>
        /// Format copy and paste menu items. contextCopyFormat and contextPasteFormat carry the
        /// same names in the object-view context menu.
        /// </summary>
        private ToolStripMenuItem menuEditCopyFormat;
        private ToolStripMenuItem menuEditPasteFormat;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem contextPasteFormat;
        private ToolStripMenuItem contextCopyFormat;
        /// <summary>
        /// Clear and invert selection items, next to the other selection commands of the edit menu.
        /// </summary>
        private ToolStripMenuItem menuEditClearSelection;
        private ToolStripMenuItem menuEditInvertSelection;
        /// <summary>
        /// Context menu item named Hold. It shares its name with the bIsHoldView flag, but no link
        /// between them is declared here.
        /// </summary>
        private ToolStripMenuItem contextHold;

        /// <summary>
        /// Three table context menus for columns, rows and cells. Each has its own undo, redo,
        /// copy, paste, clear and cut items, and only the row and column menus add add, insert and
        /// delete items.
        /// </summary>
        private ContextMenuStrip contextTableColumn;
        private ContextMenuStrip contextTableRow;
        private ContextMenuStrip contextTableCell;
        private ToolStripMenuItem contextCellUndo;
        private ToolStripMenuItem contextCellRedo;
        private ToolStripSeparator toolStripSeparator56;
        private ToolStripMenuItem contextCellCopy;
        private ToolStripMenuItem contextCellPaste;
        private ToolStripMenuItem contextCellClear;
        private ToolStripMenuItem contextCellCut;
        private ToolStripMenuItem contextRowUndo;
        private ToolStripMenuItem contextRowRedo;
        private ToolStripSeparator toolStripSeparator57;
        private ToolStripMenuItem contextRowAdd;
        private ToolStripMenuItem contextRowInsert;
        private ToolStripMenuItem contextRowDelete;
        private ToolStripSeparator toolStripSeparator58;
        private ToolStripMenuItem contextRowCopy;
        private ToolStripMenuItem contextRowPaste;
        private ToolStripMenuItem contextRowClear;
        private ToolStripMenuItem contextRowCut;
        private ToolStripMenuItem contextColumnUndo;
        private ToolStripMenuItem contextColumnRedo;
        private ToolStripSeparator toolStripSeparator59;
        private ToolStripMenuItem contextColumnAdd;
        private ToolStripMenuItem contextColumnInsert;
        private ToolStripMenuItem contextColumnDelete;
        private ToolStripSeparator toolStripSeparator60;
        private ToolStripMenuItem contextColumnCopy;
        private ToolStripMenuItem contextColumnPaste;
        private ToolStripMenuItem contextColumnClear;
        private ToolStripMenuItem contextColumnCut;
        /// <summary>
        /// Toolbar button for PDF output. It pairs by name with menuFileSaveToPDF.
        /// </summary>
        private ToolStripButton toolStripFileSaveToPDF;
        private ToolStripSeparator toolStripSeparator44;
        /// <summary>
        /// Transparency, lock and z-order buttons. They pair by name with the menuObject items of
        /// the same purpose.
        /// </summary>
        private ToolStripButton toolStripObjectTransparentAll;
        private ToolStripButton toolStripObjectTransparency;
        private ToolStripButton toolStripObjectLockAll;
        private ToolStripButton toolStripObjectLock;
        private ToolStripButton toolStripObjectOrderTop;
        private ToolStripButton toolStripObjectOrderBottom;
        private ToolStripSeparator toolStripSeparator49;
        /// <summary>
        /// Public spread and sheet named for formulas. They are declared separately from fpSpread,
        /// fpSpreadForPrint and fpTempSpread, so changes to one grid do not carry over to the
        /// others.
        /// </summary>
        public FarPoint.Win.Spread.FpSpread fpSpreadForFormula;
        /// <summary>
        /// The field name is spelled menuTableUseSeperator. References must use it exactly as
        /// written.
        /// </summary>
        private ToolStripMenuItem menuTableUseSeperator;
        /// <summary>
        /// Table dock toolbar button. It is null until created.
        /// </summary>
        private ToolStripButton toolStripTableDock;
        public SheetView fpSheetForFormula;
        private ToolStripSeparator toolStripSeparator61;
        private ToolStripSeparator toolStripSeparator62;
        private ToolStripSeparator toolStripSeperatorProperty;
        private ToolStripSeparator toolStripSeparatorHelpUpdate;
        private ToolStripSeparator toolStripSeparator50;
        private ToolStripMenuItem menuObjectManager;
        /// <summary>
        /// splitContainerView, splitContainerAll and splitContainerProperty are all of type
        /// CustomSplitConatiner. The type name is spelled this way in code.
        /// </summary>
        private CustomSplitConatiner splitContainerView;
        /// <summary>
        /// Label-table link creation has both a toolbar button and a menu item, as does the check
        /// object after them.
        /// </summary>
        private ToolStripButton toolStripObjectNewLabelTableLnk;
        private ToolStripMenuItem menuObjectNewLabelTableLnk;
        private ToolStripMenuItem menuRectObjectManager;
        private ToolStripButton toolStripObjectNewCheck;
        private ToolStripMenuItem menuObjectNewCheck;
        private ToolStripSeparator toolStripSeparator64;
        private ToolStripMenuItem context_everyword;
        /// <summary>
        /// Shape toolbar with nine shape buttons. The menuObjectShape items that follow pair with
        /// them by shape name.
        /// </summary>
        private CustomToolStrip toolStripCreateShape;
        private ToolStripButton tool_shape_line;
        private ToolStripButton tool_shape_rect;
        private ToolStripButton tool_shape_ellipse;
        private ToolStripButton tool_shape_round;
        private ToolStripButton tool_shape_star;
        private ToolStripButton tool_shape_diamond;
        private ToolStripButton tool_shape_heart;
        private ToolStripButton tool_shape_check;
        private ToolStripButton tool_shape_cross;
        /// <summary>
        /// Public extra spread. Like the other public spreads, it can be reached by any class
        /// holding the MainFrame.
        /// </summary>
        public FpSpread fpTempSpread;
        private ToolStripMenuItem menuObjectShapeNewLine;
        private ToolStripMenuItem menuObjectShapeRect;
        private ToolStripMenuItem menuObjectShapeRound;
        private ToolStripMenuItem menuObjectShapeRoundRect;
        private ToolStripMenuItem menuObjectShapeStar;
        private ToolStripMenuItem menuObjectShapeDiamond;
        private ToolStripMenuItem menuObjectShapeHeart;
        private ToolStripMenuItem menuObjectShapeCheck1;
        private ToolStripMenuItem menuObjectShapeCheck2;
        /// <summary>
        /// Parent context item spelled contextGoupSet. Its group and ungroup children follow it.
        /// </summary>
        private ToolStripMenuItem contextGoupSet;
        private ToolStripMenuItem contextGroup;
        private ToolStripMenuItem contextUnGroup;
        /// <summary>
        /// Parent context item for arranging objects. Its children cover four z-order moves: top,
        /// bottom, forward and backward.
        /// </summary>
        private ToolStripMenuItem contextArrangeObjects;
        private ToolStripMenuItem contextOrderTop;
        private ToolStripMenuItem contextOrderBottom;
        private ToolStripMenuItem contextOrderForward;
        private ToolStripMenuItem contextOrderBackward;
        private ToolStripSeparator toolStripSeparator65;
        private CustomSplitConatiner splitContainerAll;
        private Alrinex.Extension.CollapsibleSplitter horzSpliterAll;
        private CustomSplitConatiner splitContainerProperty;
        /// <summary>
        /// Panel that hosts property content. tbLayoutProperty and chkUndockProperty form the
        /// layout and the undock checkbox around it.
        /// </summary>
        private Panel m_prpPanel;
        private TableLayoutPanel tbLayoutProperty;
        private CheckBox chkUndockProperty;
        /// <summary>
        /// Object-list layout, undock checkbox and panel. They mirror the property trio above.
        /// </summary>
        private TableLayoutPanel tbLayoutObjList;
        private CheckBox chkUndockObjList;
        private Panel m_prpObjList;
        /// <summary>
        /// Public _3DPanel fields for the property area and the object list. Both are null until
        /// created.
        /// </summary>
        public _3DPanel pnProperty;
        public _3DPanel pnObjList;

        /// <summary>
        /// Public undo/redo counter. It starts at 0, and any class holding the MainFrame can change
        /// it.
        /// </summary>
        public int m_nUndoRedoCounter;

    }
}
