/*
 * Lets tests click through the real main window without a person. Answers are queued before a
 * click. A 50 ms Windows Forms timer runs on the same thread, so it keeps ticking inside each
 * dialog's modal loop and hands the newest visible dialog the next answer. Click therefore returns
 * only after the dialogs it opened have been answered and closed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AudioDiodeConfigApp;
using AudioDiodeConfigApp.Views;

namespace Tests
{
    /// <summary>
    /// Drives the program's main window on the test's thread, as Main builds it, and answers its
    /// modal dialogs in the user's place: each dialog that opens takes the next queued answer and
    /// is logged as "caption: text".
    /// </summary>
    public sealed class FormDriver : IDisposable
    {
        /// <summary>
        /// Answers go in the order the dialogs will open; one left over when a click ends stays
        /// queued for the next dialog, even one opened by a later click.
        /// </summary>
        private readonly Queue<Action<Form>> _answers = new Queue<Action<Form>>();
        private readonly Timer _timer = new Timer { Interval = 50 };
        /// <summary>
        /// Set while an answer runs, so a tick during the answer's own clicks does not answer the
        /// same dialog twice.
        /// </summary>
        private Form _answering;
        public FormAudioDiode Form { get; }
        public List<string> Dialogs { get; } = new List<string>();

        public FormDriver(params string[] args)
        {
            // CreateView builds the window as Main does from the same arguments, so options such
            // as -nodevice take effect.
            Form = Program.CreateView(args);
            _timer.Tick += (s, e) => AnswerDialog();
            _timer.Start();
            // DoEvents lets the window's load handlers run before the test's first step.
            Form.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            _timer.Dispose();
            Form.Dispose();
        }

        public FormDriver Answer(Action<Form> answer)
        {
            _answers.Enqueue(answer);
            return this;
        }

        /// <summary>
        /// Clicks the message box's button with that text.
        /// </summary>
        public FormDriver Press(string button)
        {
            // Mnemonic ampersands are removed before comparing, so "&Yes" matches "Yes"; First
            // throws if no button has that text.
            return Answer(dialog => Find<Button>(dialog, b => b.Text.Replace("&", "") == button).PerformClick());
        }

        public FormDriver EnterFileName(string fileName)
        {
            return Answer(dialog =>
            {
                // The file name goes into the dialog's editable combo box, and whichever of Save
                // or Open the dialog has is clicked.
                Find<ComboBox>(dialog, c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = fileName;
                Find<Button>(dialog, b => b.Text.Replace("&", "") == "Save" || b.Text.Replace("&", "") == "Open").PerformClick();
            });
        }

        public FormDriver EnterText(params string[] texts)
        {
            return Answer(dialog =>
            {
                // Boxes are filled in tab order; passing more texts than the dialog has boxes
                // throws.
                var boxes = All<TextBox>(dialog).OrderBy(t => t.TabIndex).ToList();
                for (int i = 0; i < texts.Length; i++)
                    boxes[i].Text = texts[i];
                Find<Button>(dialog, b => b.Text == "OK").PerformClick();
            });
        }

        /// <summary>
        /// Clicks the menu item or tool strip item of that name, waiting for what it opens.
        /// </summary>
        public void Click(string itemName)
        {
            // The top tool strip is searched first, then each menu's drop-down; First throws if no
            // item has that name.
            ToolStripItem item = Form.TopToolStrip.Items[itemName] ?? Form.MenuStrip.Items.Cast<ToolStripDropDownItem>()
                .Select(menu => menu.DropDownItems[itemName]).First(found => found != null);
            item.PerformClick();
            Application.DoEvents();
        }

        private void AnswerDialog()
        {
            // The last visible form other than the main window is the newest dialog. Without one,
            // while it is being answered, or with the queue empty, nothing happens, so an
            // unexpected dialog stays open.
            Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f != Form && f.Visible);
            if (dialog == null || dialog == _answering || _answers.Count == 0)
                return;
            _answering = dialog;
            // Forms without the non-public msgbox_text field log the caption followed by ": " and
            // an empty text.
            var text = dialog.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(dialog);
            Dialogs.Add(dialog.Text + ": " + text);
            _answers.Dequeue()(dialog);
            _answering = null;
        }

        private static IEnumerable<T> All<T>(Control parent) where T : Control
        {
            // Walks the tree depth first, each control before its children, so nested containers
            // are searched too.
            foreach (Control child in parent.Controls)
            {
                if (child is T match)
                    yield return match;
                foreach (T inner in All<T>(child))
                    yield return inner;
            }
        }

        private static T Find<T>(Control parent, Func<T, bool> condition) where T : Control
        {
            return All<T>(parent).First(condition);
        }
    }
}
