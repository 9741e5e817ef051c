using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Alrinex.Objects;

namespace Alrinex.Tests
{
    /// <summary>
    /// Works on the paper as a user does: files dropped on the window, objects drawn through the
    /// paper's mouse handlers, keys typed on it.
    /// </summary>
    internal static class Paper
    {
        /// <summary>Opens the window, drops a 200-dpi A4 background on it, runs the test, closes the window.</summary>
        public static void OnPaper(Action<MainFrame> test)
        {
            MainFrame frame = TheProgram.Open();
            try
            {
                LoadBackground(frame);
                test(frame);
            }
            finally
            {
                TheProgram.Close(frame);
            }
        }

        public static void LoadBackground(MainFrame frame)
        {
            string path = Path.Combine(TheProgram.TempDir(), "form.png");
            using (Bitmap bmp = new Bitmap(1654, 2339))
            {
                bmp.SetResolution(200, 200);
                bmp.Save(path, ImageFormat.Png);
            }
            Drop(frame, path);
        }

        public static void Drop(MainFrame frame, string path)
        {
            Call(frame, "MainFrame_DragDrop", frame, new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { path }), 0, 0, 0, DragDropEffects.All, DragDropEffects.All));
            TheProgram.Pump();
        }

        /// <summary>Draws a text box at the given top, types its text, takes the select tool and clicks the empty paper.</summary>
        public static ItiRect TextBox(MainFrame frame, int top, string text)
        {
            ItiRect rect = (ItiRect)Create(frame, "menuObjectNewText", 40, top, 240, top + 60);
            Type(frame, text);
            TheProgram.Click(frame, "menuObjectSelectObject");
            Drag(frame, 400, 400, 400, 400);
            return rect;
        }

        /// <summary>Chooses a create tool by its menu item and drags it on the paper (picture-box pixels).</summary>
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

        /// <summary>Types on the paper: the first key opens the editor over the selected text box.</summary>
        public static void Type(MainFrame frame, string text)
        {
            Control box = TheProgram.Field<Control>(frame, "_picturebox");
            Call(frame, "pictureBoxObjectView_PreviewKeyDown", box, new PreviewKeyDownEventArgs(Keys.A));
            foreach (char c in text)
                typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { new KeyPressEventArgs(c) });
            TheProgram.Pump();
        }

        /// <summary>Picks an item in a combo's drop-down list in Mono's order: the index changes, then the commit.</summary>
        public static void Pick(ComboBox combo, int index)
        {
            combo.SelectedIndex = index;
            typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(combo, new object[] { EventArgs.Empty });
        }

        /// <summary>Presses a key on a combo in Mono's order: the combo acts on the key, then raises KeyDown.</summary>
        public static void Press(ComboBox combo, Keys key)
        {
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(combo, new object[] { new KeyEventArgs(key) });
        }

        public static void Call(MainFrame frame, string method, params object[] args)
        {
            typeof(MainFrame).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(frame, args);
        }
    }
}
