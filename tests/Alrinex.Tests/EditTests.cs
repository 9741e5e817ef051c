using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Alrinex.MainClasses;
using Alrinex.Objects;
using Xunit;

namespace Alrinex.Tests
{
    /// <summary>
    /// Works on the paper as a user does: a background dropped on the window, objects drawn with
    /// the mouse handlers of the paper, keys typed on it.
    /// </summary>
    internal static class Paper
    {
        public static void LoadBackground(MainFrame frame)
        {
            string path = Path.Combine(TheProgram.TempDir(), "form.png");
            using (Bitmap bmp = new Bitmap(1654, 2339))
            {
                bmp.SetResolution(200, 200);
                using (Graphics g = Graphics.FromImage(bmp))
                    g.Clear(Color.White);
                bmp.Save(path, ImageFormat.Png);
            }
            Call(frame, "MainFrame_DragDrop", frame, new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { path }), 0, 0, 0, DragDropEffects.All, DragDropEffects.All));
            TheProgram.Pump();
        }

        /// <summary>
        /// Chooses a create tool by its menu item and drags it on the paper (picture-box pixels).
        /// </summary>
        public static ItiDrawObject Create(MainFrame frame, string menuItem, int x1, int y1, int x2, int y2)
        {
            TheProgram.Click(frame, menuItem);
            Drag(frame, x1, y1, x2, y2);
            return frame.Document.m_listObjects[frame.Document.m_listObjects.Count - 1];
        }

        public static void Drag(MainFrame frame, int x1, int y1, int x2, int y2)
        {
            Control box = TheProgram.Field<Control>(frame, "_picturebox");
            Call(frame, "pictureBoxObjectView_MouseDown", box, new MouseEventArgs(MouseButtons.Left, 1, x1, y1, 0));
            Call(frame, "pictureBoxObjectView_MouseMove", box, new MouseEventArgs(MouseButtons.Left, 0, (x1 + x2) / 2, (y1 + y2) / 2, 0));
            Call(frame, "pictureBoxObjectView_MouseMove", box, new MouseEventArgs(MouseButtons.Left, 0, x2, y2, 0));
            Call(frame, "pictureBoxObjectView_MouseUp", box, new MouseEventArgs(MouseButtons.Left, 1, x2, y2, 0));
            TheProgram.Pump();
        }

        /// <summary>
        /// Types on the paper: the first key opens the editor over the selected text box, each
        /// character goes where the paper's key presses go.
        /// </summary>
        public static void Type(MainFrame frame, string text)
        {
            Control box = TheProgram.Field<Control>(frame, "_picturebox");
            Call(frame, "pictureBoxObjectView_PreviewKeyDown", box, new PreviewKeyDownEventArgs(Keys.A));
            MethodInfo onKeyPress = typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic);
            foreach (char c in text)
                onKeyPress.Invoke(box, new object[] { new KeyPressEventArgs(c) });
            TheProgram.Pump();
        }

        public static void Call(MainFrame frame, string method, params object[] args)
        {
            typeof(MainFrame).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(frame, args);
        }
    }

    [Collection("The program")]
    public class EditTests
    {
        [Fact]
        public void TypedTextIsKeptInTheBoxWithItsFont()
        {
            MainFrame frame = TheProgram.Open();
            try
            {
                Paper.LoadBackground(frame);
                ItiRect rect = (ItiRect)Paper.Create(frame, "menuObjectNewText", 40, 40, 240, 100);
                Paper.Drag(frame, 400, 400, 400, 400);
                Paper.Drag(frame, 100, 60, 100, 60);
                Paper.Type(frame, "Abc");
                Paper.Drag(frame, 400, 400, 400, 400);
                Assert.NotEqual(EDITOR_STATE.EDITING, frame.TextEditor.State);
                Assert.Equal("Abc", rect.Text);
                Assert.Equal(rect.fontSize, rect.GetFirstFontSize());
                Assert.Contains(rect.GetFirstFontName(), rect.TextFormat);
            }
            finally
            {
                TheProgram.Close(frame);
            }
        }

        [Fact]
        public void CopyAndPasteGiveNewObjectsWithNewIndexesAndUndoRedoRestoreTheList()
        {
            MainFrame frame = TheProgram.Open();
            try
            {
                Paper.LoadBackground(frame);
                ItiRect rect = (ItiRect)Paper.Create(frame, "menuObjectNewText", 40, 40, 240, 100);
                Paper.Type(frame, "abc");
                Paper.Drag(frame, 400, 400, 400, 400);
                TheProgram.Click(frame, "menuEditSelectAll");
                TheProgram.Click(frame, "menuEditCopy");
                TheProgram.Click(frame, "menuEditPaste");
                TheProgram.Click(frame, "menuEditPaste");
                var list = frame.Document.m_listObjects;
                Assert.Equal(3, list.Count);
                Assert.Equal(new[] { 1, 2, 3 }, list.ConvertAll(o => o.Index).ToArray());
                Assert.Equal(new[] { "abc", "abc", "abc" }, list.ConvertAll(o => ((ItiRect)o).Text).ToArray());
                Assert.NotSame(list[1], list[2]);
                Assert.Equal(rect.Region.Left + 20, list[2].Region.Left);
                Assert.Equal(new[] { list[2] }, frame.View.SelctedObjectAll.ToArray());

                TheProgram.Click(frame, "menuEditUndo");
                Assert.Equal(new[] { 1, 2 }, frame.Document.m_listObjects.ConvertAll(o => o.Index).ToArray());
                TheProgram.Click(frame, "menuEditUndo");
                Assert.Single(frame.Document.m_listObjects);
                TheProgram.Click(frame, "menuEditRedo");
                Assert.Equal(new[] { 1, 2 }, frame.Document.m_listObjects.ConvertAll(o => o.Index).ToArray());
                Assert.Equal("abc", ((ItiRect)frame.Document.m_listObjects[1]).Text);
            }
            finally
            {
                TheProgram.Close(frame);
            }
        }

        [Fact]
        public void SelectByKindInvertDeleteAndUndo()
        {
            MainFrame frame = TheProgram.Open();
            try
            {
                Paper.LoadBackground(frame);
                ItiRect rect = (ItiRect)Paper.Create(frame, "menuObjectNewText", 40, 40, 240, 100);
                Paper.Type(frame, "abc");
                ItiDrawObject shape = Paper.Create(frame, "menuObjectShapeRect", 40, 200, 240, 300);
                TheProgram.Click(frame, "menuObjectSelectObject");
                TheProgram.Click(frame, "menuEditSelectShape");
                Assert.Equal(new[] { shape }, frame.View.SelctedObjectAll.ToArray());
                TheProgram.Click(frame, "menuEditInvertSelection");
                Assert.Equal(new ItiDrawObject[] { rect }, frame.View.SelctedObjectAll.ToArray());
                Assert.True(rect.SetSelection && !shape.SetSelection);
                TheProgram.Click(frame, "menuEditDelete");
                Assert.Equal(new[] { shape }, frame.Document.m_listObjects.ToArray());
                TheProgram.Click(frame, "menuEditUndo");
                Assert.Equal(new[] { "テキスト1", "図形1" }, frame.Document.m_listObjects.ConvertAll(o => o.Name).ToArray());
                Assert.Equal("abc", ((ItiRect)frame.Document.m_listObjects[0]).Text);
                TheProgram.Click(frame, "menuEditSelectAll");
                Assert.Equal(2, frame.View.ObjectCount);
                TheProgram.Click(frame, "menuEditClearSelection");
                Assert.Equal(0, frame.View.ObjectCount);
            }
            finally
            {
                TheProgram.Close(frame);
            }
        }

        [Fact]
        public void TextAndFormatPasteIntoTheSelectedBox()
        {
            MainFrame frame = TheProgram.Open();
            try
            {
                Paper.LoadBackground(frame);
                ItiRect from = (ItiRect)Paper.Create(frame, "menuObjectNewText", 40, 40, 240, 100);
                Paper.Type(frame, "abc");
                ItiRect to = (ItiRect)Paper.Create(frame, "menuObjectNewText", 40, 200, 240, 260);
                TheProgram.Click(frame, "menuObjectSelectObject");
                from.fontSize = 20;
                Paper.Drag(frame, 100, 70, 100, 70);
                TheProgram.Click(frame, "menuEditCopyText");
                TheProgram.Click(frame, "menuEditCopyFormat");
                Paper.Drag(frame, 100, 230, 100, 230);
                TheProgram.Click(frame, "menuEditPasteText");
                TheProgram.Click(frame, "menuEditPasteFormat");
                Assert.Equal("abc", to.Text);
                Assert.Equal(20, to.fontSize);
                Assert.Equal(20, from.fontSize);
            }
            finally
            {
                TheProgram.Close(frame);
            }
        }
    }
}
