/*
 * Writes a folder path as a line into a given text file and reads the first line of such a file
 * back.
 */
using System.IO;
using System.Windows.Forms;

namespace WordSearcher
{
    class FileOperator
    {
        /// <summary>
        /// 创建或者添加至文件
        /// </summary>
        /// <param name="strPath">文件路径</param>
        /// <param name="folderPath">文件夹路径</param>
        public void writeFile(string strPath, string folderPath)
        {
            FileStream fs;
            StreamWriter sw;
            // A missing file is created with the path as its only line.
            if (!File.Exists(strPath))
            {
                fs = File.Create(strPath);
                sw = new StreamWriter(fs);
                sw.WriteLine(@folderPath);
                sw.Close();
                sw.Dispose();
                fs.Close();
                fs.Dispose();
            }
            else
            {
                fs = new FileStream(strPath, FileMode.Open);
                sw = new StreamWriter(fs);
                sw.WriteLine(@folderPath);
                sw.Close();
                sw.Dispose();
                fs.Close();
                fs.Dispose();
            }
        }

        /// <summary>
        /// 读取文件
        /// </summary>
        /// <param name="strPath">文件路径</param>
        /// <returns>文件内容</returns>
        public string readFile(string strPath)
        {
            // Stays null when the file does not exist or cannot be opened, so callers must handle
            // null.
            string result = null;
            if (File.Exists(strPath))
            {
                FileStream fs = null;
                StreamReader sr = null;
                try
                {
                    fs = new FileStream(strPath, FileMode.Open);
                    sr = new StreamReader(fs);
                    // Only the first line is read; anything after it is ignored.
                    result = sr.ReadLine();
                }
                catch
                {
                    // Opening fails when, for example, another process holds the file; after the
                    // message, null is returned.
                    MessageBox.Show("路径设置失败，检测进程该程序是否尚未退出，并将其结束即可。");
                }
                finally
                {
                    // Reader and stream are closed whether or not the read succeeded.
                    if (sr != null)
                    {
                        sr.Close();
                        sr.Dispose();
                    }
                    if (fs != null)
                    {
                        fs.Close();
                        fs.Dispose();
                    }
                }
                
            }
            return result;
        }

    }
}
