/*
 * Checks what MainForm does across starts: the Machine row written on the first start and read
 * back on the next, the scan folder saved through the folder dialog, and the window's tray and
 * closing behaviour. The folder dialog is answered by a timer because the click handler waits
 * until the dialog closes. The folder file in the Templates folder is saved before that test and
 * put back afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WordSearcher.Tests
{
    public class StartTests : Harness
    {
        [Fact]
        public void firstStartCreatesTheMachineRowShowsItsCodeLockedAndTheNextStartReadsIt()
        {
            MainForm form = start();
            string code = control<TextBox>(form, "t_code").Text;
            // The machine code begins with the CPU id.
            Assert.StartsWith(new MachineOperator().GetCpuID(), code);
            Assert.False(control<Button>(form, "b_Deploy").Enabled);
            Assert.False(control<TextBox>(form, "t_Retrieval").Enabled);
            Assert.True(control<Button>(form, "b_try").Enabled);
            Assert.Contains("http://www.example.com", control<RichTextBox>(form, "rt_introduce").Text);
            // A new row has ID 0, the shown code, today as both start and end, not active and no
            // trials used.
            Assert.Equal(new object[] { 0, code, DateTime.Today, DateTime.Today, false, 0 }, machineRow());

            // The second start loads the row into the form's machine field, where the ID comes
            // back as the string "0" while the other fields keep their column values.
            Machine machine = control<Machine>(start(), "machine");
            Assert.Equal(new object[] { "0", code, DateTime.Today, DateTime.Today, false, 0 },
                new object[] { machine.Id, machine.Code, machine.Start, machine.End, machine.Active, machine.Times });
        }

        [Fact]
        public void chosenFolderIsSavedAndReadBackAtTheNextStart()
        {
            string templates = Environment.GetFolderPath(Environment.SpecialFolder.Templates);
            string file = Path.Combine(templates, "DocSearch.TXT");
            Directory.CreateDirectory(templates);
            // Any existing DocSearch.TXT is kept in memory so the finally block can restore it, or
            // delete the test's file when none existed before.
            byte[] saved = File.Exists(file) ? File.ReadAllBytes(file) : null;
            try
            {
                MainForm form = start();
                // A Windows Forms timer ticks on this thread through the message loop the modal
                // dialog runs, so it can reach the dialog while b_Set_Click is still waiting.
                using (Timer accept = new Timer { Interval = 200 })
                {
                    // Chooses the home folder in the folder dialog and accepts it.
                    accept.Tick += (s, e) =>
                    {
                        Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !(f is MainForm));
                        // The dialog may not be open yet at the first tick, so the timer keeps
                        // polling until it is.
                        if (dialog == null)
                            return;
                        // Stopped before clicking so a later tick cannot act on the closing dialog
                        // or on another form.
                        accept.Stop();
                        TreeView folders = dialog.Controls.OfType<TreeView>().First();
                        // Picks the Personal node under the first root of the dialog's tree, which
                        // matches the home folder checked below.
                        folders.SelectedNode = folders.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "Personal");
                        dialog.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
                    };
                    accept.Start();
                    raise(form, "b_Set_Click");
                }
                string home = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                Assert.Equal(home, control<TextBox>(form, "t_Path").Text);

                // A fresh form reads the saved path back from the file.
                Assert.Equal(home, control<TextBox>(start(), "t_Path").Text);
            }
            finally
            {
                if (saved == null)
                    File.Delete(file);
                else
                    File.WriteAllBytes(file, saved);
            }
        }

        [Fact]
        public void minimisingHidesTheWindowTheTrayClickRestoresItsStateAndClosingAsks()
        {
            MainForm form = start();
            form.WindowState = FormWindowState.Minimized;
            // The hide happens through event handling, so the test polls instead of checking at
            // once.
            waitFor(() => !form.Visible);

            raise(form, "notifyIcon1_MouseClick", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            // Mono raises SizeChanged from Show() while the state still reads Minimized, so the
            // window is hidden again there; the state comes back to Normal.
            waitFor(() => form.WindowState == FormWindowState.Normal);

            // A user close records the question and leaves Cancel set, so the window stays open.
            FormClosingEventArgs closing = new FormClosingEventArgs(CloseReason.UserClosing, false);
            raise(form, "MainForm_FormClosing", closing);
            Assert.Equal(new[] { "确定退出吗？" }, messages);
            Assert.True(closing.Cancel);
        }
    }
}
