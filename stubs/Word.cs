/*
 * STAND-IN for Microsoft Word's object model (Microsoft.Office.Interop.Word): Word is a host
 * program with no package here and no COM under Mono. Only the members that WordOperator and
 * FuncOperator call. It reads .docx (word/document.xml, each paragraph ended by "\r" as Word's
 * Content.Text is) and .doc through Debian's catdoc; a missing or unreadable file throws, as Word
 * does. While Visible, it stands for Word's window by writing one line to standard output for each
 * document opened and each Find result.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Microsoft.Office.Interop.Word
{
    public interface _Application
    {
        bool Visible { get; set; }
        Documents Documents { get; }
        Selection Selection { get; }
        void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument);
    }

    public interface _Document
    {
        Range Content { get; }
        void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument);
    }

    public class Application : _Application
    {
        public Application()
        {
            Documents = new Documents(this);
        }

        public bool Visible { get; set; }
        public Documents Documents { get; private set; }

        /// <summary>
        /// The selection of the active document, the one opened last.
        /// </summary>
        public Selection Selection
        {
            get { return Documents.Last().selection; }
        }

        /// <summary>
        /// Quit only empties the document list in this stub; Word also closes its process and
        /// window.
        /// </summary>
        public void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
        {
            Documents.Clear();
        }
    }

    public class Documents : List<Document>
    {
        private readonly Application application;

        internal Documents(Application application)
        {
            this.application = application;
        }

        /// <summary>
        /// ConfirmConversions and ReadOnly are ignored here, whereas Word opens the file read-only
        /// when asked.
        /// </summary>
        public Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly)
        {
            Document document = new Document(application, FileName.ToString());
            Add(document);
            if (application.Visible)
                Console.WriteLine("Word: opened " + document.FullName);
            return document;
        }
    }

    public class Document : _Document
    {
        internal readonly Application application;
        internal readonly Selection selection;

        internal Document(Application application, string path)
        {
            this.application = application;
            FullName = Path.GetFullPath(path);
            string extension = Path.GetExtension(path).ToLower();
            Content = new Range(extension == ".doc" ? docText(FullName) : docxText(FullName));
            selection = new Selection(this);
        }

        public string FullName { get; private set; }
        public Range Content { get; private set; }

        /// <summary>
        /// SaveChanges is ignored and nothing is ever written back, whereas Word saves the document
        /// when told to.
        /// </summary>
        public void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
        {
            application.Documents.Remove(this);
        }

        private static string docxText(string path)
        {
            XNamespace w = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
            using (ZipArchive zip = new ZipArchive(File.OpenRead(path)))
            using (Stream xml = zip.GetEntry("word/document.xml").Open())
            {
                StringBuilder text = new StringBuilder();
                foreach (XElement paragraph in XDocument.Load(xml).Descendants(w + "p"))
                    text.Append(string.Concat(paragraph.Descendants(w + "t").Select(t => t.Value))).Append('\r');
                return text.ToString();
            }
        }

        private static string docText(string path)
        {
            ProcessStartInfo start = new ProcessStartInfo("catdoc", "-w -d utf-8 \"" + path + "\"");
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.RedirectStandardError = true;
            start.StandardOutputEncoding = Encoding.UTF8;
            using (Process catdoc = Process.Start(start))
            {
                string text = catdoc.StandardOutput.ReadToEnd();
                string error = catdoc.StandardError.ReadToEnd();
                catdoc.WaitForExit();
                if (catdoc.ExitCode != 0)
                    throw new IOException("Word cannot open " + path + ": " + error);
                return text.Replace("\r\n", "\r").Replace('\n', '\r');
            }
        }
    }

    public class Range
    {
        internal Range(string text)
        {
            Text = text;
        }

        public string Text { get; private set; }
    }

    public class Selection
    {
        internal Selection(Document document)
        {
            Find = new Find(document, this);
        }

        public int Start { get; internal set; }
        public int End { get; internal set; }
        public Find Find { get; private set; }
    }

    public class Find
    {
        private readonly Document document;
        private readonly Selection selection;

        internal Find(Document document, Selection selection)
        {
            this.document = document;
            this.selection = selection;
        }

        /// <summary>
        /// Searches forward from the selection and selects the first match.
        /// </summary>
        public bool Execute(ref object FindText)
        {
            string findText = FindText.ToString();
            // Text of any length is searched here, ordinally and case-sensitively, whereas Word
            // rejects find text longer than 255 characters.
            int index = document.Content.Text.IndexOf(findText, selection.End, StringComparison.Ordinal);
            if (index < 0)
                return false;
            selection.Start = index;
            selection.End = index + findText.Length;
            if (document.application.Visible)
                Console.WriteLine("Word: selected characters " + selection.Start + "-" + selection.End + " of " + document.FullName);
            return true;
        }
    }
}
