/*
 * Supplies the texts that the form shows: the notice while scanning, the introduction, how
 * activation works, and the licensed period once activated.
 */
using System;

namespace WordSearcher
{
    class TipsFactory
    {
        /// <summary>
        /// 扫描时的提示
        /// </summary>
        /// <returns></returns>
        public string scanningTips()
        {
            return "正在扫描并读取Word文档，文档较多时需要一些时间，请耐心等待。\n"
                + "扫描期间请勿关闭程序，也请勿打开或修改所扫描的文档。";
        }

        /// <summary>
        /// 使用说明
        /// </summary>
        /// <returns></returns>
        public string introduceTips()
        {
            return "使用说明：\n"
                + "1.点击“设置路径”，选择存放Word文档的文件夹，下次启动时自动读取该路径。\n"
                + "2.点击“扫描文件”，读取该文件夹及其子文件夹中的全部Word文档（.doc、.docx）。\n"
                + "3.输入关键字，选择“检索正文”或“检索标题”，点击“搜索”或按回车键。\n"
                + "4.检索正文时，单击文档标题列出含关键字的各行；检索标题时，单击标题打开该文档。\n"
                + "5.双击文档标题，用Word打开该文档。\n"
                + "6.在右侧各行上点右键：“复制”复制该行内容，“定位”打开文档并选中该行。\n"
                + "作者主页：http://www.example.com";
        }

        /// <summary>
        /// 激活说明
        /// </summary>
        /// <returns></returns>
        public string payTips()
        {
            return "激活说明：\n"
                + "将下方的机器码发给作者，获取激活码。激活码分3个月、6个月、12个月和365（10年）四种。\n"
                + "未激活时可试用3次，每次扫描最多读取30个文档。";
        }

        /// <summary>
        /// 已激活时的提示
        /// </summary>
        /// <param name="start">激活日期</param>
        /// <param name="end">到期日期</param>
        /// <returns></returns>
        public string friendlyTips(DateTime start, DateTime end)
        {
            return "本软件已激活，感谢您的支持！\n"
                + "有效期：" + start.ToString("yyyy-MM-dd") + " 至 " + end.ToString("yyyy-MM-dd") + "。";
        }
    }
}
