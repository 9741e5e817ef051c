/*
 * Checks the Help menu. The About dialog must report its type name, product name and version
 * label, read in one dialog handler. The Register item must open a page through the browser set in
 * the BROWSER environment variable, here a shell script that writes each URL it is given to a
 * file.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Alrinex.Tests
{
    [Collection("The program")]
    public class HelpTests
    {
        [Fact]
        public void AboutShowsTheProductAndRegisterOpensItsPage()
        {
            string dir = TheProgram.TempDir();
            string browser = Path.Combine(dir, "browser.sh");
            string opened = Path.Combine(dir, "opened.txt");
            // The script appends its first argument, the URL, to opened.txt. The file's existence
            // is the signal the test waits for.
            File.WriteAllText(browser, "#!/bin/sh\necho \"$1\" >> " + opened + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + browser).WaitForExit();
            Environment.SetEnvironmentVariable("BROWSER", browser);
            MainFrame frame = TheProgram.Open();
            try
            {
                string about = null;
                TheProgram.OnDialog = form =>
                {
                    about = form.GetType().Name + ":" + TheProgram.Field<Label>(form, "labelProductName").Text + ":" + TheProgram.Field<Label>(form, "labelVersion").Text;
                    form.DialogResult = DialogResult.OK;
                };
                TheProgram.Click(frame, "menuHelpAbout");
                Assert.Equal("AboutJalreLin:Alrinex:バージョン 5.0.0", about);

                TheProgram.Click(frame, "menuHelpRegister");
                // Waits up to 50 times 100 ms, about five seconds, for the browser script to run.
                for (int i = 0; i < 50 && !File.Exists(opened); i++)
                    TheProgram.Pump(100);
                Assert.Contains("product-page", File.ReadAllText(opened));
            }
            finally
            {
                TheProgram.Close(frame);
                // Clearing BROWSER keeps later tests from starting the script.
                Environment.SetEnvironmentVariable("BROWSER", null);
            }
        }
    }
}
