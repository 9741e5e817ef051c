/*
 * Opens the main window through TheProgram and checks that it is visible with nine top-level
 * menus, a document, a view and at least one of its two panes shown, and that no message box was
 * answered. The finally block closes the frame even after a failed assertion.
 */
using System.Windows.Forms;
using Xunit;

namespace Alrinex.Tests
{
    [Collection("The program")]
    public class StartTests
    {
        [Fact]
        public void MainWindowOpensWithItsMenusStripsAndPanes()
        {
            MainFrame frame = TheProgram.Open();
            try
            {
                Assert.True(frame.Visible);
                MenuStrip menu = TheProgram.Field<MenuStrip>(frame, "itiMenuBar");
                Assert.Equal(9, menu.Items.Count);
                Assert.NotNull(frame.Document);
                Assert.NotNull(frame.View);
                Assert.True(TheProgram.Field<Control>(frame, "fpSpread").Visible || TheProgram.Field<Control>(frame, "_picturebox").Visible);
                Assert.Empty(TheProgram.Messages);
            }
            finally
            {
                TheProgram.Close(frame);
            }
        }
    }
}
