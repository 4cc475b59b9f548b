/*
 * Drives MainForm's handlers and AccessHelper directly to check two things. Keyword search must
 * list the matching documents by body and by title. Compaction must shrink the database only once
 * its destination folder exists, while keeping the rows that remain. Rows are written with ordered
 * parameters before the form is started.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WordSearcher.Tests
{
    public class DatabaseTests : Harness
    {
        /// <summary>
        /// Turns each row of d_titleList into its first two cells joined by a colon, such as
        /// "0:合同", so one assert compares a whole list.
        /// </summary>
        private static string[] titles(MainForm form)
        {
            return control<DataGridView>(form, "d_titleList").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + ":" + r.Cells[1].Value).ToArray();
        }

        [Fact]
        public void searchListsTheDocumentsByBodyOrTitleWithQuotesInTheKeyword()
        {
            execute(insert, 0, "合同", "/docs/合同.docx", "甲方\r付款方式：转账\r");
            // A failed write is undone, so the next writes on the shared connection are kept.
            Assert.ThrowsAny<Exception>(() => execute(insert, 0, "合同", "/docs/合同.docx", ""));
            // Apostrophes in the title, path and body travel as bound values; the keyword "It's"
            // later checks that a quote in the search text still matches.
            execute(insert, 1, "O'Brien notes", "/docs/O'Brien notes.docx", "It's a test\r");
            execute(insert, 2, "报告", "/docs/报告.docx", "年度报告\r");
            MainForm form = start();
            raise(form, "b_try_Click");
            TextBox keyword = control<TextBox>(form, "t_Retrieval");

            keyword.Text = "付款";
            raise(form, "b_Retrieval_Click");
            Assert.Equal(new[] { "0:合同" }, titles(form));

            keyword.Text = "It's";
            raise(form, "t_Retrieval_KeyPress", new KeyPressEventArgs('\r'));
            Assert.Equal(new[] { "1:O'Brien notes" }, titles(form));

            // Only row 2 holds 报告, in its title and its body alike, so one row is expected
            // whichever field the second c_kind entry searches.
            control<ComboBox>(form, "c_kind").SelectedIndex = 1;
            keyword.Text = "报告";
            raise(form, "b_Retrieval_Click");
            Assert.Equal(new[] { "2:报告" }, titles(form));
        }

        [Fact]
        public void compactionNeedsTheDriveFolderAndKeepsTheRows()
        {
            execute(insert, 0, "kept", "/docs/kept.docx", "text");
            // A 200000-character body leaves free space once its row is deleted, so compaction has
            // something to reclaim and the size check can see the file shrink.
            execute(insert, 1, "dropped", "/docs/dropped.docx", new string('x', 200000));
            execute("delete from Information where ID = @ID", 1);
            string database = Path.Combine(folder, "Information.mdb");
            long before = new FileInfo(database).Length;

            // Without a C: folder, standing for the drive, the copy cannot be written and the file stays.
            AccessHelper.CompressAccess(Environment.CurrentDirectory + @"\Information.mdb");
            Assert.Equal(before, new FileInfo(database).Length);
            Directory.CreateDirectory(Path.Combine(folder, "C:"));
            AccessHelper.CompressAccess(Environment.CurrentDirectory + @"\Information.mdb");
            Assert.True(new FileInfo(database).Length < before);
            // The compacted copy must replace the file rather than be left beside it.
            Assert.Equal(new[] { "Information.mdb" }, Directory.GetFiles(folder).Select(Path.GetFileName));
            System.Data.DataTable rows = AccessHelper.GetDataSet("select ID, fileName, fileContent from Information");
            Assert.Equal(new object[] { 0, "kept", "text" }, rows.Rows.Cast<System.Data.DataRow>().Single().ItemArray);
        }
    }
}
