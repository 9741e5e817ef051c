/*
 * Runs find and replace through the dialogs the edit menu opens, over three text boxes and, in one
 * test, a sheet loaded from a dropped CSV file. The tests press the dialog buttons through their
 * private fields, then check the view's selection, the texts and cell values, and the messages the
 * program showed. The searches ignore case unless the case box is checked, and ignore half-width
 * versus full-width letters.
 */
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
        /// <summary>Three text boxes: abc1, zzz, xABCx.</summary>
        private static ItiRect[] Boxes(MainFrame frame)
        {
            // Boxes are made at 40, 120 and 200. Without case matching, "abc" matches the first
            // and the third.
            return new[] { Paper.TextBox(frame, 40, "abc1"), Paper.TextBox(frame, 120, "zzz"), Paper.TextBox(frame, 200, "xABCx") };
        }

        private static void Press(Form dialog, string button)
        {
            // The buttons are private fields reached by name. Pumping after the click lets the
            // dialog's work finish before the assertions.
            TheProgram.Field<Button>(dialog, button).PerformClick();
            TheProgram.Pump();
        }

        [Fact]
        public void FindSelectsEachMatchingBoxThenReportsTheEnd()
        {
            Paper.OnPaper(frame =>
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
                // A third search finds nothing more: the end message is shown, the selection is
                // cleared and the dialog is hidden.
                Press(dialog, "butNext");
                Assert.Equal(new[] { Resources.ReplaceString0 }, TheProgram.Messages.ToArray());
                Assert.Empty(frame.View.SelctedObjectAll);
                Assert.False(dialog.Visible);
            });
        }

        [Fact]
        public void ReplaceAllChangesOnlyMatchingTextInBoxesAndTable()
        {
            Paper.OnPaper(frame =>
            {
                ItiRect[] rects = Boxes(frame);
                string path = Path.Combine(TheProgram.TempDir(), "data.csv");
                // The assertions read this CSV back from columns 1 and 2 of the first sheet.
                File.WriteAllText(path, "abc,zzz\r\nABCabc,x\r\n");
                Paper.Drop(frame, path);
                SheetView sheet = frame.GetSpread().Sheets[0];
                TheProgram.Click(frame, "menuEditReplaceText");
                Form dialog = TheProgram.Field<Form>(frame, "replacedlg");
                TheProgram.Field<TextBox>(dialog, "textFind").Text = "abc";
                TheProgram.Field<TextBox>(dialog, "textReplace").Text = "Q";
                Press(dialog, "butRplaceAll");
                Assert.Equal(new[] { "Q1", "zzz", "xQx" }, new[] { rects[0].Text, rects[1].Text, rects[2].Text });
                // "ABCabc" becomes "QQ" because both the upper-case and the lower-case run match.
                Assert.Equal(new object[] { "Q", "zzz", "QQ", "x" }, new[] { sheet.GetValue(0, 1), sheet.GetValue(0, 2), sheet.GetValue(1, 1), sheet.GetValue(1, 2) });
                Assert.Empty(TheProgram.Messages);
                // Width is ignored unless asked for: half-width katakana find their full-width letters
                ItiRect kana = Paper.TextBox(frame, 280, "ツヨワン");
                // The half-width search text has to find the full-width box text.
                TheProgram.Field<TextBox>(dialog, "textFind").Text = "ﾂﾖﾜﾝ";
                Press(dialog, "butRplaceAll");
                Assert.Equal("Q", kana.Text);
            });
        }

        [Fact]
        public void ReplaceStepsFirstFindThenReplaceTheHitAndHonourCase()
        {
            Paper.OnPaper(frame =>
            {
                ItiRect[] rects = Boxes(frame);
                TheProgram.Click(frame, "menuEditReplaceText");
                Form dialog = TheProgram.Field<Form>(frame, "replacedlg");
                // With case matching on, "ABC" matches only the third box.
                TheProgram.Field<CheckBox>(dialog, "checkIdentCaptain").Checked = true;
                TheProgram.Field<TextBox>(dialog, "textFind").Text = "ABC";
                TheProgram.Field<TextBox>(dialog, "textReplace").Text = "-";
                // The first press only finds and selects the hit. The second press replaces it
                // and, with no hits left, shows the end message.
                Press(dialog, "butReplace");
                Assert.Equal("xABCx", rects[2].Text);
                Assert.Equal(new[] { rects[2] }, frame.View.SelctedObjectAll.ToArray());
                Press(dialog, "butReplace");
                Assert.Equal(new[] { "abc1", "zzz", "x-x" }, new[] { rects[0].Text, rects[1].Text, rects[2].Text });
                Assert.Equal(new[] { Resources.ReplaceString0 }, TheProgram.Messages.ToArray());
            });
        }
    }
}
