using System;
using System.Drawing;
using System.Windows.Forms;
using Alrinex.MainClasses;
using Alrinex.Objects;
using Alrinex.PropSheet.Background;
using Alrinex.PropSheet.Commons;

namespace Alrinex
{
    partial class MainFrame
    {
        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolStripContainer = new System.Windows.Forms.ToolStripContainer();
            this.splitContainerView = new CustomSplitConatiner();
            this.splitContainerAll = new CustomSplitConatiner();
            this.splitContainerProperty = new CustomSplitConatiner();
            this.pnProperty = new _3DPanel();
            this.tbLayoutProperty = new System.Windows.Forms.TableLayoutPanel();
            this.menuStripVirtualHandProperty = new System.Windows.Forms.MenuStrip();
            this.menuStripTitlebarProperty = new System.Windows.Forms.ToolStripMenuItem();
            this.restoreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.chkUndockProperty = new System.Windows.Forms.CheckBox();
            this.m_prpPanel = new System.Windows.Forms.Panel();
            this.pnObjList = new _3DPanel();
            this.tbLayoutObjList = new System.Windows.Forms.TableLayoutPanel();
            this.chkUndockObjList = new System.Windows.Forms.CheckBox();
            this.m_prpObjList = new System.Windows.Forms.Panel();
            this.tableLayoutPane = new System.Windows.Forms.TableLayoutPanel();
            this.panelOriginRuler = new System.Windows.Forms.PictureBox();
            this.panelHRuler = new System.Windows.Forms.PictureBox();
            this.panelVRuler = new System.Windows.Forms.PictureBox();
            this.panelObjectView = new System.Windows.Forms.Panel();
            this.m_itiInBox = new ItiEditBox();
            this._picturebox = new Alrinex.MainClasses.Background();
            this.vscrollObjectView = new System.Windows.Forms.VScrollBar();
            this.hscrollObjectView = new System.Windows.Forms.HScrollBar();
            this.horzSpliterAll = new Alrinex.Extension.CollapsibleSplitter();
            this.horzSpliter = new Alrinex.Extension.CollapsibleSplitter();
            this.fpSpread = new FarPoint.Win.Spread.FpSpread();
            this.fpSpreadForPrint = new FarPoint.Win.Spread.FpSpread();
            this.fpSpreadForFormula = new FarPoint.Win.Spread.FpSpread();
            this.fpSheetForFormula = new FarPoint.Win.Spread.SheetView();
            this.fpTempSpread = new FarPoint.Win.Spread.FpSpread();
            this.itiMenuBar = new CustomMenuStrip();
            this.menuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileNew = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileSave = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileSaveToImage = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileSaveToPDF = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileSetTwain = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileSetUpPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFilePrintAdjust = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileAutoPrintAdjust = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFilePrintWithBackground = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFilePrintPreview = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFilePrint = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorBeforeRecent = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparatorAfterRecent = new System.Windows.Forms.ToolStripSeparator();
            this.menuFileAppExit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditRedo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.menuEditCut = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditCopyText = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditPasteText = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditDeleteText = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditCopyFormat = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditPasteFormat = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditFindText = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditReplaceText = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.menuEditSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditSelectText = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditSelectShape = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditSelectImage = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditSelectCheck = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditInvertSelection = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditClearSelection = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.toolEditGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.toolEditUnGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.menuView = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewMainToolbar = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewEditToolbar = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewObjectToolbar = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewCreateShapeToolbar = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewArrangeToolbar = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewControlToolbar = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewResetToolbar = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewSwitchToolbarIcon = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewStatusBar = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeperatorProperty = new System.Windows.Forms.ToolStripSeparator();
            this.menuViewObjectProperty = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewRuler = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewGrid = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewGrideSnap = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewGrideSnapDirection = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewGrideSnapDirectionLeftTop = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewGrideSnapDirectionRightTop = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewGrideSnapDirectionLeftBottom = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewGrideSnapDirectionRightBottom = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewGuide = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewNewGuide = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewDeleteAllGuide = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewLockGuide = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewGuideSnap = new System.Windows.Forms.ToolStripMenuItem();
            this.menuObject = new System.Windows.Forms.ToolStripMenuItem();
            this.menuObjectSelectObject = new System.Windows.Forms.ToolStripMenuItem();
            this.menuObjectNewText = new System.Windows.Forms.ToolStripMenuItem();
            this.menuObjectNewMatrix = new System.Windows.Forms.ToolStripMenuItem();
            this.menuObjectNewCheck = new System.Windows.Forms.ToolStripMenuItem();
            this.menuObjectNewImage = new System.Windows.Forms.ToolStripMenuItem();
            this.menuObjectNewShape = new System.Windows.Forms.ToolStripMenuItem();
            this.menuObjectShapeNewLine = new System.Windows.Forms.ToolStripMenuItem();
            this.menuObjectShapeRect = new System.Windows.Forms.ToolStripMenuItem();
            this.menuObjectShapeRound = new System.Windows.Forms.ToolStripMenuItem();
            this.menuObjectShapeRoundRect = new System.Windows.Forms.ToolStripMenuItem();
            this.menuObjectShapeStar = new System.Windows.Forms.ToolStripMenuItem();
            this.menuObjectShapeDiamond = new System.Windows.Forms.ToolStripMenuItem();
            this.menuObjectShapeHeart = new System.Windows.Forms.ToolStripMenuItem();
            this.menuObjectShapeCheck1 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuObjectShapeCheck2 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuObjectNewTableLinker = new System.Windows.Forms.ToolStripMenuItem();
            this.menuObjectNewLabelTableLnk = new System.Windows.Forms.ToolStripMenuItem();
            this.menuObjectNewRecogRegion = new System.Windows.Forms.ToolStripMenuItem();
            this.menuObjectRecognizeTable = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator64 = new System.Windows.Forms.ToolStripSeparator();
            this.menuObjectFieldInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator50 = new System.Windows.Forms.ToolStripSeparator();
            this.menuObjectAlign = new System.Windows.Forms.ToolStripMenuItem();
            this.menuObjectAlignTop = new System.Windows.Forms.ToolStripMenuItem();
            this.menuObjectAlignBottom = new System.Windows.Forms.ToolStripMenuItem();
            this.menuObjectAlignLeft = new System.Windows.Forms.ToolStripMenuItem();
            this.menuObjectAlignRight = new System.Windows.Forms.ToolStripMenuItem();
            this.menuObjectAlignCenter = new System.Windows.Forms.ToolStripMenuItem();
            this.menuObjectAlignMiddle = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.menuObjectAlignEqualizeVertSpace = new System.Windows.Forms.ToolStripMenuItem();
            this.menuObjectAlignEqualizeHorzSpace = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            this.menuObjectAlignEqualizeHeight = new System.Windows.Forms.ToolStripMenuItem();
            this.menuObjectAlignEqualizeWidth = new System.Windows.Forms.ToolStripMenuItem();
            this.menuObjectAlignEqualizeSize = new System.Windows.Forms.ToolStripMenuItem();
            this.menuObjectRotateImage = new System.Windows.Forms.ToolStripMenuItem();
            this.menuObjectRotateImageCCW90 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuObjectRotateCW90 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuObjectRotateImageFlip = new System.Windows.Forms.ToolStripMenuItem();
            this.menuObjectOrderTop = new System.Windows.Forms.ToolStripMenuItem();
            this.menuObjectOrderBottom = new System.Windows.Forms.ToolStripMenuItem();
            this.menuObjectOrderFront = new System.Windows.Forms.ToolStripMenuItem();
            this.menuObjectOrderBack = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator();
            this.menuObjectTransparency = new System.Windows.Forms.ToolStripMenuItem();
            this.menuObectTransparentAll = new System.Windows.Forms.ToolStripMenuItem();
            this.menuObjectLock = new System.Windows.Forms.ToolStripMenuItem();
            this.menuObjectLockAll = new System.Windows.Forms.ToolStripMenuItem();
            this.menuObjectDeleteOutdoor = new System.Windows.Forms.ToolStripMenuItem();
            this.menuObjectManager = new System.Windows.Forms.ToolStripMenuItem();
            this.menuRectObjectManager = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBackground = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBackgroundFromFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBackgroundFromScanner = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBackgroundExpert = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBackgroundEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBackgroundSetDPI = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBackgroundAdjustAngle = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBackgroundInitAngle = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBackgroundRotate = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBackgroundRotateCCW = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBackgroundRotateFlip = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBackgroundRotateCW = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBackgroundZoom = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBackgroundZoomIn = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBackgroundZoomOut = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBackgroundZoomNormal = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBackgroundZoomAll = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTable = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTableNew = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTableOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTableSave = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator61 = new System.Windows.Forms.ToolStripSeparator();
            this.menuTableSize = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTableAutoSize = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTableZoomIn = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTableZoomOut = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTableMovingDirection = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTableMovingDirectionDown = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTableMovingDirectionRight = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTableMovingDirectionUp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTableMovingDirectionLeft = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTableUseSeperator = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTableViewField = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTableInit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator62 = new System.Windows.Forms.ToolStripSeparator();
            this.menuTableSetUpPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTablePrintPreview = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTablePrint = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSettingDefaultProperty = new System.Windows.Forms.ToolStripMenuItem();
            this.menuWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.menuWindowObjectView = new System.Windows.Forms.ToolStripMenuItem();
            this.menuWindowTable = new System.Windows.Forms.ToolStripMenuItem();
            this.menuWindowBoth = new System.Windows.Forms.ToolStripMenuItem();
            this.menuWindowShowStartUpDialog = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelpSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelpTutorial = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelpRegister = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelpUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorHelpUpdate = new System.Windows.Forms.ToolStripSeparator();
            this.menuHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripStandard = new CustomToolStrip();
            this.toolStripFileNew = new System.Windows.Forms.ToolStripButton();
            this.toolStripFileOpen = new System.Windows.Forms.ToolStripButton();
            this.toolStripFileSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripFileSaveToPDF = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator44 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripFilePrintAdjust = new System.Windows.Forms.ToolStripButton();
            this.toolStripFilePrintWithBackground = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparatorPrintPreview = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripFilePrintPreview = new System.Windows.Forms.ToolStripButton();
            this.toolStripFilePrint = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator41 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripViewRuler = new System.Windows.Forms.ToolStripButton();
            this.toolStripViewGrid = new System.Windows.Forms.ToolStripButton();
            this.toolStripEdit = new CustomToolStrip();
            this.toolStripEditUndo = new System.Windows.Forms.ToolStripButton();
            this.toolStripEditRedo = new System.Windows.Forms.ToolStripButton();
            this.toolStripEditCut = new System.Windows.Forms.ToolStripButton();
            this.toolStripEditCopy = new System.Windows.Forms.ToolStripButton();
            this.toolStripEditPaste = new System.Windows.Forms.ToolStripButton();
            this.toolStripEditDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripEditFindText = new System.Windows.Forms.ToolStripButton();
            this.toolStripEditReplaceText = new System.Windows.Forms.ToolStripButton();
            this.toolStripArrangeObject = new CustomToolStrip();
            this.toolStripObjectAlignTop = new System.Windows.Forms.ToolStripButton();
            this.toolStripObjectAlignBottom = new System.Windows.Forms.ToolStripButton();
            this.toolStripObjectAlignLeft = new System.Windows.Forms.ToolStripButton();
            this.toolStripObjectAlignRight = new System.Windows.Forms.ToolStripButton();
            this.toolStripObjectAlignCenter = new System.Windows.Forms.ToolStripButton();
            this.toolStripObjectAlignMiddle = new System.Windows.Forms.ToolStripButton();
            this.toolStripObjectAlignEqualizeVertSpace = new System.Windows.Forms.ToolStripButton();
            this.toolStripObjectAlignEqualizeHorzSpace = new System.Windows.Forms.ToolStripButton();
            this.toolStripObjectAlignEqualizeWidth = new System.Windows.Forms.ToolStripButton();
            this.toolStripObjectAlignEqualizeHeight = new System.Windows.Forms.ToolStripButton();
            this.toolStripObjectAlignEqualizeSize = new System.Windows.Forms.ToolStripButton();
            this.toolStripObjectRotateImageCCW90 = new System.Windows.Forms.ToolStripButton();
            this.toolStripObjectRotateImageFlip = new System.Windows.Forms.ToolStripButton();
            this.toolStripObjectRotateCW90 = new System.Windows.Forms.ToolStripButton();
            this.toolStripCreateObjects = new CustomToolStrip();
            this.toolStripObjectSelectObject = new System.Windows.Forms.ToolStripButton();
            this.toolStripObjectNewText = new System.Windows.Forms.ToolStripButton();
            this.toolStripObjectNewMatrix = new System.Windows.Forms.ToolStripButton();
            this.toolStripObjectFieldInfo = new System.Windows.Forms.ToolStripButton();
            this.toolStripObjectNewCheck = new System.Windows.Forms.ToolStripButton();
            this.toolStripObjectNewImage = new System.Windows.Forms.ToolStripButton();
            this.toolStripObjectNewTableLinker = new System.Windows.Forms.ToolStripButton();
            this.toolStripObjectNewLabelTableLnk = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparatorObject1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripObjectProperty = new System.Windows.Forms.ToolStripButton();
            this.toolStripNewRecogRegion = new System.Windows.Forms.ToolStripButton();
            this.toolStripObjectRecogRegion = new System.Windows.Forms.ToolStripButton();
            this.toolStripCreateShape = new CustomToolStrip();
            this.tool_shape_line = new System.Windows.Forms.ToolStripButton();
            this.tool_shape_rect = new System.Windows.Forms.ToolStripButton();
            this.tool_shape_ellipse = new System.Windows.Forms.ToolStripButton();
            this.tool_shape_round = new System.Windows.Forms.ToolStripButton();
            this.tool_shape_star = new System.Windows.Forms.ToolStripButton();
            this.tool_shape_diamond = new System.Windows.Forms.ToolStripButton();
            this.tool_shape_heart = new System.Windows.Forms.ToolStripButton();
            this.tool_shape_check = new System.Windows.Forms.ToolStripButton();
            this.tool_shape_cross = new System.Windows.Forms.ToolStripButton();
            this.toolStripControlObject = new CustomToolStrip();
            this.toolStripObjectTransparentAll = new System.Windows.Forms.ToolStripButton();
            this.toolStripObjectTransparency = new System.Windows.Forms.ToolStripButton();
            this.toolStripObjectLockAll = new System.Windows.Forms.ToolStripButton();
            this.toolStripObjectLock = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator49 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripObjectOrderTop = new System.Windows.Forms.ToolStripButton();
            this.toolStripObjectOrderBottom = new System.Windows.Forms.ToolStripButton();
            this.toolStripBackground = new CustomToolStrip();
            this.toolStripBackgroundFromScanner = new System.Windows.Forms.ToolStripButton();
            this.toolStripBackgroundFromFile = new System.Windows.Forms.ToolStripButton();
            this.toolStripBackgroundExpert = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator37 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripComboBoxZoom = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripBackgroundZoomIn = new System.Windows.Forms.ToolStripButton();
            this.toolStripBackgroundZoomOut = new System.Windows.Forms.ToolStripButton();
            this.toolStripBackgroundZoomNormal = new System.Windows.Forms.ToolStripButton();
            this.toolStripBackgroundZoomAll = new System.Windows.Forms.ToolStripButton();
            this.toolstripBackgroundAdjustOffset = new System.Windows.Forms.ToolStripButton();
            this.toolStripBackgroundAdjustAngle = new System.Windows.Forms.ToolStripButton();
            this.toolStripBackgroundRotateCCW = new System.Windows.Forms.ToolStripButton();
            this.toolStripBackgroundRotateFlip = new System.Windows.Forms.ToolStripButton();
            this.toolStripBackgroundRotateCW = new System.Windows.Forms.ToolStripButton();
            this.toolStripTable = new CustomToolStrip();
            this.toolStripTableNew = new System.Windows.Forms.ToolStripButton();
            this.toolStripTableOpen = new System.Windows.Forms.ToolStripButton();
            this.toolStripTableSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator40 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripTableSize = new System.Windows.Forms.ToolStripButton();
            this.toolStripTableAutoSize = new System.Windows.Forms.ToolStripButton();
            this.toolStripComboBoxTableZoom = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripTableDock = new System.Windows.Forms.ToolStripButton();
            this.contextObjectView = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.contextRedo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator53 = new System.Windows.Forms.ToolStripSeparator();
            this.contextCut = new System.Windows.Forms.ToolStripMenuItem();
            this.contextCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.contextPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.contextDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator54 = new System.Windows.Forms.ToolStripSeparator();
            this.contextCopyString = new System.Windows.Forms.ToolStripMenuItem();
            this.contextPasteString = new System.Windows.Forms.ToolStripMenuItem();
            this.contextDeleteString = new System.Windows.Forms.ToolStripMenuItem();
            this.contextCopyFormat = new System.Windows.Forms.ToolStripMenuItem();
            this.contextPasteFormat = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator55 = new System.Windows.Forms.ToolStripSeparator();
            this.contextGoupSet = new System.Windows.Forms.ToolStripMenuItem();
            this.contextGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.contextUnGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.contextArrangeObjects = new System.Windows.Forms.ToolStripMenuItem();
            this.contextOrderTop = new System.Windows.Forms.ToolStripMenuItem();
            this.contextOrderBottom = new System.Windows.Forms.ToolStripMenuItem();
            this.contextOrderForward = new System.Windows.Forms.ToolStripMenuItem();
            this.contextOrderBackward = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator65 = new System.Windows.Forms.ToolStripSeparator();
            this.contextHold = new System.Windows.Forms.ToolStripMenuItem();
            this.context_everyword = new System.Windows.Forms.ToolStripMenuItem();
            this.contextTableCell = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextCellUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.contextCellRedo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator56 = new System.Windows.Forms.ToolStripSeparator();
            this.contextCellCut = new System.Windows.Forms.ToolStripMenuItem();
            this.contextCellCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.contextCellPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.contextCellClear = new System.Windows.Forms.ToolStripMenuItem();
            this.contextTableRow = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextRowUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.contextRowRedo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator57 = new System.Windows.Forms.ToolStripSeparator();
            this.contextRowAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.contextRowInsert = new System.Windows.Forms.ToolStripMenuItem();
            this.contextRowDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator58 = new System.Windows.Forms.ToolStripSeparator();
            this.contextRowCut = new System.Windows.Forms.ToolStripMenuItem();
            this.contextRowCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.contextRowPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.contextRowClear = new System.Windows.Forms.ToolStripMenuItem();
            this.contextTableColumn = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextColumnUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.contextColumnRedo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator59 = new System.Windows.Forms.ToolStripSeparator();
            this.contextColumnAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.contextColumnInsert = new System.Windows.Forms.ToolStripMenuItem();
            this.contextColumnDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator60 = new System.Windows.Forms.ToolStripSeparator();
            this.contextColumnCut = new System.Windows.Forms.ToolStripMenuItem();
            this.contextColumnCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.contextColumnPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.contextColumnClear = new System.Windows.Forms.ToolStripMenuItem();
            this.itiStatusBar = new System.Windows.Forms.StatusStrip();
            this.statusHelp = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusImageSize = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusImageDPI = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusTableSize = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusIsKANA = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusCAPSLOCK = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusNUM = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusSCROLL = new System.Windows.Forms.ToolStripStatusLabel();
            this.printDocument = new System.Drawing.Printing.PrintDocument();
            this.toolStripContainer.ContentPanel.SuspendLayout();
            this.toolStripContainer.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer.SuspendLayout();
            this.splitContainerView.Panel1.SuspendLayout();
            this.splitContainerView.Panel2.SuspendLayout();
            this.splitContainerView.SuspendLayout();
            this.splitContainerAll.Panel1.SuspendLayout();
            this.splitContainerAll.Panel2.SuspendLayout();
            this.splitContainerAll.SuspendLayout();
            this.splitContainerProperty.Panel1.SuspendLayout();
            this.splitContainerProperty.Panel2.SuspendLayout();
            this.splitContainerProperty.SuspendLayout();
            this.pnProperty.SuspendLayout();
            this.tbLayoutProperty.SuspendLayout();
            this.menuStripVirtualHandProperty.SuspendLayout();
            this.pnObjList.SuspendLayout();
            this.tbLayoutObjList.SuspendLayout();
            this.tableLayoutPane.SuspendLayout();
            this.panelObjectView.SuspendLayout();
            this.itiMenuBar.SuspendLayout();
            this.toolStripStandard.SuspendLayout();
            this.toolStripEdit.SuspendLayout();
            this.toolStripArrangeObject.SuspendLayout();
            this.toolStripCreateObjects.SuspendLayout();
            this.toolStripCreateShape.SuspendLayout();
            this.toolStripControlObject.SuspendLayout();
            this.toolStripBackground.SuspendLayout();
            this.toolStripTable.SuspendLayout();
            this.contextObjectView.SuspendLayout();
            this.contextTableCell.SuspendLayout();
            this.contextTableRow.SuspendLayout();
            this.contextTableColumn.SuspendLayout();
            this.itiStatusBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer
            // 
            // 
            // toolStripContainer.ContentPanel
            // 
            this.toolStripContainer.ContentPanel.Controls.Add(this.splitContainerView);
            this.toolStripContainer.ContentPanel.Controls.Add(this.toolStripBackground);
            this.toolStripContainer.ContentPanel.Size = new System.Drawing.Size(1016, 610);
            this.toolStripContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer.Name = "toolStripContainer";
            this.toolStripContainer.Size = new System.Drawing.Size(1016, 710);
            this.toolStripContainer.TabIndex = 0;
            // 
            // toolStripContainer.TopToolStripPanel
            // 
            this.toolStripContainer.TopToolStripPanel.Controls.Add(this.itiMenuBar);
            this.toolStripContainer.TopToolStripPanel.Controls.Add(this.toolStripStandard);
            this.toolStripContainer.TopToolStripPanel.Controls.Add(this.toolStripEdit);
            this.toolStripContainer.TopToolStripPanel.Controls.Add(this.toolStripCreateObjects);
            this.toolStripContainer.TopToolStripPanel.Controls.Add(this.toolStripCreateShape);
            this.toolStripContainer.TopToolStripPanel.Controls.Add(this.toolStripArrangeObject);
            this.toolStripContainer.TopToolStripPanel.Controls.Add(this.toolStripControlObject);
            // 
            // itiMenuBar
            // 
            this.itiMenuBar.Dock = System.Windows.Forms.DockStyle.None;
            this.itiMenuBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.menuFile,
                this.menuEdit,
                this.menuView,
                this.menuObject,
                this.menuBackground,
                this.menuTable,
                this.menuSetting,
                this.menuWindow,
                this.menuHelp
            });
            this.itiMenuBar.Location = new System.Drawing.Point(0, 0);
            this.itiMenuBar.Name = "itiMenuBar";
            this.itiMenuBar.Size = new System.Drawing.Size(1016, 24);
            this.itiMenuBar.TabIndex = 0;
            this.itiMenuBar.Text = "メニュー";
            // 
            // menuFile
            // 
            this.menuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.menuFileNew,
                this.menuFileOpen,
                this.menuFileSave,
                this.menuFileSaveAs,
                this.menuFileSaveToImage,
                this.menuFileSaveToPDF,
                this.menuFileSetTwain,
                this.menuFileSetUpPrint,
                this.menuFilePrintAdjust,
                this.menuFileAutoPrintAdjust,
                this.menuFilePrintWithBackground,
                this.menuFilePrintPreview,
                this.menuFilePrint,
                this.toolStripSeparatorBeforeRecent,
                this.toolStripSeparatorAfterRecent,
                this.menuFileAppExit
            });
            this.menuFile.Name = "menuFile";
            this.menuFile.Text = "ファイル(&F)";
            this.menuFile.Click += new System.EventHandler(this.menuParentItem_Click);
            // 
            // menuFileNew
            // 
            this.menuFileNew.Name = "menuFileNew";
            this.menuFileNew.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.menuFileNew.Text = "新規作成(&N)";
            this.menuFileNew.ToolTipText = "新しい帳票を作成します";
            this.menuFileNew.Click += new System.EventHandler(this.menuFileNew_Click);
            this.menuFileNew.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuFileOpen
            // 
            this.menuFileOpen.Name = "menuFileOpen";
            this.menuFileOpen.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.menuFileOpen.Text = "開く(&O)...";
            this.menuFileOpen.ToolTipText = "保存した帳票ファイルを開きます";
            this.menuFileOpen.Click += new System.EventHandler(this.menuFileOpen_Click);
            this.menuFileOpen.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuFileSave
            // 
            this.menuFileSave.Name = "menuFileSave";
            this.menuFileSave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.menuFileSave.Text = "上書き保存(&S)";
            this.menuFileSave.ToolTipText = "帳票を上書き保存します";
            this.menuFileSave.Click += new System.EventHandler(this.menuFileSave_Click);
            this.menuFileSave.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuFileSaveAs
            // 
            this.menuFileSaveAs.Name = "menuFileSaveAs";
            this.menuFileSaveAs.Text = "名前を付けて保存(&A)...";
            this.menuFileSaveAs.ToolTipText = "帳票に名前を付けて保存します";
            this.menuFileSaveAs.Click += new System.EventHandler(this.menuFileSaveAs_Click);
            this.menuFileSaveAs.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuFileSaveToImage
            // 
            this.menuFileSaveToImage.Name = "menuFileSaveToImage";
            this.menuFileSaveToImage.Text = "画像ファイルに保存(&I)...";
            this.menuFileSaveToImage.ToolTipText = "印刷イメージを画像ファイルに保存します";
            this.menuFileSaveToImage.Click += new System.EventHandler(this.menuFileSaveToImage_Click);
            this.menuFileSaveToImage.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuFileSaveToPDF
            // 
            this.menuFileSaveToPDF.Name = "menuFileSaveToPDF";
            this.menuFileSaveToPDF.Text = "PDFファイルに保存(&D)...";
            this.menuFileSaveToPDF.ToolTipText = "印刷イメージをPDFファイルに保存します";
            this.menuFileSaveToPDF.Click += new System.EventHandler(this.menuFileSaveToPDF_Click);
            this.menuFileSaveToPDF.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuFileSetTwain
            // 
            this.menuFileSetTwain.Name = "menuFileSetTwain";
            this.menuFileSetTwain.Text = "スキャナの選択(&W)...";
            this.menuFileSetTwain.ToolTipText = "使用するスキャナを選択します";
            this.menuFileSetTwain.Click += new System.EventHandler(this.menuFileSetTwain_Click);
            this.menuFileSetTwain.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuFileSetUpPrint
            // 
            this.menuFileSetUpPrint.Name = "menuFileSetUpPrint";
            this.menuFileSetUpPrint.Text = "印刷設定(&U)...";
            this.menuFileSetUpPrint.ToolTipText = "プリンタと用紙を設定します";
            this.menuFileSetUpPrint.Click += new System.EventHandler(this.menuFileSetUpPrint_Click);
            this.menuFileSetUpPrint.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuFilePrintAdjust
            // 
            this.menuFilePrintAdjust.Name = "menuFilePrintAdjust";
            this.menuFilePrintAdjust.Text = "印刷位置の調整(&J)...";
            this.menuFilePrintAdjust.ToolTipText = "印刷位置のずれを手動で調整します";
            this.menuFilePrintAdjust.Click += new System.EventHandler(this.menuFilePrintAdjust_Click);
            this.menuFilePrintAdjust.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuFileAutoPrintAdjust
            // 
            this.menuFileAutoPrintAdjust.Name = "menuFileAutoPrintAdjust";
            this.menuFileAutoPrintAdjust.Text = "印刷位置の自動調整(&T)...";
            this.menuFileAutoPrintAdjust.ToolTipText = "テスト用紙をスキャンして印刷位置のずれを自動で調整します";
            this.menuFileAutoPrintAdjust.Click += new System.EventHandler(this.menuFileAutoPrintAdjust_Click);
            this.menuFileAutoPrintAdjust.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuFilePrintWithBackground
            // 
            this.menuFilePrintWithBackground.Name = "menuFilePrintWithBackground";
            this.menuFilePrintWithBackground.Text = "背景も印刷(&B)";
            this.menuFilePrintWithBackground.ToolTipText = "背景画像も一緒に印刷するかどうかを切り替えます";
            this.menuFilePrintWithBackground.Click += new System.EventHandler(this.menuFilePrintWithBackground_Click);
            this.menuFilePrintWithBackground.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuFilePrintPreview
            // 
            this.menuFilePrintPreview.Name = "menuFilePrintPreview";
            this.menuFilePrintPreview.Text = "印刷プレビュー(&V)";
            this.menuFilePrintPreview.ToolTipText = "印刷イメージを表示します";
            this.menuFilePrintPreview.Click += new System.EventHandler(this.menuFilePrintPreview_Click);
            this.menuFilePrintPreview.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuFilePrint
            // 
            this.menuFilePrint.Name = "menuFilePrint";
            this.menuFilePrint.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
            this.menuFilePrint.Text = "印刷(&P)...";
            this.menuFilePrint.ToolTipText = "帳票を印刷します";
            this.menuFilePrint.Click += new System.EventHandler(this.toolStripFilePrint_Click);
            this.menuFilePrint.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // toolStripSeparatorBeforeRecent
            // 
            this.toolStripSeparatorBeforeRecent.Name = "toolStripSeparatorBeforeRecent";
            // 
            // toolStripSeparatorAfterRecent
            // 
            this.toolStripSeparatorAfterRecent.Name = "toolStripSeparatorAfterRecent";
            // 
            // menuFileAppExit
            // 
            this.menuFileAppExit.Name = "menuFileAppExit";
            this.menuFileAppExit.Text = "終了(&X)";
            this.menuFileAppExit.ToolTipText = "アプリケーションを終了します";
            this.menuFileAppExit.Click += new System.EventHandler(this.menuFileAppExit_Click);
            this.menuFileAppExit.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuEdit
            // 
            this.menuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.menuEditUndo,
                this.menuEditRedo,
                this.toolStripSeparator5,
                this.menuEditCut,
                this.menuEditCopy,
                this.menuEditPaste,
                this.menuEditDelete,
                this.menuEditCopyText,
                this.menuEditPasteText,
                this.menuEditDeleteText,
                this.menuEditCopyFormat,
                this.menuEditPasteFormat,
                this.menuEditFindText,
                this.menuEditReplaceText,
                this.toolStripSeparator6,
                this.menuEditSelectAll,
                this.menuEditSelect,
                this.menuEditInvertSelection,
                this.menuEditClearSelection,
                this.menuEditGroup
            });
            this.menuEdit.Name = "menuEdit";
            this.menuEdit.Text = "編集(&E)";
            this.menuEdit.Click += new System.EventHandler(this.menuParentItem_Click);
            // 
            // menuEditUndo
            // 
            this.menuEditUndo.Name = "menuEditUndo";
            this.menuEditUndo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
            this.menuEditUndo.Text = "元に戻す(&U)";
            this.menuEditUndo.ToolTipText = "直前の操作を取り消します";
            this.menuEditUndo.Click += new System.EventHandler(this.menuEditUndo_Click);
            this.menuEditUndo.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuEditRedo
            // 
            this.menuEditRedo.Name = "menuEditRedo";
            this.menuEditRedo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y)));
            this.menuEditRedo.Text = "繰り返す(&R)";
            this.menuEditRedo.ToolTipText = "取り消した操作をやり直します";
            this.menuEditRedo.Click += new System.EventHandler(this.menuEditRedo_Click);
            this.menuEditRedo.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            // 
            // menuEditCut
            // 
            this.menuEditCut.Name = "menuEditCut";
            this.menuEditCut.ShortcutKeyDisplayString = "Ctrl+X";
            this.menuEditCut.Text = "切り取り(&T)";
            this.menuEditCut.ToolTipText = "選択したオブジェクトを切り取ります";
            this.menuEditCut.Click += new System.EventHandler(this.menuEditCut_Click);
            this.menuEditCut.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuEditCopy
            // 
            this.menuEditCopy.Name = "menuEditCopy";
            this.menuEditCopy.ShortcutKeyDisplayString = "Ctrl+C";
            this.menuEditCopy.Text = "コピー(&C)";
            this.menuEditCopy.ToolTipText = "選択したオブジェクトをコピーします";
            this.menuEditCopy.Click += new System.EventHandler(this.menuEditCopy_Click);
            this.menuEditCopy.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuEditPaste
            // 
            this.menuEditPaste.Name = "menuEditPaste";
            this.menuEditPaste.ShortcutKeyDisplayString = "Ctrl+V";
            this.menuEditPaste.Text = "貼り付け(&P)";
            this.menuEditPaste.ToolTipText = "オブジェクトを貼り付けます";
            this.menuEditPaste.Click += new System.EventHandler(this.menuEditPaste_Click);
            this.menuEditPaste.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuEditDelete
            // 
            this.menuEditDelete.Name = "menuEditDelete";
            this.menuEditDelete.ShortcutKeyDisplayString = "Del";
            this.menuEditDelete.Text = "削除(&D)";
            this.menuEditDelete.ToolTipText = "選択したオブジェクトを削除します";
            this.menuEditDelete.Click += new System.EventHandler(this.menuEditDelete_Click);
            this.menuEditDelete.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuEditCopyText
            // 
            this.menuEditCopyText.Name = "menuEditCopyText";
            this.menuEditCopyText.ShortcutKeyDisplayString = "Ctrl+Shift+C";
            this.menuEditCopyText.Text = "文字列のコピー";
            this.menuEditCopyText.ToolTipText = "テキストボックスの文字列をコピーします";
            this.menuEditCopyText.Click += new System.EventHandler(this.menuEditCopyText_Click);
            this.menuEditCopyText.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuEditPasteText
            // 
            this.menuEditPasteText.Name = "menuEditPasteText";
            this.menuEditPasteText.ShortcutKeyDisplayString = "Ctrl+Shift+V";
            this.menuEditPasteText.Text = "文字列の貼り付け";
            this.menuEditPasteText.ToolTipText = "選択したテキストボックスに文字列を貼り付けます";
            this.menuEditPasteText.Click += new System.EventHandler(this.menuEditPasteText_Click);
            this.menuEditPasteText.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuEditDeleteText
            // 
            this.menuEditDeleteText.Name = "menuEditDeleteText";
            this.menuEditDeleteText.ShortcutKeyDisplayString = "Shift+Del";
            this.menuEditDeleteText.Text = "文字列の削除";
            this.menuEditDeleteText.ToolTipText = "選択したテキストボックスの文字列を削除します";
            this.menuEditDeleteText.Click += new System.EventHandler(this.menuEditDeleteText_Click);
            this.menuEditDeleteText.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuEditCopyFormat
            // 
            this.menuEditCopyFormat.Name = "menuEditCopyFormat";
            this.menuEditCopyFormat.Text = "書式のコピー";
            this.menuEditCopyFormat.ToolTipText = "テキストボックスの書式をコピーします";
            this.menuEditCopyFormat.Click += new System.EventHandler(this.menuEditCopyFormat_Click);
            this.menuEditCopyFormat.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuEditPasteFormat
            // 
            this.menuEditPasteFormat.Name = "menuEditPasteFormat";
            this.menuEditPasteFormat.Text = "書式の貼り付け";
            this.menuEditPasteFormat.ToolTipText = "コピーした書式を貼り付けます";
            this.menuEditPasteFormat.Click += new System.EventHandler(this.menuEditPasteFormat_Click);
            this.menuEditPasteFormat.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuEditFindText
            // 
            this.menuEditFindText.Name = "menuEditFindText";
            this.menuEditFindText.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
            this.menuEditFindText.Text = "検索(&F)...";
            this.menuEditFindText.ToolTipText = "文字列を検索します";
            this.menuEditFindText.Click += new System.EventHandler(this.menuEditFindText_Click);
            this.menuEditFindText.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuEditReplaceText
            // 
            this.menuEditReplaceText.Name = "menuEditReplaceText";
            this.menuEditReplaceText.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.H)));
            this.menuEditReplaceText.Text = "置換(&H)...";
            this.menuEditReplaceText.ToolTipText = "文字列を置換します";
            this.menuEditReplaceText.Click += new System.EventHandler(this.menuEditReplaceText_Click);
            this.menuEditReplaceText.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            // 
            // menuEditSelectAll
            // 
            this.menuEditSelectAll.Name = "menuEditSelectAll";
            this.menuEditSelectAll.ShortcutKeyDisplayString = "Ctrl+A";
            this.menuEditSelectAll.Text = "すべて選択(&A)";
            this.menuEditSelectAll.ToolTipText = "すべてのオブジェクトを選択します";
            this.menuEditSelectAll.Click += new System.EventHandler(this.menuEditSelectAll_Click);
            this.menuEditSelectAll.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuEditSelect
            // 
            this.menuEditSelect.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.menuEditSelectText,
                this.menuEditSelectShape,
                this.menuEditSelectImage,
                this.menuEditSelectCheck
            });
            this.menuEditSelect.Name = "menuEditSelect";
            this.menuEditSelect.Text = "種類で選択(&K)";
            this.menuEditSelect.ToolTipText = "種類を指定してオブジェクトを選択します";
            this.menuEditSelect.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuEditSelectText
            // 
            this.menuEditSelectText.Name = "menuEditSelectText";
            this.menuEditSelectText.Text = "テキストボックス";
            this.menuEditSelectText.ToolTipText = "テキストボックスをすべて選択します";
            this.menuEditSelectText.Click += new System.EventHandler(this.menuEditSelectText_Click);
            this.menuEditSelectText.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuEditSelectShape
            // 
            this.menuEditSelectShape.Name = "menuEditSelectShape";
            this.menuEditSelectShape.Text = "図形";
            this.menuEditSelectShape.ToolTipText = "図形をすべて選択します";
            this.menuEditSelectShape.Click += new System.EventHandler(this.menuEditSelectShape_Click);
            this.menuEditSelectShape.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuEditSelectImage
            // 
            this.menuEditSelectImage.Name = "menuEditSelectImage";
            this.menuEditSelectImage.Text = "画像";
            this.menuEditSelectImage.ToolTipText = "画像をすべて選択します";
            this.menuEditSelectImage.Click += new System.EventHandler(this.menuEditSelectImage_Click);
            this.menuEditSelectImage.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuEditSelectCheck
            // 
            this.menuEditSelectCheck.Name = "menuEditSelectCheck";
            this.menuEditSelectCheck.Text = "チェック";
            this.menuEditSelectCheck.ToolTipText = "チェックをすべて選択します";
            this.menuEditSelectCheck.Click += new System.EventHandler(this.menuEditSelectCheck_Click);
            this.menuEditSelectCheck.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuEditInvertSelection
            // 
            this.menuEditInvertSelection.Name = "menuEditInvertSelection";
            this.menuEditInvertSelection.Text = "選択の切り替え(&I)";
            this.menuEditInvertSelection.ToolTipText = "選択されていないオブジェクトを選択します";
            this.menuEditInvertSelection.Click += new System.EventHandler(this.menuEditInvertSelection_Click);
            this.menuEditInvertSelection.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuEditClearSelection
            // 
            this.menuEditClearSelection.Name = "menuEditClearSelection";
            this.menuEditClearSelection.Text = "選択の解除(&L)";
            this.menuEditClearSelection.ToolTipText = "オブジェクトの選択を解除します";
            this.menuEditClearSelection.Click += new System.EventHandler(this.menuEditClearSelection_Click);
            this.menuEditClearSelection.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuEditGroup
            // 
            this.menuEditGroup.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.toolEditGroup,
                this.toolEditUnGroup
            });
            this.menuEditGroup.Name = "menuEditGroup";
            this.menuEditGroup.Text = "グループ(&G)";
            this.menuEditGroup.ToolTipText = "グループの作成と解除";
            this.menuEditGroup.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // toolEditGroup
            // 
            this.toolEditGroup.Name = "toolEditGroup";
            this.toolEditGroup.Text = "グループ化(&G)";
            this.toolEditGroup.ToolTipText = "選択したオブジェクトをグループにします";
            this.toolEditGroup.Click += new System.EventHandler(this.toolEditGroup_Click);
            this.toolEditGroup.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // toolEditUnGroup
            // 
            this.toolEditUnGroup.Name = "toolEditUnGroup";
            this.toolEditUnGroup.Text = "グループ解除(&U)";
            this.toolEditUnGroup.ToolTipText = "グループを解除します";
            this.toolEditUnGroup.Click += new System.EventHandler(this.toolEditUnGroup_Click);
            this.toolEditUnGroup.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuView
            // 
            this.menuView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.menuViewMainToolbar,
                this.menuViewEditToolbar,
                this.menuViewObjectToolbar,
                this.menuViewCreateShapeToolbar,
                this.menuViewArrangeToolbar,
                this.menuViewControlToolbar,
                this.menuViewResetToolbar,
                this.menuViewSwitchToolbarIcon,
                this.menuViewStatusBar,
                this.toolStripSeperatorProperty,
                this.menuViewObjectProperty,
                this.menuViewRuler,
                this.menuViewGrid,
                this.menuViewGrideSnap,
                this.menuViewGrideSnapDirection,
                this.menuViewGuide,
                this.menuViewNewGuide,
                this.menuViewDeleteAllGuide,
                this.menuViewLockGuide,
                this.menuViewGuideSnap
            });
            this.menuView.Name = "menuView";
            this.menuView.Text = "表示(&V)";
            this.menuView.Click += new System.EventHandler(this.menuParentItem_Click);
            // 
            // menuViewMainToolbar
            // 
            this.menuViewMainToolbar.Checked = true;
            this.menuViewMainToolbar.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menuViewMainToolbar.CheckOnClick = true;
            this.menuViewMainToolbar.Name = "menuViewMainToolbar";
            this.menuViewMainToolbar.Text = "標準ツールバー";
            this.menuViewMainToolbar.ToolTipText = "標準ツールバーの表示を切り替えます";
            this.menuViewMainToolbar.Click += new System.EventHandler(this.menuViewMainToolbar_Click);
            this.menuViewMainToolbar.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuViewEditToolbar
            // 
            this.menuViewEditToolbar.Checked = true;
            this.menuViewEditToolbar.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menuViewEditToolbar.CheckOnClick = true;
            this.menuViewEditToolbar.Name = "menuViewEditToolbar";
            this.menuViewEditToolbar.Text = "編集ツールバー";
            this.menuViewEditToolbar.ToolTipText = "編集ツールバーの表示を切り替えます";
            this.menuViewEditToolbar.Click += new System.EventHandler(this.menuViewEditToolbar_Click);
            this.menuViewEditToolbar.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuViewObjectToolbar
            // 
            this.menuViewObjectToolbar.Checked = true;
            this.menuViewObjectToolbar.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menuViewObjectToolbar.CheckOnClick = true;
            this.menuViewObjectToolbar.Name = "menuViewObjectToolbar";
            this.menuViewObjectToolbar.Text = "オブジェクト作成ツールバー";
            this.menuViewObjectToolbar.ToolTipText = "オブジェクト作成ツールバーの表示を切り替えます";
            this.menuViewObjectToolbar.Click += new System.EventHandler(this.menuViewObjectToolbar_Click);
            this.menuViewObjectToolbar.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuViewCreateShapeToolbar
            // 
            this.menuViewCreateShapeToolbar.Checked = true;
            this.menuViewCreateShapeToolbar.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menuViewCreateShapeToolbar.CheckOnClick = true;
            this.menuViewCreateShapeToolbar.Name = "menuViewCreateShapeToolbar";
            this.menuViewCreateShapeToolbar.Text = "図形ツールバー";
            this.menuViewCreateShapeToolbar.ToolTipText = "図形ツールバーの表示を切り替えます";
            this.menuViewCreateShapeToolbar.Click += new System.EventHandler(this.menuViewCreateShapeToolbar_Click);
            this.menuViewCreateShapeToolbar.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuViewArrangeToolbar
            // 
            this.menuViewArrangeToolbar.Checked = true;
            this.menuViewArrangeToolbar.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menuViewArrangeToolbar.CheckOnClick = true;
            this.menuViewArrangeToolbar.Name = "menuViewArrangeToolbar";
            this.menuViewArrangeToolbar.Text = "整列ツールバー";
            this.menuViewArrangeToolbar.ToolTipText = "整列ツールバーの表示を切り替えます";
            this.menuViewArrangeToolbar.Click += new System.EventHandler(this.menuViewArrangeToolbar_Click);
            this.menuViewArrangeToolbar.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuViewControlToolbar
            // 
            this.menuViewControlToolbar.Checked = true;
            this.menuViewControlToolbar.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menuViewControlToolbar.CheckOnClick = true;
            this.menuViewControlToolbar.Name = "menuViewControlToolbar";
            this.menuViewControlToolbar.Text = "オブジェクト操作ツールバー";
            this.menuViewControlToolbar.ToolTipText = "オブジェクト操作ツールバーの表示を切り替えます";
            this.menuViewControlToolbar.Click += new System.EventHandler(this.menuViewControlToolbar_Click);
            this.menuViewControlToolbar.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuViewResetToolbar
            // 
            this.menuViewResetToolbar.Name = "menuViewResetToolbar";
            this.menuViewResetToolbar.Text = "ツールバーを元に戻す";
            this.menuViewResetToolbar.ToolTipText = "ツールバーとウィンドウの配置を初期状態に戻します";
            this.menuViewResetToolbar.Click += new System.EventHandler(this.menuViewResetToolbar_Click);
            this.menuViewResetToolbar.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuViewSwitchToolbarIcon
            // 
            this.menuViewSwitchToolbarIcon.CheckOnClick = true;
            this.menuViewSwitchToolbarIcon.Name = "menuViewSwitchToolbarIcon";
            this.menuViewSwitchToolbarIcon.Text = "大きいアイコン";
            this.menuViewSwitchToolbarIcon.ToolTipText = "ツールバーのアイコンの大きさを切り替えます";
            this.menuViewSwitchToolbarIcon.Click += new System.EventHandler(this.menuViewSwitchToolbarIcon_Click);
            this.menuViewSwitchToolbarIcon.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuViewStatusBar
            // 
            this.menuViewStatusBar.Checked = true;
            this.menuViewStatusBar.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menuViewStatusBar.CheckOnClick = true;
            this.menuViewStatusBar.Name = "menuViewStatusBar";
            this.menuViewStatusBar.Text = "ステータスバー";
            this.menuViewStatusBar.ToolTipText = "ステータスバーの表示を切り替えます";
            this.menuViewStatusBar.Click += new System.EventHandler(this.menuViewStatusBar_Click);
            this.menuViewStatusBar.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // toolStripSeperatorProperty
            // 
            this.toolStripSeperatorProperty.Name = "toolStripSeperatorProperty";
            // 
            // menuViewObjectProperty
            // 
            this.menuViewObjectProperty.Name = "menuViewObjectProperty";
            this.menuViewObjectProperty.Text = "プロパティパネル";
            this.menuViewObjectProperty.ToolTipText = "プロパティパネルの表示を切り替えます";
            this.menuViewObjectProperty.Click += new System.EventHandler(this.menuViewObjectProperty_Click);
            this.menuViewObjectProperty.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuViewRuler
            // 
            this.menuViewRuler.Name = "menuViewRuler";
            this.menuViewRuler.Text = "定規";
            this.menuViewRuler.ToolTipText = "定規の表示を切り替えます";
            this.menuViewRuler.Click += new System.EventHandler(this.menuViewRuler_Click);
            this.menuViewRuler.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuViewGrid
            // 
            this.menuViewGrid.Name = "menuViewGrid";
            this.menuViewGrid.Text = "グリッド";
            this.menuViewGrid.ToolTipText = "グリッドの表示を切り替えます";
            this.menuViewGrid.Click += new System.EventHandler(this.menuViewGrid_Click);
            this.menuViewGrid.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuViewGrideSnap
            // 
            this.menuViewGrideSnap.CheckOnClick = true;
            this.menuViewGrideSnap.Name = "menuViewGrideSnap";
            this.menuViewGrideSnap.Text = "グリッドに合わせる";
            this.menuViewGrideSnap.ToolTipText = "オブジェクトをグリッドに合わせます";
            this.menuViewGrideSnap.Click += new System.EventHandler(this.menuViewGrideSnap_Click);
            this.menuViewGrideSnap.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuViewGrideSnapDirection
            // 
            this.menuViewGrideSnapDirection.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.menuViewGrideSnapDirectionLeftTop,
                this.menuViewGrideSnapDirectionRightTop,
                this.menuViewGrideSnapDirectionLeftBottom,
                this.menuViewGrideSnapDirectionRightBottom
            });
            this.menuViewGrideSnapDirection.Name = "menuViewGrideSnapDirection";
            this.menuViewGrideSnapDirection.Text = "グリッドに合わせる位置";
            this.menuViewGrideSnapDirection.ToolTipText = "グリッドに合わせるオブジェクトの角を選びます";
            this.menuViewGrideSnapDirection.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuViewGrideSnapDirectionLeftTop
            // 
            this.menuViewGrideSnapDirectionLeftTop.Name = "menuViewGrideSnapDirectionLeftTop";
            this.menuViewGrideSnapDirectionLeftTop.Text = "左上";
            this.menuViewGrideSnapDirectionLeftTop.ToolTipText = "オブジェクトの左上をグリッドに合わせます";
            this.menuViewGrideSnapDirectionLeftTop.Click += new System.EventHandler(this.menuViewGrideSnapDirectionLeftTop_Click);
            this.menuViewGrideSnapDirectionLeftTop.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuViewGrideSnapDirectionRightTop
            // 
            this.menuViewGrideSnapDirectionRightTop.Name = "menuViewGrideSnapDirectionRightTop";
            this.menuViewGrideSnapDirectionRightTop.Text = "右上";
            this.menuViewGrideSnapDirectionRightTop.ToolTipText = "オブジェクトの右上をグリッドに合わせます";
            this.menuViewGrideSnapDirectionRightTop.Click += new System.EventHandler(this.menuViewGrideSnapDirectionRightTop_Click);
            this.menuViewGrideSnapDirectionRightTop.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuViewGrideSnapDirectionLeftBottom
            // 
            this.menuViewGrideSnapDirectionLeftBottom.Name = "menuViewGrideSnapDirectionLeftBottom";
            this.menuViewGrideSnapDirectionLeftBottom.Text = "左下";
            this.menuViewGrideSnapDirectionLeftBottom.ToolTipText = "オブジェクトの左下をグリッドに合わせます";
            this.menuViewGrideSnapDirectionLeftBottom.Click += new System.EventHandler(this.menuViewGrideSnapDirectionLeftBottom_Click);
            this.menuViewGrideSnapDirectionLeftBottom.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuViewGrideSnapDirectionRightBottom
            // 
            this.menuViewGrideSnapDirectionRightBottom.Name = "menuViewGrideSnapDirectionRightBottom";
            this.menuViewGrideSnapDirectionRightBottom.Text = "右下";
            this.menuViewGrideSnapDirectionRightBottom.ToolTipText = "オブジェクトの右下をグリッドに合わせます";
            this.menuViewGrideSnapDirectionRightBottom.Click += new System.EventHandler(this.menuViewGrideSnapDirectionRightBottom_Click);
            this.menuViewGrideSnapDirectionRightBottom.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuViewGuide
            // 
            this.menuViewGuide.CheckOnClick = true;
            this.menuViewGuide.Name = "menuViewGuide";
            this.menuViewGuide.Text = "ガイド";
            this.menuViewGuide.ToolTipText = "ガイドの表示を切り替えます";
            this.menuViewGuide.Click += new System.EventHandler(this.menuViewGuide_Click);
            this.menuViewGuide.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuViewNewGuide
            // 
            this.menuViewNewGuide.Name = "menuViewNewGuide";
            this.menuViewNewGuide.Text = "ガイドの作成...";
            this.menuViewNewGuide.ToolTipText = "位置を指定してガイドを作成します";
            this.menuViewNewGuide.Click += new System.EventHandler(this.menuViewNewGuide_Click);
            this.menuViewNewGuide.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuViewDeleteAllGuide
            // 
            this.menuViewDeleteAllGuide.Name = "menuViewDeleteAllGuide";
            this.menuViewDeleteAllGuide.Text = "ガイドをすべて削除";
            this.menuViewDeleteAllGuide.ToolTipText = "すべてのガイドを削除します";
            this.menuViewDeleteAllGuide.Click += new System.EventHandler(this.menuViewDeleteAllGuide_Click);
            this.menuViewDeleteAllGuide.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuViewLockGuide
            // 
            this.menuViewLockGuide.Name = "menuViewLockGuide";
            this.menuViewLockGuide.Text = "ガイドの固定";
            this.menuViewLockGuide.ToolTipText = "ガイドを動かせないようにします";
            this.menuViewLockGuide.Click += new System.EventHandler(this.menuViewLockGuide_Click);
            this.menuViewLockGuide.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuViewGuideSnap
            // 
            this.menuViewGuideSnap.CheckOnClick = true;
            this.menuViewGuideSnap.Name = "menuViewGuideSnap";
            this.menuViewGuideSnap.Text = "ガイドに合わせる";
            this.menuViewGuideSnap.ToolTipText = "オブジェクトをガイドに合わせます";
            this.menuViewGuideSnap.Click += new System.EventHandler(this.menuViewGuideSnap_Click);
            this.menuViewGuideSnap.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuObject
            // 
            this.menuObject.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.menuObjectSelectObject,
                this.menuObjectNewText,
                this.menuObjectNewMatrix,
                this.menuObjectNewCheck,
                this.menuObjectNewImage,
                this.menuObjectNewShape,
                this.menuObjectNewTableLinker,
                this.menuObjectNewLabelTableLnk,
                this.menuObjectNewRecogRegion,
                this.menuObjectRecognizeTable,
                this.toolStripSeparator64,
                this.menuObjectFieldInfo,
                this.toolStripSeparator50,
                this.menuObjectAlign,
                this.menuObjectRotateImage,
                this.menuObjectOrderTop,
                this.menuObjectOrderBottom,
                this.menuObjectOrderFront,
                this.menuObjectOrderBack,
                this.toolStripSeparator21,
                this.menuObjectTransparency,
                this.menuObectTransparentAll,
                this.menuObjectLock,
                this.menuObjectLockAll,
                this.menuObjectDeleteOutdoor,
                this.menuObjectManager,
                this.menuRectObjectManager
            });
            this.menuObject.Name = "menuObject";
            this.menuObject.Text = "オブジェクト(&O)";
            this.menuObject.Click += new System.EventHandler(this.menuParentItem_Click);
            // 
            // menuObjectSelectObject
            // 
            this.menuObjectSelectObject.Name = "menuObjectSelectObject";
            this.menuObjectSelectObject.Text = "選択(&S)";
            this.menuObjectSelectObject.ToolTipText = "オブジェクトを選択するモードにします";
            this.menuObjectSelectObject.Click += new System.EventHandler(this.menuObjectNew_Click);
            this.menuObjectSelectObject.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuObjectNewText
            // 
            this.menuObjectNewText.Name = "menuObjectNewText";
            this.menuObjectNewText.Text = "テキストボックス(&T)";
            this.menuObjectNewText.ToolTipText = "テキストボックスを作成します";
            this.menuObjectNewText.Click += new System.EventHandler(this.menuObjectNew_Click);
            this.menuObjectNewText.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuObjectNewMatrix
            // 
            this.menuObjectNewMatrix.Name = "menuObjectNewMatrix";
            this.menuObjectNewMatrix.Text = "マトリックス(&M)";
            this.menuObjectNewMatrix.ToolTipText = "枠セット（マトリックス）を作成します";
            this.menuObjectNewMatrix.Click += new System.EventHandler(this.menuObjectNew_Click);
            this.menuObjectNewMatrix.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuObjectNewCheck
            // 
            this.menuObjectNewCheck.Name = "menuObjectNewCheck";
            this.menuObjectNewCheck.Text = "チェック(&C)";
            this.menuObjectNewCheck.ToolTipText = "チェックを作成します";
            this.menuObjectNewCheck.Click += new System.EventHandler(this.menuObjectNew_Click);
            this.menuObjectNewCheck.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuObjectNewImage
            // 
            this.menuObjectNewImage.Name = "menuObjectNewImage";
            this.menuObjectNewImage.Text = "画像(&I)...";
            this.menuObjectNewImage.ToolTipText = "画像ファイルを読み込んで配置します";
            this.menuObjectNewImage.Click += new System.EventHandler(this.menuObjectNewImage_Click);
            this.menuObjectNewImage.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuObjectNewShape
            // 
            this.menuObjectNewShape.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.menuObjectShapeNewLine,
                this.menuObjectShapeRect,
                this.menuObjectShapeRound,
                this.menuObjectShapeRoundRect,
                this.menuObjectShapeStar,
                this.menuObjectShapeDiamond,
                this.menuObjectShapeHeart,
                this.menuObjectShapeCheck1,
                this.menuObjectShapeCheck2
            });
            this.menuObjectNewShape.Name = "menuObjectNewShape";
            this.menuObjectNewShape.Text = "図形(&P)";
            this.menuObjectNewShape.ToolTipText = "図形を作成します";
            this.menuObjectNewShape.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuObjectShapeNewLine
            // 
            this.menuObjectShapeNewLine.Name = "menuObjectShapeNewLine";
            this.menuObjectShapeNewLine.Text = "直線";
            this.menuObjectShapeNewLine.ToolTipText = "直線を作成します";
            this.menuObjectShapeNewLine.Click += new System.EventHandler(this.menuObjectNew_Click);
            this.menuObjectShapeNewLine.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuObjectShapeRect
            // 
            this.menuObjectShapeRect.Name = "menuObjectShapeRect";
            this.menuObjectShapeRect.Text = "四角形";
            this.menuObjectShapeRect.ToolTipText = "四角形を作成します";
            this.menuObjectShapeRect.Click += new System.EventHandler(this.menuObjectNew_Click);
            this.menuObjectShapeRect.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuObjectShapeRound
            // 
            this.menuObjectShapeRound.Name = "menuObjectShapeRound";
            this.menuObjectShapeRound.Text = "楕円";
            this.menuObjectShapeRound.ToolTipText = "楕円を作成します";
            this.menuObjectShapeRound.Click += new System.EventHandler(this.menuObjectNew_Click);
            this.menuObjectShapeRound.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuObjectShapeRoundRect
            // 
            this.menuObjectShapeRoundRect.Name = "menuObjectShapeRoundRect";
            this.menuObjectShapeRoundRect.Text = "角丸四角形";
            this.menuObjectShapeRoundRect.ToolTipText = "角丸四角形を作成します";
            this.menuObjectShapeRoundRect.Click += new System.EventHandler(this.menuObjectNew_Click);
            this.menuObjectShapeRoundRect.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuObjectShapeStar
            // 
            this.menuObjectShapeStar.Name = "menuObjectShapeStar";
            this.menuObjectShapeStar.Text = "星";
            this.menuObjectShapeStar.ToolTipText = "星形を作成します";
            this.menuObjectShapeStar.Click += new System.EventHandler(this.menuObjectNew_Click);
            this.menuObjectShapeStar.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuObjectShapeDiamond
            // 
            this.menuObjectShapeDiamond.Name = "menuObjectShapeDiamond";
            this.menuObjectShapeDiamond.Text = "ひし形";
            this.menuObjectShapeDiamond.ToolTipText = "ひし形を作成します";
            this.menuObjectShapeDiamond.Click += new System.EventHandler(this.menuObjectNew_Click);
            this.menuObjectShapeDiamond.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuObjectShapeHeart
            // 
            this.menuObjectShapeHeart.Name = "menuObjectShapeHeart";
            this.menuObjectShapeHeart.Text = "ハート";
            this.menuObjectShapeHeart.ToolTipText = "ハート形を作成します";
            this.menuObjectShapeHeart.Click += new System.EventHandler(this.menuObjectNew_Click);
            this.menuObjectShapeHeart.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuObjectShapeCheck1
            // 
            this.menuObjectShapeCheck1.Name = "menuObjectShapeCheck1";
            this.menuObjectShapeCheck1.Text = "チェックマーク";
            this.menuObjectShapeCheck1.ToolTipText = "チェックマークを作成します";
            this.menuObjectShapeCheck1.Click += new System.EventHandler(this.menuObjectNew_Click);
            this.menuObjectShapeCheck1.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuObjectShapeCheck2
            // 
            this.menuObjectShapeCheck2.Name = "menuObjectShapeCheck2";
            this.menuObjectShapeCheck2.Text = "バツ印";
            this.menuObjectShapeCheck2.ToolTipText = "バツ印を作成します";
            this.menuObjectShapeCheck2.Click += new System.EventHandler(this.menuObjectNew_Click);
            this.menuObjectShapeCheck2.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuObjectNewTableLinker
            // 
            this.menuObjectNewTableLinker.Name = "menuObjectNewTableLinker";
            this.menuObjectNewTableLinker.Text = "表リンク(&L)";
            this.menuObjectNewTableLinker.ToolTipText = "表データとリンクする表オブジェクトを作成します";
            this.menuObjectNewTableLinker.Click += new System.EventHandler(this.menuObjectNew_Click);
            this.menuObjectNewTableLinker.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuObjectNewLabelTableLnk
            // 
            this.menuObjectNewLabelTableLnk.Name = "menuObjectNewLabelTableLnk";
            this.menuObjectNewLabelTableLnk.Text = "ラベル表(&B)";
            this.menuObjectNewLabelTableLnk.ToolTipText = "表データとリンクするラベル表を作成します";
            this.menuObjectNewLabelTableLnk.Click += new System.EventHandler(this.menuObjectNew_Click);
            this.menuObjectNewLabelTableLnk.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuObjectNewRecogRegion
            // 
            this.menuObjectNewRecogRegion.Name = "menuObjectNewRecogRegion";
            this.menuObjectNewRecogRegion.Text = "認識領域(&R)";
            this.menuObjectNewRecogRegion.ToolTipText = "認識領域を作成します";
            this.menuObjectNewRecogRegion.Click += new System.EventHandler(this.menuObjectNewRecogRegion_Click);
            this.menuObjectNewRecogRegion.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuObjectRecognizeTable
            // 
            this.menuObjectRecognizeTable.Name = "menuObjectRecognizeTable";
            this.menuObjectRecognizeTable.Text = "枠の自動認識(&A)";
            this.menuObjectRecognizeTable.ToolTipText = "背景画像の枠を認識してテキストボックスを作成します";
            this.menuObjectRecognizeTable.Click += new System.EventHandler(this.toolStripObjectRecogRegion_Click);
            this.menuObjectRecognizeTable.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // toolStripSeparator64
            // 
            this.toolStripSeparator64.Name = "toolStripSeparator64";
            // 
            // menuObjectFieldInfo
            // 
            this.menuObjectFieldInfo.Name = "menuObjectFieldInfo";
            this.menuObjectFieldInfo.Text = "フィールド情報の表示(&F)";
            this.menuObjectFieldInfo.ToolTipText = "リンクしているフィールドの情報を表示します";
            this.menuObjectFieldInfo.Click += new System.EventHandler(this.menuObjectNew_Click);
            this.menuObjectFieldInfo.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // toolStripSeparator50
            // 
            this.toolStripSeparator50.Name = "toolStripSeparator50";
            // 
            // menuObjectAlign
            // 
            this.menuObjectAlign.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.menuObjectAlignTop,
                this.menuObjectAlignBottom,
                this.menuObjectAlignLeft,
                this.menuObjectAlignRight,
                this.menuObjectAlignCenter,
                this.menuObjectAlignMiddle,
                this.toolStripSeparator17,
                this.menuObjectAlignEqualizeVertSpace,
                this.menuObjectAlignEqualizeHorzSpace,
                this.toolStripSeparator18,
                this.menuObjectAlignEqualizeHeight,
                this.menuObjectAlignEqualizeWidth,
                this.menuObjectAlignEqualizeSize
            });
            this.menuObjectAlign.Name = "menuObjectAlign";
            this.menuObjectAlign.Text = "整列(&G)";
            this.menuObjectAlign.ToolTipText = "オブジェクトの位置と大きさを揃えます";
            this.menuObjectAlign.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuObjectAlignTop
            // 
            this.menuObjectAlignTop.Name = "menuObjectAlignTop";
            this.menuObjectAlignTop.Text = "上揃え";
            this.menuObjectAlignTop.ToolTipText = "上端を揃えます";
            this.menuObjectAlignTop.Click += new System.EventHandler(this.menuObjectAlignTop_Click);
            this.menuObjectAlignTop.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuObjectAlignBottom
            // 
            this.menuObjectAlignBottom.Name = "menuObjectAlignBottom";
            this.menuObjectAlignBottom.Text = "下揃え";
            this.menuObjectAlignBottom.ToolTipText = "下端を揃えます";
            this.menuObjectAlignBottom.Click += new System.EventHandler(this.menuObjectAlignBottom_Click);
            this.menuObjectAlignBottom.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuObjectAlignLeft
            // 
            this.menuObjectAlignLeft.Name = "menuObjectAlignLeft";
            this.menuObjectAlignLeft.Text = "左揃え";
            this.menuObjectAlignLeft.ToolTipText = "左端を揃えます";
            this.menuObjectAlignLeft.Click += new System.EventHandler(this.menuObjectAlignLeft_Click);
            this.menuObjectAlignLeft.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuObjectAlignRight
            // 
            this.menuObjectAlignRight.Name = "menuObjectAlignRight";
            this.menuObjectAlignRight.Text = "右揃え";
            this.menuObjectAlignRight.ToolTipText = "右端を揃えます";
            this.menuObjectAlignRight.Click += new System.EventHandler(this.menuObjectAlignRight_Click);
            this.menuObjectAlignRight.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuObjectAlignCenter
            // 
            this.menuObjectAlignCenter.Name = "menuObjectAlignCenter";
            this.menuObjectAlignCenter.Text = "上下中央揃え";
            this.menuObjectAlignCenter.ToolTipText = "上下方向の中央を揃えます";
            this.menuObjectAlignCenter.Click += new System.EventHandler(this.menuObjectAlignCenter_Click);
            this.menuObjectAlignCenter.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuObjectAlignMiddle
            // 
            this.menuObjectAlignMiddle.Name = "menuObjectAlignMiddle";
            this.menuObjectAlignMiddle.Text = "左右中央揃え";
            this.menuObjectAlignMiddle.ToolTipText = "左右方向の中央を揃えます";
            this.menuObjectAlignMiddle.Click += new System.EventHandler(this.menuObjectAlignMiddle_Click);
            this.menuObjectAlignMiddle.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // toolStripSeparator17
            // 
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            // 
            // menuObjectAlignEqualizeVertSpace
            // 
            this.menuObjectAlignEqualizeVertSpace.Name = "menuObjectAlignEqualizeVertSpace";
            this.menuObjectAlignEqualizeVertSpace.Text = "上下に等間隔で配置";
            this.menuObjectAlignEqualizeVertSpace.ToolTipText = "上下の間隔を均等にします";
            this.menuObjectAlignEqualizeVertSpace.Click += new System.EventHandler(this.menuObjectAlignEqualizeVertSpace_Click);
            this.menuObjectAlignEqualizeVertSpace.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuObjectAlignEqualizeHorzSpace
            // 
            this.menuObjectAlignEqualizeHorzSpace.Name = "menuObjectAlignEqualizeHorzSpace";
            this.menuObjectAlignEqualizeHorzSpace.Text = "左右に等間隔で配置";
            this.menuObjectAlignEqualizeHorzSpace.ToolTipText = "左右の間隔を均等にします";
            this.menuObjectAlignEqualizeHorzSpace.Click += new System.EventHandler(this.menuObjectAlignEqualizeHorzSpace_Click);
            this.menuObjectAlignEqualizeHorzSpace.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // toolStripSeparator18
            // 
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            // 
            // menuObjectAlignEqualizeHeight
            // 
            this.menuObjectAlignEqualizeHeight.Name = "menuObjectAlignEqualizeHeight";
            this.menuObjectAlignEqualizeHeight.Text = "高さを揃える";
            this.menuObjectAlignEqualizeHeight.ToolTipText = "高さを揃えます";
            this.menuObjectAlignEqualizeHeight.Click += new System.EventHandler(this.menuObjectAlignEqualizeHeight_Click);
            this.menuObjectAlignEqualizeHeight.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuObjectAlignEqualizeWidth
            // 
            this.menuObjectAlignEqualizeWidth.Name = "menuObjectAlignEqualizeWidth";
            this.menuObjectAlignEqualizeWidth.Text = "幅を揃える";
            this.menuObjectAlignEqualizeWidth.ToolTipText = "幅を揃えます";
            this.menuObjectAlignEqualizeWidth.Click += new System.EventHandler(this.menuObjectAlignEqualizeWidth_Click);
            this.menuObjectAlignEqualizeWidth.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuObjectAlignEqualizeSize
            // 
            this.menuObjectAlignEqualizeSize.Name = "menuObjectAlignEqualizeSize";
            this.menuObjectAlignEqualizeSize.Text = "サイズを揃える";
            this.menuObjectAlignEqualizeSize.ToolTipText = "幅と高さを揃えます";
            this.menuObjectAlignEqualizeSize.Click += new System.EventHandler(this.menuObjectAlignEqualizeSize_Click);
            this.menuObjectAlignEqualizeSize.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuObjectRotateImage
            // 
            this.menuObjectRotateImage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.menuObjectRotateImageCCW90,
                this.menuObjectRotateCW90,
                this.menuObjectRotateImageFlip
            });
            this.menuObjectRotateImage.Name = "menuObjectRotateImage";
            this.menuObjectRotateImage.Text = "回転(&O)";
            this.menuObjectRotateImage.ToolTipText = "オブジェクトを回転します";
            this.menuObjectRotateImage.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuObjectRotateImageCCW90
            // 
            this.menuObjectRotateImageCCW90.Name = "menuObjectRotateImageCCW90";
            this.menuObjectRotateImageCCW90.Text = "左へ90度回転";
            this.menuObjectRotateImageCCW90.ToolTipText = "左へ90度回転します";
            this.menuObjectRotateImageCCW90.Click += new System.EventHandler(this.toolStripObjectRotateImageCCW90_Click);
            this.menuObjectRotateImageCCW90.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuObjectRotateCW90
            // 
            this.menuObjectRotateCW90.Name = "menuObjectRotateCW90";
            this.menuObjectRotateCW90.Text = "右へ90度回転";
            this.menuObjectRotateCW90.ToolTipText = "右へ90度回転します";
            this.menuObjectRotateCW90.Click += new System.EventHandler(this.toolStripObjectRotateCW90_Click);
            this.menuObjectRotateCW90.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuObjectRotateImageFlip
            // 
            this.menuObjectRotateImageFlip.Name = "menuObjectRotateImageFlip";
            this.menuObjectRotateImageFlip.Text = "反転";
            this.menuObjectRotateImageFlip.ToolTipText = "画像を反転します";
            this.menuObjectRotateImageFlip.Click += new System.EventHandler(this.toolStripObjectRotateImageFlip_Click);
            this.menuObjectRotateImageFlip.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuObjectOrderTop
            // 
            this.menuObjectOrderTop.Name = "menuObjectOrderTop";
            this.menuObjectOrderTop.Text = "最前面へ移動";
            this.menuObjectOrderTop.ToolTipText = "最前面へ移動します";
            this.menuObjectOrderTop.Click += new System.EventHandler(this.menuObjectOrderTop_Click);
            this.menuObjectOrderTop.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuObjectOrderBottom
            // 
            this.menuObjectOrderBottom.Name = "menuObjectOrderBottom";
            this.menuObjectOrderBottom.Text = "最背面へ移動";
            this.menuObjectOrderBottom.ToolTipText = "最背面へ移動します";
            this.menuObjectOrderBottom.Click += new System.EventHandler(this.menuObjectOrderBottom_Click);
            this.menuObjectOrderBottom.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuObjectOrderFront
            // 
            this.menuObjectOrderFront.Name = "menuObjectOrderFront";
            this.menuObjectOrderFront.Text = "前面へ移動";
            this.menuObjectOrderFront.ToolTipText = "1つ前面へ移動します";
            this.menuObjectOrderFront.Click += new System.EventHandler(this.menuObjectOrderFront_Click);
            this.menuObjectOrderFront.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuObjectOrderBack
            // 
            this.menuObjectOrderBack.Name = "menuObjectOrderBack";
            this.menuObjectOrderBack.Text = "背面へ移動";
            this.menuObjectOrderBack.ToolTipText = "1つ背面へ移動します";
            this.menuObjectOrderBack.Click += new System.EventHandler(this.menuObjectOrderBack_Click);
            this.menuObjectOrderBack.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // toolStripSeparator21
            // 
            this.toolStripSeparator21.Name = "toolStripSeparator21";
            // 
            // menuObjectTransparency
            // 
            this.menuObjectTransparency.Name = "menuObjectTransparency";
            this.menuObjectTransparency.Text = "透明化";
            this.menuObjectTransparency.ToolTipText = "選択したオブジェクトの背景を透明にします";
            this.menuObjectTransparency.Click += new System.EventHandler(this.menuObjectTransparency_Click);
            this.menuObjectTransparency.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuObectTransparentAll
            // 
            this.menuObectTransparentAll.Name = "menuObectTransparentAll";
            this.menuObectTransparentAll.Text = "すべて透明化";
            this.menuObectTransparentAll.ToolTipText = "すべてのオブジェクトの背景を透明にします";
            this.menuObectTransparentAll.Click += new System.EventHandler(this.menuObectTransparentAll_Click);
            this.menuObectTransparentAll.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuObjectLock
            // 
            this.menuObjectLock.Name = "menuObjectLock";
            this.menuObjectLock.Text = "固定";
            this.menuObjectLock.ToolTipText = "選択したオブジェクトを動かせないようにします";
            this.menuObjectLock.Click += new System.EventHandler(this.menuObjectLock_Click);
            this.menuObjectLock.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuObjectLockAll
            // 
            this.menuObjectLockAll.Name = "menuObjectLockAll";
            this.menuObjectLockAll.Text = "すべて固定";
            this.menuObjectLockAll.ToolTipText = "すべてのオブジェクトを動かせないようにします";
            this.menuObjectLockAll.Click += new System.EventHandler(this.menuObjectLockAll_Click);
            this.menuObjectLockAll.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuObjectDeleteOutdoor
            // 
            this.menuObjectDeleteOutdoor.Name = "menuObjectDeleteOutdoor";
            this.menuObjectDeleteOutdoor.Text = "用紙外のオブジェクトを削除";
            this.menuObjectDeleteOutdoor.ToolTipText = "用紙の外にあるオブジェクトを削除します";
            this.menuObjectDeleteOutdoor.Click += new System.EventHandler(this.menuObjectDeleteOutdoor_Click);
            this.menuObjectDeleteOutdoor.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuObjectManager
            // 
            this.menuObjectManager.Name = "menuObjectManager";
            this.menuObjectManager.Text = "オブジェクト一覧";
            this.menuObjectManager.ToolTipText = "オブジェクト一覧の表示を切り替えます";
            this.menuObjectManager.Click += new System.EventHandler(this.menuObjectManager_Click);
            this.menuObjectManager.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuRectObjectManager
            // 
            this.menuRectObjectManager.Name = "menuRectObjectManager";
            this.menuRectObjectManager.Text = "オブジェクトの関係表示";
            this.menuRectObjectManager.ToolTipText = "テキストボックスの関係を表示します";
            this.menuRectObjectManager.Click += new System.EventHandler(this.menuRectObjectManager_Click);
            this.menuRectObjectManager.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuBackground
            // 
            this.menuBackground.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.menuBackgroundFromFile,
                this.menuBackgroundFromScanner,
                this.menuBackgroundExpert,
                this.menuBackgroundEdit,
                this.menuBackgroundSetDPI,
                this.menuBackgroundAdjustAngle,
                this.menuBackgroundInitAngle,
                this.menuBackgroundRotate,
                this.menuBackgroundZoom
            });
            this.menuBackground.Name = "menuBackground";
            this.menuBackground.Text = "背景(&B)";
            this.menuBackground.Click += new System.EventHandler(this.menuParentItem_Click);
            // 
            // menuBackgroundFromFile
            // 
            this.menuBackgroundFromFile.Name = "menuBackgroundFromFile";
            this.menuBackgroundFromFile.Text = "ファイルから読み込む(&F)...";
            this.menuBackgroundFromFile.ToolTipText = "背景画像をファイルから読み込みます";
            this.menuBackgroundFromFile.Click += new System.EventHandler(this.menuBackgroundFromFile_Click);
            this.menuBackgroundFromFile.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuBackgroundFromScanner
            // 
            this.menuBackgroundFromScanner.Name = "menuBackgroundFromScanner";
            this.menuBackgroundFromScanner.Text = "スキャナから読み込む(&S)...";
            this.menuBackgroundFromScanner.ToolTipText = "背景画像をスキャナから読み込みます";
            this.menuBackgroundFromScanner.Click += new System.EventHandler(this.toolStripBackgroundFromScanner_Click);
            this.menuBackgroundFromScanner.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuBackgroundExpert
            // 
            this.menuBackgroundExpert.Name = "menuBackgroundExpert";
            this.menuBackgroundExpert.Text = "背景画像の書き出し(&E)...";
            this.menuBackgroundExpert.ToolTipText = "背景画像をファイルに保存します";
            this.menuBackgroundExpert.Click += new System.EventHandler(this.menuBackgroundExpert_Click);
            this.menuBackgroundExpert.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuBackgroundEdit
            // 
            this.menuBackgroundEdit.Name = "menuBackgroundEdit";
            this.menuBackgroundEdit.Text = "背景画像の修正(&D)...";
            this.menuBackgroundEdit.ToolTipText = "背景画像を修正します";
            this.menuBackgroundEdit.Click += new System.EventHandler(this.menuBackgroundEdit_Click);
            this.menuBackgroundEdit.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuBackgroundSetDPI
            // 
            this.menuBackgroundSetDPI.Name = "menuBackgroundSetDPI";
            this.menuBackgroundSetDPI.Text = "解像度の設定(&R)...";
            this.menuBackgroundSetDPI.ToolTipText = "背景画像の解像度を設定します";
            this.menuBackgroundSetDPI.Click += new System.EventHandler(this.menuBackgroundSetDPI_Click);
            this.menuBackgroundSetDPI.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuBackgroundAdjustAngle
            // 
            this.menuBackgroundAdjustAngle.Name = "menuBackgroundAdjustAngle";
            this.menuBackgroundAdjustAngle.Text = "傾きの補正(&A)...";
            this.menuBackgroundAdjustAngle.ToolTipText = "背景画像の傾きを補正します";
            this.menuBackgroundAdjustAngle.Click += new System.EventHandler(this.menuBackgroundAdjustAngle_Click);
            this.menuBackgroundAdjustAngle.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuBackgroundInitAngle
            // 
            this.menuBackgroundInitAngle.Name = "menuBackgroundInitAngle";
            this.menuBackgroundInitAngle.Text = "傾きの初期化(&I)";
            this.menuBackgroundInitAngle.ToolTipText = "背景画像の傾きの補正を取り消します";
            this.menuBackgroundInitAngle.Click += new System.EventHandler(this.menuBackgroundInitAngle_Click);
            this.menuBackgroundInitAngle.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuBackgroundRotate
            // 
            this.menuBackgroundRotate.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.menuBackgroundRotateCCW,
                this.menuBackgroundRotateFlip,
                this.menuBackgroundRotateCW
            });
            this.menuBackgroundRotate.Name = "menuBackgroundRotate";
            this.menuBackgroundRotate.Text = "回転(&T)";
            this.menuBackgroundRotate.ToolTipText = "背景画像を回転します";
            this.menuBackgroundRotate.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuBackgroundRotateCCW
            // 
            this.menuBackgroundRotateCCW.Name = "menuBackgroundRotateCCW";
            this.menuBackgroundRotateCCW.Text = "左へ90度回転";
            this.menuBackgroundRotateCCW.ToolTipText = "背景画像を左へ90度回転します";
            this.menuBackgroundRotateCCW.Click += new System.EventHandler(this.menuBackgroundRotateCCW_Click);
            this.menuBackgroundRotateCCW.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuBackgroundRotateFlip
            // 
            this.menuBackgroundRotateFlip.Name = "menuBackgroundRotateFlip";
            this.menuBackgroundRotateFlip.Text = "180度回転";
            this.menuBackgroundRotateFlip.ToolTipText = "背景画像を180度回転します";
            this.menuBackgroundRotateFlip.Click += new System.EventHandler(this.menuBackgroundRotateFlip_Click);
            this.menuBackgroundRotateFlip.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuBackgroundRotateCW
            // 
            this.menuBackgroundRotateCW.Name = "menuBackgroundRotateCW";
            this.menuBackgroundRotateCW.Text = "右へ90度回転";
            this.menuBackgroundRotateCW.ToolTipText = "背景画像を右へ90度回転します";
            this.menuBackgroundRotateCW.Click += new System.EventHandler(this.menuBackgroundRotateCW_Click);
            this.menuBackgroundRotateCW.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuBackgroundZoom
            // 
            this.menuBackgroundZoom.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.menuBackgroundZoomIn,
                this.menuBackgroundZoomOut,
                this.menuBackgroundZoomNormal,
                this.menuBackgroundZoomAll
            });
            this.menuBackgroundZoom.Name = "menuBackgroundZoom";
            this.menuBackgroundZoom.Text = "ズーム(&Z)";
            this.menuBackgroundZoom.ToolTipText = "表示倍率を変更します";
            this.menuBackgroundZoom.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuBackgroundZoomIn
            // 
            this.menuBackgroundZoomIn.Name = "menuBackgroundZoomIn";
            this.menuBackgroundZoomIn.Text = "拡大";
            this.menuBackgroundZoomIn.ToolTipText = "拡大表示します";
            this.menuBackgroundZoomIn.Click += new System.EventHandler(this.toolStripBackgroundZoomIn_Click);
            this.menuBackgroundZoomIn.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuBackgroundZoomOut
            // 
            this.menuBackgroundZoomOut.Name = "menuBackgroundZoomOut";
            this.menuBackgroundZoomOut.Text = "縮小";
            this.menuBackgroundZoomOut.ToolTipText = "縮小表示します";
            this.menuBackgroundZoomOut.Click += new System.EventHandler(this.toolStripBackgroundZoomOut_Click);
            this.menuBackgroundZoomOut.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuBackgroundZoomNormal
            // 
            this.menuBackgroundZoomNormal.Name = "menuBackgroundZoomNormal";
            this.menuBackgroundZoomNormal.Text = "等倍";
            this.menuBackgroundZoomNormal.ToolTipText = "等倍で表示します";
            this.menuBackgroundZoomNormal.Click += new System.EventHandler(this.toolStripBackgroundZoomNormal_Click);
            this.menuBackgroundZoomNormal.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuBackgroundZoomAll
            // 
            this.menuBackgroundZoomAll.Name = "menuBackgroundZoomAll";
            this.menuBackgroundZoomAll.Text = "全体表示";
            this.menuBackgroundZoomAll.ToolTipText = "用紙全体を表示します";
            this.menuBackgroundZoomAll.Click += new System.EventHandler(this.toolStripBackgroundZoomAll_Click);
            this.menuBackgroundZoomAll.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuTable
            // 
            this.menuTable.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.menuTableNew,
                this.menuTableOpen,
                this.menuTableSave,
                this.toolStripSeparator61,
                this.menuTableSize,
                this.menuTableAutoSize,
                this.menuTableZoomIn,
                this.menuTableZoomOut,
                this.menuTableMovingDirection,
                this.menuTableUseSeperator,
                this.menuTableViewField,
                this.menuTableInit,
                this.toolStripSeparator62,
                this.menuTableSetUpPrint,
                this.menuTablePrintPreview,
                this.menuTablePrint
            });
            this.menuTable.Name = "menuTable";
            this.menuTable.Text = "表(&T)";
            this.menuTable.Click += new System.EventHandler(this.menuParentItem_Click);
            // 
            // menuTableNew
            // 
            this.menuTableNew.Name = "menuTableNew";
            this.menuTableNew.Text = "新規作成(&N)...";
            this.menuTableNew.ToolTipText = "新しい表データを作成します";
            this.menuTableNew.Click += new System.EventHandler(this.toolStripTableNew_Click);
            this.menuTableNew.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuTableOpen
            // 
            this.menuTableOpen.Name = "menuTableOpen";
            this.menuTableOpen.Text = "開く(&O)...";
            this.menuTableOpen.ToolTipText = "表データのファイルを開きます";
            this.menuTableOpen.Click += new System.EventHandler(this.toolStripTableOpen_Click);
            this.menuTableOpen.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuTableSave
            // 
            this.menuTableSave.Name = "menuTableSave";
            this.menuTableSave.Text = "保存(&S)...";
            this.menuTableSave.ToolTipText = "表データをファイルに保存します";
            this.menuTableSave.Click += new System.EventHandler(this.toolStripTableSave_Click);
            this.menuTableSave.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // toolStripSeparator61
            // 
            this.toolStripSeparator61.Name = "toolStripSeparator61";
            // 
            // menuTableSize
            // 
            this.menuTableSize.Name = "menuTableSize";
            this.menuTableSize.Text = "サイズの変更(&Z)...";
            this.menuTableSize.ToolTipText = "表の行数と列数を変更します";
            this.menuTableSize.Click += new System.EventHandler(this.toolStripTableSize_Click);
            this.menuTableSize.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuTableAutoSize
            // 
            this.menuTableAutoSize.Name = "menuTableAutoSize";
            this.menuTableAutoSize.Text = "サイズの自動調整(&A)";
            this.menuTableAutoSize.ToolTipText = "列の幅と行の高さを内容に合わせます";
            this.menuTableAutoSize.Click += new System.EventHandler(this.toolStripTableAutoSize_Click);
            this.menuTableAutoSize.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuTableZoomIn
            // 
            this.menuTableZoomIn.Name = "menuTableZoomIn";
            this.menuTableZoomIn.Text = "拡大(&I)";
            this.menuTableZoomIn.ToolTipText = "表を拡大表示します";
            this.menuTableZoomIn.Click += new System.EventHandler(this.menuTableZoomIn_Click);
            this.menuTableZoomIn.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuTableZoomOut
            // 
            this.menuTableZoomOut.Name = "menuTableZoomOut";
            this.menuTableZoomOut.Text = "縮小(&U)";
            this.menuTableZoomOut.ToolTipText = "表を縮小表示します";
            this.menuTableZoomOut.Click += new System.EventHandler(this.menuTableZoomOut_Click);
            this.menuTableZoomOut.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuTableMovingDirection
            // 
            this.menuTableMovingDirection.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.menuTableMovingDirectionDown,
                this.menuTableMovingDirectionRight,
                this.menuTableMovingDirectionUp,
                this.menuTableMovingDirectionLeft
            });
            this.menuTableMovingDirection.Name = "menuTableMovingDirection";
            this.menuTableMovingDirection.Text = "Enterキーで移動する方向(&M)";
            this.menuTableMovingDirection.ToolTipText = "Enterキーを押したときに移動する方向を選びます";
            this.menuTableMovingDirection.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuTableMovingDirectionDown
            // 
            this.menuTableMovingDirectionDown.Name = "menuTableMovingDirectionDown";
            this.menuTableMovingDirectionDown.Text = "下";
            this.menuTableMovingDirectionDown.ToolTipText = "Enterキーで下のセルへ移動します";
            this.menuTableMovingDirectionDown.Click += new System.EventHandler(this.menuTableMovingDirectionDown_Click);
            this.menuTableMovingDirectionDown.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuTableMovingDirectionRight
            // 
            this.menuTableMovingDirectionRight.Name = "menuTableMovingDirectionRight";
            this.menuTableMovingDirectionRight.Text = "右";
            this.menuTableMovingDirectionRight.ToolTipText = "Enterキーで右のセルへ移動します";
            this.menuTableMovingDirectionRight.Click += new System.EventHandler(this.menuTableMovingDirectionRight_Click);
            this.menuTableMovingDirectionRight.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuTableMovingDirectionUp
            // 
            this.menuTableMovingDirectionUp.Name = "menuTableMovingDirectionUp";
            this.menuTableMovingDirectionUp.Text = "上";
            this.menuTableMovingDirectionUp.ToolTipText = "Enterキーで上のセルへ移動します";
            this.menuTableMovingDirectionUp.Click += new System.EventHandler(this.menuTableMovingDirectionUp_Click);
            this.menuTableMovingDirectionUp.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuTableMovingDirectionLeft
            // 
            this.menuTableMovingDirectionLeft.Name = "menuTableMovingDirectionLeft";
            this.menuTableMovingDirectionLeft.Text = "左";
            this.menuTableMovingDirectionLeft.ToolTipText = "Enterキーで左のセルへ移動します";
            this.menuTableMovingDirectionLeft.Click += new System.EventHandler(this.menuTableMovingDirectionLeft_Click);
            this.menuTableMovingDirectionLeft.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuTableUseSeperator
            // 
            this.menuTableUseSeperator.Name = "menuTableUseSeperator";
            this.menuTableUseSeperator.Text = "桁区切り記号を使う(&C)";
            this.menuTableUseSeperator.ToolTipText = "数値を3桁ごとにカンマで区切ります";
            this.menuTableUseSeperator.Click += new System.EventHandler(this.menuTableUseSeperator_Click);
            this.menuTableUseSeperator.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuTableViewField
            // 
            this.menuTableViewField.Name = "menuTableViewField";
            this.menuTableViewField.Text = "フィールド名を表示(&F)";
            this.menuTableViewField.ToolTipText = "1行目をフィールド名として表示します";
            this.menuTableViewField.Click += new System.EventHandler(this.menuTableViewField_Click);
            this.menuTableViewField.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuTableInit
            // 
            this.menuTableInit.Name = "menuTableInit";
            this.menuTableInit.Text = "表の初期化(&R)";
            this.menuTableInit.ToolTipText = "表データを閉じます";
            this.menuTableInit.Click += new System.EventHandler(this.menuTableInit_Click);
            this.menuTableInit.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // toolStripSeparator62
            // 
            this.toolStripSeparator62.Name = "toolStripSeparator62";
            // 
            // menuTableSetUpPrint
            // 
            this.menuTableSetUpPrint.Name = "menuTableSetUpPrint";
            this.menuTableSetUpPrint.Text = "印刷設定(&E)...";
            this.menuTableSetUpPrint.ToolTipText = "表を印刷するときの設定をします";
            this.menuTableSetUpPrint.Click += new System.EventHandler(this.menuTableSetUpPrint_Click);
            this.menuTableSetUpPrint.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuTablePrintPreview
            // 
            this.menuTablePrintPreview.Name = "menuTablePrintPreview";
            this.menuTablePrintPreview.Text = "印刷プレビュー(&V)";
            this.menuTablePrintPreview.ToolTipText = "表の印刷イメージを表示します";
            this.menuTablePrintPreview.Click += new System.EventHandler(this.menuTablePrintPreview_Click);
            this.menuTablePrintPreview.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuTablePrint
            // 
            this.menuTablePrint.Name = "menuTablePrint";
            this.menuTablePrint.Text = "印刷(&P)";
            this.menuTablePrint.ToolTipText = "表を印刷します";
            this.menuTablePrint.Click += new System.EventHandler(this.menuTablePrint_Click);
            this.menuTablePrint.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuSetting
            // 
            this.menuSetting.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.menuSettingDefaultProperty
            });
            this.menuSetting.Name = "menuSetting";
            this.menuSetting.Text = "設定(&S)";
            this.menuSetting.Click += new System.EventHandler(this.menuParentItem_Click);
            // 
            // menuSettingDefaultProperty
            // 
            this.menuSettingDefaultProperty.Name = "menuSettingDefaultProperty";
            this.menuSettingDefaultProperty.Text = "既定のプロパティ(&D)...";
            this.menuSettingDefaultProperty.ToolTipText = "新しく作成するオブジェクトの既定のプロパティを設定します";
            this.menuSettingDefaultProperty.Click += new System.EventHandler(this.menuSettingDefaultProperty_Click);
            this.menuSettingDefaultProperty.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuWindow
            // 
            this.menuWindow.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.menuWindowObjectView,
                this.menuWindowTable,
                this.menuWindowBoth,
                this.menuWindowShowStartUpDialog
            });
            this.menuWindow.Name = "menuWindow";
            this.menuWindow.Text = "ウィンドウ(&W)";
            this.menuWindow.Click += new System.EventHandler(this.menuParentItem_Click);
            // 
            // menuWindowObjectView
            // 
            this.menuWindowObjectView.Name = "menuWindowObjectView";
            this.menuWindowObjectView.Text = "帳票のみ(&O)";
            this.menuWindowObjectView.ToolTipText = "帳票だけを表示します";
            this.menuWindowObjectView.Click += new System.EventHandler(this.menuWindowObjectView_Click);
            this.menuWindowObjectView.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuWindowTable
            // 
            this.menuWindowTable.Name = "menuWindowTable";
            this.menuWindowTable.Text = "表のみ(&T)";
            this.menuWindowTable.ToolTipText = "表データを大きく表示します";
            this.menuWindowTable.Click += new System.EventHandler(this.menuWindowTable_Click);
            this.menuWindowTable.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuWindowBoth
            // 
            this.menuWindowBoth.Name = "menuWindowBoth";
            this.menuWindowBoth.Text = "帳票と表(&B)";
            this.menuWindowBoth.ToolTipText = "帳票と表データを並べて表示します";
            this.menuWindowBoth.Click += new System.EventHandler(this.menuWindowBoth_Click);
            this.menuWindowBoth.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuWindowShowStartUpDialog
            // 
            this.menuWindowShowStartUpDialog.Name = "menuWindowShowStartUpDialog";
            this.menuWindowShowStartUpDialog.Text = "スタートアップ画面(&S)";
            this.menuWindowShowStartUpDialog.ToolTipText = "スタートアップ画面を表示します";
            this.menuWindowShowStartUpDialog.Click += new System.EventHandler(this.menuWindowShowStartUpDialog_Click);
            this.menuWindowShowStartUpDialog.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuHelp
            // 
            this.menuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.menuHelpSearch,
                this.menuHelpTutorial,
                this.menuHelpRegister,
                this.menuHelpUpdate,
                this.toolStripSeparatorHelpUpdate,
                this.menuHelpAbout
            });
            this.menuHelp.Name = "menuHelp";
            this.menuHelp.Text = "ヘルプ(&H)";
            this.menuHelp.Click += new System.EventHandler(this.menuParentItem_Click);
            // 
            // menuHelpSearch
            // 
            this.menuHelpSearch.Name = "menuHelpSearch";
            this.menuHelpSearch.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.F1));
            this.menuHelpSearch.Text = "ヘルプ(&H)";
            this.menuHelpSearch.ToolTipText = "ヘルプを表示します";
            this.menuHelpSearch.Click += new System.EventHandler(this.menuHelpSearch_Click);
            this.menuHelpSearch.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuHelpTutorial
            // 
            this.menuHelpTutorial.Name = "menuHelpTutorial";
            this.menuHelpTutorial.Text = "チュートリアル(&T)";
            this.menuHelpTutorial.ToolTipText = "チュートリアルを表示します";
            this.menuHelpTutorial.Click += new System.EventHandler(this.menuHelpTutorial_Click);
            this.menuHelpTutorial.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuHelpRegister
            // 
            this.menuHelpRegister.Name = "menuHelpRegister";
            this.menuHelpRegister.Text = "ユーザー登録(&R)";
            this.menuHelpRegister.ToolTipText = "ユーザー登録のページを開きます";
            this.menuHelpRegister.Click += new System.EventHandler(this.menuHelpRegister_Click);
            this.menuHelpRegister.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // menuHelpUpdate
            // 
            this.menuHelpUpdate.Name = "menuHelpUpdate";
            this.menuHelpUpdate.Text = "最新版の確認(&U)";
            this.menuHelpUpdate.ToolTipText = "最新版のページを開きます";
            this.menuHelpUpdate.Click += new System.EventHandler(this.menuHelpUpdate_Click);
            this.menuHelpUpdate.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // toolStripSeparatorHelpUpdate
            // 
            this.toolStripSeparatorHelpUpdate.Name = "toolStripSeparatorHelpUpdate";
            // 
            // menuHelpAbout
            // 
            this.menuHelpAbout.Name = "menuHelpAbout";
            this.menuHelpAbout.Text = "バージョン情報(&A)...";
            this.menuHelpAbout.ToolTipText = "バージョン情報を表示します";
            this.menuHelpAbout.Click += new System.EventHandler(this.menuHelpAbout_Click);
            this.menuHelpAbout.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
            // 
            // toolStripStandard
            // 
            this.toolStripStandard.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripStandard.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.toolStripFileNew,
                this.toolStripFileOpen,
                this.toolStripFileSave,
                this.toolStripSeparator,
                this.toolStripFileSaveToPDF,
                this.toolStripSeparator44,
                this.toolStripFilePrintAdjust,
                this.toolStripFilePrintWithBackground,
                this.toolStripSeparatorPrintPreview,
                this.toolStripFilePrintPreview,
                this.toolStripFilePrint,
                this.toolStripSeparator41,
                this.toolStripViewRuler,
                this.toolStripViewGrid
            });
            this.toolStripStandard.Location = new System.Drawing.Point(3, 24);
            this.toolStripStandard.Name = "toolStripStandard";
            this.toolStripStandard.Size = new System.Drawing.Size(539, 25);
            this.toolStripStandard.TabIndex = 1;
            this.toolStripStandard.Text = "標準";
            this.toolStripStandard.BeginDrag += new System.EventHandler(this.toolStandardBeginDrag);
            this.toolStripStandard.EndDrag += new System.EventHandler(this.toolStandardEndDrag);
            // 
            // toolStripFileNew
            // 
            this.toolStripFileNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripFileNew.Name = "toolStripFileNew";
            this.toolStripFileNew.Text = "新規";
            this.toolStripFileNew.ToolTipText = "新規作成";
            this.toolStripFileNew.Click += new System.EventHandler(this.menuFileNew_Click);
            // 
            // toolStripFileOpen
            // 
            this.toolStripFileOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripFileOpen.Name = "toolStripFileOpen";
            this.toolStripFileOpen.Text = "開く";
            this.toolStripFileOpen.ToolTipText = "開く";
            this.toolStripFileOpen.Click += new System.EventHandler(this.menuFileOpen_Click);
            // 
            // toolStripFileSave
            // 
            this.toolStripFileSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripFileSave.Name = "toolStripFileSave";
            this.toolStripFileSave.Text = "保存";
            this.toolStripFileSave.ToolTipText = "上書き保存";
            this.toolStripFileSave.Click += new System.EventHandler(this.menuFileSave_Click);
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            // 
            // toolStripFileSaveToPDF
            // 
            this.toolStripFileSaveToPDF.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripFileSaveToPDF.Name = "toolStripFileSaveToPDF";
            this.toolStripFileSaveToPDF.Text = "PDF";
            this.toolStripFileSaveToPDF.ToolTipText = "PDFファイルに保存";
            this.toolStripFileSaveToPDF.Click += new System.EventHandler(this.menuFileSaveToPDF_Click);
            // 
            // toolStripSeparator44
            // 
            this.toolStripSeparator44.Name = "toolStripSeparator44";
            // 
            // toolStripFilePrintAdjust
            // 
            this.toolStripFilePrintAdjust.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripFilePrintAdjust.Name = "toolStripFilePrintAdjust";
            this.toolStripFilePrintAdjust.Text = "調整";
            this.toolStripFilePrintAdjust.ToolTipText = "印刷位置の調整";
            this.toolStripFilePrintAdjust.Click += new System.EventHandler(this.menuFilePrintAdjust_Click);
            // 
            // toolStripFilePrintWithBackground
            // 
            this.toolStripFilePrintWithBackground.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripFilePrintWithBackground.Name = "toolStripFilePrintWithBackground";
            this.toolStripFilePrintWithBackground.Text = "背景";
            this.toolStripFilePrintWithBackground.ToolTipText = "背景も印刷";
            this.toolStripFilePrintWithBackground.Click += new System.EventHandler(this.menuFilePrintWithBackground_Click);
            // 
            // toolStripSeparatorPrintPreview
            // 
            this.toolStripSeparatorPrintPreview.Name = "toolStripSeparatorPrintPreview";
            // 
            // toolStripFilePrintPreview
            // 
            this.toolStripFilePrintPreview.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripFilePrintPreview.Name = "toolStripFilePrintPreview";
            this.toolStripFilePrintPreview.Text = "プレビュー";
            this.toolStripFilePrintPreview.ToolTipText = "印刷プレビュー";
            this.toolStripFilePrintPreview.Click += new System.EventHandler(this.menuFilePrintPreview_Click);
            // 
            // toolStripFilePrint
            // 
            this.toolStripFilePrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripFilePrint.Name = "toolStripFilePrint";
            this.toolStripFilePrint.Text = "印刷";
            this.toolStripFilePrint.ToolTipText = "印刷";
            this.toolStripFilePrint.Click += new System.EventHandler(this.toolStripFilePrint_Click);
            // 
            // toolStripSeparator41
            // 
            this.toolStripSeparator41.Name = "toolStripSeparator41";
            // 
            // toolStripViewRuler
            // 
            this.toolStripViewRuler.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripViewRuler.Name = "toolStripViewRuler";
            this.toolStripViewRuler.Text = "定規";
            this.toolStripViewRuler.ToolTipText = "定規の表示";
            this.toolStripViewRuler.Click += new System.EventHandler(this.menuViewRuler_Click);
            // 
            // toolStripViewGrid
            // 
            this.toolStripViewGrid.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripViewGrid.Name = "toolStripViewGrid";
            this.toolStripViewGrid.Text = "グリッド";
            this.toolStripViewGrid.ToolTipText = "グリッドの表示";
            this.toolStripViewGrid.Click += new System.EventHandler(this.menuViewGrid_Click);
            // 
            // toolStripEdit
            // 
            this.toolStripEdit.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripEdit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.toolStripEditUndo,
                this.toolStripEditRedo,
                this.toolStripEditCut,
                this.toolStripEditCopy,
                this.toolStripEditPaste,
                this.toolStripEditDelete,
                this.toolStripEditFindText,
                this.toolStripEditReplaceText
            });
            this.toolStripEdit.Location = new System.Drawing.Point(460, 24);
            this.toolStripEdit.Name = "toolStripEdit";
            this.toolStripEdit.Size = new System.Drawing.Size(386, 25);
            this.toolStripEdit.TabIndex = 2;
            this.toolStripEdit.Text = "編集";
            this.toolStripEdit.BeginDrag += new System.EventHandler(this.toolEditBeginDrag);
            this.toolStripEdit.EndDrag += new System.EventHandler(this.toolEditEndDrag);
            // 
            // toolStripEditUndo
            // 
            this.toolStripEditUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripEditUndo.Name = "toolStripEditUndo";
            this.toolStripEditUndo.Text = "戻す";
            this.toolStripEditUndo.ToolTipText = "元に戻す";
            this.toolStripEditUndo.Click += new System.EventHandler(this.menuEditUndo_Click);
            // 
            // toolStripEditRedo
            // 
            this.toolStripEditRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripEditRedo.Name = "toolStripEditRedo";
            this.toolStripEditRedo.Text = "繰返す";
            this.toolStripEditRedo.ToolTipText = "繰り返す";
            this.toolStripEditRedo.Click += new System.EventHandler(this.menuEditRedo_Click);
            // 
            // toolStripEditCut
            // 
            this.toolStripEditCut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripEditCut.Name = "toolStripEditCut";
            this.toolStripEditCut.Text = "切取";
            this.toolStripEditCut.ToolTipText = "切り取り";
            this.toolStripEditCut.Click += new System.EventHandler(this.menuEditCut_Click);
            // 
            // toolStripEditCopy
            // 
            this.toolStripEditCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripEditCopy.Name = "toolStripEditCopy";
            this.toolStripEditCopy.Text = "コピー";
            this.toolStripEditCopy.ToolTipText = "コピー";
            this.toolStripEditCopy.Click += new System.EventHandler(this.menuEditCopy_Click);
            // 
            // toolStripEditPaste
            // 
            this.toolStripEditPaste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripEditPaste.Name = "toolStripEditPaste";
            this.toolStripEditPaste.Text = "貼付";
            this.toolStripEditPaste.ToolTipText = "貼り付け";
            this.toolStripEditPaste.Click += new System.EventHandler(this.menuEditPaste_Click);
            // 
            // toolStripEditDelete
            // 
            this.toolStripEditDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripEditDelete.Name = "toolStripEditDelete";
            this.toolStripEditDelete.Text = "削除";
            this.toolStripEditDelete.ToolTipText = "削除";
            this.toolStripEditDelete.Click += new System.EventHandler(this.menuEditDelete_Click);
            // 
            // toolStripEditFindText
            // 
            this.toolStripEditFindText.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripEditFindText.Name = "toolStripEditFindText";
            this.toolStripEditFindText.Text = "検索";
            this.toolStripEditFindText.ToolTipText = "検索";
            this.toolStripEditFindText.Click += new System.EventHandler(this.menuEditFindText_Click);
            // 
            // toolStripEditReplaceText
            // 
            this.toolStripEditReplaceText.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripEditReplaceText.Name = "toolStripEditReplaceText";
            this.toolStripEditReplaceText.Text = "置換";
            this.toolStripEditReplaceText.ToolTipText = "置換";
            this.toolStripEditReplaceText.Click += new System.EventHandler(this.menuEditReplaceText_Click);
            // 
            // toolStripArrangeObject
            // 
            this.toolStripArrangeObject.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripArrangeObject.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.toolStripObjectAlignTop,
                this.toolStripObjectAlignBottom,
                this.toolStripObjectAlignLeft,
                this.toolStripObjectAlignRight,
                this.toolStripObjectAlignCenter,
                this.toolStripObjectAlignMiddle,
                this.toolStripObjectAlignEqualizeVertSpace,
                this.toolStripObjectAlignEqualizeHorzSpace,
                this.toolStripObjectAlignEqualizeWidth,
                this.toolStripObjectAlignEqualizeHeight,
                this.toolStripObjectAlignEqualizeSize,
                this.toolStripObjectRotateImageCCW90,
                this.toolStripObjectRotateImageFlip,
                this.toolStripObjectRotateCW90
            });
            this.toolStripArrangeObject.Location = new System.Drawing.Point(3, 74);
            this.toolStripArrangeObject.Name = "toolStripArrangeObject";
            this.toolStripArrangeObject.Size = new System.Drawing.Size(704, 25);
            this.toolStripArrangeObject.TabIndex = 3;
            this.toolStripArrangeObject.Text = "整列";
            this.toolStripArrangeObject.BeginDrag += new System.EventHandler(this.toolArrangeObjectBeginDrag);
            this.toolStripArrangeObject.EndDrag += new System.EventHandler(this.toolArrangeObjectEndDrag);
            // 
            // toolStripObjectAlignTop
            // 
            this.toolStripObjectAlignTop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripObjectAlignTop.Name = "toolStripObjectAlignTop";
            this.toolStripObjectAlignTop.Text = "上";
            this.toolStripObjectAlignTop.ToolTipText = "上揃え";
            this.toolStripObjectAlignTop.Click += new System.EventHandler(this.menuObjectAlignTop_Click);
            // 
            // toolStripObjectAlignBottom
            // 
            this.toolStripObjectAlignBottom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripObjectAlignBottom.Name = "toolStripObjectAlignBottom";
            this.toolStripObjectAlignBottom.Text = "下";
            this.toolStripObjectAlignBottom.ToolTipText = "下揃え";
            this.toolStripObjectAlignBottom.Click += new System.EventHandler(this.menuObjectAlignBottom_Click);
            // 
            // toolStripObjectAlignLeft
            // 
            this.toolStripObjectAlignLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripObjectAlignLeft.Name = "toolStripObjectAlignLeft";
            this.toolStripObjectAlignLeft.Text = "左";
            this.toolStripObjectAlignLeft.ToolTipText = "左揃え";
            this.toolStripObjectAlignLeft.Click += new System.EventHandler(this.menuObjectAlignLeft_Click);
            // 
            // toolStripObjectAlignRight
            // 
            this.toolStripObjectAlignRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripObjectAlignRight.Name = "toolStripObjectAlignRight";
            this.toolStripObjectAlignRight.Text = "右";
            this.toolStripObjectAlignRight.ToolTipText = "右揃え";
            this.toolStripObjectAlignRight.Click += new System.EventHandler(this.menuObjectAlignRight_Click);
            // 
            // toolStripObjectAlignCenter
            // 
            this.toolStripObjectAlignCenter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripObjectAlignCenter.Name = "toolStripObjectAlignCenter";
            this.toolStripObjectAlignCenter.Text = "上下中央";
            this.toolStripObjectAlignCenter.ToolTipText = "上下中央揃え";
            this.toolStripObjectAlignCenter.Click += new System.EventHandler(this.menuObjectAlignCenter_Click);
            // 
            // toolStripObjectAlignMiddle
            // 
            this.toolStripObjectAlignMiddle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripObjectAlignMiddle.Name = "toolStripObjectAlignMiddle";
            this.toolStripObjectAlignMiddle.Text = "左右中央";
            this.toolStripObjectAlignMiddle.ToolTipText = "左右中央揃え";
            this.toolStripObjectAlignMiddle.Click += new System.EventHandler(this.menuObjectAlignMiddle_Click);
            // 
            // toolStripObjectAlignEqualizeVertSpace
            // 
            this.toolStripObjectAlignEqualizeVertSpace.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripObjectAlignEqualizeVertSpace.Name = "toolStripObjectAlignEqualizeVertSpace";
            this.toolStripObjectAlignEqualizeVertSpace.Text = "縦等間隔";
            this.toolStripObjectAlignEqualizeVertSpace.ToolTipText = "上下に等間隔で配置";
            this.toolStripObjectAlignEqualizeVertSpace.Click += new System.EventHandler(this.menuObjectAlignEqualizeVertSpace_Click);
            // 
            // toolStripObjectAlignEqualizeHorzSpace
            // 
            this.toolStripObjectAlignEqualizeHorzSpace.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripObjectAlignEqualizeHorzSpace.Name = "toolStripObjectAlignEqualizeHorzSpace";
            this.toolStripObjectAlignEqualizeHorzSpace.Text = "横等間隔";
            this.toolStripObjectAlignEqualizeHorzSpace.ToolTipText = "左右に等間隔で配置";
            this.toolStripObjectAlignEqualizeHorzSpace.Click += new System.EventHandler(this.menuObjectAlignEqualizeHorzSpace_Click);
            // 
            // toolStripObjectAlignEqualizeWidth
            // 
            this.toolStripObjectAlignEqualizeWidth.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripObjectAlignEqualizeWidth.Name = "toolStripObjectAlignEqualizeWidth";
            this.toolStripObjectAlignEqualizeWidth.Text = "幅";
            this.toolStripObjectAlignEqualizeWidth.ToolTipText = "幅を揃える";
            this.toolStripObjectAlignEqualizeWidth.Click += new System.EventHandler(this.menuObjectAlignEqualizeWidth_Click);
            // 
            // toolStripObjectAlignEqualizeHeight
            // 
            this.toolStripObjectAlignEqualizeHeight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripObjectAlignEqualizeHeight.Name = "toolStripObjectAlignEqualizeHeight";
            this.toolStripObjectAlignEqualizeHeight.Text = "高さ";
            this.toolStripObjectAlignEqualizeHeight.ToolTipText = "高さを揃える";
            this.toolStripObjectAlignEqualizeHeight.Click += new System.EventHandler(this.menuObjectAlignEqualizeHeight_Click);
            // 
            // toolStripObjectAlignEqualizeSize
            // 
            this.toolStripObjectAlignEqualizeSize.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripObjectAlignEqualizeSize.Name = "toolStripObjectAlignEqualizeSize";
            this.toolStripObjectAlignEqualizeSize.Text = "サイズ";
            this.toolStripObjectAlignEqualizeSize.ToolTipText = "サイズを揃える";
            this.toolStripObjectAlignEqualizeSize.Click += new System.EventHandler(this.menuObjectAlignEqualizeSize_Click);
            // 
            // toolStripObjectRotateImageCCW90
            // 
            this.toolStripObjectRotateImageCCW90.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripObjectRotateImageCCW90.Name = "toolStripObjectRotateImageCCW90";
            this.toolStripObjectRotateImageCCW90.Text = "左回転";
            this.toolStripObjectRotateImageCCW90.ToolTipText = "左へ90度回転";
            this.toolStripObjectRotateImageCCW90.Click += new System.EventHandler(this.toolStripObjectRotateImageCCW90_Click);
            // 
            // toolStripObjectRotateImageFlip
            // 
            this.toolStripObjectRotateImageFlip.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripObjectRotateImageFlip.Name = "toolStripObjectRotateImageFlip";
            this.toolStripObjectRotateImageFlip.Text = "反転";
            this.toolStripObjectRotateImageFlip.ToolTipText = "反転";
            this.toolStripObjectRotateImageFlip.Click += new System.EventHandler(this.toolStripObjectRotateImageFlip_Click);
            // 
            // toolStripObjectRotateCW90
            // 
            this.toolStripObjectRotateCW90.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripObjectRotateCW90.Name = "toolStripObjectRotateCW90";
            this.toolStripObjectRotateCW90.Text = "右回転";
            this.toolStripObjectRotateCW90.ToolTipText = "右へ90度回転";
            this.toolStripObjectRotateCW90.Click += new System.EventHandler(this.toolStripObjectRotateCW90_Click);
            // 
            // toolStripCreateObjects
            // 
            this.toolStripCreateObjects.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripCreateObjects.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.toolStripObjectSelectObject,
                this.toolStripObjectNewText,
                this.toolStripObjectNewMatrix,
                this.toolStripObjectFieldInfo,
                this.toolStripObjectNewCheck,
                this.toolStripObjectNewImage,
                this.toolStripObjectNewTableLinker,
                this.toolStripObjectNewLabelTableLnk,
                this.toolStripSeparatorObject1,
                this.toolStripObjectProperty,
                this.toolStripNewRecogRegion,
                this.toolStripObjectRecogRegion
            });
            this.toolStripCreateObjects.Location = new System.Drawing.Point(3, 49);
            this.toolStripCreateObjects.Name = "toolStripCreateObjects";
            this.toolStripCreateObjects.Size = new System.Drawing.Size(581, 25);
            this.toolStripCreateObjects.TabIndex = 4;
            this.toolStripCreateObjects.Text = "オブジェクト作成";
            this.toolStripCreateObjects.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStripCreateObjects_ItemClicked);
            this.toolStripCreateObjects.BeginDrag += new System.EventHandler(this.toolCreateObjectsBeginDrag);
            this.toolStripCreateObjects.EndDrag += new System.EventHandler(this.toolCreateObjectsEndDrag);
            // 
            // toolStripObjectSelectObject
            // 
            this.toolStripObjectSelectObject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripObjectSelectObject.Name = "toolStripObjectSelectObject";
            this.toolStripObjectSelectObject.Text = "選択";
            this.toolStripObjectSelectObject.ToolTipText = "選択";
            // 
            // toolStripObjectNewText
            // 
            this.toolStripObjectNewText.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripObjectNewText.Name = "toolStripObjectNewText";
            this.toolStripObjectNewText.Text = "文字";
            this.toolStripObjectNewText.ToolTipText = "テキストボックス";
            // 
            // toolStripObjectNewMatrix
            // 
            this.toolStripObjectNewMatrix.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripObjectNewMatrix.Name = "toolStripObjectNewMatrix";
            this.toolStripObjectNewMatrix.Text = "枠セット";
            this.toolStripObjectNewMatrix.ToolTipText = "マトリックス";
            // 
            // toolStripObjectFieldInfo
            // 
            this.toolStripObjectFieldInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripObjectFieldInfo.Name = "toolStripObjectFieldInfo";
            this.toolStripObjectFieldInfo.Text = "項目";
            this.toolStripObjectFieldInfo.ToolTipText = "フィールド情報の表示";
            // 
            // toolStripObjectNewCheck
            // 
            this.toolStripObjectNewCheck.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripObjectNewCheck.Name = "toolStripObjectNewCheck";
            this.toolStripObjectNewCheck.Text = "チェック";
            this.toolStripObjectNewCheck.ToolTipText = "チェック";
            // 
            // toolStripObjectNewImage
            // 
            this.toolStripObjectNewImage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripObjectNewImage.Name = "toolStripObjectNewImage";
            this.toolStripObjectNewImage.Text = "画像";
            this.toolStripObjectNewImage.ToolTipText = "画像";
            this.toolStripObjectNewImage.Click += new System.EventHandler(this.menuObjectNewImage_Click);
            // 
            // toolStripObjectNewTableLinker
            // 
            this.toolStripObjectNewTableLinker.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripObjectNewTableLinker.Name = "toolStripObjectNewTableLinker";
            this.toolStripObjectNewTableLinker.Text = "表";
            this.toolStripObjectNewTableLinker.ToolTipText = "表リンク";
            // 
            // toolStripObjectNewLabelTableLnk
            // 
            this.toolStripObjectNewLabelTableLnk.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripObjectNewLabelTableLnk.Name = "toolStripObjectNewLabelTableLnk";
            this.toolStripObjectNewLabelTableLnk.Text = "ラベル表";
            this.toolStripObjectNewLabelTableLnk.ToolTipText = "ラベル表";
            // 
            // toolStripSeparatorObject1
            // 
            this.toolStripSeparatorObject1.Name = "toolStripSeparatorObject1";
            // 
            // toolStripObjectProperty
            // 
            this.toolStripObjectProperty.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripObjectProperty.Name = "toolStripObjectProperty";
            this.toolStripObjectProperty.Text = "属性";
            this.toolStripObjectProperty.ToolTipText = "プロパティパネル";
            this.toolStripObjectProperty.Click += new System.EventHandler(this.menuViewObjectProperty_Click);
            // 
            // toolStripNewRecogRegion
            // 
            this.toolStripNewRecogRegion.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripNewRecogRegion.Name = "toolStripNewRecogRegion";
            this.toolStripNewRecogRegion.Text = "領域";
            this.toolStripNewRecogRegion.ToolTipText = "認識領域";
            // 
            // toolStripObjectRecogRegion
            // 
            this.toolStripObjectRecogRegion.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripObjectRecogRegion.Name = "toolStripObjectRecogRegion";
            this.toolStripObjectRecogRegion.Text = "枠認識";
            this.toolStripObjectRecogRegion.ToolTipText = "枠の自動認識";
            this.toolStripObjectRecogRegion.Click += new System.EventHandler(this.toolStripObjectRecogRegion_Click);
            // 
            // toolStripCreateShape
            // 
            this.toolStripCreateShape.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripCreateShape.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.tool_shape_line,
                this.tool_shape_rect,
                this.tool_shape_ellipse,
                this.tool_shape_round,
                this.tool_shape_star,
                this.tool_shape_diamond,
                this.tool_shape_heart,
                this.tool_shape_check,
                this.tool_shape_cross
            });
            this.toolStripCreateShape.Location = new System.Drawing.Point(560, 49);
            this.toolStripCreateShape.Name = "toolStripCreateShape";
            this.toolStripCreateShape.Size = new System.Drawing.Size(444, 25);
            this.toolStripCreateShape.TabIndex = 5;
            this.toolStripCreateShape.Text = "図形";
            this.toolStripCreateShape.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStripCreateShape_ItemClicked);
            this.toolStripCreateShape.BeginDrag += new System.EventHandler(this.toolCreateShapeBeginDrag);
            this.toolStripCreateShape.EndDrag += new System.EventHandler(this.toolCreateShapeEndDrag);
            // 
            // tool_shape_line
            // 
            this.tool_shape_line.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tool_shape_line.Name = "tool_shape_line";
            this.tool_shape_line.Text = "直線";
            this.tool_shape_line.ToolTipText = "直線";
            // 
            // tool_shape_rect
            // 
            this.tool_shape_rect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tool_shape_rect.Name = "tool_shape_rect";
            this.tool_shape_rect.Text = "四角";
            this.tool_shape_rect.ToolTipText = "四角形";
            // 
            // tool_shape_ellipse
            // 
            this.tool_shape_ellipse.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tool_shape_ellipse.Name = "tool_shape_ellipse";
            this.tool_shape_ellipse.Text = "楕円";
            this.tool_shape_ellipse.ToolTipText = "楕円";
            // 
            // tool_shape_round
            // 
            this.tool_shape_round.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tool_shape_round.Name = "tool_shape_round";
            this.tool_shape_round.Text = "角丸";
            this.tool_shape_round.ToolTipText = "角丸四角形";
            // 
            // tool_shape_star
            // 
            this.tool_shape_star.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tool_shape_star.Name = "tool_shape_star";
            this.tool_shape_star.Text = "星";
            this.tool_shape_star.ToolTipText = "星";
            // 
            // tool_shape_diamond
            // 
            this.tool_shape_diamond.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tool_shape_diamond.Name = "tool_shape_diamond";
            this.tool_shape_diamond.Text = "ひし形";
            this.tool_shape_diamond.ToolTipText = "ひし形";
            // 
            // tool_shape_heart
            // 
            this.tool_shape_heart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tool_shape_heart.Name = "tool_shape_heart";
            this.tool_shape_heart.Text = "ハート";
            this.tool_shape_heart.ToolTipText = "ハート";
            // 
            // tool_shape_check
            // 
            this.tool_shape_check.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tool_shape_check.Name = "tool_shape_check";
            this.tool_shape_check.Text = "チェック";
            this.tool_shape_check.ToolTipText = "チェックマーク";
            // 
            // tool_shape_cross
            // 
            this.tool_shape_cross.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tool_shape_cross.Name = "tool_shape_cross";
            this.tool_shape_cross.Text = "バツ";
            this.tool_shape_cross.ToolTipText = "バツ印";
            // 
            // toolStripControlObject
            // 
            this.toolStripControlObject.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripControlObject.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.toolStripObjectTransparentAll,
                this.toolStripObjectTransparency,
                this.toolStripObjectLockAll,
                this.toolStripObjectLock,
                this.toolStripSeparator49,
                this.toolStripObjectOrderTop,
                this.toolStripObjectOrderBottom
            });
            this.toolStripControlObject.Location = new System.Drawing.Point(560, 74);
            this.toolStripControlObject.Name = "toolStripControlObject";
            this.toolStripControlObject.Size = new System.Drawing.Size(336, 25);
            this.toolStripControlObject.TabIndex = 6;
            this.toolStripControlObject.Text = "オブジェクト操作";
            this.toolStripControlObject.BeginDrag += new System.EventHandler(this.toolControlObjectBeginDrag);
            this.toolStripControlObject.EndDrag += new System.EventHandler(this.toolControlObjectEndDrag);
            // 
            // toolStripObjectTransparentAll
            // 
            this.toolStripObjectTransparentAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripObjectTransparentAll.Name = "toolStripObjectTransparentAll";
            this.toolStripObjectTransparentAll.Text = "全透明";
            this.toolStripObjectTransparentAll.ToolTipText = "すべて透明化";
            this.toolStripObjectTransparentAll.Click += new System.EventHandler(this.menuObectTransparentAll_Click);
            // 
            // toolStripObjectTransparency
            // 
            this.toolStripObjectTransparency.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripObjectTransparency.Name = "toolStripObjectTransparency";
            this.toolStripObjectTransparency.Text = "透明";
            this.toolStripObjectTransparency.ToolTipText = "透明化";
            this.toolStripObjectTransparency.Click += new System.EventHandler(this.menuObjectTransparency_Click);
            // 
            // toolStripObjectLockAll
            // 
            this.toolStripObjectLockAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripObjectLockAll.Name = "toolStripObjectLockAll";
            this.toolStripObjectLockAll.Text = "全固定";
            this.toolStripObjectLockAll.ToolTipText = "すべて固定";
            this.toolStripObjectLockAll.Click += new System.EventHandler(this.menuObjectLockAll_Click);
            // 
            // toolStripObjectLock
            // 
            this.toolStripObjectLock.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripObjectLock.Name = "toolStripObjectLock";
            this.toolStripObjectLock.Text = "固定";
            this.toolStripObjectLock.ToolTipText = "固定";
            this.toolStripObjectLock.Click += new System.EventHandler(this.menuObjectLock_Click);
            // 
            // toolStripSeparator49
            // 
            this.toolStripSeparator49.Name = "toolStripSeparator49";
            // 
            // toolStripObjectOrderTop
            // 
            this.toolStripObjectOrderTop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripObjectOrderTop.Name = "toolStripObjectOrderTop";
            this.toolStripObjectOrderTop.Text = "最前面";
            this.toolStripObjectOrderTop.ToolTipText = "最前面へ移動";
            this.toolStripObjectOrderTop.Click += new System.EventHandler(this.menuObjectOrderTop_Click);
            // 
            // toolStripObjectOrderBottom
            // 
            this.toolStripObjectOrderBottom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripObjectOrderBottom.Name = "toolStripObjectOrderBottom";
            this.toolStripObjectOrderBottom.Text = "最背面";
            this.toolStripObjectOrderBottom.ToolTipText = "最背面へ移動";
            this.toolStripObjectOrderBottom.Click += new System.EventHandler(this.menuObjectOrderBottom_Click);
            // 
            // toolStripBackground
            // 
            this.toolStripBackground.Dock = System.Windows.Forms.DockStyle.Top;
            this.toolStripBackground.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripBackground.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.toolStripBackgroundFromScanner,
                this.toolStripBackgroundFromFile,
                this.toolStripBackgroundExpert,
                this.toolStripSeparator37,
                this.toolStripComboBoxZoom,
                this.toolStripBackgroundZoomIn,
                this.toolStripBackgroundZoomOut,
                this.toolStripBackgroundZoomNormal,
                this.toolStripBackgroundZoomAll,
                this.toolstripBackgroundAdjustOffset,
                this.toolStripBackgroundAdjustAngle,
                this.toolStripBackgroundRotateCCW,
                this.toolStripBackgroundRotateFlip,
                this.toolStripBackgroundRotateCW
            });
            this.toolStripBackground.Name = "toolStripBackground";
            this.toolStripBackground.Size = new System.Drawing.Size(1016, 25);
            this.toolStripBackground.TabIndex = 7;
            this.toolStripBackground.Text = "背景";
            // 
            // toolStripBackgroundFromScanner
            // 
            this.toolStripBackgroundFromScanner.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripBackgroundFromScanner.Name = "toolStripBackgroundFromScanner";
            this.toolStripBackgroundFromScanner.Text = "スキャナ";
            this.toolStripBackgroundFromScanner.ToolTipText = "スキャナから読み込む";
            this.toolStripBackgroundFromScanner.Click += new System.EventHandler(this.toolStripBackgroundFromScanner_Click);
            // 
            // toolStripBackgroundFromFile
            // 
            this.toolStripBackgroundFromFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripBackgroundFromFile.Name = "toolStripBackgroundFromFile";
            this.toolStripBackgroundFromFile.Text = "ファイル";
            this.toolStripBackgroundFromFile.ToolTipText = "ファイルから読み込む";
            this.toolStripBackgroundFromFile.Click += new System.EventHandler(this.menuBackgroundFromFile_Click);
            // 
            // toolStripBackgroundExpert
            // 
            this.toolStripBackgroundExpert.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripBackgroundExpert.Name = "toolStripBackgroundExpert";
            this.toolStripBackgroundExpert.Text = "書き出し";
            this.toolStripBackgroundExpert.ToolTipText = "背景画像の書き出し";
            this.toolStripBackgroundExpert.Click += new System.EventHandler(this.menuBackgroundExpert_Click);
            // 
            // toolStripSeparator37
            // 
            this.toolStripSeparator37.Name = "toolStripSeparator37";
            // 
            // toolStripComboBoxZoom
            // 
            this.toolStripComboBoxZoom.Name = "toolStripComboBoxZoom";
            this.toolStripComboBoxZoom.Size = new System.Drawing.Size(75, 25);
            this.toolStripComboBoxZoom.ToolTipText = "表示倍率";
            this.toolStripComboBoxZoom.GotFocus += new System.EventHandler(this.toolStripComboBoxZoom_GotFocus);
            this.toolStripComboBoxZoom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.toolStripComboBoxZoom_KeyDown);
            this.toolStripComboBoxZoom.LostFocus += new System.EventHandler(this.toolStripComboBoxZoom_LostFocus);
            this.toolStripComboBoxZoom.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBoxZoom_SelectedIndexChanged);
            // 
            // toolStripBackgroundZoomIn
            // 
            this.toolStripBackgroundZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripBackgroundZoomIn.Name = "toolStripBackgroundZoomIn";
            this.toolStripBackgroundZoomIn.Text = "拡大";
            this.toolStripBackgroundZoomIn.ToolTipText = "拡大";
            this.toolStripBackgroundZoomIn.Click += new System.EventHandler(this.toolStripBackgroundZoomIn_Click);
            // 
            // toolStripBackgroundZoomOut
            // 
            this.toolStripBackgroundZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripBackgroundZoomOut.Name = "toolStripBackgroundZoomOut";
            this.toolStripBackgroundZoomOut.Text = "縮小";
            this.toolStripBackgroundZoomOut.ToolTipText = "縮小";
            this.toolStripBackgroundZoomOut.Click += new System.EventHandler(this.toolStripBackgroundZoomOut_Click);
            // 
            // toolStripBackgroundZoomNormal
            // 
            this.toolStripBackgroundZoomNormal.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripBackgroundZoomNormal.Name = "toolStripBackgroundZoomNormal";
            this.toolStripBackgroundZoomNormal.Text = "等倍";
            this.toolStripBackgroundZoomNormal.ToolTipText = "等倍";
            this.toolStripBackgroundZoomNormal.Click += new System.EventHandler(this.toolStripBackgroundZoomNormal_Click);
            // 
            // toolStripBackgroundZoomAll
            // 
            this.toolStripBackgroundZoomAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripBackgroundZoomAll.Name = "toolStripBackgroundZoomAll";
            this.toolStripBackgroundZoomAll.Text = "全体";
            this.toolStripBackgroundZoomAll.ToolTipText = "全体表示";
            this.toolStripBackgroundZoomAll.Click += new System.EventHandler(this.toolStripBackgroundZoomAll_Click);
            // 
            // toolstripBackgroundAdjustOffset
            // 
            this.toolstripBackgroundAdjustOffset.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolstripBackgroundAdjustOffset.Name = "toolstripBackgroundAdjustOffset";
            this.toolstripBackgroundAdjustOffset.Text = "位置補正";
            this.toolstripBackgroundAdjustOffset.ToolTipText = "背景画像の位置の補正";
            this.toolstripBackgroundAdjustOffset.Click += new System.EventHandler(this.menuBackgroundAdjustOffset_Click);
            // 
            // toolStripBackgroundAdjustAngle
            // 
            this.toolStripBackgroundAdjustAngle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripBackgroundAdjustAngle.Name = "toolStripBackgroundAdjustAngle";
            this.toolStripBackgroundAdjustAngle.Text = "傾き補正";
            this.toolStripBackgroundAdjustAngle.ToolTipText = "背景画像の傾きの補正";
            this.toolStripBackgroundAdjustAngle.Click += new System.EventHandler(this.menuBackgroundAdjustAngle_Click);
            // 
            // toolStripBackgroundRotateCCW
            // 
            this.toolStripBackgroundRotateCCW.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripBackgroundRotateCCW.Name = "toolStripBackgroundRotateCCW";
            this.toolStripBackgroundRotateCCW.Text = "左回転";
            this.toolStripBackgroundRotateCCW.ToolTipText = "左へ90度回転";
            this.toolStripBackgroundRotateCCW.Click += new System.EventHandler(this.menuBackgroundRotateCCW_Click);
            // 
            // toolStripBackgroundRotateFlip
            // 
            this.toolStripBackgroundRotateFlip.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripBackgroundRotateFlip.Name = "toolStripBackgroundRotateFlip";
            this.toolStripBackgroundRotateFlip.Text = "180度";
            this.toolStripBackgroundRotateFlip.ToolTipText = "180度回転";
            this.toolStripBackgroundRotateFlip.Click += new System.EventHandler(this.menuBackgroundRotateFlip_Click);
            // 
            // toolStripBackgroundRotateCW
            // 
            this.toolStripBackgroundRotateCW.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripBackgroundRotateCW.Name = "toolStripBackgroundRotateCW";
            this.toolStripBackgroundRotateCW.Text = "右回転";
            this.toolStripBackgroundRotateCW.ToolTipText = "右へ90度回転";
            this.toolStripBackgroundRotateCW.Click += new System.EventHandler(this.menuBackgroundRotateCW_Click);
            // 
            // toolStripTable
            // 
            this.toolStripTable.Dock = System.Windows.Forms.DockStyle.Top;
            this.toolStripTable.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripTable.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.toolStripTableNew,
                this.toolStripTableOpen,
                this.toolStripTableSave,
                this.toolStripSeparator40,
                this.toolStripTableSize,
                this.toolStripTableAutoSize,
                this.toolStripComboBoxTableZoom,
                this.toolStripTableDock
            });
            this.toolStripTable.Name = "toolStripTable";
            this.toolStripTable.Size = new System.Drawing.Size(252, 25);
            this.toolStripTable.TabIndex = 8;
            this.toolStripTable.Text = "表データ";
            // 
            // toolStripTableNew
            // 
            this.toolStripTableNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripTableNew.Name = "toolStripTableNew";
            this.toolStripTableNew.Text = "新規";
            this.toolStripTableNew.ToolTipText = "新しい表データ";
            this.toolStripTableNew.Click += new System.EventHandler(this.toolStripTableNew_Click);
            // 
            // toolStripTableOpen
            // 
            this.toolStripTableOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripTableOpen.Name = "toolStripTableOpen";
            this.toolStripTableOpen.Text = "開く";
            this.toolStripTableOpen.ToolTipText = "表データを開く";
            this.toolStripTableOpen.Click += new System.EventHandler(this.toolStripTableOpen_Click);
            // 
            // toolStripTableSave
            // 
            this.toolStripTableSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripTableSave.Name = "toolStripTableSave";
            this.toolStripTableSave.Text = "保存";
            this.toolStripTableSave.ToolTipText = "表データを保存";
            this.toolStripTableSave.Click += new System.EventHandler(this.toolStripTableSave_Click);
            // 
            // toolStripSeparator40
            // 
            this.toolStripSeparator40.Name = "toolStripSeparator40";
            // 
            // toolStripTableSize
            // 
            this.toolStripTableSize.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripTableSize.Name = "toolStripTableSize";
            this.toolStripTableSize.Text = "サイズ";
            this.toolStripTableSize.ToolTipText = "サイズの変更";
            this.toolStripTableSize.Click += new System.EventHandler(this.toolStripTableSize_Click);
            // 
            // toolStripTableAutoSize
            // 
            this.toolStripTableAutoSize.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripTableAutoSize.Name = "toolStripTableAutoSize";
            this.toolStripTableAutoSize.Text = "自動調整";
            this.toolStripTableAutoSize.ToolTipText = "サイズの自動調整";
            this.toolStripTableAutoSize.Click += new System.EventHandler(this.toolStripTableAutoSize_Click);
            // 
            // toolStripComboBoxTableZoom
            // 
            this.toolStripComboBoxTableZoom.Name = "toolStripComboBoxTableZoom";
            this.toolStripComboBoxTableZoom.Size = new System.Drawing.Size(75, 25);
            this.toolStripComboBoxTableZoom.ToolTipText = "表の表示倍率";
            this.toolStripComboBoxTableZoom.GotFocus += new System.EventHandler(this.toolStripComboBoxTableZoom_GotFocus);
            this.toolStripComboBoxTableZoom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.toolStripComboBoxTableZoom_KeyDown);
            this.toolStripComboBoxTableZoom.LostFocus += new System.EventHandler(this.toolStripComboBoxTableZoom_LostFocus);
            this.toolStripComboBoxTableZoom.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBoxTableZoom_SelectedIndexChanged);
            // 
            // toolStripTableDock
            // 
            this.toolStripTableDock.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripTableDock.Name = "toolStripTableDock";
            this.toolStripTableDock.Text = "切り離し";
            this.toolStripTableDock.ToolTipText = "表データを別ウィンドウに表示";
            this.toolStripTableDock.Click += new System.EventHandler(this.toolStripTableDock_Click);
            // 
            // splitContainerView
            // 
            this.splitContainerView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerView.Location = new System.Drawing.Point(0, 0);
            this.splitContainerView.Name = "splitContainerView";
            // 
            // splitContainerView.Panel1
            // 
            this.splitContainerView.Panel1.Controls.Add(this.splitContainerAll);
            this.splitContainerView.Panel1.Controls.Add(this.horzSpliter);
            // 
            // splitContainerView.Panel2
            // 
            this.splitContainerView.Panel2.Controls.Add(this.fpSpread);
            this.splitContainerView.Panel2.Controls.Add(this.toolStripTable);
            this.splitContainerView.Size = new System.Drawing.Size(1016, 610);
            this.splitContainerView.SplitterDistance = 760;
            this.splitContainerView.TabIndex = 0;
            this.splitContainerView.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.ResizeSplitContainer);
            this.splitContainerView.Paint += new System.Windows.Forms.PaintEventHandler(this.splitContainerView_Paint);
            // 
            // horzSpliter
            // 
            this.horzSpliter.Dock = System.Windows.Forms.DockStyle.Right;
            this.horzSpliter.BackColor = System.Drawing.SystemColors.ControlDark;
            this.horzSpliter.Location = new System.Drawing.Point(752, 0);
            this.horzSpliter.Name = "horzSpliter";
            this.horzSpliter.Size = new System.Drawing.Size(8, 610);
            this.horzSpliter.TabIndex = 1;
            this.horzSpliter.TabStop = false;
            this.horzSpliter.Click += new System.EventHandler(this.horzSpliter_Click);
            // 
            // splitContainerAll
            // 
            this.splitContainerAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerAll.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerAll.Location = new System.Drawing.Point(0, 0);
            this.splitContainerAll.Name = "splitContainerAll";
            // 
            // splitContainerAll.Panel1
            // 
            this.splitContainerAll.Panel1.Controls.Add(this.splitContainerProperty);
            // 
            // splitContainerAll.Panel2
            // 
            this.splitContainerAll.Panel2.Controls.Add(this.tableLayoutPane);
            this.splitContainerAll.Panel2.Controls.Add(this.horzSpliterAll);
            this.splitContainerAll.Size = new System.Drawing.Size(752, 610);
            this.splitContainerAll.SplitterDistance = 330;
            this.splitContainerAll.TabIndex = 0;
            this.splitContainerAll.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.ResizeSplitContainer);
            // 
            // horzSpliterAll
            // 
            this.horzSpliterAll.BackColor = System.Drawing.SystemColors.ControlDark;
            this.horzSpliterAll.Location = new System.Drawing.Point(0, 0);
            this.horzSpliterAll.Name = "horzSpliterAll";
            this.horzSpliterAll.Size = new System.Drawing.Size(8, 610);
            this.horzSpliterAll.TabIndex = 2;
            this.horzSpliterAll.TabStop = false;
            this.horzSpliterAll.Click += new System.EventHandler(this.horzSpliterAll_Click);
            // 
            // splitContainerProperty
            // 
            this.splitContainerProperty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerProperty.Location = new System.Drawing.Point(0, 0);
            this.splitContainerProperty.Name = "splitContainerProperty";
            this.splitContainerProperty.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerProperty.Panel1
            // 
            this.splitContainerProperty.Panel1.Controls.Add(this.pnProperty);
            // 
            // splitContainerProperty.Panel2
            // 
            this.splitContainerProperty.Panel2.Controls.Add(this.pnObjList);
            this.splitContainerProperty.Size = new System.Drawing.Size(330, 610);
            this.splitContainerProperty.SplitterDistance = 400;
            this.splitContainerProperty.TabIndex = 0;
            // 
            // pnProperty
            // 
            this.pnProperty.Controls.Add(this.tbLayoutProperty);
            this.pnProperty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnProperty.Location = new System.Drawing.Point(0, 0);
            this.pnProperty.Name = "pnProperty";
            this.pnProperty.Size = new System.Drawing.Size(330, 400);
            this.pnProperty.TabIndex = 0;
            // 
            // tbLayoutProperty
            // 
            this.tbLayoutProperty.ColumnCount = 2;
            this.tbLayoutProperty.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbLayoutProperty.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tbLayoutProperty.Controls.Add(this.menuStripVirtualHandProperty, 0, 0);
            this.tbLayoutProperty.Controls.Add(this.chkUndockProperty, 1, 0);
            this.tbLayoutProperty.Controls.Add(this.m_prpPanel, 0, 1);
            this.tbLayoutProperty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbLayoutProperty.Location = new System.Drawing.Point(0, 0);
            this.tbLayoutProperty.Name = "tbLayoutProperty";
            this.tbLayoutProperty.RowCount = 2;
            this.tbLayoutProperty.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tbLayoutProperty.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbLayoutProperty.Size = new System.Drawing.Size(330, 400);
            this.tbLayoutProperty.TabIndex = 0;
            this.tbLayoutProperty.SetColumnSpan(this.m_prpPanel, 2);
            // 
            // menuStripVirtualHandProperty
            // 
            this.menuStripVirtualHandProperty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.menuStripVirtualHandProperty.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.menuStripTitlebarProperty});
            this.menuStripVirtualHandProperty.Location = new System.Drawing.Point(0, 0);
            this.menuStripVirtualHandProperty.Margin = new System.Windows.Forms.Padding(0);
            this.menuStripVirtualHandProperty.Name = "menuStripVirtualHandProperty";
            this.menuStripVirtualHandProperty.Size = new System.Drawing.Size(260, 24);
            this.menuStripVirtualHandProperty.TabIndex = 0;
            this.menuStripVirtualHandProperty.Text = "プロパティ";
            // 
            // menuStripTitlebarProperty
            // 
            this.menuStripTitlebarProperty.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.restoreToolStripMenuItem});
            this.menuStripTitlebarProperty.Name = "menuStripTitlebarProperty";
            this.menuStripTitlebarProperty.Text = "プロパティ";
            this.menuStripTitlebarProperty.Click += new System.EventHandler(this.menuStripTitlebarProperty_Click);
            // 
            // restoreToolStripMenuItem
            // 
            this.restoreToolStripMenuItem.Name = "restoreToolStripMenuItem";
            this.restoreToolStripMenuItem.Text = "メイン画面に戻す(&R)";
            this.restoreToolStripMenuItem.Click += new System.EventHandler(this.restoreToolStripMenuItem_Click);
            // 
            // chkUndockProperty
            // 
            this.chkUndockProperty.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkUndockProperty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkUndockProperty.Location = new System.Drawing.Point(260, 0);
            this.chkUndockProperty.Margin = new System.Windows.Forms.Padding(0);
            this.chkUndockProperty.Name = "chkUndockProperty";
            this.chkUndockProperty.Size = new System.Drawing.Size(70, 24);
            this.chkUndockProperty.TabIndex = 1;
            this.chkUndockProperty.TabStop = false;
            this.chkUndockProperty.Text = "切り離し";
            this.chkUndockProperty.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkUndockProperty.Click += new System.EventHandler(this.chkUndockProperty_Click);
            // 
            // m_prpPanel
            // 
            this.m_prpPanel.AutoScroll = true;
            this.m_prpPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_prpPanel.Location = new System.Drawing.Point(0, 24);
            this.m_prpPanel.Margin = new System.Windows.Forms.Padding(0);
            this.m_prpPanel.Name = "m_prpPanel";
            this.m_prpPanel.Size = new System.Drawing.Size(330, 376);
            this.m_prpPanel.TabIndex = 2;
            // 
            // pnObjList
            // 
            this.pnObjList.Controls.Add(this.tbLayoutObjList);
            this.pnObjList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnObjList.Location = new System.Drawing.Point(0, 0);
            this.pnObjList.Name = "pnObjList";
            this.pnObjList.Size = new System.Drawing.Size(330, 206);
            this.pnObjList.TabIndex = 0;
            // 
            // tbLayoutObjList
            // 
            this.tbLayoutObjList.ColumnCount = 2;
            this.tbLayoutObjList.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbLayoutObjList.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tbLayoutObjList.Controls.Add(this.chkUndockObjList, 1, 0);
            this.tbLayoutObjList.Controls.Add(this.m_prpObjList, 0, 1);
            this.tbLayoutObjList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbLayoutObjList.Location = new System.Drawing.Point(0, 0);
            this.tbLayoutObjList.Name = "tbLayoutObjList";
            this.tbLayoutObjList.RowCount = 2;
            this.tbLayoutObjList.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tbLayoutObjList.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbLayoutObjList.Size = new System.Drawing.Size(330, 206);
            this.tbLayoutObjList.TabIndex = 0;
            this.tbLayoutObjList.SetColumnSpan(this.m_prpObjList, 2);
            // 
            // chkUndockObjList
            // 
            this.chkUndockObjList.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkUndockObjList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkUndockObjList.Location = new System.Drawing.Point(260, 0);
            this.chkUndockObjList.Margin = new System.Windows.Forms.Padding(0);
            this.chkUndockObjList.Name = "chkUndockObjList";
            this.chkUndockObjList.Size = new System.Drawing.Size(70, 24);
            this.chkUndockObjList.TabIndex = 0;
            this.chkUndockObjList.TabStop = false;
            this.chkUndockObjList.Text = "切り離し";
            this.chkUndockObjList.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkUndockObjList.Click += new System.EventHandler(this.chkUndockObjList_Click);
            this.chkUndockObjList.GotFocus += new System.EventHandler(this.chkUndockObjList_GotFocus);
            // 
            // m_prpObjList
            // 
            this.m_prpObjList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_prpObjList.Location = new System.Drawing.Point(0, 24);
            this.m_prpObjList.Margin = new System.Windows.Forms.Padding(0);
            this.m_prpObjList.Name = "m_prpObjList";
            this.m_prpObjList.Size = new System.Drawing.Size(330, 182);
            this.m_prpObjList.TabIndex = 1;
            // 
            // tableLayoutPane
            // 
            this.tableLayoutPane.ColumnCount = 3;
            this.tableLayoutPane.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPane.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPane.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.tableLayoutPane.Controls.Add(this.panelOriginRuler, 0, 0);
            this.tableLayoutPane.Controls.Add(this.panelHRuler, 1, 0);
            this.tableLayoutPane.Controls.Add(this.panelVRuler, 0, 1);
            this.tableLayoutPane.Controls.Add(this.panelObjectView, 1, 1);
            this.tableLayoutPane.Controls.Add(this.vscrollObjectView, 2, 1);
            this.tableLayoutPane.Controls.Add(this.hscrollObjectView, 1, 2);
            this.tableLayoutPane.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPane.Location = new System.Drawing.Point(8, 25);
            this.tableLayoutPane.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPane.Name = "tableLayoutPane";
            this.tableLayoutPane.RowCount = 3;
            this.tableLayoutPane.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPane.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPane.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.tableLayoutPane.Size = new System.Drawing.Size(410, 585);
            this.tableLayoutPane.TabIndex = 0;
            this.tableLayoutPane.CellPaint += new System.Windows.Forms.TableLayoutCellPaintEventHandler(this.tableLayoutPane_CellPaint);
            this.tableLayoutPane.Resize += new System.EventHandler(this.ResizeBackScreen);
            // 
            // panelOriginRuler
            // 
            this.panelOriginRuler.BackColor = System.Drawing.SystemColors.Control;
            this.panelOriginRuler.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelOriginRuler.Margin = new System.Windows.Forms.Padding(0);
            this.panelOriginRuler.Name = "panelOriginRuler";
            this.panelOriginRuler.TabStop = false;
            this.panelOriginRuler.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.panelOriginRuler_MouseDoubleClick);
            this.panelOriginRuler.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelOriginRuler_MouseDown);
            this.panelOriginRuler.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelOriginRuler_MouseMove);
            this.panelOriginRuler.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelOriginRuler_MouseUp);
            this.panelOriginRuler.Paint += new System.Windows.Forms.PaintEventHandler(this.panelOriginRuler_Paint);
            // 
            // panelHRuler
            // 
            this.panelHRuler.BackColor = System.Drawing.SystemColors.Control;
            this.panelHRuler.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelHRuler.Margin = new System.Windows.Forms.Padding(0);
            this.panelHRuler.Name = "panelHRuler";
            this.panelHRuler.TabStop = false;
            this.panelHRuler.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelHRuler_MouseDown);
            this.panelHRuler.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelHRuler_MouseMove);
            this.panelHRuler.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelHRuler_MouseUp);
            this.panelHRuler.Paint += new System.Windows.Forms.PaintEventHandler(this.panelHRuler_Paint);
            // 
            // panelVRuler
            // 
            this.panelVRuler.BackColor = System.Drawing.SystemColors.Control;
            this.panelVRuler.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelVRuler.Margin = new System.Windows.Forms.Padding(0);
            this.panelVRuler.Name = "panelVRuler";
            this.panelVRuler.TabStop = false;
            this.panelVRuler.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelVRuler_MouseDown);
            this.panelVRuler.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelVRuler_MouseMove);
            this.panelVRuler.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelVRuler_MouseUp);
            this.panelVRuler.Paint += new System.Windows.Forms.PaintEventHandler(this.panelVRuler_Paint);
            // 
            // panelObjectView
            // 
            this.panelObjectView.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.panelObjectView.Controls.Add(this.m_itiInBox);
            this.panelObjectView.Controls.Add(this._picturebox);
            this.panelObjectView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelObjectView.Margin = new System.Windows.Forms.Padding(0);
            this.panelObjectView.Name = "panelObjectView";
            this.panelObjectView.TabIndex = 0;
            // 
            // m_itiInBox
            // 
            this.m_itiInBox.Location = new System.Drawing.Point(0, 0);
            this.m_itiInBox.Name = "m_itiInBox";
            this.m_itiInBox.Size = new System.Drawing.Size(100, 20);
            this.m_itiInBox.TabIndex = 1;
            // 
            // _picturebox
            // 
            this._picturebox.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this._picturebox.Location = new System.Drawing.Point(0, 0);
            this._picturebox.Name = "_picturebox";
            this._picturebox.Size = new System.Drawing.Size(390, 565);
            this._picturebox.TabIndex = 0;
            this._picturebox.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxObjectView_Paint);
            this._picturebox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxObjectView_MouseDown);
            this._picturebox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBoxObjectView_MouseMove);
            this._picturebox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxObjectView_MouseUp);
            this._picturebox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pictureBoxObjectView_DoubleClick);
            this._picturebox.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.pictureBoxObjectView_MouseWheel);
            this._picturebox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.pictureBoxObjectView_KeyUp);
            this._picturebox.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.pictureBoxObjectView_PreviewKeyDown);
            // 
            // vscrollObjectView
            // 
            this.vscrollObjectView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vscrollObjectView.Margin = new System.Windows.Forms.Padding(0);
            this.vscrollObjectView.Name = "vscrollObjectView";
            this.vscrollObjectView.TabIndex = 2;
            this.vscrollObjectView.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vscrollObjectView_Scroll);
            // 
            // hscrollObjectView
            // 
            this.hscrollObjectView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hscrollObjectView.Margin = new System.Windows.Forms.Padding(0);
            this.hscrollObjectView.Name = "hscrollObjectView";
            this.hscrollObjectView.TabIndex = 3;
            this.hscrollObjectView.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hscrollObjectView_Scroll);
            // 
            // fpSpread
            // 
            this.fpSpread.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fpSpread.Location = new System.Drawing.Point(0, 25);
            this.fpSpread.Name = "fpSpread";
            this.fpSpread.Size = new System.Drawing.Size(252, 585);
            this.fpSpread.TabIndex = 1;
            this.fpSpread.EditModeOff += new System.EventHandler(this.fpSpread_EditModeOff);
            this.fpSpread.EditModeOn += new System.EventHandler(this.fpSpread_EditModeOn);
            this.fpSpread.EditChange += new FarPoint.Win.Spread.EditorNotifyEventHandler(this.fpSpread_EditChange);
            this.fpSpread.Change += new FarPoint.Win.Spread.ChangeEventHandler(this.fpSpread_Change);
            this.fpSpread.SelectionChanged += new FarPoint.Win.Spread.SelectionChangedEventHandler(this.fpSpread_SelectionChanged);
            this.fpSpread.ColumnWidthChanging += new System.Windows.Forms.ColumnWidthChangingEventHandler(this.fpSpread_ColumnWidthChanging);
            this.fpSpread.ColumnWidthChanged += new System.Windows.Forms.ColumnWidthChangedEventHandler(this.fpSpread_ColumnWidthChanged);
            this.fpSpread.RowHeightChanging += new FarPoint.Win.Spread.RowHeightChangingEventHandler(this.fpSpread_RowHeightChanging);
            this.fpSpread.RowHeightChanged += new FarPoint.Win.Spread.RowHeightChangedEventHandler(this.fpSpread_RowHeightChanged);
            this.fpSpread.UserZooming += new FarPoint.Win.Spread.ZoomEventHandler(this.fpSpread_UserZooming);
            this.fpSpread.CellDoubleClick += new FarPoint.Win.Spread.CellClickEventHandler(this.fp_CellDoubleClick);
            this.fpSpread.GotFocus += new System.EventHandler(this.fpSpread_GotFocus);
            this.fpSpread.LostFocus += new System.EventHandler(this.fpSpread_LostFocus);
            this.fpSpread.MouseDown += new System.Windows.Forms.MouseEventHandler(this.fpSpread_MouseDown);
            this.fpSpread.MouseUp += new System.Windows.Forms.MouseEventHandler(this.fpSpread_MouseUp);
            this.fpSpread.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fpSpread_KeyDown);
            this.fpSpread.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.fpSpread_PreviewKeyDown);
            // 
            // fpSpreadForPrint
            // 
            this.fpSpreadForPrint.Location = new System.Drawing.Point(0, 0);
            this.fpSpreadForPrint.Name = "fpSpreadForPrint";
            this.fpSpreadForPrint.Size = new System.Drawing.Size(200, 100);
            this.fpSpreadForPrint.TabIndex = 4;
            this.fpSpreadForPrint.TabStop = false;
            this.fpSpreadForPrint.Visible = false;
            // 
            // fpSpreadForFormula
            // 
            this.fpSpreadForFormula.Location = new System.Drawing.Point(0, 0);
            this.fpSpreadForFormula.Name = "fpSpreadForFormula";
            this.fpSpreadForFormula.Size = new System.Drawing.Size(200, 100);
            this.fpSpreadForFormula.TabIndex = 5;
            this.fpSpreadForFormula.TabStop = false;
            this.fpSpreadForFormula.Visible = false;
            this.fpSpreadForFormula.Sheets.Add(this.fpSheetForFormula);
            // 
            // fpTempSpread
            // 
            this.fpTempSpread.Location = new System.Drawing.Point(0, 0);
            this.fpTempSpread.Name = "fpTempSpread";
            this.fpTempSpread.Size = new System.Drawing.Size(200, 100);
            this.fpTempSpread.TabIndex = 6;
            this.fpTempSpread.TabStop = false;
            this.fpTempSpread.Visible = false;
            // 
            // fpSheetForFormula
            // 
            this.fpSheetForFormula.ColumnCount = 501;
            this.fpSheetForFormula.RowCount = 2001;
            this.fpSheetForFormula.CellChanged += new FarPoint.Win.Spread.SheetViewEventHandler(this.fpSheetFormula_CellChanged);
            // 
            // contextObjectView
            // 
            this.contextObjectView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.contextUndo,
                this.contextRedo,
                this.toolStripSeparator53,
                this.contextCut,
                this.contextCopy,
                this.contextPaste,
                this.contextDelete,
                this.toolStripSeparator54,
                this.contextCopyString,
                this.contextPasteString,
                this.contextDeleteString,
                this.contextCopyFormat,
                this.contextPasteFormat,
                this.toolStripSeparator55,
                this.contextGoupSet,
                this.contextArrangeObjects,
                this.toolStripSeparator65,
                this.contextHold,
                this.context_everyword
            });
            this.contextObjectView.Name = "contextObjectView";
            // 
            // contextUndo
            // 
            this.contextUndo.Name = "contextUndo";
            this.contextUndo.Text = "元に戻す(&U)";
            this.contextUndo.Click += new System.EventHandler(this.menuEditUndo_Click);
            // 
            // contextRedo
            // 
            this.contextRedo.Name = "contextRedo";
            this.contextRedo.Text = "繰り返す(&R)";
            this.contextRedo.Click += new System.EventHandler(this.menuEditRedo_Click);
            // 
            // toolStripSeparator53
            // 
            this.toolStripSeparator53.Name = "toolStripSeparator53";
            // 
            // contextCut
            // 
            this.contextCut.Name = "contextCut";
            this.contextCut.Text = "切り取り(&T)";
            this.contextCut.Click += new System.EventHandler(this.menuEditCut_Click);
            // 
            // contextCopy
            // 
            this.contextCopy.Name = "contextCopy";
            this.contextCopy.Text = "コピー(&C)";
            this.contextCopy.Click += new System.EventHandler(this.menuEditCopy_Click);
            // 
            // contextPaste
            // 
            this.contextPaste.Name = "contextPaste";
            this.contextPaste.Text = "貼り付け(&P)";
            this.contextPaste.Click += new System.EventHandler(this.menuEditPaste_Click);
            // 
            // contextDelete
            // 
            this.contextDelete.Name = "contextDelete";
            this.contextDelete.Text = "削除(&D)";
            this.contextDelete.Click += new System.EventHandler(this.menuEditDelete_Click);
            // 
            // toolStripSeparator54
            // 
            this.toolStripSeparator54.Name = "toolStripSeparator54";
            // 
            // contextCopyString
            // 
            this.contextCopyString.Name = "contextCopyString";
            this.contextCopyString.Text = "文字列のコピー";
            this.contextCopyString.Click += new System.EventHandler(this.menuEditCopyText_Click);
            // 
            // contextPasteString
            // 
            this.contextPasteString.Name = "contextPasteString";
            this.contextPasteString.Text = "文字列の貼り付け";
            this.contextPasteString.Click += new System.EventHandler(this.menuEditPasteText_Click);
            // 
            // contextDeleteString
            // 
            this.contextDeleteString.Name = "contextDeleteString";
            this.contextDeleteString.Text = "文字列の削除";
            this.contextDeleteString.Click += new System.EventHandler(this.menuEditDeleteText_Click);
            // 
            // contextCopyFormat
            // 
            this.contextCopyFormat.Name = "contextCopyFormat";
            this.contextCopyFormat.Text = "書式のコピー";
            this.contextCopyFormat.Click += new System.EventHandler(this.menuEditCopyFormat_Click);
            // 
            // contextPasteFormat
            // 
            this.contextPasteFormat.Name = "contextPasteFormat";
            this.contextPasteFormat.Text = "書式の貼り付け";
            this.contextPasteFormat.Click += new System.EventHandler(this.menuEditPasteFormat_Click);
            // 
            // toolStripSeparator55
            // 
            this.toolStripSeparator55.Name = "toolStripSeparator55";
            // 
            // contextGoupSet
            // 
            this.contextGoupSet.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.contextGroup,
                this.contextUnGroup
            });
            this.contextGoupSet.Name = "contextGoupSet";
            this.contextGoupSet.Text = "グループ(&G)";
            // 
            // contextGroup
            // 
            this.contextGroup.Name = "contextGroup";
            this.contextGroup.Text = "グループ化(&G)";
            this.contextGroup.Click += new System.EventHandler(this.toolEditGroup_Click);
            // 
            // contextUnGroup
            // 
            this.contextUnGroup.Name = "contextUnGroup";
            this.contextUnGroup.Text = "グループ解除(&U)";
            this.contextUnGroup.Click += new System.EventHandler(this.toolEditUnGroup_Click);
            // 
            // contextArrangeObjects
            // 
            this.contextArrangeObjects.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.contextOrderTop,
                this.contextOrderBottom,
                this.contextOrderForward,
                this.contextOrderBackward
            });
            this.contextArrangeObjects.Name = "contextArrangeObjects";
            this.contextArrangeObjects.Text = "順序(&O)";
            // 
            // contextOrderTop
            // 
            this.contextOrderTop.Name = "contextOrderTop";
            this.contextOrderTop.Text = "最前面へ移動";
            this.contextOrderTop.Click += new System.EventHandler(this.menuObjectOrderTop_Click);
            // 
            // contextOrderBottom
            // 
            this.contextOrderBottom.Name = "contextOrderBottom";
            this.contextOrderBottom.Text = "最背面へ移動";
            this.contextOrderBottom.Click += new System.EventHandler(this.menuObjectOrderBottom_Click);
            // 
            // contextOrderForward
            // 
            this.contextOrderForward.Name = "contextOrderForward";
            this.contextOrderForward.Text = "前面へ移動";
            this.contextOrderForward.Click += new System.EventHandler(this.menuObjectOrderFront_Click);
            // 
            // contextOrderBackward
            // 
            this.contextOrderBackward.Name = "contextOrderBackward";
            this.contextOrderBackward.Text = "背面へ移動";
            this.contextOrderBackward.Click += new System.EventHandler(this.menuObjectOrderBack_Click);
            // 
            // toolStripSeparator65
            // 
            this.toolStripSeparator65.Name = "toolStripSeparator65";
            // 
            // contextHold
            // 
            this.contextHold.Name = "contextHold";
            this.contextHold.Text = "画面の移動(&H)";
            this.contextHold.Click += new System.EventHandler(this.contextHold_Click);
            // 
            // context_everyword
            // 
            this.context_everyword.Name = "context_everyword";
            this.context_everyword.Text = "よく使う語句(&W)...";
            this.context_everyword.Click += new System.EventHandler(this.context_everyword_Click);
            // 
            // contextTableCell
            // 
            this.contextTableCell.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.contextCellUndo,
                this.contextCellRedo,
                this.toolStripSeparator56,
                this.contextCellCut,
                this.contextCellCopy,
                this.contextCellPaste,
                this.contextCellClear
            });
            this.contextTableCell.Name = "contextTableCell";
            this.contextTableCell.Opening += new System.ComponentModel.CancelEventHandler(this.contextTableCell_Opening);
            // 
            // contextCellUndo
            // 
            this.contextCellUndo.Name = "contextCellUndo";
            this.contextCellUndo.Text = "元に戻す(&U)";
            this.contextCellUndo.Click += new System.EventHandler(this.contextCellUndo_Click);
            // 
            // contextCellRedo
            // 
            this.contextCellRedo.Name = "contextCellRedo";
            this.contextCellRedo.Text = "繰り返す(&R)";
            this.contextCellRedo.Click += new System.EventHandler(this.contextCellRedo_Click);
            // 
            // toolStripSeparator56
            // 
            this.toolStripSeparator56.Name = "toolStripSeparator56";
            // 
            // contextCellCut
            // 
            this.contextCellCut.Name = "contextCellCut";
            this.contextCellCut.Text = "切り取り(&T)";
            this.contextCellCut.Click += new System.EventHandler(this.contextCellCut_Click);
            // 
            // contextCellCopy
            // 
            this.contextCellCopy.Name = "contextCellCopy";
            this.contextCellCopy.Text = "コピー(&C)";
            this.contextCellCopy.Click += new System.EventHandler(this.contextCellCopy_Click);
            // 
            // contextCellPaste
            // 
            this.contextCellPaste.Name = "contextCellPaste";
            this.contextCellPaste.Text = "貼り付け(&P)";
            this.contextCellPaste.Click += new System.EventHandler(this.contextCellPaste_Click);
            // 
            // contextCellClear
            // 
            this.contextCellClear.Name = "contextCellClear";
            this.contextCellClear.Text = "クリア(&L)";
            this.contextCellClear.Click += new System.EventHandler(this.contextCellClear_Click);
            // 
            // contextTableRow
            // 
            this.contextTableRow.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.contextRowUndo,
                this.contextRowRedo,
                this.toolStripSeparator57,
                this.contextRowAdd,
                this.contextRowInsert,
                this.contextRowDelete,
                this.toolStripSeparator58,
                this.contextRowCut,
                this.contextRowCopy,
                this.contextRowPaste,
                this.contextRowClear
            });
            this.contextTableRow.Name = "contextTableRow";
            this.contextTableRow.Opening += new System.ComponentModel.CancelEventHandler(this.contextTableRow_Opening);
            // 
            // contextRowUndo
            // 
            this.contextRowUndo.Name = "contextRowUndo";
            this.contextRowUndo.Text = "元に戻す(&U)";
            this.contextRowUndo.Click += new System.EventHandler(this.contextCellUndo_Click);
            // 
            // contextRowRedo
            // 
            this.contextRowRedo.Name = "contextRowRedo";
            this.contextRowRedo.Text = "繰り返す(&R)";
            this.contextRowRedo.Click += new System.EventHandler(this.contextCellRedo_Click);
            // 
            // toolStripSeparator57
            // 
            this.toolStripSeparator57.Name = "toolStripSeparator57";
            // 
            // contextRowAdd
            // 
            this.contextRowAdd.Name = "contextRowAdd";
            this.contextRowAdd.Text = "行の追加(&A)";
            this.contextRowAdd.Click += new System.EventHandler(this.contextRowAdd_Click);
            // 
            // contextRowInsert
            // 
            this.contextRowInsert.Name = "contextRowInsert";
            this.contextRowInsert.Text = "行の挿入(&I)";
            this.contextRowInsert.Click += new System.EventHandler(this.contextRowInsert_Click);
            // 
            // contextRowDelete
            // 
            this.contextRowDelete.Name = "contextRowDelete";
            this.contextRowDelete.Text = "行の削除(&D)";
            this.contextRowDelete.Click += new System.EventHandler(this.contextRowDelete_Click);
            // 
            // toolStripSeparator58
            // 
            this.toolStripSeparator58.Name = "toolStripSeparator58";
            // 
            // contextRowCut
            // 
            this.contextRowCut.Name = "contextRowCut";
            this.contextRowCut.Text = "切り取り(&T)";
            this.contextRowCut.Click += new System.EventHandler(this.contextRowCut_Click);
            // 
            // contextRowCopy
            // 
            this.contextRowCopy.Name = "contextRowCopy";
            this.contextRowCopy.Text = "コピー(&C)";
            this.contextRowCopy.Click += new System.EventHandler(this.contextCellCopy_Click);
            // 
            // contextRowPaste
            // 
            this.contextRowPaste.Name = "contextRowPaste";
            this.contextRowPaste.Text = "貼り付け(&P)";
            this.contextRowPaste.Click += new System.EventHandler(this.contextCellPaste_Click);
            // 
            // contextRowClear
            // 
            this.contextRowClear.Name = "contextRowClear";
            this.contextRowClear.Text = "クリア(&L)";
            this.contextRowClear.Click += new System.EventHandler(this.contextRowClear_Click);
            // 
            // contextTableColumn
            // 
            this.contextTableColumn.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.contextColumnUndo,
                this.contextColumnRedo,
                this.toolStripSeparator59,
                this.contextColumnAdd,
                this.contextColumnInsert,
                this.contextColumnDelete,
                this.toolStripSeparator60,
                this.contextColumnCut,
                this.contextColumnCopy,
                this.contextColumnPaste,
                this.contextColumnClear
            });
            this.contextTableColumn.Name = "contextTableColumn";
            this.contextTableColumn.Opening += new System.ComponentModel.CancelEventHandler(this.contextTableColumn_Opening);
            // 
            // contextColumnUndo
            // 
            this.contextColumnUndo.Name = "contextColumnUndo";
            this.contextColumnUndo.Text = "元に戻す(&U)";
            this.contextColumnUndo.Click += new System.EventHandler(this.contextCellUndo_Click);
            // 
            // contextColumnRedo
            // 
            this.contextColumnRedo.Name = "contextColumnRedo";
            this.contextColumnRedo.Text = "繰り返す(&R)";
            this.contextColumnRedo.Click += new System.EventHandler(this.contextCellRedo_Click);
            // 
            // toolStripSeparator59
            // 
            this.toolStripSeparator59.Name = "toolStripSeparator59";
            // 
            // contextColumnAdd
            // 
            this.contextColumnAdd.Name = "contextColumnAdd";
            this.contextColumnAdd.Text = "列の追加(&A)";
            this.contextColumnAdd.Click += new System.EventHandler(this.contextColumnAdd_Click);
            // 
            // contextColumnInsert
            // 
            this.contextColumnInsert.Name = "contextColumnInsert";
            this.contextColumnInsert.Text = "列の挿入(&I)";
            this.contextColumnInsert.Click += new System.EventHandler(this.contextColumnInsert_Click);
            // 
            // contextColumnDelete
            // 
            this.contextColumnDelete.Name = "contextColumnDelete";
            this.contextColumnDelete.Text = "列の削除(&D)";
            this.contextColumnDelete.Click += new System.EventHandler(this.contextColumnDelete_Click);
            // 
            // toolStripSeparator60
            // 
            this.toolStripSeparator60.Name = "toolStripSeparator60";
            // 
            // contextColumnCut
            // 
            this.contextColumnCut.Name = "contextColumnCut";
            this.contextColumnCut.Text = "切り取り(&T)";
            this.contextColumnCut.Click += new System.EventHandler(this.contextColumnCut_Click);
            // 
            // contextColumnCopy
            // 
            this.contextColumnCopy.Name = "contextColumnCopy";
            this.contextColumnCopy.Text = "コピー(&C)";
            this.contextColumnCopy.Click += new System.EventHandler(this.contextColumnCopy_Click);
            // 
            // contextColumnPaste
            // 
            this.contextColumnPaste.Name = "contextColumnPaste";
            this.contextColumnPaste.Text = "貼り付け(&P)";
            this.contextColumnPaste.Click += new System.EventHandler(this.contextColumnPaste_Click);
            // 
            // contextColumnClear
            // 
            this.contextColumnClear.Name = "contextColumnClear";
            this.contextColumnClear.Text = "クリア(&L)";
            this.contextColumnClear.Click += new System.EventHandler(this.contextColumnClear_Click);
            // 
            // itiStatusBar
            // 
            this.itiStatusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.statusHelp,
                this.statusImageSize,
                this.statusImageDPI,
                this.statusTableSize,
                this.statusIsKANA,
                this.statusCAPSLOCK,
                this.statusNUM,
                this.statusSCROLL
            });
            this.itiStatusBar.Location = new System.Drawing.Point(0, 710);
            this.itiStatusBar.Name = "itiStatusBar";
            this.itiStatusBar.Size = new System.Drawing.Size(1016, 24);
            this.itiStatusBar.TabIndex = 1;
            // 
            // statusHelp
            // 
            this.statusHelp.Name = "statusHelp";
            this.statusHelp.Spring = true;
            this.statusHelp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // statusImageSize
            // 
            this.statusImageSize.AutoSize = false;
            this.statusImageSize.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.statusImageSize.Name = "statusImageSize";
            this.statusImageSize.Size = new System.Drawing.Size(200, 19);
            this.statusImageSize.ToolTipText = "背景画像の大きさ";
            // 
            // statusImageDPI
            // 
            this.statusImageDPI.AutoSize = false;
            this.statusImageDPI.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.statusImageDPI.Name = "statusImageDPI";
            this.statusImageDPI.Size = new System.Drawing.Size(80, 19);
            this.statusImageDPI.ToolTipText = "背景画像の解像度";
            // 
            // statusTableSize
            // 
            this.statusTableSize.AutoSize = false;
            this.statusTableSize.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.statusTableSize.Name = "statusTableSize";
            this.statusTableSize.Size = new System.Drawing.Size(130, 19);
            this.statusTableSize.ToolTipText = "表データの大きさ";
            // 
            // statusIsKANA
            // 
            this.statusIsKANA.AutoSize = false;
            this.statusIsKANA.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.statusIsKANA.Name = "statusIsKANA";
            this.statusIsKANA.Size = new System.Drawing.Size(45, 19);
            // 
            // statusCAPSLOCK
            // 
            this.statusCAPSLOCK.AutoSize = false;
            this.statusCAPSLOCK.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.statusCAPSLOCK.Name = "statusCAPSLOCK";
            this.statusCAPSLOCK.Size = new System.Drawing.Size(45, 19);
            // 
            // statusNUM
            // 
            this.statusNUM.AutoSize = false;
            this.statusNUM.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.statusNUM.Name = "statusNUM";
            this.statusNUM.Size = new System.Drawing.Size(45, 19);
            // 
            // statusSCROLL
            // 
            this.statusSCROLL.AutoSize = false;
            this.statusSCROLL.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.statusSCROLL.Name = "statusSCROLL";
            this.statusSCROLL.Size = new System.Drawing.Size(45, 19);
            // 
            // printDocument
            // 
            this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument_PrintPage);
            // 
            // MainFrame
            // 
            this.AllowDrop = true;
            this.ClientSize = new System.Drawing.Size(1016, 734);
            this.Controls.Add(this.toolStripContainer);
            this.Controls.Add(this.itiStatusBar);
            this.Controls.Add(this.fpSpreadForPrint);
            this.Controls.Add(this.fpSpreadForFormula);
            this.Controls.Add(this.fpTempSpread);
            this.KeyPreview = true;
            this.MainMenuStrip = this.itiMenuBar;
            this.Name = "MainFrame";
            this.Text = "Alrinex";
            this.Load += new System.EventHandler(this.MainFrame_Load);
            this.Shown += new System.EventHandler(this.MainFrame_Shown);
            this.SizeChanged += new System.EventHandler(this.MainFrame_SizeChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainFrame_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.MainFrame_KeyUp);
            this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Mainframe_PreviewKeyDown);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.MainFrame_DragEnter);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.MainFrame_DragDrop);
            this.itiStatusBar.ResumeLayout(false);
            this.itiStatusBar.PerformLayout();
            this.contextTableColumn.ResumeLayout(false);
            this.contextTableRow.ResumeLayout(false);
            this.contextTableCell.ResumeLayout(false);
            this.contextObjectView.ResumeLayout(false);
            this.toolStripTable.ResumeLayout(false);
            this.toolStripTable.PerformLayout();
            this.toolStripBackground.ResumeLayout(false);
            this.toolStripBackground.PerformLayout();
            this.toolStripControlObject.ResumeLayout(false);
            this.toolStripControlObject.PerformLayout();
            this.toolStripCreateShape.ResumeLayout(false);
            this.toolStripCreateShape.PerformLayout();
            this.toolStripCreateObjects.ResumeLayout(false);
            this.toolStripCreateObjects.PerformLayout();
            this.toolStripArrangeObject.ResumeLayout(false);
            this.toolStripArrangeObject.PerformLayout();
            this.toolStripEdit.ResumeLayout(false);
            this.toolStripEdit.PerformLayout();
            this.toolStripStandard.ResumeLayout(false);
            this.toolStripStandard.PerformLayout();
            this.itiMenuBar.ResumeLayout(false);
            this.itiMenuBar.PerformLayout();
            this.panelObjectView.ResumeLayout(false);
            this.tableLayoutPane.ResumeLayout(false);
            this.tbLayoutObjList.ResumeLayout(false);
            this.tbLayoutObjList.PerformLayout();
            this.pnObjList.ResumeLayout(false);
            this.menuStripVirtualHandProperty.ResumeLayout(false);
            this.menuStripVirtualHandProperty.PerformLayout();
            this.tbLayoutProperty.ResumeLayout(false);
            this.tbLayoutProperty.PerformLayout();
            this.pnProperty.ResumeLayout(false);
            this.splitContainerProperty.ResumeLayout(false);
            this.splitContainerProperty.Panel2.ResumeLayout(false);
            this.splitContainerProperty.Panel1.ResumeLayout(false);
            this.splitContainerAll.ResumeLayout(false);
            this.splitContainerAll.Panel2.ResumeLayout(false);
            this.splitContainerAll.Panel2.PerformLayout();
            this.splitContainerAll.Panel1.ResumeLayout(false);
            this.splitContainerView.ResumeLayout(false);
            this.splitContainerView.Panel2.ResumeLayout(false);
            this.splitContainerView.Panel2.PerformLayout();
            this.splitContainerView.Panel1.ResumeLayout(false);
            this.toolStripContainer.ResumeLayout(false);
            this.toolStripContainer.PerformLayout();
            this.toolStripContainer.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer.TopToolStripPanel.PerformLayout();
            this.toolStripContainer.ContentPanel.ResumeLayout(false);
            this.toolStripContainer.ContentPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// 背景（_picturebox）と入力ボックス（m_itiInBox）を載せ、スクロールで動かす表示領域
        /// </summary>
        private System.Windows.Forms.Panel panelObjectView;
        private System.Windows.Forms.ToolStripMenuItem menuFileAutoPrintAdjust;
        private System.Windows.Forms.ToolStripMenuItem menuWindowShowStartUpDialog;
    }
}
