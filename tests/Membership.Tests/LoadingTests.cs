/*
 * Checks the Loading indicator control and the WindowHelper calls that show, hide and swap it,
 * using one shared Grid set as the application's root visual. Every read of control state goes
 * through OnUi, which runs on that Grid's dispatcher and blocks the caller until the result comes
 * back. State joins four pieces of control state into one string, so a single assertion covers
 * them.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Utility.Controls;
using Xunit;

namespace Membership.Tests
{
    public class LoadingTests
    {
        private static readonly Grid Root = new Grid();

        static LoadingTests()
        {
            Root.Children.Add(new TextBlock { Text = "首页" });
            new Application().RootVisual = new UserControl { Content = Root };
            // Ends the static setup with the indicator hidden, and runs the call on the dispatcher
            // rather than on the constructing thread.
            OnUi(() => { WindowHelper.HideLoading(); return 0; });
        }

        /// <summary>
        /// Queues read on the dispatcher and waits on the event. Wait returns only after Set, which
        /// follows the assignment, so the caller sees the value that read produced.
        /// </summary>
        private static T OnUi<T>(Func<T> read)
        {
            T value = default(T);
            ManualResetEventSlim done = new ManualResetEventSlim();
            Root.Dispatcher.BeginInvoke(() =>
            {
                value = read();
                done.Set();
            });
            done.Wait();
            return value;
        }

        private static string State(Loading loading)
        {
            return loading.Visibility + " " + loading.Title + " " + ((TextBlock)loading.FindName("loadingText")).Text + " " + ((Storyboard)loading.FindName("storyboard")).GetCurrentState();
        }

        [Fact]
        public void NewLoadingShowsTitleAndLoadingTextAndSpins()
        {
            Loading loading = new Loading();
            loading.Title = "员工管理";
            loading.SetLoadingText("员工");

            Assert.Equal("Visible 员工管理 正在载入: 员工请稍后。 Active", State(loading));
            Assert.Equal("员工管理", ((TextBlock)loading.FindName("titleText")).Text);
        }

        [Fact]
        public async Task ShowAndHideFromAnotherThreadRunInOrderOnTheDispatcher()
        {
            Loading loading = OnUi(() => Root.Children.OfType<Loading>().Single());

            // Task.Run calls the helper from a thread-pool thread, and the await lets that call
            // finish before State is read.
            await Task.Run(() => WindowHelper.ShowLoading("员工"));
            Assert.StartsWith("Visible", OnUi(() => State(loading)));
            Assert.EndsWith("正在载入: 员工请稍后。 Active", OnUi(() => State(loading)));

            await Task.Run(() => WindowHelper.HideLoading());
            Assert.StartsWith("Collapsed", OnUi(() => State(loading)));
            Assert.EndsWith("Stopped", OnUi(() => State(loading)));
        }

        [Fact]
        public void JumpEditPagePutsThePageUnderTheIndicatorAndCollapsesIt()
        {
            UserControl page = new UserControl();

            WindowHelper.JumpEditPage("编辑员工", page);

            UIElement[] children = OnUi(() => Root.Children.ToArray());
            Assert.Same(page, children[0]);
            // The page is at index 0 and the indicator at index 1, after the page in the Grid. The
            // text block from the static setup is no longer among the children.
            Assert.Equal(2, children.Length);
            Assert.Equal("Collapsed 编辑员工 正在载入: 编辑员工请稍后。 Stopped", OnUi(() => State((Loading)children[1])));
        }
    }
}
