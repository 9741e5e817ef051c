using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Alrinex.Extension;
using Alrinex.Objects;

namespace Alrinex.Tests
{
    /// <summary>
    /// Starts the program's main window as ItiApp.Main does (work and log paths, date formats,
    /// codec plug-ins, then MainFrame) and answers the modal boxes it shows, keeping their texts.
    /// </summary>
    internal static class TheProgram
    {
        private static bool _prepared;
        public static readonly List<string> Messages = new List<string>();
        public static DialogResult Answer = DialogResult.OK;
        /// <summary>
        /// Called with each modal form other than a message box; it may fill it in and close it.
        /// </summary>
        public static Action<Form> OnDialog;
        private static System.Windows.Forms.Timer _timer;

        public static void Prepare()
        {
            if (_prepared)
                return;
            Type app = typeof(ItiApp);
            app.GetMethod("PrepaireWorkPath", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
            app.GetMethod("PrepareLogPath", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
            ItiRect.LoadDateTimeFormatList();
            ImageCodec.LoadAllExtensionFilters(Path.GetDirectoryName(typeof(ItiApp).Assembly.Location));
            ItiRegistry.AutoValue.ShowStartUpDialog = false;
            // File dialogs start in a fresh folder, not in one a user last chose on this machine.
            ItiRegistry.AutoValue.PreviousFilePath = Path.Combine(TempDir(), "start");
            _timer = new System.Windows.Forms.Timer { Interval = 100 };
            _timer.Tick += delegate { CloseModalForms(); };
            _timer.Start();
            _prepared = true;
        }

        private static void CloseModalForms()
        {
            foreach (Form form in new List<Form>(Application.OpenForms.Cast()))
            {
                if (!form.Visible || !form.Modal)
                    continue;
                FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                if (text != null)
                {
                    Messages.Add((string)text.GetValue(form));
                    form.DialogResult = Answer;
                }
                else if (OnDialog != null)
                {
                    OnDialog(form);
                }
            }
        }

        private static IEnumerable<Form> Cast(this FormCollection forms)
        {
            foreach (Form form in forms)
                yield return form;
        }

        public static MainFrame Open()
        {
            Prepare();
            Messages.Clear();
            OnDialog = null;
            Answer = DialogResult.OK;
            MainFrame frame = new MainFrame();
            frame.Show();
            Pump();
            return frame;
        }

        public static void Close(MainFrame frame)
        {
            frame.Document.IsModified = false;
            frame.Close();
            frame.Dispose();
            Pump();
        }

        /// <summary>
        /// Lets the window handle its queued events for a while.
        /// </summary>
        public static void Pump(int milliseconds = 300)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Clicks a menu or tool-strip item by its field name in MainFrame, as a user would.
        /// </summary>
        public static void Click(MainFrame frame, string itemName)
        {
            ToolStripItem item = (ToolStripItem)typeof(MainFrame).GetField(itemName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(frame);
            item.PerformClick();
            Pump();
        }

        /// <summary>The file dialog that a Mono dialog form shows, or null for any other form.</summary>
        public static FileDialog FileDialogOf(Form form)
        {
            return form.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(form) as FileDialog;
        }

        /// <summary>
        /// Opens a file dialog by its menu or tool-strip item and cancels it; gives the folder it started in.
        /// </summary>
        public static string StartFolder(MainFrame frame, string itemName)
        {
            string start = null;
            OnDialog = form =>
            {
                start = FileDialogOf(form)?.InitialDirectory;
                form.DialogResult = DialogResult.Cancel;
            };
            Click(frame, itemName);
            return start;
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        public static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "alrinex_test_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }
    }
}
