/*
 * Works the View and Window menus and the tool strips of the main window, then checks the document
 * flags, layout panels and strip positions they change. Two tests run inside Paper.OnPaper. The
 * guide test opens its own frame, drops a background on it and closes it in finally. Modal boxes
 * are answered through TheProgram: an OnDialog handler fills the guide dialog, and message box
 * texts are collected in TheProgram.Messages. Strips are pressed, released and double-clicked by
 * invoking Control's protected mouse handlers by reflection, and the rowsShown check runs after
 * each change to the strips.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Alrinex.Objects;
using Xunit;

namespace Alrinex.Tests
{
    [Collection("The program")]
    public class ViewTests
    {
        [Fact]
        public void ViewMenuTogglesRulerGridSnapStatusBarAndTheWindowLayouts()
        {
            Paper.OnPaper(frame =>
            {
                ItiDocument doc = frame.Document;
                TableLayoutPanel pane = TheProgram.Field<TableLayoutPanel>(frame, "tableLayoutPane");
                // The ruler flag is read first, so the test holds for whichever state the window
                // starts in. Turning the ruler on gives the pane's first column a width of 20, and
                // turning it off gives 0.
                bool ruler = doc.m_bIsRulerOn;
                TheProgram.Click(frame, "menuViewRuler");
                Assert.Equal(!ruler, doc.m_bIsRulerOn);
                Assert.Equal(ruler ? 0f : 20f, pane.ColumnStyles[0].Width);
                // The asserts below expect one click each to leave grid and snap on, with snapping
                // toward the right-bottom.
                TheProgram.Click(frame, "menuViewGrid");
                TheProgram.Click(frame, "menuViewGrideSnap");
                TheProgram.Click(frame, "menuViewGrideSnapDirectionRightBottom");
                Assert.True(doc.m_bIsGridOn);
                Assert.True(doc.m_bIsSnapeToGrid);
                Assert.Equal(ItiGridSnapDirection.RightBottom, doc.m_itiGridSnapDirect);
                TheProgram.Click(frame, "menuViewStatusBar");
                // One click hides the status bar.
                Assert.False(TheProgram.Field<Control>(frame, "itiStatusBar").Visible);

                SplitContainer split = TheProgram.Field<SplitContainer>(frame, "splitContainerView");
                // Object view alone collapses the second panel. Table view brings it back with the
                // splitter at the first panel's minimum size.
                TheProgram.Click(frame, "menuWindowObjectView");
                Assert.True(split.Panel2Collapsed);
                TheProgram.Click(frame, "menuWindowTable");
                Assert.False(split.Panel2Collapsed);
                Assert.Equal(split.Panel1MinSize, split.SplitterDistance);
                TheProgram.Click(frame, "menuWindowObjectView");
                TheProgram.Click(frame, "menuWindowBoth");
                // Both panes put the splitter three quarters across using integer division, so a
                // width of 1001 gives 1001 / 4 = 250, then 250 * 3 = 750.
                Assert.Equal(split.Width / 4 * 3, split.SplitterDistance);
                Assert.Empty(TheProgram.Messages);
            });
        }

        [Fact]
        public void NewVerticalGuideMustLieWithinThePaperWidthAndDeleteAllRemovesTheGuides()
        {
            MainFrame frame = TheProgram.Open();
            try
            {
                Paper.Drop(frame, LayoutFileTests.Background200Dpi());
                // value holds the text for the next guide dialog. The handler sets it to null
                // after use, so a guide dialog shown again, as after a refused value, is
                // cancelled.
                string value = "250";
                TheProgram.OnDialog = form =>
                {
                    CreateGuide guide = form as CreateGuide;
                    // Forms of any other type are left as they are.
                    if (guide == null)
                        return;
                    if (value == null)
                    {
                        guide.DialogResult = DialogResult.Cancel;
                        return;
                    }
                    // The value is entered as the distance of a vertical guide.
                    guide.radioButtonVertical.Checked = true;
                    guide.textBoxValue.Text = value;
                    value = null;
                    // clicked after this tick, so that a refusal's message box can be answered
                    guide.BeginInvoke((Action)TheProgram.Field<Button>(guide, "buttonOK").PerformClick);
                };
                // A4 is 210 mm wide: 250 mm from the left edge is refused
                TheProgram.Click(frame, "menuViewNewGuide");
                // The value 250 is refused: no vertical guide is added, and exactly one answered
                // message names 210.
                Assert.Empty(frame.Document.m_listVGuide);
                Assert.Single(TheProgram.Messages, m => m.Contains("210"));

                // The value 50 lies within the width, so one vertical guide is added and guides
                // are turned on.
                value = "50";
                TheProgram.Click(frame, "menuViewNewGuide");
                Assert.Single(frame.Document.m_listVGuide);
                Assert.Empty(frame.Document.m_listHGuide);
                Assert.True(frame.Document.m_bIsGuideOn);
                // One click each turns on guide locking and snapping to guides.
                TheProgram.Click(frame, "menuViewLockGuide");
                TheProgram.Click(frame, "menuViewGuideSnap");
                Assert.True(frame.Document.m_bLockGuid);
                Assert.True(frame.Document.m_bIsSnapeToGuide);
                // Deleting all guides empties the vertical list and also turns guide snapping off.
                TheProgram.Click(frame, "menuViewDeleteAllGuide");
                Assert.Empty(frame.Document.m_listVGuide);
                Assert.False(frame.Document.m_bIsSnapeToGuide);
            }
            finally
            {
                TheProgram.Close(frame);
            }
        }

        [Fact]
        public void ToolStripsHideResetChangeIconSizeAndFloatByTheirGripAndDockBackInTheirOwnRow()
        {
            Paper.OnPaper(frame =>
            {
                ToolStrip standard = TheProgram.Field<ToolStrip>(frame, "toolStripStandard");
                ToolStrip shape = TheProgram.Field<ToolStrip>(frame, "toolStripCreateShape");
                ToolStripPanel top = TheProgram.Field<ToolStripContainer>(frame, "toolStripContainer").TopToolStripPanel;
                // every shown strip lies on the panel, its rows following one another with none left empty
                Action rowsShown = () =>
                {
                    // bottom is the lowest edge seen so far. Taken top first, each shown strip
                    // must start at or above it, so no empty band opens between rows, and it must
                    // overlap no other shown strip. At the end, bottom must equal the panel's
                    // height.
                    int bottom = 0;
                    foreach (Control strip in top.Controls.Cast<Control>().Where(c => c.Visible).OrderBy(c => c.Top))
                    {
                        Assert.True(strip.Top <= bottom, strip.Name);
                        Assert.DoesNotContain(top.Controls.Cast<Control>(), c => c != strip && c.Visible && c.Bounds.IntersectsWith(strip.Bounds));
                        bottom = Math.Max(bottom, strip.Bottom);
                    }
                    Assert.Equal(top.Height, bottom);
                };
                // Hiding the standard strip must leave its row closed up.
                TheProgram.Click(frame, "menuViewMainToolbar");
                Assert.False(standard.Visible);
                rowsShown();
                // Reset shows the strip again at 31 pixels high, and switching the icon size
                // brings it to 24.
                TheProgram.Click(frame, "menuViewResetToolbar");
                Assert.True(standard.Visible);
                Assert.Equal(31, standard.Height);
                TheProgram.Click(frame, "menuViewSwitchToolbarIcon");
                Assert.Equal(24, standard.Height);

                // drag the grip of the shape strip onto the paper: it floats in its own window
                MethodInfo mouseDown = typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic);
                MethodInfo mouseUp = typeof(Control).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic);
                Action<ToolStrip> drag = strip =>
                {
                    // The grip is pressed one pixel in and five down from its corner. The cursor
                    // is then moved to point (200, 200) of the paper in screen coordinates and the
                    // events are pumped before release, so the strip is let go over the paper.
                    Point grip = new Point(strip.GripRectangle.X + 1, strip.GripRectangle.Y + 5);
                    mouseDown.Invoke(strip, new object[] { new MouseEventArgs(MouseButtons.Left, 1, grip.X, grip.Y, 0) });
                    Cursor.Position = TheProgram.Field<Control>(frame, "_picturebox").PointToScreen(new Point(200, 200));
                    TheProgram.Pump();
                    mouseUp.Invoke(strip, new object[] { new MouseEventArgs(MouseButtons.Left, 1, grip.X, grip.Y, 0) });
                    TheProgram.Pump();
                };
                drag(shape);
                // The floating window's field name is used as it stands.
                Control floating = TheProgram.Field<Control>(frame, "float_tool_reate_shape");
                Assert.Same(floating, shape.Parent);
                Assert.True(floating.Visible);

                // double-click its title: back among the docked strips, overlapping none of them
                typeof(Control).GetMethod("OnMouseDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(floating, new object[] { new MouseEventArgs(MouseButtons.Left, 2, 20, 5, 0) });
                TheProgram.Pump();
                Assert.Same(top, shape.Parent);
                Assert.DoesNotContain(top.Controls.Cast<Control>(), c => c != shape && c.Bounds.IntersectsWith(shape.Bounds));

                // a new user's rows (the program's defaults): float the standard strip and drop its window back on them
                ItiRegistry.AutoValue.ToolBarLocation = ItiRegistry.AutoValue.DefaultToolBarLocation();
                frame.LoadToolbarLocation();
                drag(standard);
                floating = TheProgram.Field<Control>(frame, "floatStandardForm");
                // Places the floating window at x 150 and six pixels below the strip's height, for
                // example 30 for a 24-pixel strip, then releases the mouse on it.
                floating.Location = new Point(150, standard.Height + 6);
                mouseUp.Invoke(floating, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 20, 5, 0) });
                TheProgram.Pump();
                Assert.Same(top, standard.Parent);
                rowsShown();

                // a wider window, maximised on a 1280 or a 1920 pixel screen, keeps every row shown
                foreach (int width in new[] { 1280, 1920 })
                {
                    // Each wider width must keep the rows free of gaps and overlaps.
                    frame.Width = width;
                    TheProgram.Pump();
                    rowsShown();
                }
                // while the arrange strip, on a row of its own, floats, the rows below it close up
                frame.Width = 1016;
                TheProgram.Pump();
                ToolStrip arrange = TheProgram.Field<ToolStrip>(frame, "toolStripArrangeObject");
                Assert.DoesNotContain(top.Controls.Cast<Control>(), c => c != arrange && c.Top == arrange.Top);
                // Once the arrange strip floats, the rows that were below it must close up.
                drag(arrange);
                Assert.Same(TheProgram.Field<Control>(frame, "floatArrangeObjectForm"), arrange.Parent);
                rowsShown();
                // Restores the default strip locations so that later tests start from them.
                ItiRegistry.AutoValue.ToolBarLocation = ItiRegistry.AutoValue.DefaultToolBarLocation();
            });
        }
    }
}
