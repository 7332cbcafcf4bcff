/*
 * Keeps one shared Loading indicator on the root visual's first panel, and shows it, hides it or
 * uses it to swap page content. The static constructor builds it once, collapsed and stopped;
 * every public method returns without effect if that panel was not found. All work is queued with
 * Dispatcher.BeginInvoke, so JumpEditPage's steps run in call order on the UI thread: set title,
 * show, replace content, hide.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;


namespace Utility.Controls
{
    public static class WindowHelper
    {
        private static Loading loading;

        /// <summary>
        /// Runs on first use of the class, so the root visual must already be set by then.
        /// </summary>
        static WindowHelper()
        {
            var userControl = Application.Current.RootVisual as UserControl;
            var panel = VisualTreeHelper.GetChild(userControl, 0) as Panel;
            if (panel == null)
                return;


            if (loading == null)
            {
                loading = new Loading();
                loading.Visibility = Visibility.Collapsed;
                loading.storyboard.Stop();
                panel.Children.Add(loading);
            }
        }

        /// <summary>
        /// 显示加载指示器，完成页面跳转
        /// </summary>
        /// <param name="title">要显示的加载指示器的标题</param>
        /// <param name="panel">承载页面的容器</param>
        public static void JumpEditPage(string title, UserControl panel)
        {
            if (loading == null)
                return;
            loading.Dispatcher.BeginInvoke(() => loading.Title = title);
            ShowLoading(title);
            loading.Dispatcher.BeginInvoke(() =>
            {
                var children = ((Panel)VisualTreeHelper.GetChild(Application.Current.RootVisual, 0)).Children;
                // Walking backwards keeps the remaining indices valid while every child except the
                // indicator is removed.
                for (int i = children.Count - 1; i >= 0; i--)
                {
                    if (children[i] != loading)
                        children.RemoveAt(i);
                }
                // Index 0 puts the new page beneath the indicator, which stays last in drawing
                // order.
                children.Insert(0, panel);
            });
            HideLoading();
        }

        /// <summary>
        /// 打开加载指示器
        /// </summary>
        /// <param name="message">提示文本</param>
        public static void ShowLoading(string message)
        {
            if (loading != null)
                loading.Dispatcher.BeginInvoke(() =>
                {
                    loading.Visibility = Visibility.Visible;
                    loading.SetLoadingText(message);
                    // Restarts the spin that was stopped while collapsed.
                    loading.storyboard.Begin();
                });
        }

        /// <summary>
        /// 关闭加载指示器
        /// </summary>
        public static void HideLoading()
        {
            if (loading != null)
                loading.Dispatcher.BeginInvoke(() =>
                {
                    loading.Visibility = Visibility.Collapsed;
                    loading.storyboard.Stop();
                });
        }
    }
}
