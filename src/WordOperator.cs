/*
 * Works with Word documents through the Word object model: reads a document's text in a given
 * Word instance, opens a document in a visible Word, and selects a listed line in it.
 */
using System.Windows.Forms;
using Microsoft.Office.Interop.Word;

namespace WordSearcher
{
    class WordOperator
    {
        object missing = System.Reflection.Missing.Value;

        /// <summary>
        /// 读取Word文档的全部文本，读取失败时返回空字符串
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <param name="word">Word实例</param>
        /// <returns>文档内容</returns>
        public string getWordContent(string filePath, _Application word)
        {
            object fileName = filePath;
            object readOnly = true;
            object saveChanges = false;
            try
            {
                _Document doc = word.Documents.Open(ref fileName, ref missing, ref readOnly);
                string content = doc.Content.Text;
                doc.Close(ref saveChanges, ref missing, ref missing);
                return content;
            }
            catch
            {
                // 由updateFiles再次读取
                return "";
            }
        }

        /// <summary>
        /// 打开Word文档
        /// </summary>
        /// <param name="path">文件路径</param>
        public void openWord(string path)
        {
            _Application word = new Microsoft.Office.Interop.Word.Application();
            word.Visible = true;
            object fileName = path;
            word.Documents.Open(ref fileName, ref missing, ref missing);
        }

        /// <summary>
        /// 打开Word文档，并选中当前行
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="filePath">文件路径</param>
        /// <param name="contentList">段落列表</param>
        public void getLocation(_Document doc, string filePath, DataGridView contentList)
        {
            if (contentList.CurrentCell == null)
                return;
            _Application word = new Microsoft.Office.Interop.Word.Application();
            word.Visible = true;
            object fileName = filePath;
            doc = word.Documents.Open(ref fileName, ref missing, ref missing);
            // 行内容以“\r”开头（首行除外）
            object findText = contentList.CurrentCell.Value.ToString().TrimStart('\r');
            word.Selection.Find.Execute(ref findText);
        }
    }
}
