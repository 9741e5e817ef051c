/*
 * Saves layouts and reopens them from the recent-files menu, checking that the object types,
 * regions, text, background resolution, file name and window title all come back. SaveAs builds a
 * dialog handler that fills in a save dialog's file name and clicks Save. Background200Dpi writes
 * a BMP whose header carries 200 dpi, and NotALayout writes a .tp5 file that holds a serialized
 * StringBuilder. The remaining tests cover the save prompt on closing with unsaved changes, and
 * old or foreign files ending in the program's messages and an empty layout.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Windows.Forms;
using Alrinex.Objects;
using Alrinex.Properties;
using Xunit;

namespace Alrinex.Tests
{
    [Collection("The program")]
    public class LayoutFileTests
    {
        /// <summary>
        /// Answers the save dialog of the file-dialog stand-in with a path, once its folder view has settled.
        /// </summary>
        internal static Action<Form> SaveAs(string path)
        {
            // MaxValue means the file-name box has not been seen yet.
            DateTime shown = DateTime.MaxValue;
            return form =>
            {
                // The editable file-name box is found by its exact type and its DropDown style.
                ComboBox name = form.Controls.OfType<ComboBox>().FirstOrDefault(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown);
                // Keeps the time the box was first seen, and goes back to MaxValue whenever the
                // box is missing. For example, first seen at time t, it stays t on every later
                // call while the box is there.
                shown = name == null ? DateTime.MaxValue : shown < DateTime.Now ? shown : DateTime.Now;
                // Nothing is filled in until the box has been present for one second.
                if (name == null || DateTime.Now - shown < TimeSpan.FromSeconds(1))
                    return;
                name.Text = path;
                // Clicks the button labelled "Save"; First throws if there is no such button.
                form.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
            };
        }

        /// <summary>
        /// Starts a new layout and reopens the saved one from the recent-files menu; checks that the
        /// objects and the 200-dpi background came back.
        /// </summary>
        private static void ReopenAndCompare(MainFrame frame, string path, List<ItiDrawObject> saved)
        {
            TheProgram.Click(frame, "menuFileNew");
            Assert.Empty(frame.Document.m_listObjects);
            ToolStripMenuItem menuFile = TheProgram.Field<ToolStripMenuItem>(frame, "menuFile");
            // Recent-file entries are labelled with the full path, so an exact match is enough to
            // find the entry.
            menuFile.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == path).PerformClick();
            TheProgram.Pump();
            List<ItiDrawObject> reopened = frame.Document.m_listObjects;
            // The reopened objects must match the saved ones in order, by type and by region.
            Assert.Equal(saved.Select(o => o.GetType()), reopened.Select(o => o.GetType()));
            Assert.Equal(saved.Select(o => o.Region), reopened.Select(o => o.Region));
            Assert.Equal("abc", reopened.OfType<ItiRect>().Last().Text);
            Assert.Equal(200f, frame.Document.BackgroundImage.HorizontalResolution);
            Assert.Equal(path, frame.Document.m_strFileName);
            Assert.Equal(Path.GetFileName(path) + " - Alrinex", frame.Text);
        }

        /// <summary>
        /// An A4 background at 200 dpi (libgdiplus writes no resolution, so it goes into the BMP header).
        /// </summary>
        internal static string Background200Dpi()
        {
            // 1654x2339 pixels is A4 (210 x 297 mm) at 200 dpi: 210 / 25.4 × 200 ≈ 1654.
            string path = Path.Combine(TheProgram.TempDir(), "form.bmp");
            using (Bitmap bmp = new Bitmap(1654, 2339))
                bmp.Save(path, ImageFormat.Bmp);
            byte[] data = File.ReadAllBytes(path);
            // In a BMP, bytes 38 and 42 hold the horizontal and vertical resolution in pixels per
            // metre, and 200 dpi / 0.0254 m ≈ 7874.
            BitConverter.GetBytes(7874).CopyTo(data, 38);
            BitConverter.GetBytes(7874).CopyTo(data, 42);
            File.WriteAllBytes(path, data);
            return path;
        }

        /// <summary>
        /// A .tp5 file that holds a text object in place of a layout.
        /// </summary>
        internal static string NotALayout()
        {
            string path = Path.Combine(TheProgram.TempDir(), "text.tp5");
            using (FileStream stream = File.Create(path))
                new BinaryFormatter().Serialize(stream, new StringBuilder("not a layout"));
            return path;
        }

        [Fact]
        public void SavedLayoutsReopenFromTheRecentFilesMenuWithEveryKindOfObjectAndTheBackgroundDpi()
        {
            MainFrame frame = TheProgram.Open();
            try
            {
                Paper.Drop(frame, Background200Dpi());
                TheProgram.OnDialog = form =>
                {
                    if (form is ItiNewTableDlg)
                        form.DialogResult = DialogResult.OK;
                    if (form is ItiDlgRectSetRowColumn)
                    {
                        ((ItiDlgRectSetRowColumn)form).numRow.Value = 2;
                        ((ItiDlgRectSetRowColumn)form).numCol.Value = 3;
                        form.DialogResult = DialogResult.OK;
                    }
                };
                TheProgram.Click(frame, "menuTableNew");
                // the matrix becomes its text boxes when the next tool is chosen (answered "Yes")
                Paper.Create(frame, "menuObjectNewMatrix", 40, 10, 200, 60);
                TheProgram.Answer = DialogResult.Yes;
                Paper.TextBox(frame, 80, "abc");
                // Going back to OK keeps later prompts from being answered Yes.
                TheProgram.Answer = DialogResult.OK;
                Paper.Create(frame, "menuObjectNewCheck", 40, 160, 70, 190);
                Paper.Create(frame, "menuObjectShapeStar", 100, 160, 160, 220);
                Paper.Create(frame, "menuObjectNewLabelTableLnk", 40, 240, 120, 280);
                // The image is added straight to the list, so no file dialog is involved.
                ItiImage image = new ItiImage(frame.Document);
                image.Image = new Bitmap(60, 40);
                image.Region = new RectangleF(300, 100, 60, 40);
                frame.Document.m_listObjects.Add(image);
                Paper.Create(frame, "menuObjectNewRecogRegion", 200, 400, 300, 460);
                List<ItiDrawObject> saved = new List<ItiDrawObject>(frame.Document.m_listObjects);
                // The matrix cells and the text box count as one type. With the check box, star,
                // label table, image and recognition region, that makes six distinct types.
                Assert.Equal(6, saved.Select(o => o.GetType()).Distinct().Count());

                string path = Path.Combine(TheProgram.TempDir(), "layout.tp5");
                TheProgram.OnDialog = SaveAs(path);
                TheProgram.Click(frame, "menuFileSaveAs");
                ReopenAndCompare(frame, path, saved);

                // a layout holds one table-bound object: the label table gives way to a table link
                ItiLabelTable labelTable = frame.Document.m_listObjects.OfType<ItiLabelTable>().Single();
                // The label table is selected directly through the view, and UpdateToolStrip then
                // refreshes the menus for that selection before Delete is clicked.
                frame.View.ClearSelectObjectList(null);
                frame.View.SelctedObjectAll.Add(labelTable);
                labelTable.SetSelection = true;
                frame.UpdateToolStrip();
                TheProgram.Click(frame, "menuEditDelete");
                Paper.Create(frame, "menuObjectNewTableLinker", 40, 300, 240, 380);
                saved = new List<ItiDrawObject>(frame.Document.m_listObjects);
                Assert.IsType<ItiTableLink>(saved.Last());
                // Save writes to the path the layout already has, so no dialog is answered.
                TheProgram.Click(frame, "menuFileSave");
                ReopenAndCompare(frame, path, saved);

                // File > 開く starts in the folder of the last layout
                Assert.Equal(Path.GetDirectoryName(path) + Path.DirectorySeparatorChar, TheProgram.StartFolder(frame, "menuFileOpen"));

                // save as offers the layout's own name
                TheProgram.OnDialog = SaveAs(Path.Combine(TheProgram.TempDir(), "copy.tp5"));
                TheProgram.Click(frame, "menuFileSaveAs");
                // The save dialog writes outSave.XML in the work folder, which records the file
                // name the dialog offered.
                Assert.Contains("<InitialFileName>layout.tp5</InitialFileName>", File.ReadAllText(Path.Combine(ItiApp.WorkPath, "outSave.XML")));
            }
            finally
            {
                TheProgram.Close(frame);
            }
        }

        [Fact]
        public void ExitWithUnsavedChangesAsksToSaveCancelKeepsTheWindowAndYesSavesThroughTheSaveDialog()
        {
            Paper.OnPaper(frame =>
            {
                Paper.TextBox(frame, 40, "abc");
                // Cancel answers the save prompt, so the window has to stay open.
                TheProgram.Answer = DialogResult.Cancel;
                frame.Close();
                TheProgram.Pump();
                Assert.Equal(new[] { Resources.NotifyFileSave }, TheProgram.Messages);
                Assert.False(frame.IsDisposed);

                string path = Path.Combine(TheProgram.TempDir(), "exit.tp5");
                TheProgram.Answer = DialogResult.Yes;
                TheProgram.OnDialog = SaveAs(path);
                frame.Close();
                TheProgram.Pump();
                Assert.True(frame.IsDisposed);
                Assert.True(File.Exists(path));
                // Going back to OK keeps later prompts from being answered Yes.
                TheProgram.Answer = DialogResult.OK;
            });
        }

        [Fact]
        public void OlderLayoutsThatTheConvertersRefuseAndFilesThatHoldNoLayoutEndInTheProgramsMessageAndAnEmptyLayout()
        {
            MainFrame frame = TheProgram.Open();
            try
            {
                string tp4 = Path.Combine(TheProgram.TempDir(), "old.tp4"), tp3 = Path.ChangeExtension(tp4, ".tp3");
                File.WriteAllText(tp4, "not a layout");
                File.WriteAllText(tp3, "not a layout");
                // A .tp4 file the converter refuses gives the old-version notice first and then
                // the cannot-open message for that path.
                frame.ProcessReqireOfStartUpDlg(ItiStartUpReqire.FileOpen, tp4, false);
                Assert.Equal(new[] { Resources.NotifyOldVersionFile, string.Format(Resources.FileNoFile, tp4) }, TheProgram.Messages);
                Assert.Null(frame.Document.BackgroundImage);

                // the caller of the .tp2/.tp3 converter does not look at its refusal: only the notice, then an empty layout
                TheProgram.Messages.Clear();
                // A .tp3 file gives only the old-version notice, and the layout is left empty.
                frame.ProcessReqireOfStartUpDlg(ItiStartUpReqire.FileOpen, tp3, false);
                Assert.Equal(new[] { Resources.NotifyOldVersionFile }, TheProgram.Messages);
                Assert.Null(frame.Document.BackgroundImage);
                Assert.Empty(frame.Document.m_listObjects);

                // a .tp5 that names a type no layout is made of is refused before that object is made
                string text = NotALayout();
                TheProgram.Messages.Clear();
                // The type named in the file is refused before any object is made, which gives
                // only the cannot-open message.
                frame.ProcessReqireOfStartUpDlg(ItiStartUpReqire.FileOpen, text, false);
                Assert.Equal(new[] { string.Format(Resources.FileNoFile, text) }, TheProgram.Messages);
                Assert.Null(frame.Document.BackgroundImage);
            }
            finally
            {
                // Closing in finally keeps a failed assertion from leaving the window open for the
                // next test.
                TheProgram.Close(frame);
            }
        }
    }
}
