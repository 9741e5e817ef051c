using System.IO;
using System.Windows.Forms;
using Alrinex.Objects;
using Alrinex.Properties;
using FarPoint.Win.Spread;
using Xunit;

namespace Alrinex.Tests
{
    [Collection("The program")]
    public class FindReplaceTests
    {
        /// <summary>
        /// A paper with three text boxes (abc1, zzz, xABCx) and, when asked, a dropped table.
        /// </summary>
        private static ItiRect[] Boxes(MainFrame frame)
        {
            Paper.LoadBackground(frame);
            string[] texts = { "abc1", "zzz", "xABCx" };
            ItiRect[] rects = new ItiRect[texts.Length];
            for (int i = 0; i < texts.Length; i++)
            {
                rects[i] = (ItiRect)Paper.Create(frame, "menuObjectNewText", 40, 40 + 80 * i, 240, 100 + 80 * i);
                Paper.Type(frame, texts[i]);
                Paper.Drag(frame, 400, 400, 400, 400);
            }
            return rects;
        }

        private static SheetView Table(MainFrame frame)
        {
            string path = Path.Combine(TheProgram.TempDir(), "data.csv");
            File.WriteAllText(path, "abc,zzz\r\nABCabc,x\r\n");
            Paper.Call(frame, "MainFrame_DragDrop", frame, new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { path }), 0, 0, 0, DragDropEffects.All, DragDropEffects.All));
            TheProgram.Pump();
            return frame.GetSpread().Sheets[0];
        }

        private static void Press(Form dialog, string button)
        {
            TheProgram.Field<Button>(dialog, button).PerformClick();
            TheProgram.Pump();
        }

        [Fact]
        public void FindSelectsEachMatchingBoxThenReportsTheEnd()
        {
            MainFrame frame = TheProgram.Open();
            try
            {
                ItiRect[] rects = Boxes(frame);
                TheProgram.Click(frame, "menuEditFindText");
                Form dialog = TheProgram.Field<Form>(frame, "finddlg");
                TheProgram.Field<TextBox>(dialog, "textFind").Text = "abc";
                Press(dialog, "butNext");
                Assert.Equal(new[] { rects[0] }, frame.View.SelctedObjectAll.ToArray());
                Press(dialog, "butNext");
                Assert.Equal(new[] { rects[2] }, frame.View.SelctedObjectAll.ToArray());
                Assert.Empty(TheProgram.Messages);
                Press(dialog, "butNext");
                Assert.Equal(new[] { Resources.ReplaceString0 }, TheProgram.Messages.ToArray());
                Assert.Empty(frame.View.SelctedObjectAll);
                Assert.True(dialog.Visible);
            }
            finally
            {
                TheProgram.Close(frame);
            }
        }

        [Fact]
        public void ReplaceAllChangesOnlyMatchingTextInBoxesAndTable()
        {
            MainFrame frame = TheProgram.Open();
            try
            {
                ItiRect[] rects = Boxes(frame);
                SheetView sheet = Table(frame);
                TheProgram.Click(frame, "menuEditReplaceText");
                Form dialog = TheProgram.Field<Form>(frame, "replacedlg");
                TheProgram.Field<TextBox>(dialog, "textFind").Text = "abc";
                TheProgram.Field<TextBox>(dialog, "textReplace").Text = "Q";
                Press(dialog, "butRplaceAll");
                Assert.Equal(new[] { "Q1", "zzz", "xQx" }, new[] { rects[0].Text, rects[1].Text, rects[2].Text });
                Assert.Equal(new object[] { "Q", "zzz", "Qq", "x" }, new[] { sheet.GetValue(0, 1), sheet.GetValue(0, 2), sheet.GetValue(1, 1), sheet.GetValue(1, 2) });
                Assert.Empty(TheProgram.Messages);
            }
            finally
            {
                TheProgram.Close(frame);
            }
        }

        [Fact]
        public void ReplaceStepsFirstFindThenReplaceTheHitAndHonourCase()
        {
            MainFrame frame = TheProgram.Open();
            try
            {
                ItiRect[] rects = Boxes(frame);
                TheProgram.Click(frame, "menuEditReplaceText");
                Form dialog = TheProgram.Field<Form>(frame, "replacedlg");
                TheProgram.Field<CheckBox>(dialog, "checkIdentCaptain").Checked = true;
                TheProgram.Field<TextBox>(dialog, "textFind").Text = "ABC";
                TheProgram.Field<TextBox>(dialog, "textReplace").Text = "-";
                Press(dialog, "butReplace");
                Assert.Equal("xABCx", rects[2].Text);
                Assert.Equal(new[] { rects[2] }, frame.View.SelctedObjectAll.ToArray());
                Press(dialog, "butReplace");
                Assert.Equal(new[] { "abc1", "zzz", "x-y" }, new[] { rects[0].Text, rects[1].Text, rects[2].Text });
                Assert.Equal(new[] { Resources.ReplaceString0 }, TheProgram.Messages.ToArray());
            }
            finally
            {
                TheProgram.Close(frame);
            }
        }
    }
}
