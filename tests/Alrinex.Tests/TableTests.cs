/*
 * Drives the table pane through its menus, dialogs and mouse handlers, then checks the sheet, the
 * linked boxes and the formulas that result. The static Table class holds the shared steps.
 * NewForm answers the new-table dialog through TheProgram.OnDialog and fills the sheet. SelectRow
 * clicks a row header by invoking the spread's protected mouse handlers, Box adds a text
 * rectangle, and ChooseFile types a path into a file dialog once it has been up for a second. Each
 * test opens its own MainFrame, closes it in finally, and shares the "The program" xUnit
 * collection, so the tests run one after another.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Alrinex.Objects;
using FarPoint.Win.Spread;
using Xunit;

namespace Alrinex.Tests
{
    /// <summary>
    /// The table pane as a user works it: the new-table dialog, Mono's file dialogs, row headers.
    /// </summary>
    internal static class Table
    {
        /// <summary>
        /// Together with _shown, this records which dialog form is being answered and when it was
        /// first seen. OnDialog runs on every tick of TheProgram's 100 ms timer while the form
        /// stays open, so ChooseFile is called many times for one dialog.
        /// </summary>
        private static Form _dialog;
        private static DateTime _shown;

        /// <summary>Answers an open or save dialog with a file once its folder view has settled.</summary>
        public static void ChooseFile(Form form, string path)
        {
            // A new form restarts the one-second wait. Later calls for the same form keep the
            // first time.
            if (form != _dialog)
            {
                _dialog = form;
                _shown = DateTime.Now;
            }
            FileDialog dialog = TheProgram.FileDialogOf(form);
            // Does nothing for forms that show no FileDialog, or during the first second after the
            // form appeared, so the path is typed only after the folder view has had time to
            // settle. A later tick tries again.
            if (dialog == null || DateTime.Now - _shown < TimeSpan.FromSeconds(1))
                return;
            ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).Text = path;
            // With the path already in the private file-name box, invokes the dialog's private
            // open/save click handler with a null sender, as pressing its button would.
            typeof(FileDialog).GetMethod("OnClickOpenSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { null, EventArgs.Empty });
        }

        /// <summary>A background and a new table holding the rows of texts.</summary>
        public static SheetView NewForm(MainFrame frame, params string[][] rows)
        {
            Paper.LoadBackground(frame);
            // Switches the window to the layout with both panes before the table menu is used.
            TheProgram.Click(frame, "menuWindowBoth");
            // The column count comes from the first row's length and the row count from the number
            // of rows, then OK closes the dialog.
            TheProgram.OnDialog = form =>
            {
                ((ItiNewTableDlg)form).numericUpDownNColumns.Value = rows[0].Length;
                ((ItiNewTableDlg)form).numericUpDownNRows.Value = rows.Length;
                form.DialogResult = DialogResult.OK;
            };
            TheProgram.Click(frame, "menuTableNew");
            SheetView sheet = frame.Document.m_itiTable.m_sheet;
            // Texts go into column 1 onward and column 0 is left alone. With two texts per row,
            // the first test finds a ColumnCount of 3.
            for (int r = 0; r < rows.Length; r++)
                for (int c = 0; c < rows[r].Length; c++)
                    sheet.SetValue(r, c + 1, rows[r][c]);
            return sheet;
        }

        /// <summary>Clicks the header of a row in the table pane.</summary>
        public static void SelectRow(MainFrame frame, int row)
        {
            FpSpread spread = frame.GetSpread();
            // Starts at the top of the first row header and walks down one pixel at a time until
            // the cell two pixels right of the header lies in the wanted row.
            Rectangle header = spread.GetRowHeaderRectangle(0);
            int y = header.Top;
            while (spread.GetCellFromPixel(0, 0, header.Right + 2, y).Row != row)
                y++;
            // Sends a left click at x 3, inside the row header, and 8 pixels below the row's first
            // pixel, so it lands within the row. The pump then lets the row change take effect.
            foreach (string handler in new[] { "OnMouseDown", "OnMouseUp" })
                typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(spread, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 3, y + 8, 0) });
            TheProgram.Pump(100);
        }

        /// <summary>
        /// Draws a text rectangle from (60, y) to (160, y + 10) through the object menu and clears
        /// the selection. Tests space the boxes 30 pixels apart, so they never overlap.
        /// </summary>
        public static ItiRect Box(MainFrame frame, int y)
        {
            ItiRect rect = (ItiRect)Paper.Create(frame, "menuObjectNewText", 60, y, 160, y + 10);
            frame.View.ClearSelectObjectList(null);
            return rect;
        }
    }

    [Collection("The program")]
    public class TableTests
    {
        [Fact]
        public void TheTableMenuSizesZoomsMovesSeparatesAndShowsFieldNames()
        {
            MainFrame frame = TheProgram.Open();
            try
            {
                SheetView sheet = Table.NewForm(frame, new[] { "名前", "金額" }, new[] { "山田", "1200" });
                Assert.Equal(3, sheet.ColumnCount);
                TheProgram.Click(frame, "menuTableZoomIn");
                // One zoom-in step leaves the zoom factor at 1.25.
                Assert.Equal(1.25f, sheet.ZoomFactor);
                TheProgram.Click(frame, "menuTableAutoSize");
                // Auto size shrinks column 1 below the default width for these short texts, and
                // menuTableSize then restores the default width.
                Assert.True(sheet.GetColumnWidth(1) < SheetView.DefaultColumnWidth);
                TheProgram.Click(frame, "menuTableSize");
                Assert.Equal(SheetView.DefaultColumnWidth, sheet.GetColumnWidth(1));
                // With the moving direction set to the right, Return in cell (0, 1) moves the
                // active cell to column 2 instead of down.
                TheProgram.Click(frame, "menuTableMovingDirectionRight");
                sheet.SetActiveCell(0, 1);
                frame.Document.m_itiTable.KeyDown(new KeyEventArgs(Keys.Return));
                Assert.Equal(2, sheet.ActiveColumnIndex);
                // With the separator option on, the text "1200" in row 1, column 2 reads back as
                // the number 1200.0.
                TheProgram.Click(frame, "menuTableUseSeperator");
                Assert.Equal(1200.0, sheet.GetValue(1, 2));
                // Showing field names moves the first row into the column header. The data rows
                // shift up, so "山田" is now in row 0.
                TheProgram.Click(frame, "menuTableViewField");
                Assert.Equal("名前", sheet.ColumnHeader.Cells.Get(1, 1).Value);
                Assert.Equal("山田", sheet.GetValue(0, 1));
            }
            finally
            {
                TheProgram.Close(frame);
            }
        }

        [Fact]
        public void ARowFillsLinkedBoxesAndFormulaBoxesComputeEvenPastADivisionByZero()
        {
            MainFrame frame = TheProgram.Open();
            try
            {
                // The counts are 2, 0 and 8, so the middle row makes the formula below divide by
                // zero.
                Table.NewForm(frame, new[] { "山田", "2" }, new[] { "鈴木", "0" }, new[] { "佐藤", "8" });
                // Makes four boxes: a name, a count, a box holding 4 and a formula box.
                ItiRect name = Table.Box(frame, 60), count = Table.Box(frame, 90), four = Table.Box(frame, 120), share = Table.Box(frame, 150);
                // Name is linked to field 1 in code, while count is linked below through its
                // property pane.
                name.TableFieldIndex = 1;
                Table.SelectRow(frame, 0);
                TheProgram.Click(frame, "menuObjectSelectObject");
                // A drag that starts and ends at (100, 95) falls inside the count box, which spans
                // x 60 to 160 and y 90 to 100, so the property pane opens for it.
                Paper.Drag(frame, 100, 95, 100, 95);
                PropSheet.ItiPrpRect prp = PropertyTests.Pane(frame, "tabPage_2");
                TheProgram.Field<CheckBox>(prp, "checkBoxLinkTable").Checked = true;
                ComboBox field = TheProgram.Field<ComboBox>(prp, "comboBoxField");
                // Picking item 1 of the field list links count to field index 2, one above the
                // item index, and fills it with "2" from the selected row 0.
                Paper.Pick(field, 1);
                Assert.Equal(2, count.TableFieldIndex);
                Assert.Equal("2", count.Text);
                // Up and Down relink at once, as a mouse pick does
                Paper.Press(field, Keys.Up);
                Assert.Equal(1, count.TableFieldIndex);
                Paper.Press(field, Keys.Down);
                Assert.Equal(2, count.TableFieldIndex);
                four.TextFormat = four.UnifiedTextFormat("4");
                // The formula divides box four by box count through their "n" plus index names.
                share.Formula = "n" + four.Index + "/n" + count.Index;
                // Selecting row 0 gives 4 / 2 = 2.
                Table.SelectRow(frame, 0);
                Assert.Equal("山田", name.Text);
                Assert.Equal("2", share.m_strNumerical);
                // Row 1 divides by zero. Row 2 must still fill the name and compute 4 / 8 = 0.5
                // afterwards.
                Table.SelectRow(frame, 1);
                Table.SelectRow(frame, 2);
                Assert.Equal("佐藤", name.Text);
                Assert.Equal("0.5", share.m_strNumerical);
            }
            finally
            {
                TheProgram.Close(frame);
            }
        }

        [Fact]
        public void CsvXlsAndXlsxComeBackAsTheyWereSaved()
        {
            MainFrame frame = TheProgram.Open();
            // Each run saves into a new, uniquely named folder under the temp path.
            string dir = TheProgram.TempDir();
            try
            {
                foreach (string file in new[] { "t.xlsx", "t.xls", "t.csv" })
                {
                    // Each format gets the same texts: a number with a thousands separator, a text
                    // holding a comma and quotes, and a number with leading zeros.
                    Table.NewForm(frame, new[] { "名前", "1,234.5" }, new[] { "x,\"y\"", "007" });
                    TheProgram.OnDialog = form => Table.ChooseFile(form, Path.Combine(dir, file));
                    TheProgram.Click(frame, "menuTableSave");
                    // after the first, 表 > 開く starts in the folder of the table opened last
                    if (file != "t.xlsx")
                        Assert.Equal(dir + Path.DirectorySeparatorChar, TheProgram.StartFolder(frame, "menuTableOpen"));
                    // The open dialog is answered the same way. The longer pump leaves time for
                    // ChooseFile's one-second wait and for the load.
                    TheProgram.OnDialog = form => Table.ChooseFile(form, Path.Combine(dir, file));
                    TheProgram.Click(frame, "menuTableOpen");
                    TheProgram.Pump(1500);
                    SheetView sheet = frame.Document.m_itiTable.m_sheet;
                    // xlsx and xls give 1,234.5 back as "1234.5", while csv keeps the text as
                    // written. In every format "007" keeps its zeros and the comma and quotes
                    // survive.
                    Assert.Equal(file == "t.csv" ? "1,234.5" : "1234.5", sheet.GetValue(0, 2));
                    Assert.Equal("x,\"y\"", sheet.GetValue(1, 1));
                    Assert.Equal("007", sheet.GetValue(1, 2));
                }
            }
            finally
            {
                TheProgram.Close(frame);
            }
        }

        [Fact]
        public void FormulasFollowReferencesPrecedenceAndRoundingAndRefuseBadSyntax()
        {
            MainFrame frame = TheProgram.Open();
            try
            {
                Table.NewForm(frame, new[] { "x" });
                ItiRect a = Table.Box(frame, 60), b = Table.Box(frame, 90), c = Table.Box(frame, 120);
                // Automatic decimals let a show all three of its places in the results below.
                a.m_enumNumPoint = ItiNumPoint.NumPointAuto;
                a.TextFormat = a.UnifiedTextFormat("2.345");
                b.TextFormat = b.UnifiedTextFormat("4");
                string na = "n" + a.Index, nb = "n" + b.Index;
                // Multiplication first: 2.345 + 4 * 2 = 10.345.
                c.Formula = na + "+" + nb + "*2";
                Assert.Equal("10.345", c.m_strNumerical);
                // Brackets first: (2.345 + 4) * 2 = 12.69.
                c.Formula = "(" + na + "+" + nb + ")*2";
                Assert.Equal("12.69", c.m_strNumerical);
                a.m_enumNumPoint = ItiNumPoint.NumPoint2;
                // With two decimal places on a, a * 1 turns 2.345 into 2.35 when rounded, 2.34
                // when cut down and 2.35 when cut up.
                foreach (ItiRoundMethod round in new[] { ItiRoundMethod.Round, ItiRoundMethod.CutDown, ItiRoundMethod.CutUp })
                {
                    a.m_enumRound = round;
                    c.Formula = na + "*1";
                    Assert.Equal(round == ItiRoundMethod.CutDown ? "2.34" : "2.35", c.m_strNumerical);
                }
                // c gets its formula before a changes, so c recomputes when a becomes 8: 4 / 8 =
                // 0.5.
                c.Formula = nb + "/" + na;
                a.TextFormat = a.UnifiedTextFormat("8");
                Assert.Equal("0.5", c.m_strNumerical);
                // An unclosed bracket throws, the message is read from the inner exception, and
                // the formula is left empty afterwards.
                Exception bad = Assert.ThrowsAny<Exception>(() => c.Formula = na + "*(2");
                Assert.Equal(Properties.Resources.InvalidFormula, bad.InnerException.Message);
                Assert.Equal("", c.Formula);
            }
            finally
            {
                TheProgram.Close(frame);
            }
        }
    }
}
