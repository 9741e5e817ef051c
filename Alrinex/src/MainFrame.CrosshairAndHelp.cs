/*
 * Draws and erases dashed crosshair guide lines over the picture box's parent area, decides
 * whether a menu action may run, and handles the help menu items and disposal. DrawCoordinate
 * keeps the last drawn screen point in s_ptLastCoordinateChanger, so each call can first erase the
 * previous crosshair before drawing a new one. CanDoOperation checks its conditions in order:
 * input confirmation, then a selected part set, then label editing.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

using Alrinex.MainClasses;
using Alrinex.Objects;
using Alrinex.PropSheet;
using Alrinex;
using System.Security.Policy;
using System.Security.Cryptography;
using System.Runtime.Remoting.Metadata.W3cXsd2001;
namespace Alrinex
{
	/// <summary>
	/// MainFrame の概要の説明です。
	/// </summary>
	internal partial class MainFrame : System.Windows.Forms.Form, IMessageFilter
	{
		/// <summary>
		/// メインフレームに表示する座標値の切り替え
		/// </summary>
		/// <param name="point">描画ポイント。pointが空なら座標を表示しない。</param>
		internal void DrawCoordinate(Point point)
		{
			// Both the point and the parent's client area are converted to screen coordinates
			// because DrawReversibleFrame draws on the screen, not on a control.
			Point cPoint = _picturebox.PointToScreen(point);
			Rectangle cRect = _picturebox.Parent.RectangleToScreen(_picturebox.Parent.ClientRectangle);
			//　もし描かれていたら消す（Paintイベント以外で描くと状態が保持されないため）
			if (!s_ptLastCoordinateChanger.IsEmpty)
			{
				// Reversible frames invert pixels, so drawing the same rectangle again at the
				// stored point erases it. In horizontal guide mode the vertical line is skipped,
				// and in vertical guide mode the horizontal one.
				if (_itiobject_viewer.m_itiCreateOption != ItiEnumCreateOption.createHGuide)
					ControlPaint.DrawReversibleFrame(new Rectangle(s_ptLastCoordinateChanger.X, cRect.Top, 2, cRect.Bottom - cRect.Top), Color.Gray, FrameStyle.Dashed);
				if (_itiobject_viewer.m_itiCreateOption != ItiEnumCreateOption.createVGuide)
					ControlPaint.DrawReversibleFrame(new Rectangle(cRect.Left, s_ptLastCoordinateChanger.Y, cRect.Right - cRect.Left, 2), Color.Gray, FrameStyle.Dashed);
			}
			if (!point.IsEmpty)
			{
				// Each line is 2 pixels thick and spans the whole parent area. For example, a
				// point at screen X 300 gives a vertical strip from cRect.Top to cRect.Bottom at X
				// 300.
				if (_itiobject_viewer.m_itiCreateOption != ItiEnumCreateOption.createHGuide)
					ControlPaint.DrawReversibleFrame(new Rectangle(cPoint.X, cRect.Top, 2, cRect.Bottom - cRect.Top), Color.Gray, FrameStyle.Dashed);
				if (_itiobject_viewer.m_itiCreateOption != ItiEnumCreateOption.createVGuide)
					ControlPaint.DrawReversibleFrame(new Rectangle(cRect.Left, cPoint.Y, cRect.Right - cRect.Left, 2), Color.Gray, FrameStyle.Dashed);
			}
			else
			{
				// 空の時は座標を消すだけ
				s_ptLastCoordinateChanger = System.Drawing.Point.Empty;
				return;
			}
			// Stored in screen coordinates so the next call erases exactly what was drawn here.
			s_ptLastCoordinateChanger = cPoint;
		}
		public bool CanDoOperation(object sender)
		{
			// 入力確定時以外はエラー表示とする。
			if (!ItiPrpRect.m_bInputSettle)
			{
				MessageBox.Show(Alrinex.Properties.Resources.MsgEquInputSettle,
					Application.ProductName);
				return false;
			}

			// ObjectCount is checked first so SelctedObject is read only when at least one part
			// exists.
			if (_itiobject_viewer.ObjectCount > 0)
			{ // １部品生成済み
				if (_itiobject_viewer.SelctedObject is ItiRectSet)
				{ // セットを生成した場合は、専用ダイアログ表示
					ItiRectSet cRectSet = (ItiRectSet)_itiobject_viewer.SelctedObject;
					// The set dialog takes over the request, so false is returned and the caller's
					// own action does not run.
					_itiobject_viewer.RectSetDlgFunction(sender, cRectSet);
					// ここの呼出は、元の機能を停止させる為、
					// リターンする
					return false;
				}
			}

			// 強制編集ラベル編集中は各機能を停止させる
			if (ForcedEdit_LabelTable != null && ForcedEdit_LabelTable.State == ItiLabelTable.ItiLabelTableState.EDITING)
			{
				MessageBox.Show(Alrinex.Properties.Resources.MsgExistEditingLabel,
					Application.ProductName);
				return false;
			}

			return true;
		}

		void menuHelpSearch_Click(object sender, EventArgs e)
		{
			Help.ShowHelp(this, "AlriNex.chm", HelpNavigator.TableOfContents);
		}

		void menuHelpRegister_Click(object sender, EventArgs e)
		{
			System.Diagnostics.Process.Start("xdg-open", "https://www.maker.example/pc/product-page/");   // Mono: a URL opens through xdg-open
		}

		void menuHelpUpdate_Click(object sender, EventArgs e)
		{
			System.Diagnostics.Process.Start("xdg-open", "http://www.maker.example/03download/ichiawasepro5/");
		}

		void menuHelpAbout_Click(object sender, EventArgs e)
		{
			AboutJalreLin aboutBox = new AboutJalreLin();
			aboutBox.ShowDialog();
		}

		void menuHelpTutorial_Click(object sender, EventArgs e)
		{
			try
			{
				// If the tutorial file is missing, Process.Start throws; the error is only written
				// to the log and no message is shown.
				Process.Start(Application.StartupPath + @"\AlriNex_Tutorial.chm");
			}
			catch (Exception ex)
			{
				ItiApp.WriteBJYLogFile(ex.Message);
			}
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
