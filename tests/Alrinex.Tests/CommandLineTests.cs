/*
 * Runs the built program as a separate mono process with command-line options and checks what it
 * prints or refuses, without opening its window. Start traces message boxes to the process output,
 * and the refusal test polls that output for the expected text. The print test first saves a table
 * and a layout through a window, then runs the program on them.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Alrinex.Objects;
using Xunit;

namespace Alrinex.Tests
{
    [Collection("The program")]
    public class CommandLineTests
    {
        /// <summary>
        /// Starts the built program with the arguments; its message boxes are traced to its output.
        /// </summary>
        private static Process Start(string arguments, StringBuilder output)
        {
            // Mono's --trace option prints each call to MessageBox.Show, with its arguments, to
            // standard output, so a message's text can be found without clicking the box.
            ProcessStartInfo info = new ProcessStartInfo("mono", "--trace=M:System.Windows.Forms.MessageBox:Show \"" + typeof(ItiApp).Assembly.Location + "\" " + arguments);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            Process process = Process.Start(info);
            // Output lines arrive on another thread, so every read and write of the builder locks
            // it. The handler is attached before reading starts, so no line is lost.
            process.OutputDataReceived += (sender, e) => { lock (output) output.AppendLine(e.Data); };
            process.BeginOutputReadLine();
            return process;
        }

        [Fact]
        public void PrintsTheChosenRowsFilledWithoutTheWindow()
        {
            string dir = TheProgram.TempDir();
            string layout = Path.Combine(dir, "layout.tp5"), table = Path.Combine(dir, "table.csv");
            RectangleF name, twice;
            MainFrame frame = TheProgram.Open();
            try
            {
                Table.NewForm(frame, new[] { "山田", "1200" }, new[] { "鈴木", "35" }, new[] { "佐藤", "8" });
                ItiRect box = Table.Box(frame, 60), count = Table.Box(frame, 90), formula = Table.Box(frame, 120);
                box.TableFieldIndex = 1;
                count.TableFieldIndex = 2;
                // The formula refers to the count box through its index, so the third box should
                // print twice the second column.
                formula.Formula = "n" + count.Index + "*2";
                name = Printer.Inches(box);
                twice = Printer.Inches(formula);
                TheProgram.OnDialog = form => Table.ChooseFile(form, table);
                TheProgram.Click(frame, "menuTableSave");
                TheProgram.OnDialog = form => Table.ChooseFile(form, layout);
                TheProgram.Click(frame, "menuFileSaveAs");
            }
            finally
            {
                TheProgram.Close(frame);
            }
            // Rows 2 to 3 of the three-row table with one copy give two pages, each inked in the
            // name and formula boxes measured above.
            string job = Printer.NewJob(() => Start("-i " + layout + " -d " + table + " -r 2-3 -n 1", new StringBuilder()).WaitForExit(60000));
            Assert.Contains("%%Pages: 2", File.ReadAllText(job));
            for (int page = 1; page <= 2; page++)
            {
                Assert.True(Printer.Ink(job, page, name));
                Assert.True(Printer.Ink(job, page, twice));
            }
        }

        [Fact]
        public void AWrongOptionOrderABadCopyCountAndAFileThatHoldsNoLayoutAreRefusedWithTheProgramsMessage()
        {
            string layout = Path.Combine(TheProgram.TempDir(), "layout.tp5");
            foreach (string[] run in new[] {
                new[] { "-d table.csv -i " + layout, Properties.Resources.InvalidOptionOrder },
                new[] { "-i " + layout + " -n 0", Properties.Resources.InvalidPrintCopies },
                new[] { "-i " + LayoutFileTests.NotALayout(), typeof(StringBuilder).FullName } })
            {
                StringBuilder output = new StringBuilder();
                Process process = Start(run[0], output);
                // Checks for the text every 100 ms for up to 30 seconds, then kills the process
                // either way.
                for (int i = 0; i < 300; i++, System.Threading.Thread.Sleep(100))
                    lock (output)
                        if (output.ToString().Contains(run[1]))
                            break;
                process.Kill();
                lock (output)
                    Assert.Contains(run[1], output.ToString());
            }
        }
    }
}
