using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using WordSearcher;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WordSearcher.Tests
{
    /// <summary>
    /// Each test runs in a working folder of its own, holding a fresh copy of the empty
    /// Information.mdb, as the program runs from its output folder.
    /// </summary>
    public abstract class Harness : IDisposable
    {
        protected readonly string folder = Path.Combine(Path.GetTempPath(), "wordsearcher-" + Guid.NewGuid().ToString("N"));
        protected const string insert = "insert into Information(ID,fileName,filePath,fileContent) values (@ID,@fileName,@filePath,@fileContent)";
        protected readonly List<string> messages = new List<string>();
        private readonly List<Form> forms = new List<Form>();

        protected Harness()
        {
            Directory.CreateDirectory(folder);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Information.mdb"), Path.Combine(folder, "Information.mdb"));
            Environment.CurrentDirectory = folder;
        }

        public void Dispose()
        {
            foreach (MainForm form in forms)
                form.Dispose();
            closeDatabase();
            Environment.CurrentDirectory = Path.GetTempPath();
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// What a new process starts with: no open connection.
        /// </summary>
        protected static void closeDatabase()
        {
            var open = AccessHelper.Connection;
            AccessHelper.closeConnection();
        }

        /// <summary>
        /// Starts the program's window as Program.Main does; its Load handler runs.
        /// </summary>
        protected MainForm start()
        {
            closeDatabase();
            MainForm form = new MainForm();
            forms.Add(form);
            answering(form.Show);
            return form;
        }

        /// <summary>
        /// Runs an action that may show message boxes, closing each and keeping its text.
        /// </summary>
        protected void answering(Action action)
        {
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (s, e) => closeMessages();
                timer.Start();
                action();
            }
        }

        /// <summary>
        /// Pumps this thread's messages, closing message boxes, until the condition holds.
        /// </summary>
        protected void waitFor(Func<bool> condition)
        {
            DateTime limit = DateTime.Now.AddSeconds(60);
            while (!condition())
            {
                Assert.True(DateTime.Now < limit, "timed out");
                Application.DoEvents();
                closeMessages();
                Thread.Sleep(20);
            }
        }

        private void closeMessages()
        {
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
            {
                messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                box.Close();
            }
        }

        protected static T control<T>(MainForm form, string name)
        {
            return (T)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// Calls one of the form's event handlers, as its control would.
        /// </summary>
        protected void raise(MainForm form, string handler, EventArgs e = null)
        {
            MethodInfo method = typeof(MainForm).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance);
            answering(() => method.Invoke(form, new object[] { form, e ?? EventArgs.Empty }));
        }

        /// <summary>
        /// Runs SQL through AccessHelper with its values bound in order, as the program binds them.
        /// </summary>
        protected static void execute(string sql, params object[] values)
        {
            // OleDbParameter is the stand-in compiled into the program, not System.Data's.
            Type parameter = typeof(AccessHelper).Assembly.GetType("System.Data.OleDb.OleDbParameter");
            Array param = Array.CreateInstance(parameter, values.Length);
            for (int i = 0; i < values.Length; i++)
                param.SetValue(Activator.CreateInstance(parameter, "@p" + i, values[i]), i);
            AccessHelper.ExecuteCommand(sql, param);
            AccessHelper.closeConnection();
        }

        protected static object[] machineRow()
        {
            using (var reader = AccessHelper.GetReader("select ID, code, startDate, endDate, active, times from Machine"))
            {
                Assert.True(reader.Read());
                object[] row = { reader["ID"], reader["code"], reader["startDate"], reader["endDate"], reader["active"], reader["times"] };
                Assert.False(reader.Read());
                return row;
            }
        }

        protected static void writeDocx(string path, params string[] paragraphs)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (ZipArchive zip = new ZipArchive(File.Create(path), ZipArchiveMode.Create))
            using (StreamWriter xml = new StreamWriter(zip.CreateEntry("word/document.xml").Open(), Encoding.UTF8))
            {
                xml.Write("<w:document xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\"><w:body>");
                foreach (string paragraph in paragraphs)
                    xml.Write("<w:p><w:r><w:t>" + System.Security.SecurityElement.Escape(paragraph) + "</w:t></w:r></w:p>");
                xml.Write("</w:body></w:document>");
            }
        }
    }
}
