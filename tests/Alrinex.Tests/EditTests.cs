/*
 * Exercises the edit menu through menu clicks inside Paper.OnPaper, which hands each test a frame.
 * The tests check the document's object list, the indexes, names and texts, and the view's
 * selection after copy, cut, paste, delete, undo and redo. Other tests cover select-by-kind and
 * invert selection, recomputing a formula after its source box is copied and retyped, and copying
 * and pasting format by keys and by menu. Texts reads the text of every object, and Key sends a
 * key-down message straight to the frame's command-key handling.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Alrinex.Objects;
using Xunit;

namespace Alrinex.Tests
{
    [Collection("The program")]
    public class EditTests
    {
        private static string[] Texts(MainFrame frame)
        {
            // The cast throws if any object is not an ItiRect, so call this only while the list
            // holds text boxes alone.
            return frame.Document.m_listObjects.ConvertAll(o => ((ItiRect)o).Text).ToArray();
        }

        [Fact]
        public void CopyAndPasteGiveNewObjectsWithNewIndexesAndUndoRedoRestoreTheList()
        {
            Paper.OnPaper(frame =>
            {
                ItiRect rect = Paper.TextBox(frame, 40, "abc");
                // The new box must not be left in editing state; otherwise the edit menu commands
                // would go to the text editor and not to the objects.
                Assert.NotEqual(EDITOR_STATE.EDITING, frame.TextEditor.State);
                Assert.Contains(rect.GetFirstFontName(), rect.TextFormat);
                TheProgram.Click(frame, "menuEditSelectAll");
                TheProgram.Click(frame, "menuEditCopy");
                TheProgram.Click(frame, "menuEditPaste");
                TheProgram.Click(frame, "menuEditPaste");
                var list = frame.Document.m_listObjects;
                // Pasted objects are numbered after the existing ones (1, 2, 3); they do not take
                // the index of the copied box.
                Assert.Equal(new[] { 1, 2, 3 }, list.ConvertAll(o => o.Index).ToArray());
                Assert.Equal(new[] { "abc", "abc", "abc" }, Texts(frame));
                // The two pastes give two distinct objects, not one object added twice.
                Assert.NotSame(list[1], list[2]);
                // The second paste lies 20 units to the right of the original box.
                Assert.Equal(rect.Region.Left + 20, list[2].Region.Left);
                // After a paste, only the object just pasted is selected.
                Assert.Equal(new[] { list[2] }, frame.View.SelctedObjectAll.ToArray());
                // Each undo takes back one paste, so two undos leave only the original box.
                TheProgram.Click(frame, "menuEditUndo");
                Assert.Equal(new[] { 1, 2 }, frame.Document.m_listObjects.ConvertAll(o => o.Index).ToArray());
                TheProgram.Click(frame, "menuEditUndo");
                Assert.Single(frame.Document.m_listObjects);
                // Redo puts back the first paste with its text.
                TheProgram.Click(frame, "menuEditRedo");
                Assert.Equal(new[] { 1, 2 }, frame.Document.m_listObjects.ConvertAll(o => o.Index).ToArray());
                Assert.Equal(new[] { "abc", "abc" }, Texts(frame));
            });
        }

        [Fact]
        public void CutAndPasteBringBackTheBoxWithItsText()
        {
            Paper.OnPaper(frame =>
            {
                ItiRect rect = Paper.TextBox(frame, 40, "abc");
                TheProgram.Click(frame, "menuEditSelectAll");
                TheProgram.Click(frame, "menuEditCut");
                Assert.Empty(frame.Document.m_listObjects);
                TheProgram.Click(frame, "menuEditPaste");
                // The pasted box is a new instance, and it is numbered 1 again because the list
                // was empty.
                Assert.NotSame(rect, Assert.Single(frame.Document.m_listObjects));
                Assert.Equal(new[] { "abc" }, Texts(frame));
                Assert.Equal(1, frame.Document.m_listObjects[0].Index);
                // A copied table, pasted once the layout has no other, comes back with the paste
                TheProgram.OnDialog = form => form.DialogResult = DialogResult.OK;
                TheProgram.Click(frame, "menuTableNew");
                ItiTableLink link = (ItiTableLink)Paper.Create(frame, "menuObjectNewTableLinker", 20, 260, 320, 360);
                TheProgram.Click(frame, "menuEditSelectAll");
                TheProgram.Click(frame, "menuEditCopy");
                TheProgram.Click(frame, "menuEditDelete");
                Assert.Empty(frame.Document.m_listObjects);
                TheProgram.Click(frame, "menuEditPaste");
                // The table link comes back as a new instance even though the layout no longer has
                // it.
                Assert.NotSame(link, Assert.Single(frame.Document.m_listObjects.OfType<ItiTableLink>()));
            });
        }

        [Fact]
        public void SelectByKindInvertDeleteAndUndo()
        {
            Paper.OnPaper(frame =>
            {
                ItiRect rect = Paper.TextBox(frame, 40, "abc");
                ItiDrawObject shape = Paper.Create(frame, "menuObjectShapeRect", 40, 200, 240, 300);
                // Select-by-shape selects only the shape and leaves the text box out.
                TheProgram.Click(frame, "menuEditSelectShape");
                Assert.Equal(new[] { shape }, frame.View.SelctedObjectAll.ToArray());
                TheProgram.Click(frame, "menuEditInvertSelection");
                Assert.Equal(new ItiDrawObject[] { rect }, frame.View.SelctedObjectAll.ToArray());
                // Each object's SetSelection flag has to follow the view's selection list.
                Assert.True(rect.SetSelection && !shape.SetSelection);
                TheProgram.Click(frame, "menuEditDelete");
                Assert.Equal(new[] { shape }, frame.Document.m_listObjects.ToArray());
                TheProgram.Click(frame, "menuEditUndo");
                // Undo puts the deleted box back in its earlier place, ahead of the shape, and
                // restores its text.
                Assert.Equal(new[] { "テキスト1", "図形1" }, frame.Document.m_listObjects.ConvertAll(o => o.Name).ToArray());
                Assert.Equal("abc", ((ItiRect)frame.Document.m_listObjects[0]).Text);
                TheProgram.Click(frame, "menuEditSelectAll");
                Assert.Equal(2, frame.View.ObjectCount);
                TheProgram.Click(frame, "menuEditClearSelection");
                Assert.Equal(0, frame.View.ObjectCount);
            });
        }

        [Fact]
        public void ABoxCopiedAndThenRetypedFeedsTheFormulaThatNamesItWithItsNewText()
        {
            Paper.OnPaper(frame =>
            {
                ItiRect from = Paper.TextBox(frame, 40, "1");
                ItiRect to = Paper.TextBox(frame, 200, "");
                // The formula names its source as "n" followed by the source's Index. With an
                // index of 1 it reads "n1*2".
                to.Formula = "n" + from.Index + "*2";
                // A drag of zero length at (100,70) works as a click, which selects the first box.
                Paper.Drag(frame, 100, 70, 100, 70);
                TheProgram.Click(frame, "menuEditCopy");
                // Typing appends to the text "1", giving "12", so the formula box is expected to
                // show 12*2 = 24.
                Paper.Type(frame, "2");
                // A click on empty paper ends the editing, which lets the new text reach the
                // formula.
                Paper.Drag(frame, 400, 400, 400, 400);
                TheProgram.Click(frame, "menuEditSelectAll");
                Assert.Equal("24", to.Text);
                // pasting both leaves the formula box showing its value
                TheProgram.Click(frame, "menuEditCopy");
                TheProgram.Click(frame, "menuEditPaste");
                // Copying both boxes and pasting once gives 2 + 2 = 4 objects, and the formula box
                // still shows 24.
                Assert.Equal(4, frame.Document.m_listObjects.Count);
                Assert.Equal("24", to.Text);
            });
        }

        private static void Key(MainFrame frame, Keys keys)
        {
            // 0x100 is the Win32 WM_KEYDOWN message. Its wParam carries only the key code, while
            // the modifier keys travel in the keys argument.
            Message msg = Message.Create(frame.Handle, 0x100, (IntPtr)(keys & Keys.KeyCode), IntPtr.Zero);
            frame.force_ProcessCmdKey(ref msg, keys);
            TheProgram.Pump();
        }

        [Fact]
        public void TextByKeysAndFormatAsCopiedPasteIntoTheSelectedBox()
        {
            Paper.OnPaper(frame =>
            {
                ItiRect from = Paper.TextBox(frame, 40, "abc");
                ItiRect to = Paper.TextBox(frame, 200, "");
                from.fontSize = 20;
                Paper.Drag(frame, 100, 70, 100, 70);
                // The format is copied twice, once by Ctrl+Shift+C and once by the menu item. The
                // paste below does the same, so both paths are used.
                Key(frame, Keys.C | Keys.Control | Keys.Shift);
                TheProgram.Click(frame, "menuEditCopyFormat");
                // Changing the source after the copy shows that the format is captured at copy
                // time: the target ends up at 20, not 30.
                from.fontSize = 30;
                Paper.Drag(frame, 100, 230, 100, 230);
                Key(frame, Keys.V | Keys.Control | Keys.Shift);
                TheProgram.Click(frame, "menuEditPasteFormat");
                // Pasting the format changes the size but leaves the target's text as it was.
                Assert.Equal("abc", to.Text);
                Assert.Equal(20, to.fontSize);
            });
        }
    }
}
