/*
 * Finds each occurrence of a keyword in a document's text and lists the lines that contain it in a
 * DataGridView, one row per line, with lines bounded by carriage returns.
 */
using System;
using System.Windows.Forms;

namespace WordSearcher
{
    class StringOperator
    {
        #region 获取字符串操作
        /// <summary>
        /// 查找前面的换行符“\r”位置
        /// </summary>
        /// <returns></returns>
        public int previousIndex(string temp,int index)
        {
            // Position 0 is never tested; with no \r before index, 0 is returned.
            while (index > 0)
            {
                if (temp[index].ToString() == "\r")
                {
                    return index;
                }
                index--;//往前搜索
            }
            return index;
        }

        /// <summary>
        /// 查找后面的换行符“\r”位置
        /// </summary>
        /// <returns></returns>
        public int afterIndex(string temp,int index)
        {
            // Returns temp.Length when no \r follows index.
            while (index < temp.Length)
            {
                if (temp[index].ToString() == "\r")
                {
                    return index;
                }
                index++;//往后搜索
            }
            return index;
        }

        /// <summary>
        /// 获取当前字符串(所在行)
        /// </summary>
        /// <param name="fileContent"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public string getCurrentString(string fileContent, int index)
        {
            int indexL = previousIndex(fileContent, index);//往前搜索
            int indexR = afterIndex(fileContent, index);//往后搜索
            // The line keeps its leading \r, except for the first line. Example: in "ab\rcd\ref"
            // with index 4, indexL is 2 and indexR is 5, giving "\rcd".
            return fileContent.Substring(indexL, indexR - indexL);//左闭右开
        }

        /// <summary>
        /// 搜索关键字，并输入至DataGridView控件
        /// </summary>
        /// <param name="fileContent"></param>
        /// <param name="retrievalText"></param>
        /// <param name="d_contentList"></param>
        public void getNextString(string fileContent, string retrievalText, DataGridView d_contentList)
        {
            int index = fileContent.IndexOf(retrievalText);//搜索字符索引，一个汉字一个索引
            if (index == -1)
            {
                return;
            }
            int num = 0;//行号，内部变量
            int currentRowIndex = 0;//控件列表行号
            string currentStr = "";
            int currentStart = -1;//当前行起点
            while (true)
            {
                // Several matches on one line add only one row, because a row is added only when
                // the line starts elsewhere than the previous match's line.
                if (currentStart != previousIndex(fileContent, index))//输出处于同行内的字符串
                {
                    currentStart = previousIndex(fileContent, index);
                    currentStr = getCurrentString(fileContent, index);
                    // Rows are addressed from 0 upward, so the grid is expected to be empty on
                    // entry.
                    d_contentList.Rows.Add();
                    d_contentList.Rows[currentRowIndex].Cells[0].Value = currentStr;//行内容
                    // num counts matches rather than lines, so the Tag holds the zero-based number
                    // of the first match on that row.
                    d_contentList.Rows[currentRowIndex].Cells[0].Tag = num;//内部行号
                    currentRowIndex++;
                }
                // Searching from index + 1 allows overlapping matches: "aa" in "aaa" matches at 0
                // and 1.
                int next = fileContent.Substring(index + 1).IndexOf(retrievalText);//根据index查询至下一个索引
                if (next == -1)
                {
                    return;
                }
                index += next + 1;//index为下一个索引整体
                num++;
            }
        }

        #endregion
    }
}
