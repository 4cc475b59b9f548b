/*
 * Handles licensing and indexing. For licensing it reads or creates the single Machine row, builds
 * a machine code from hardware identifiers and the current time, checks a stored code against the
 * current CPU ID, and turns a serial number into a licensed period. For indexing, getCounts sizes
 * the progress bar, and readFiles clears the Information table and walks the folder tree through
 * getFiles with one Word instance, storing each document's text. updateFiles re-reads rows with
 * empty text. getFiles reads the progress and label fields that readFiles fills, so it must run
 * through readFiles.
 */
using System;
using System.Linq;
using Microsoft.Win32;
using System.Management;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using Microsoft.Office.Interop.Word;
using System.IO;
using System.Security.Cryptography;

namespace WordSearcher
{
    class FuncOperator
    {
        WordOperator wordOperator = new WordOperator();
        ProgressBar progressBar = null;
        Label currentNum = null;
        Label tipsTxt = null;
        /// <summary>
        /// Passed for Word's optional ref arguments so they take their defaults.
        /// </summary>
        object missing = System.Reflection.Missing.Value;



        #region 激活或更新机器码
        public void actived()
        {
        }

        /// <summary>
        /// 用完试用期
        /// </summary>
        /// <param name="t"></param>
        public void timesUp(TextBox t)
        {
            // A newly generated code, which differs from the stored one in its time-based parts.
            string code = getMachineCode();
            t.Text = code;
            OleDbParameter[] param = {
                                    new OleDbParameter("@@code",code),
                                    new OleDbParameter("@@active",false)
                                    };
            // Jet matches parameters by position, so code and active bind in array order whatever
            // their names; only the row with ID 0 changes.
            AccessHelper.ExecuteCommand("update Machine set code=@code, active = @active where ID = 0", param);
            AccessHelper.closeConnection();
        }

        /// <summary>
        /// 试用期+1
        /// </summary>
        /// <param name="machine"></param>
        public void tryAgain(Machine machine)
        {
            // The message counts this run: a stored 2 is shown as the third trial and 3 is written
            // back.
            int times = machine.Times + 1;
            MessageBox.Show("这是第" + times + "次试用，请激活。");
            OleDbParameter[] param = { new OleDbParameter("@times", times) };
            AccessHelper.ExecuteCommand("update Machine set times = @times where ID = 0", param);
            AccessHelper.closeConnection();
            machine.Active = false;
        }

        /// <summary>
        /// 检测机器码是否匹配
        /// </summary>
        /// <param name="machine"></param>
        /// <returns></returns>
        public bool isMached(Machine machine)
        {
            MachineOperator machineOperator=new MachineOperator();
            // True when the current GetCpuID result appears anywhere in the stored code, where
            // getMachineCode puts it first; the time and other hardware parts are not compared.
            if (machine.Code.IndexOf(machineOperator.GetCpuID())>=0)
                return true;
            return false;
        }


        /// <summary>
        /// 1.首次运行获取机器码
        /// 2.读取Machine表信息
        /// </summary>
        /// <param name="textBox"></param>
        /// <returns></returns>
        public Machine getMachine(TextBox textBox)
        {
            OleDbDataReader odr = AccessHelper.GetReader("select * from Machine");
            Machine machine = null;
            if (odr.Read())
            {
                machine = new Machine(odr["ID"], odr["code"], odr["startDate"], odr["endDate"], odr["active"], odr["times"]);
                odr.Close();
                odr.Dispose();
                odr = null;
            }
            else
            {
                // An empty table means first run: a row with ID 0, today as both start and end,
                // inactive and zero trials is inserted, and the new code is shown in textBox.
                string code = getMachineCode();
                Boolean active = false;
                int times = 0;
                DateTime time = DateTime.Now.Date;
                OleDbParameter[] param ={
                               new OleDbParameter("@ID", '0'),
                               new OleDbParameter("@code", code),
                               new OleDbParameter("@startDate", time),
                               new OleDbParameter("@endDate", time),
                               new OleDbParameter("@active", active),
                               new OleDbParameter("@times", times)
                           };
                AccessHelper.ExecuteCommand("insert into Machine(ID,code,startDate,endDate,active,times) values(@ID,@code,@startDate,@endDate,@active,@times)", param);
                AccessHelper.closeConnection();
                // Built from the values just inserted, so the table need not be read again.
                machine = new Machine(0, code, time, time, false, 0);
                textBox.Text=code;
            }
            return machine;
        }

        /// <summary>
        /// 机器码设置
        /// </summary>
        /// <returns></returns>
        public string getMachineCode()
        {
            MachineOperator machineOperator=new MachineOperator();
            DateTime currentTime = DateTime.Now.ToLocalTime();
            // m and s make the code depend on the time. For 5 March at 10:20:30, m = (3 + 5)^2 =
            // 64 and s = (10 + 20 * 30 + 123)^2 = 733^2 = 537289. Both stay whole numbers (s is at
            // most 3627^2), so they join the string as plain digits.
            double m = Math.Pow(currentTime.Month + currentTime.Day, 2);
            double s = Math.Pow(currentTime.Hour + currentTime.Minute * currentTime.Second+123, 2);
            // Concatenated with no separators: CPU ID, m, MAC address, s, hard disk ID.
            return machineOperator.GetCpuID()
                + m
                + machineOperator.GetMacAddress()
                + s
                + machineOperator.GetHardDiskID();
        }

        /// <summary>
        /// 激活方法
        /// </summary>
        /// <param name="code"></param>
        /// <param name="sn"></param>
        /// <param name="machine"></param>
        /// <returns></returns>
        public bool activeMyself(string code, string sn, Machine machine)
        {
            bool active = false;
            int times = 0;
            // The serial must equal the lowercase hex MD5 of a term prefix, the machine code and a
            // fixed suffix, compared case-sensitively. Prefixes 3, 6 and 12 grant that many
            // months; prefix 365 grants 120 months.
            if (sn == MD5Hashing.HashString("3" + code + "LICENSE_SALT_PLACEHOLDER"))
            {
                times = 3;
                active = true;
            }
            else
            {
                if (sn == MD5Hashing.HashString("6" + code + "LICENSE_SALT_PLACEHOLDER"))
                {
                    times = 6;
                    active = true;
                }
                else
                {
                    if (sn == MD5Hashing.HashString("12" + code + "LICENSE_SALT_PLACEHOLDER"))
                    {
                        times = 12;
                        active = true;
                    }
                    else
                    {
                        if (sn == MD5Hashing.HashString("365" + code + "LICENSE_SALT_PLACEHOLDER"))
                        {
                            times = 120;
                            active = true;
                        }
                    }
                }
            }

            if (active)
            {
                // Example: activating on 31 January with the 3-month serial gives an end date of
                // 30 April, because AddMonths clamps to the last day of the month.
                DateTime endDate, startDate = DateTime.Now.Date;
                endDate = DateTime.Now.Date.AddMonths(times);
                OleDbParameter[] param =
                                {
                                            new OleDbParameter("@startDate", startDate),
                                            new OleDbParameter("@endDate", endDate),
                                            new OleDbParameter("@active", active)

                                        };
                // With no WHERE clause every Machine row gets the new period; getMachine only
                // reads the first.
                AccessHelper.ExecuteCommand("update Machine set startDate = @startDate, endDate = @endDate, active = @active", param);
                AccessHelper.closeConnection();
                // The in-memory machine is updated to match the row, so callers need not reload
                // it; times is left unchanged.
                machine.Start = startDate;
                machine.End = endDate;
                machine.Active = true;
            }
            return active;
        }
        #endregion
        #region 读取文件存入数据库
        /// <summary>
        /// 1.清空数据库
        /// 2.更新数据库
        /// </summary>
        /// <param name="folderPath"></param>
        /// <param name="temMsg"></param>
        public void readFiles(string folderPath, ThreadMessage temMsg)
        {
            Microsoft.Office.Interop.Word._Application word = new Microsoft.Office.Interop.Word.Application();
            temMsg.setWord(word);
            try
            {
                currentNum = temMsg.getCurrentNum();
                progressBar = temMsg.getProgressBar();
                tipsTxt = temMsg.getTipsTxt();
                //清理数据库
                AccessHelper.ExecuteCommand("delete from  Information", null);
                getFiles(folderPath, word, temMsg.getIsActive());
            }
            finally
            {
                // Runs even if the scan throws, so Word is always quit and the shared connection
                // closed.
                word.Quit(ref missing, ref missing, ref missing);
                word = null;
                AccessHelper.closeConnection();
            }

        }

        /// <summary>
        /// 递归遍历子目录的文件，并存储进数据库
        /// </summary>
        /// <param name="folderPath"></param>
        /// <param name="word"></param>
        public void getFiles(string folderPath, Microsoft.Office.Interop.Word._Application word, bool isActive)
        {

            DirectoryInfo DirInfo = new DirectoryInfo(folderPath);
            // Depth-first: each subfolder is indexed before the files of the current folder.
            foreach (DirectoryInfo NextFolder in DirInfo.GetDirectories("*"))
            {
                getFiles(NextFolder.FullName, word, isActive);
            }
            String[] files = System.IO.Directory.GetFiles(DirInfo.FullName);
            foreach (string filePath in files)
            {
                string extensionName = Path.GetExtension(filePath).ToLower();
                if (extensionName == ".doc" || extensionName == ".docx")
                {
                    //word 临时文件为 "~$"前缀
                    string partName = Path.GetFileName(filePath).Substring(0, 2);
                    if (partName != "~$")
                    {
                        //检测版本为未激活版本
                        if (!isActive)
                        {
                            // Without activation, indexing stops once 30 documents are counted.
                            // The return leaves only this folder's call, but each later call also
                            // returns at its first document, so no more rows are added.
                            if (progressBar.Value >= 30)
                                return;
                        }
                        // Paths of 255 characters or more are reported instead of read, but still
                        // count as a progress step.
                        if (filePath.Length<255)
                        {
                            string temp = wordOperator.getWordContent(filePath, word);
                            string fileName = Path.GetFileNameWithoutExtension(filePath);
                            // The ID is the progress bar's value, so IDs run 0, 1, 2 in visit
                            // order, and a skipped long path leaves a gap.
                            OleDbParameter[] param ={
                               new OleDbParameter("@ID", progressBar.Value),
                               new OleDbParameter("@fileName", fileName),
                               new OleDbParameter("@filePath", filePath),
                               new OleDbParameter("@fileContent", temp)
                           };

                            //插入文件数据库
                            AccessHelper.ExecuteCommand("insert into Information(ID,fileName,filePath,fileContent) values (@ID,@fileName,@filePath,@fileContent)", param);
                        }
                        else
                        {
                            MessageBox.Show("文件：“" + Path.GetFileNameWithoutExtension(filePath) + "”路径过长，无法读取，缩短路径方能读取。\r所在文件夹为：“" + folderPath+"”");
                        }
                        //更新数量，在界面线程中
                        progressBar.Invoke(new MethodInvoker(delegate
                        {
                            currentNum.Text = (1 + Convert.ToInt32(currentNum.Text)).ToString();
                            // Matches getCounts, which counts the same files, so Value reaches
                            // Maximum at the end.
                            progressBar.Value += 1;
                            tipsTxt.Text = Path.GetFileName(filePath);
                        }));
                    }
                }
            }
        }

        /// <summary>
        /// 补充更新数据库中完成载入却未能读取原文件的文件
        /// </summary>
        /// <param name="folderPath"></param>
        public void updateFiles(string folderPath)
        {
            Microsoft.Office.Interop.Word._Application word = null;
            try
            {
                //查询数据库中没有文本内容的文件并逐个更新
                System.Data.DataTable dt = AccessHelper.GetDataSet("select ID,filePath from Information where fileContent = ''");
                word = new Microsoft.Office.Interop.Word.Application();
                foreach (DataRow dr in dt.Rows)
                {
                    // The cast requires the ID column to come back as Int32.
                    int id = (int)dr.ItemArray[0];
                    string filePath = dr.ItemArray[1].ToString().Trim();
                    string temp = wordOperator.getWordContent(filePath, word);
                    OleDbParameter[] param = new OleDbParameter[2];
                    param[0] = new OleDbParameter("@fileContent", temp);
                    param[1] = new OleDbParameter("@ID", id);

                    //更新文件内容
                    AccessHelper.ExecuteCommand("update Information set fileContent = @fileContent where ID = @ID", param);
                    // Closed after each update; the next ExecuteCommand reopens it through the
                    // Connection property.
                    AccessHelper.closeConnection();
                }
            }
            catch (Exception e)
            {
                // Errors only reach the console; the user sees nothing.
                Console.WriteLine(e.Message);
            }
            finally
            {
                //退出wordOpener中，打开的所有word文件
                if (word != null)
                    word.Quit(ref missing, ref missing, ref missing);
                word = null;
            }
        }
        #endregion
        #region 获取文档数、初始化进度条
        /// <summary>
        /// 1.获取文档数目，以便得到进度条最大value值setting_progressBar
        /// 2.递归获取文件夹下所有文件数目
        /// </summary>
        /// <param name="folderPath"></param>
        /// <returns></returns>
        public int getCounts(string folderPath)
        {
            // count1 holds this folder's documents and count2 the total over all subfolders.
            int count1 = 0;
            int count2 = 0;
            DirectoryInfo DirInfo = new DirectoryInfo(folderPath);
            String[] files = System.IO.Directory.GetFiles(DirInfo.FullName);
            foreach (DirectoryInfo NextFolder in DirInfo.GetDirectories("*"))
            {
                count2 += getCounts(NextFolder.FullName);
            }
            foreach (string filePath in files)
            {

                string extensionName = Path.GetExtension(filePath).ToLower();
                // Same filter as getFiles (.doc or .docx in any case, without the ~$ prefix), so
                // the total equals the number of progress steps.
                if (extensionName == ".doc" || extensionName == ".docx")
                {
                    string partName = Path.GetFileName(filePath).Substring(0, 2);
                    if (partName != "~$")
                        count1++;

                }
            }

            return count1+count2;
        }

        /// <summary>
        /// 初始化进度条
        /// </summary>
        /// <param name="pb"></param>
        /// <param name="max"></param>
        /// <returns></returns>
        public string initProgressBar(ProgressBar pb, int max)
        {
            // Value starts at 0 because getFiles uses it both for row IDs and for the 30-document
            // trial limit. The maximum is returned as text for display.
            pb.Maximum = max;
            pb.Value = 0;
            return max.ToString();
        }
        #endregion
    }
}
