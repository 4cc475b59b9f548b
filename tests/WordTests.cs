/*
 * Drives the document index end to end: scanning a folder of .docx files into the Information
 * table, refilling rows whose text is empty, and searching, listing, copying and locating lines in
 * an indexed document. Rows for the search tests are inserted directly through the insert
 * statement, and Word activity is checked through console lines captured by wordOutput. indexed
 * and clickResult build the shared starting state that the search tests begin from.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace WordSearcher.Tests
{
    public class WordTests : Harness
    {
        [Fact]
        public void scanStoresEachDocumentsTextAndStopsAtThirtyWhileNotActivated()
        {
            string docs = Path.Combine(folder, "docs");
            // Files 0 to 9 go in the root, 10 to 24 in sub and 25 to 30 in sub/deeper, so the scan
            // must recurse two levels.
            for (int i = 0; i < 31; i++)
                writeDocx(Path.Combine(docs, i < 10 ? "" : i < 25 ? "sub" : "sub/deeper", "doc" + i + ".docx"), "title " + i, "body of doc" + i);
            // A ~$ owner file and a text file sit beside them, and the count of 31 below shows
            // that neither is counted.
            writeDocx(Path.Combine(docs, "~$doc0.docx"), "owner file");
            File.WriteAllText(Path.Combine(docs, "notes.txt"), "not a document");
            MainForm form = start();
            // A trial unlocks the deploy button without activating, which is what caps the scan.
            raise(form, "b_try_Click");
            Button deploy = control<Button>(form, "b_Deploy");
            // A missing folder is reported by a message, and the deploy button and notice panel
            // return to their idle state.
            string missing = Path.Combine(folder, "missing");
            control<TextBox>(form, "t_Path").Text = missing;
            raise(form, "b_Deploy_Click");
            Assert.Contains(missing, messages.Last());
            Assert.True(deploy.Enabled);
            Assert.False(control<Panel>(form, "p_notice").Visible);

            // The scan thread changes the window's controls through the window's own thread.
            List<int> threads = new List<int>();
            // Each handler logs the thread it runs on, and one distinct id equal to the test
            // thread shows that no change came from the scan thread.
            control<Label>(form, "l_currentNum").TextChanged += (s, e) => threads.Add(Thread.CurrentThread.ManagedThreadId);
            deploy.EnabledChanged += (s, e) => threads.Add(Thread.CurrentThread.ManagedThreadId);
            control<TextBox>(form, "t_Path").Text = docs;
            raise(form, "b_Deploy_Click");
            waitFor(() => deploy.Enabled);
            Assert.Equal(new[] { Thread.CurrentThread.ManagedThreadId }, threads.Distinct());
            Assert.Contains("扫描完毕", messages.Last());
            // 31 documents are found but only 30 are stored, numbered 0 to 29.
            Assert.Equal("31", control<Label>(form, "l_counts").Text);
            Assert.Equal("30", control<Label>(form, "l_currentNum").Text);
            System.Data.DataTable rows = AccessHelper.GetDataSet("select ID, fileName, filePath, fileContent from Information order by ID");
            Assert.Equal(Enumerable.Range(0, 30), rows.Rows.Cast<System.Data.DataRow>().Select(r => (int)r[0]));
            foreach (System.Data.DataRow row in rows.Rows)
            {
                string name = (string)row[1];
                Assert.Equal(name, Path.GetFileNameWithoutExtension((string)row[2]));
                // Content is each paragraph followed by \r, so for doc12 it is "title 12\rbody of
                // doc12\r", and Substring(3) drops the doc prefix.
                Assert.Equal("title " + name.Substring(3) + "\rbody of " + name + "\r", row[3]);
            }
        }

        [Fact]
        public void updateFilesRereadsRowsWithoutTextAndKeepsUnreadableOnesEmpty()
        {
            string readable = Path.Combine(folder, "later.docx"), broken = Path.Combine(folder, "broken.docx");
            writeDocx(readable, "now readable");
            File.WriteAllText(broken, "not a zip");
            // A file that is not a zip package reads as an empty string rather than throwing.
            Assert.Equal("", new WordOperator().getWordContent(broken, new Microsoft.Office.Interop.Word.Application()));
            // Both rows start with empty text, which is what updateFiles looks for.
            execute(insert, 0, "later", readable, "");
            execute(insert, 1, "broken", broken, "");

            new FuncOperator().updateFiles(folder);
            System.Data.DataTable rows = AccessHelper.GetDataSet("select fileContent from Information order by ID");
            // Only the readable file gains text, and the broken one stays empty.
            Assert.Equal(new object[] { "now readable\r", "" }, rows.Rows.Cast<System.Data.DataRow>().Select(r => r[0]));
        }

        /// <summary>
        /// Path of the document that indexed() writes, used by the assertions on opened and
        /// selected files.
        /// </summary>
        private string document;

        /// <summary>
        /// Indexes one document as a scan would and unlocks the window with a trial.
        /// </summary>
        private MainForm indexed()
        {
            document = Path.Combine(folder, "合同.docx");
            writeDocx(document, "甲方", "付款方式：付款后发货", "合同期限", "逾期付款");
            // The stored text comes from the same reader a scan uses, so searches see four
            // paragraphs, each ending in \r.
            execute(insert, 0, "合同", document, new WordOperator().getWordContent(document, new Microsoft.Office.Interop.Word.Application()));
            MainForm form = start();
            raise(form, "b_try_Click");
            return form;
        }

        /// <summary>
        /// Searches in the given mode and clicks the first result.
        /// </summary>
        private void clickResult(MainForm form, int kind, string keyword)
        {
            // Kind 0 is the body search and kind 1 the title search in the tests below.
            control<ComboBox>(form, "c_kind").SelectedIndex = kind;
            control<TextBox>(form, "t_Retrieval").Text = keyword;
            raise(form, "b_Retrieval_Click");
            DataGridView titles = control<DataGridView>(form, "d_titleList");
            // The current cell is set as a real click would set it, and the event then names the
            // same cell, column 1 of row 0.
            titles.CurrentCell = titles.Rows[0].Cells[1];
            raise(form, "d_titleList_CellContentClick", new DataGridViewCellEventArgs(1, 0));
        }

        private static string wordOutput(Action action)
        {
            // Console output is swapped for a StringWriter and restored in finally, so an
            // exception in the action cannot leave later tests writing into it.
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString();
        }

        [Fact]
        public void clickingABodyResultListsEachLineHoldingTheKeywordAndATitleResultOrADoubleClickOpensIt()
        {
            MainForm form = indexed();
            clickResult(form, 0, "付款");
            DataGridView lines = control<DataGridView>(form, "d_contentList");
            // Each listed line keeps the paragraph mark that precedes it.
            Assert.Equal(new object[] { "\r付款方式：付款后发货", "\r逾期付款" }, lines.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));

            // A keyword changed after the search, and not in the document, lists no line.
            control<TextBox>(form, "t_Retrieval").Text = "发票";
            raise(form, "d_titleList_CellContentClick", new DataGridViewCellEventArgs(1, 0));
            Assert.Equal(0, lines.Rows.Count);

            // A double click opens the document once and selects nothing.
            string output = wordOutput(() => raise(form, "d_titleList_CellContentDoubleClick", new DataGridViewCellEventArgs(1, 0)));
            Assert.Equal("Word: opened " + document + Environment.NewLine, output);

            // In title mode the click alone opens the document.
            output = wordOutput(() => clickResult(form, 1, "合同"));
            Assert.Equal("Word: opened " + document + Environment.NewLine, output);
        }

        [Fact]
        public void copyPutsTheChosenLineOnTheClipboardAndLocateOpensTheDocumentAndSelectsIt()
        {
            MainForm form = indexed();
            clickResult(form, 0, "付款");
            DataGridView lines = control<DataGridView>(form, "d_contentList");
            // The second listed line, "\r逾期付款", becomes the current one.
            lines.CurrentCell = lines.Rows[1].Cells[0];

            raise(form, "复制ToolStripMenuItem_Click");
            Assert.Equal("\r逾期付款", Clipboard.GetText());

            string output = wordOutput(() => raise(form, "定位ToolStripMenuItem_Click"));
            // The selection starts after the three earlier paragraphs and their marks, 3 + 11 + 5
            // = 19, and ends at 19 + 4 = 23, so the leading \r of the copied line is not selected.
            int start = "甲方\r付款方式：付款后发货\r合同期限\r".Length;
            Assert.Equal("Word: opened " + document + Environment.NewLine
                + "Word: selected characters " + start + "-" + (start + "逾期付款".Length) + " of " + document + Environment.NewLine, output);
        }
    }
}
