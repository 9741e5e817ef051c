/*
 * Works the text-box property pane, the object list, the settings dialogs, favourite words and the
 * relation view through the handlers a user would trigger. Each test goes through Run, which
 * copies the two registry value dictionaries by reflection and runs the test on a fresh paper via
 * Paper.OnPaper. Run then restores those dictionaries and two static flags, because they outlive
 * the window. Formula tests first select a box, turn on formula editing, click other boxes to
 * insert references and press the pane's keys. The helpers must therefore run in that order:
 * TwoBoxes or TextBox, then EditFormula, then Press.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Alrinex.Objects;
using Alrinex.PropSheet;
using Xunit;

namespace Alrinex.Tests
{
    /// <summary>
    /// The property panel on the left as a user works it: a text box is selected on the paper and
    /// its pane's controls are clicked.
    /// </summary>
    [Collection("The program")]
    public class PropertyTests
    {
        /// <summary>
        /// Gets the property window the frame keeps for ItiRect and selects a tab given by its
        /// field name; the cast throws if another type comes back. The pump lets the newly shown
        /// tab lay out before its controls are used.
        /// </summary>
        internal static ItiPrpRect Pane(MainFrame frame, string tab)
        {
            ItiPrpRect prp = (ItiPrpRect)frame.GetObjectPropertyWnd(typeof(ItiRect));
            prp.PropertyContainer.SelectedTab = TheProgram.Field<TabPage>(prp, tab);
            TheProgram.Pump(100);
            return prp;
        }

        /// <summary>
        /// Clicks the named buttons in order, then pumps once: btnMultiply, btnNum2, btnSettle
        /// builds "×2" before settling it.
        /// </summary>
        private static void Press(Form pane, params string[] buttons)
        {
            foreach (string name in buttons)
                TheProgram.Field<Button>(pane, name).PerformClick();
            TheProgram.Pump(100);
        }

        /// <summary>
        /// Two text boxes, the first holding text; the second is left selected.
        /// </summary>
        private static ItiRect[] TwoBoxes(MainFrame frame, string text)
        {
            // TextBox draws each box from x 40 to 240 and y top to top + 60, so b spans y 200 to
            // 260. The zero-length drag at (100, 215) is a click inside b that leaves b selected.
            ItiRect a = Paper.TextBox(frame, 40, text), b = Paper.TextBox(frame, 200, "");
            TheProgram.Click(frame, "menuObjectSelectObject");
            Paper.Drag(frame, 100, 215, 100, 215);
            return new[] { a, b };
        }

        /// <summary>
        /// Turns on formula editing on the formula tab of the selected text box.
        /// </summary>
        private static ItiPrpRect EditFormula(MainFrame frame)
        {
            ItiPrpRect prp = Pane(frame, "tabPage_Formula");
            // Setting Checked from code raises CheckedChanged just as a click on the box would.
            TheProgram.Field<CheckBox>(prp, "chk_edit_formula").Checked = true;
            return prp;
        }

        /// <summary>
        /// Runs a test on the paper, then leaves formula editing and puts back the settings it
        /// changed: both are static and shared by every later test in the run.
        /// </summary>
        private static void Run(Action<MainFrame> test)
        {
            // stores holds the live dictionaries behind the static stores; saved holds copies
            // taken before the test.
            List<Dictionary<string, object>> stores = new List<Dictionary<string, object>>();
            List<Dictionary<string, object>> saved = new List<Dictionary<string, object>>();
            foreach (Type type in new[] { typeof(ItiRegistry.Default), typeof(ItiRegistry.AutoValue) })
            {
                // Reads the static _store object of each registry class and then its _values
                // dictionary.
                stores.Add(TheProgram.Field<Dictionary<string, object>>(type.GetField("_store", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null), "_values"));
                saved.Add(new Dictionary<string, object>(stores[stores.Count - 1]));
            }
            try
            {
                Paper.OnPaper(test);
            }
            finally
            {
                // Runs even when the test fails, so a test left in formula selection mode cannot
                // affect the next.
                ItiObjectView.IsSelectObjectModeForFormulaEdit = false;
                ItiPrpRect.m_bInputSettle = true;
                // Clears and refills the same dictionary instances so the stores keep the objects
                // they already reference. Add cannot meet a duplicate key after Clear.
                for (int i = 0; i < stores.Count; i++)
                {
                    stores[i].Clear();
                    foreach (KeyValuePair<string, object> pair in saved[i])
                        stores[i].Add(pair.Key, pair.Value);
                }
            }
        }

        [Fact]
        public void AFormulaBuiltOnTheFormulaTabShowsInTheBoxAndFollowsTheBoxItNames()
        {
            Run(frame =>
            {
                // The first box holds "12" and the second, empty box is selected.
                ItiRect[] box = TwoBoxes(frame, "12");
                ItiPrpRect prp = EditFormula(frame);
                TheProgram.Pump();
                int shown = 0;
                // A key counts only if clipping by every ancestor's client area leaves its full
                // size. Its inside, inset 4 pixels on each side so the border is left out, must
                // contain a pixel darker than half brightness. At least 10 keys must pass.
                foreach (Button key in TheProgram.Field<GroupBox>(prp, "groupBox8").Controls.OfType<Button>())
                {
                    // Each key that the pane shows whole has its label drawn on the screen.
                    Rectangle visible = key.RectangleToScreen(key.ClientRectangle);
                    for (Control parent = key.Parent; parent != null; parent = parent.Parent)
                        visible.Intersect(parent.RectangleToScreen(parent.ClientRectangle));
                    if (visible.Size != key.Size)
                        continue;
                    using (Bitmap screen = new Bitmap(key.Width - 8, key.Height - 8))
                    {
                        using (Graphics g = Graphics.FromImage(screen))
                            g.CopyFromScreen(visible.X + 4, visible.Y + 4, 0, 0, screen.Size);
                        Assert.True(Enumerable.Range(0, screen.Width * screen.Height).Any(i => screen.GetPixel(i % screen.Width, i / screen.Width).GetBrightness() < 0.5f), key.Text);
                    }
                    shown++;
                }
                Assert.True(shown >= 10, shown + " keys shown");
                // With formula editing on, clicking the first box inserts its reference ("テキスト1"
                // shown, n1 stored). × 2 and settle give 12 × 2 = 24.
                Paper.Drag(frame, 100, 60, 100, 60);
                Press(prp, "btnMultiply", "btnNum2", "btnSettle");
                Assert.Equal("\"テキスト1\"×2", box[1].FormulaText);
                Assert.Equal("n1*2", box[1].Formula);
                Assert.Equal("24", box[1].Text);
                // Settling ends the mode in which clicks on boxes pick references.
                Assert.False(ItiObjectView.IsSelectObjectModeForFormulaEdit);
                Paper.Drag(frame, 100, 60, 100, 60);
                // Typing "3" into the first box appends to "12", giving "123". The click on empty
                // paper ends the edit, and the dependent box recomputes 123 × 2 = 246.
                Paper.Type(frame, "3");
                Paper.Drag(frame, 400, 400, 400, 400);
                Assert.Equal("123", box[0].Text);
                Assert.Equal("246", box[1].Text);
            });
        }

        [Fact]
        public void TableCellsPickedOnATableLinkComputeAndFollowTheTable()
        {
            Run(frame =>
            {
                TheProgram.Click(frame, "menuWindowBoth");
                // The new table dialog is answered with 2 columns and 1 row.
                TheProgram.OnDialog = form =>
                {
                    ((ItiNewTableDlg)form).numericUpDownNColumns.Value = 2;
                    ((ItiNewTableDlg)form).numericUpDownNRows.Value = 1;
                    form.DialogResult = DialogResult.OK;
                };
                TheProgram.Click(frame, "menuTableNew");
                FarPoint.Win.Spread.SheetView sheet = frame.Document.m_itiTable.m_sheet;
                // Column indexes 1 and 2 of row 0 get 3 and 120; the formula below multiplies
                // them, 3 × 120 = 360.
                sheet.SetValue(0, 1, "3");
                sheet.SetValue(0, 2, "120");
                // The table link spans (20, 260) to (320, 320) in picture-box pixels, below the
                // text box drawn next.
                ItiTableLink link = (ItiTableLink)Paper.Create(frame, "menuObjectNewTableLinker", 20, 260, 320, 320);
                ItiRect box = Paper.TextBox(frame, 40, "");
                TheProgram.Click(frame, "menuObjectSelectObject");
                Paper.Drag(frame, 100, 60, 100, 60);
                ItiPrpRect prp = EditFormula(frame);
                Action<string> pick = label =>
                {
                    // A link cell's centre is in document units, so it is multiplied by the zoom
                    // to get picture-box pixels. A centre of (150, 290) at zoom 0.5 is clicked at
                    // (75, 145), with the cast truncating fractions.
                    PointF at = link.m_listLinkRect.Find(r => r.m_TableCellLabel == label).Center;
                    Paper.Drag(frame, (int)(at.X * frame.Document.m_fZoom), (int)(at.Y * frame.Document.m_fZoom), (int)(at.X * frame.Document.m_fZoom), (int)(at.Y * frame.Document.m_fZoom));
                };
                pick("tB1");
                Press(prp, "btnMultiply");
                pick("tA1");
                Press(prp, "btnSettle");
                Assert.Equal("\"tB1\"×\"tA1\"", box.FormulaText);
                Assert.Equal("360", box.Text);
                sheet.SetValue(0, 2, "200");
                // Raises the spread's edit-end handler as finishing a cell edit would, so the
                // linked formula recomputes: 3 × 200 = 600.
                Paper.Call(frame, "fpSpread_EditModeOff", frame.GetSpread(), EventArgs.Empty);
                Assert.Equal("600", box.Text);
            });
        }

        [Fact]
        public void ASelfReferenceBadSyntaxAndADivisionByZeroGiveTheProgramsMessagesAndLeaveTheFormulaOpenForCorrection()
        {
            Run(frame =>
            {
                ItiRect[] box = TwoBoxes(frame, "12");
                ItiPrpRect prp = EditFormula(frame);
                TextBox formula = TheProgram.Field<TextBox>(prp, "txtFormula");
                // "n2" names the selected box itself, "n1＋" ends with an operator, and the last
                // divides by zero. The check at the top of the loop confirms each failed try left
                // the box empty before the next one.
                foreach (string text in new[] { "n2", "n1＋", "\"テキスト1\"÷0" })
                {
                    Assert.Equal("", box[1].Text);
                    formula.Text = text;
                    Press(prp, "btnSettle");
                }
                Assert.Equal(new[] { Properties.Resources.DuplicateReferenceObject, Properties.Resources.InvalidFormula, Properties.Resources.InvalidFormula }, TheProgram.Messages.ToArray());
                // After the errors the formula stays open in selection mode so it can be
                // corrected; cancel ends that mode.
                Assert.True(ItiObjectView.IsSelectObjectModeForFormulaEdit);
                Press(prp, "btn_cancel");
                Assert.False(ItiObjectView.IsSelectObjectModeForFormulaEdit);
            });
        }

        [Fact]
        public void TheObjectListTogglesPrintFixAndClarityForAllOrOneRowAndSelectsByRow()
        {
            Run(frame =>
            {
                ItiRect[] box = TwoBoxes(frame, "12");
                Alrinex.PropSheet.Commons.ItiObjectList list = frame.form_view_objects;
                // One grid row for each of the two boxes.
                DataGridView grid = TheProgram.Field<DataGridView>(list, "dataGridView");
                Assert.Equal(2, grid.Rows.Count);
                // The "all" checkboxes apply to every box at once: not printed, locked, no back
                // colour.
                TheProgram.Field<CheckBox>(list, "chkPrintAll").Checked = false;
                TheProgram.Field<CheckBox>(list, "chkFixAll").Checked = true;
                TheProgram.Field<CheckBox>(list, "chkClaryAll").Checked = true;
                Assert.All(box, b => Assert.True(!b.IsPrinted && b.SetLockRegion && b.IsNoBackColor));
                // Row 1 is box[0], the first box drawn, so the list runs newest first. Cell 1 is
                // the print flag and cell 2 the lock.
                grid.Rows[1].Cells[1].Value = true;
                grid.Rows[1].Cells[2].Value = false;
                Assert.True(box[0].IsPrinted && !box[0].SetLockRegion);
                Assert.True(!box[1].IsPrinted && box[1].SetLockRegion);
                grid.ClearSelection();
                grid.Rows[1].Selected = true;
                Assert.Equal(new ItiDrawObject[] { box[0] }, frame.View.SelctedObjectAll.ToArray());

                // a click on the name of the current row starts no edit: the name stays
                Rectangle name = grid.GetCellDisplayRectangle(0, grid.CurrentCell.RowIndex, false);
                // 1 − RowIndex maps the current row to its box under that newest-first order.
                Assert.Equal(box[1 - grid.CurrentCell.RowIndex].Name, grid.CurrentRow.Cells[0].FormattedValue);
                // Sends a press and release 10 and 5 pixels inside the name cell through the
                // grid's protected handlers, as a real click would.
                foreach (string handler in new[] { "OnMouseDown", "OnMouseUp" })
                    typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 1, name.X + 10, name.Y + 5, 0) });
                TheProgram.Pump(100);
                Assert.False(grid.IsCurrentCellInEditMode);
                Assert.Equal(box[1 - grid.CurrentCell.RowIndex].Name, grid.CurrentRow.Cells[0].FormattedValue);
            });
        }

        [Fact]
        public void FontsNumberCurrencyAndDateFormatsOfTheTextTabsShowInTheBox()
        {
            Run(frame =>
            {
                ItiRect box = Paper.TextBox(frame, 40, "1234.567");
                // A font name and size picked with the mouse, then the next of each by the Down
                // key, apply to the selected box at once.
                TheProgram.Click(frame, "menuEditSelectAll");
                // Select-all is in effect, so the font changes apply to the text box through the
                // multi-selection.
                ItiPrpRect prp = Pane(frame, "tabPage_1");
                ComboBox fontName = TheProgram.Field<ComboBox>(prp, "comboBoxFontName"), fontSize = TheProgram.Field<ComboBox>(prp, "comboBoxFontSize");
                // Pick sets the index and then commits. The size items are strings, so they are
                // parsed to float before being compared with fontSize.
                Paper.Pick(fontName, 1);
                Paper.Pick(fontSize, 1);
                Assert.Equal(fontName.Items[1], box.fontName);
                Assert.Equal(float.Parse((string)fontSize.Items[1]), box.fontSize);
                // Down moves each combo from item 1 to item 2, and the box follows at once.
                Paper.Press(fontName, Keys.Down);
                Paper.Press(fontSize, Keys.Down);
                Assert.Equal(fontName.Items[2], box.fontName);
                Assert.Equal(float.Parse((string)fontSize.Items[2]), box.fontSize);
                TheProgram.Click(frame, "menuObjectSelectObject");
                Paper.Drag(frame, 100, 60, 100, 60);
                prp = Pane(frame, "tabPage_2");
                // Two decimal places round 1234.567 to 1234.57.
                TheProgram.Field<ComboBox>(prp, "cmbDecimalNum").SelectedIndex = (int)ItiNumPoint.NumPoint2;
                Assert.Equal("1234.57", box.Text);
                // Cutting down gives 1234.56 instead. Thousands separators and the currency sign
                // then make ¥1,234.56, and currency index 1 changes the sign to $.
                TheProgram.Field<ComboBox>(prp, "cmbRound").SelectedIndex = (int)ItiRoundMethod.CutDown;
                TheProgram.Field<CheckBox>(prp, "chk1000").Checked = true;
                TheProgram.Field<CheckBox>(prp, "chkCurrency").Checked = true;
                Assert.Equal("¥1,234.56", box.Text);
                TheProgram.Field<ComboBox>(prp, "cmbCurrency").SelectedIndex = 1;
                Assert.Equal("$1,234.56", box.Text);
                TheProgram.Field<CheckBox>(prp, "checkBoxUseDateFormat").Checked = true;
                // With a date format on, the box shows the current date in that format instead of
                // its number; "yyyy" gives the year alone.
                Paper.Pick(TheProgram.Field<ComboBox>(prp, "comboBoxUseDateFormat"), ItiRect.ListDateTimeFormat.IndexOf("yyyy"));
                Assert.Equal(DateTime.Now.Year.ToString(), box.Text);
                // The era format counts the year in the current era, Reiwa from 2019
                Paper.Pick(TheProgram.Field<ComboBox>(prp, "comboBoxUseDateFormat"), 6);
                Assert.Equal(string.Format("令和{0}年{1}月{2}日", DateTime.Now.Year - 2018, DateTime.Now.Month, DateTime.Now.Day), box.Text);
            });
        }

        [Fact]
        public void DefaultPropertiesSetInTheSettingMenuApplyToANewTextBox()
        {
            Run(frame =>
            {
                // The defaults are manual: bold, thousands separators, currency sign and one
                // decimal place. So a new box typed "1234" shows ¥1,234.0.
                TheProgram.OnDialog = form =>
                {
                    TheProgram.Field<RadioButton>(form, "radioButtonManualSettings").Checked = true;
                    TheProgram.Field<CheckBox>(form, "checkBoxFontBold").Checked = true;
                    TheProgram.Field<CheckBox>(form, "checkBoxSign1000").Checked = true;
                    TheProgram.Field<CheckBox>(form, "checkBoxIsUsingCurrencySign").Checked = true;
                    TheProgram.Field<ComboBox>(form, "comboBoxNumOfDecimalPoint").SelectedIndex = (int)ItiNumPoint.NumPoint1;
                    TheProgram.Field<Button>(form, "btn_ok").PerformClick();
                };
                TheProgram.Click(frame, "menuSettingDefaultProperty");
                ItiRect box = Paper.TextBox(frame, 40, "1234");
                Assert.Equal("¥1,234.0", box.Text);
                Assert.Equal(FontStyle.Bold, box.GetFirstFontStyle());
            });
        }

        [Fact]
        public void FavouriteWordsImportedInTheSettingDialogAreTypedIntoTheSelectedBox()
        {
            // The file holds two word lists; only list A's word is expected in listWordsA.
            string xml = Path.Combine(TheProgram.TempDir(), "words.xml");
            File.WriteAllText(xml, "<Words><A>御中</A><B>東京都</B></Words>");
            Run(frame =>
            {
                ItiRect box = Paper.TextBox(frame, 40, "");
                TheProgram.Click(frame, "menuObjectSelectObject");
                Paper.Drag(frame, 100, 60, 100, 60);
                DateTime importing = DateTime.MinValue;
                // MinValue marks that the settings dialog has not been seen yet. On its first
                // showing the handler picks tab 2 and queues the import and OK clicks with
                // BeginInvoke, so they run inside the dialog's own loop. Any other form seen more
                // than one second after that is used as the file dialog.
                TheProgram.OnDialog = form =>
                {
                    if (form is SetDefaultProperty && importing == DateTime.MinValue)
                    {
                        importing = DateTime.Now;
                        TheProgram.Field<TabControl>(form, "tabControl").SelectedIndex = 2;
                        form.BeginInvoke((Action)delegate
                        {
                            TheProgram.Field<Button>(form, "btnImportString").PerformClick();
                            TheProgram.Field<Button>(form, "btn_ok").PerformClick();
                        });
                    }
                    else if (!(form is SetDefaultProperty) && DateTime.Now - importing > TimeSpan.FromSeconds(1))
                    {
                        // The file dialog is reached through the form's owner field. Its private
                        // file name combo gets the path, and its open handler is invoked as the
                        // Open button would.
                        FileDialog dialog = TheProgram.Field<FileDialog>(form, "owner");
                        ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).Text = xml;
                        typeof(FileDialog).GetMethod("OnClickOpenSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { null, EventArgs.Empty });
                    }
                };
                TheProgram.Click(frame, "menuSettingDefaultProperty");
                // Opens the favourite words window, whose list A must show just the imported word.
                TheProgram.Click(frame, "context_everyword");
                ListBox words = TheProgram.Field<ListBox>(frame.wnd_favourite, "listWordsA");
                Assert.Equal(new object[] { "御中" }, words.Items.Cast<object>().ToArray());
                words.SelectedIndex = 0;
                TheProgram.Field<Button>(frame.wnd_favourite, "btnInput").PerformClick();
                Assert.Equal("御中", box.Text);
                // Typing a word into the box also records it in the recent word list.
                Assert.Contains("御中", ItiRegistry.AutoValue.WordListRecent.Cast<string>());
            });
        }

        [Fact]
        public void TheRelationViewListsTheBoxesWhoseFormulaNamesTheChosenBox()
        {
            Run(frame =>
            {
                ItiRect[] box = TwoBoxes(frame, "12");
                ItiPrpRect prp = EditFormula(frame);
                // The formula is typed directly: the second box takes the first box's value times
                // 2.
                TheProgram.Field<TextBox>(prp, "txtFormula").Text = "n1×2";
                Press(prp, "btnSettle");
                TheProgram.Click(frame, "menuRectObjectManager");
                ListView rects = TheProgram.Field<ListView>(frame.form_view_text_object, "listViewRects");
                // Selecting row 0 picks the first box. The references list then names the box
                // whose formula uses it, with that formula, and the paper selection moves to the
                // first box.
                rects.Items[0].Selected = true;
                TheProgram.Pump(100);
                ListBox references = TheProgram.Field<ListBox>(frame.form_view_text_object, "listReferences");
                Assert.Equal(new object[] { "テキスト2 : n1×2" }, references.Items.Cast<object>().ToArray());
                Assert.Same(box[0], frame.View.SelctedObject);
            });
        }
    }
}
