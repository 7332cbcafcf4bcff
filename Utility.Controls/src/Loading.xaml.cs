using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Utility.Controls
{
    public partial class Loading : UserControl
    {
        public string Title
        {
            get { return titleText.Text; }
            set { titleText.Text = value; }
        }

        public Loading()
        {
            InitializeComponent();
            // The storyboard repeats forever from here, so a Loading placed by itself spins;
            // WindowHelper stops it while its indicator is collapsed.
            storyboard.Begin();
        }

        /// <summary>
        /// 设置加载提示文本
        /// </summary>
        /// <param name="text">提示文本</param>
        public void SetLoadingText(string text)
        {
            loadingText.Text = "正在载入: " + text + "请稍后。";
        }
    }
}
