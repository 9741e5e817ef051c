/*
 * Drives the main window's create-object tools and checks the objects they add to the document
 * list. LoadForm paints a ruled form bitmap and passes it to the window's private drop handler,
 * which loads it as the background. Draw chooses a tool by its menu item name and replays a
 * left-button press, two moves and a release on the picture box, then returns the last object in
 * the list. The first test tries every tool and answers each modal dialog through one
 * TheProgram.OnDialog handler. The second test checks that table recognition turns ruled boxes
 * into text boxes, first inside a drawn region and then across the whole form.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Alrinex.Objects;
using Xunit;

namespace Alrinex.Tests
{
    /// <summary>
    /// Every class that drives the shared program window uses the same collection name, so xUnit
    /// runs these tests one after another and not in parallel.
    /// </summary>
    [Collection("The program")]
    public class CreateObjectTests
    {
        /// <summary>
        /// Draws a 1200x800 form at 150 dpi whose boxes are ruled with 3-pixel black lines around
        /// the given white insides, and drops it on the window as the background.
        /// </summary>
        internal static void LoadForm(MainFrame frame, params Rectangle[] insides)
        {
            // Each call overwrites the same form.png in the temp folder, so the latest call
            // decides the background.
            string path = Path.Combine(TheProgram.TempDir(), "form.png");
            using (Bitmap bmp = new Bitmap(1200, 800))
            {
                bmp.SetResolution(150, 150);
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                    foreach (Rectangle inside in insides)
                    {
                        // Filling the box inflated by 3 in black and then the box itself in white
                        // leaves a 3-pixel frame. For example, inside (100,104,400,80) is first
                        // filled black as (97,101,406,86).
                        g.FillRectangle(Brushes.Black, Rectangle.Inflate(inside, 3, 3));
                        g.FillRectangle(Brushes.White, inside);
                    }
                }
                bmp.Save(path, ImageFormat.Png);
            }
            // The handler is private, so Paper.Call reaches it by name. The path goes in under the
            // FileDrop format, which is the format a file dragged onto the window carries.
            Paper.Call(frame, "MainFrame_DragDrop", frame, new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { path }), 0, 0, 0, DragDropEffects.All, DragDropEffects.All));
            // Pumping runs the queued window messages, so the background is loaded before the
            // caller starts drawing.
            TheProgram.Pump();
        }

        /// <summary>
        /// Picture-box pixel of a document point at the current zoom.
        /// </summary>
        internal static int Px(MainFrame frame, float value)
        {
            // Multiplies document points by the zoom and rounds the result. For example, at zoom
            // 0.5 the point 1100 becomes pixel 550.
            return (int)Math.Round(value * frame.Document.m_fZoom);
        }

        /// <summary>
        /// Chooses a create tool by its menu item and drags it on the paper, the mouse passing
        /// through the middle to the end point.
        /// </summary>
        internal static ItiDrawObject Draw(MainFrame frame, string menuItem, int x1, int y1, int x2, int y2)
        {
            // The click chooses the tool first, so the mouse events that follow create that kind
            // of object.
            TheProgram.Click(frame, menuItem);
            Control box = TheProgram.Field<Control>(frame, "_picturebox");
            Paper.Call(frame, "pictureBoxObjectView_MouseDown", box, new MouseEventArgs(MouseButtons.Left, 1, x1, y1, 0));
            // The middle move gives the tool a position between the two ends. For example, a drag
            // from (20,20) to (120,50) passes through (70,35).
            Paper.Call(frame, "pictureBoxObjectView_MouseMove", box, new MouseEventArgs(MouseButtons.Left, 0, (x1 + x2) / 2, (y1 + y2) / 2, 0));
            Paper.Call(frame, "pictureBoxObjectView_MouseMove", box, new MouseEventArgs(MouseButtons.Left, 0, x2, y2, 0));
            Paper.Call(frame, "pictureBoxObjectView_MouseUp", box, new MouseEventArgs(MouseButtons.Left, 1, x2, y2, 0));
            TheProgram.Pump();
            // Returns null when the list is empty. The result is the new object only if the tool
            // appended it to the end of the list.
            return frame.Document.m_listObjects.LastOrDefault();
        }

        /// <summary>
        /// Answers Mono's open dialog with a file once its folder view has settled.
        /// </summary>
        private static void ChooseFile(Form form, string path, ref DateTime seen)
        {
            // The handler is called repeatedly while the dialog is open. The first call only
            // records the time, and nothing is answered until two seconds have passed since then.
            if (seen == DateTime.MinValue)
                seen = DateTime.Now;
            if (DateTime.Now - seen < TimeSpan.FromSeconds(2))
                return;
            // The form's private owner field holds the FileDialog. The path is put into its
            // file-name box, and its open/save button handler is then invoked directly, as a click
            // would do.
            object dialog = form.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
            ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).Text = path;
            typeof(FileDialog).GetMethod("OnClickOpenSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { null, EventArgs.Empty });
        }

        [Fact]
        public void EveryKindOfObjectIsDrawnWithItsTool()
        {
            MainFrame frame = TheProgram.Open();
            // A blank 60x40 PNG gives the image tool a known size to check at the image assertion.
            string logo = Path.Combine(TheProgram.TempDir(), "logo.png");
            using (Bitmap bmp = new Bitmap(60, 40))
                bmp.Save(logo, ImageFormat.Png);
            // Stores the logo as the previous image path before any image dialog opens.
            ItiRegistry.AutoValue.PreviousImageObjectPath = logo;
            DateTime seen = DateTime.MinValue;
            // One handler answers every dialog the tools open. It gives 2 rows and 3 columns to
            // the row/column dialog, accepts the new-table dialog and clicks the accept button of
            // the PDF page dialog. Any other form is treated as the file dialog.
            TheProgram.OnDialog = form =>
            {
                if (form is ItiDlgRectSetRowColumn)
                {
                    ((ItiDlgRectSetRowColumn)form).numRow.Value = 2;
                    ((ItiDlgRectSetRowColumn)form).numCol.Value = 3;
                    form.DialogResult = DialogResult.OK;
                }
                else if (form is ItiNewTableDlg)
                    form.DialogResult = DialogResult.OK;
                else if (form.Text == "PDF文書のページ選択")
                    ((Button)form.AcceptButton).PerformClick();
                else
                    ChooseFile(form, logo, ref seen);
            };
            try
            {
                // With no boxes passed in, LoadForm gives a plain white background.
                LoadForm(frame);
                Assert.IsType<ItiRect>(Draw(frame, "menuObjectNewText", 20, 20, 120, 50));
                Assert.IsType<ItiCheck>(Draw(frame, "menuObjectNewCheck", 140, 20, 170, 50));
                string[] shapes = { "menuObjectShapeNewLine", "menuObjectShapeRect", "menuObjectShapeRound", "menuObjectShapeRoundRect", "menuObjectShapeStar",
                                    "menuObjectShapeDiamond", "menuObjectShapeHeart", "menuObjectShapeCheck1", "menuObjectShapeCheck2" };
                // Item i must produce the shape kind ItiKindShape.line + i, so the menu items must
                // stay in the same order as the enum. Each shape gets its own 30x30 cell, 40
                // pixels apart; for example, i=2 spans x 100 to 130.
                for (int i = 0; i < shapes.Length; i++)
                    Assert.Equal(ItiKindShape.line + i, ((ItiShape)Draw(frame, shapes[i], 20 + 40 * i, 80, 50 + 40 * i, 110)).m_shape);

                ItiRectSet matrix = (ItiRectSet)Draw(frame, "menuObjectNewMatrix", 20, 140, 320, 240);
                Assert.Equal(new[] { 2, 3 }, new[] { matrix.m_nNumRows, matrix.m_nNumColumns });
                RectangleF whole = matrix.Region;
                // The answer Yes goes to the prompt that appears when another tool is chosen while
                // the matrix exists; the matrix is then replaced by its cells.
                TheProgram.Answer = DialogResult.Yes;
                TheProgram.Click(frame, "menuObjectNewText");
                // Skip(1) leaves out the text box drawn first, so only the six cells from the 2x3
                // matrix remain.
                ItiRect[] cells = frame.Document.m_listObjects.OfType<ItiRect>().Skip(1).ToArray();
                Assert.Equal(6, cells.Length);
                Assert.DoesNotContain(matrix, frame.Document.m_listObjects);
                // The union of the cell regions must equal the matrix region, and each cell must
                // be a third of the matrix width, compared to zero decimal places.
                Assert.Equal(whole, cells.Select(c => c.Region).Aggregate(RectangleF.Union));
                Assert.Equal(whole.Width / 3, cells[0].Region.Width, 0);

                // The image tool needs no drag: ChooseFile answers its file dialog, and the new
                // ItiImage ends up last in the list.
                TheProgram.Click(frame, "menuObjectNewImage");
                ItiImage image = (ItiImage)frame.Document.m_listObjects.Last();
                Assert.Equal(new Size(60, 40), image.Image.Size);
                // a PDF page through the page dialog: its copy lies beside the work files
                File.Delete(Path.Combine(ItiApp.WorkPath, "RandomImageObj.bmp"));
                // The dialog handler captures the logo variable itself, so after this assignment
                // ChooseFile picks the PDF, which leads to the page-selection dialog.
                logo = BackgroundTests.MakePdf();
                // Resetting seen starts the two-second wait over again for the new file dialog.
                seen = DateTime.MinValue;
                TheProgram.Click(frame, "menuObjectNewImage");
                TheProgram.Pump(1500);
                Assert.NotSame(image, frame.Document.m_listObjects.Last());
                // The file deleted above reappears only if the PDF page was turned into an image.
                Assert.True(File.Exists(Path.Combine(ItiApp.WorkPath, "RandomImageObj.bmp")));

                // A table has to exist before the label-table tool or the table-link tool can be
                // used.
                TheProgram.Click(frame, "menuTableNew");
                ItiLabelTable label = (ItiLabelTable)Draw(frame, "menuObjectNewLabelTableLnk", 20, 260, 80, 290);
                // The label table takes its 2 rows and 3 columns from the row/column dialog
                // answer.
                Assert.Equal(new[] { 2, 3 }, new[] { label.m_nNumRows, label.m_nNumColumns });
                TheProgram.Click(frame, "menuEditUndo");
                Assert.IsType<ItiTableLink>(Draw(frame, "menuObjectNewTableLinker", 20, 260, 320, 360));
                // After the undo and the new table link, no label table is left in the list.
                Assert.Empty(frame.Document.m_listObjects.OfType<ItiLabelTable>());
            }
            finally
            {
                // Closing in finally keeps a failed assertion from leaving the window open for the
                // next test in the collection.
                TheProgram.Close(frame);
            }
        }

        [Fact]
        public void RecognitionTurnsTheRuledBoxesInsideTheRegionIntoTextBoxes()
        {
            MainFrame frame = TheProgram.Open();
            // The dialog handler captures this variable, so changing it later changes the offset
            // that the next recognition is given.
            int offset = 2;
            TheProgram.OnDialog = form =>
            {
                ((SetOffsetRecogRect)form).numericOffset.Value = offset;
                form.DialogResult = DialogResult.OK;
            };
            try
            {
                // The region drawn below covers document points 50 to 1100 across and 50 to 250
                // down, so right and left are inside it and below is not. Left's top is 4 units
                // lower than right's, and the expected names put right first.
                Rectangle right = new Rectangle(600, 100, 400, 80), left = new Rectangle(100, 104, 400, 80), below = new Rectangle(100, 300, 300, 100);
                LoadForm(frame, right, left, below);
                // Px turns document points into picture-box pixels, because the mouse events use
                // control coordinates.
                Draw(frame, "menuObjectNewRecogRegion", Px(frame, 50), Px(frame, 50), Px(frame, 1100), Px(frame, 250));
                TheProgram.Click(frame, "menuObjectRecognizeTable");
                // Recognition removes the region object it read.
                Assert.Empty(frame.Document.m_listObjects.OfType<ItiRecogRegion>());
                Assert.Equal(new[] { "テキスト1", "テキスト2" }, frame.Document.m_listObjects.Select(o => o.Name).ToArray());
                // Each box comes back shrunk by the offset of 2 on every side. For example, right
                // (600,100,400,80) becomes (602,102,396,76).
                Assert.Equal(new RectangleF[] { Rectangle.Inflate(right, -2, -2), Rectangle.Inflate(left, -2, -2) },
                    frame.Document.m_listObjects.Select(o => o.Region).ToArray());

                // without a region the whole form is read
                offset = 0;
                TheProgram.Click(frame, "menuObjectRecognizeTable");
                // The 2 boxes from the region plus 3 from the whole form give 5. With offset 0,
                // the last box matches below's inside exactly.
                Assert.Equal(5, frame.Document.m_listObjects.Count);
                Assert.Equal(below, frame.Document.m_listObjects.Last().Region);
            }
            finally
            {
                TheProgram.Close(frame);
            }
        }
    }
}
