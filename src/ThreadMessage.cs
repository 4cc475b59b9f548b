/*
 * Carries what the form hands to the scanning thread: the progress controls, the notice panel,
 * the activation state, and the Word instance that the scan opens.
 */
using System.Windows.Forms;
using Microsoft.Office.Interop.Word;

namespace WordSearcher
{
    class ThreadMessage
    {
        private ProgressBar progressBar = null;
        private Label currentNum = null;
        private Label tipsTxt = null;
        private Panel notice = null;
        private bool isActive = false;
        private _Application word = null;

        public ThreadMessage(ProgressBar progressBar, Label currentNum, Label tipsTxt, Panel notice, bool isActive)
        {
            this.progressBar = progressBar;
            this.currentNum = currentNum;
            this.tipsTxt = tipsTxt;
            this.notice = notice;
            this.isActive = isActive;
        }

        public ProgressBar getProgressBar()
        {
            return progressBar;
        }

        public Label getCurrentNum()
        {
            return currentNum;
        }

        public Label getTipsTxt()
        {
            return tipsTxt;
        }

        public bool getIsActive()
        {
            return isActive;
        }

        /// <summary>
        /// 保存扫描线程打开的Word实例
        /// </summary>
        /// <param name="word"></param>
        public void setWord(_Application word)
        {
            this.word = word;
        }
    }
}
