/*
 * Runs a console walk-through. It prints a small department tree and sets up a root grid as the
 * application's visual. It then shows and hides the loading indicator around a round trip to the
 * employee service and finally opens an edit page, printing the indicator and the grid's children
 * after each step. UI elements are read on the dispatcher thread while the main thread waits for
 * each read. A failure from the service is printed and does not stop the later UI steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Membership.Library;
using Membership.Library.Web;
using Membership.Model;
using Utility.Controls;

namespace Membership.Example
{
    /// <summary>
    /// 示例：用各个库完成它们的工作
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            Nodes root = new Nodes { ID = 1, Name = "总部" };
            Nodes sales = new Nodes { ID = 2, Name = "销售部", ParentID = 1 };
            root.Children.Add(sales);
            root.Children.Add(new Nodes { ID = 3, Name = "技术部", ParentID = 1 });
            sales.Children.Add(new Nodes { ID = 4, Name = "华东组", ParentID = 2 });
            PrintTree(root, 0);

            Grid grid = new Grid();
            grid.Children.Add(new TextBlock { Text = "首页" });
            new Application().RootVisual = new UserControl { Content = grid };
            // This is queued before the first PrintWindow, so it runs first on the dispatcher,
            // which runs actions in order. PrintWindow's Single() then needs exactly one Loading
            // child in the grid.
            grid.Dispatcher.BeginInvoke(() => WindowHelper.HideLoading());
            PrintWindow("启动", grid);
            WindowHelper.ShowLoading("员工");
            PrintWindow("ShowLoading", grid);
            try
            {
                // The first command-line argument, if any, is the where clause. With the default,
                // the 45-year-old of the two added employees matches and the 28-year-old does not.
                ShowEmployees(args.Length > 0 ? args[0] : "EmployeeAge > 30");
            }
            catch (Exception e)
            {
                Console.WriteLine("员工服务出错: " + e.Message);
            }
            WindowHelper.HideLoading();
            PrintWindow("HideLoading", grid);
            WindowHelper.JumpEditPage("编辑员工", new UserControl { Content = new TextBlock { Text = "员工编辑页" } });
            PrintWindow("JumpEditPage", grid);
        }

        /// <summary>
        /// 在 UI 线程上打印加载指示器的状态和根面板中的元素
        /// </summary>
        private static void PrintWindow(string step, Grid grid)
        {
            // Lets the calling thread block until the dispatcher has printed, so the output keeps
            // step order.
            ManualResetEvent printed = new ManualResetEvent(false);
            grid.Dispatcher.BeginInvoke(() =>
            {
                Loading loading = grid.Children.OfType<Loading>().Single();
                string text = ((TextBlock)loading.FindName("loadingText")).Text;
                ClockState spinner = ((Storyboard)loading.FindName("storyboard")).GetCurrentState();
                Console.WriteLine(step + ": 指示器 " + loading.Visibility + ", 标题 " + loading.Title + ", 文本 " + text + ", 动画 " + spinner);
                Console.WriteLine("  根面板: " + string.Join(", ", grid.Children.Select(c => c.GetType().Name)));
                printed.Set();
            });
            printed.WaitOne();
        }

        /// <summary>
        /// 新增两名员工并保存，列出全部员工和符合条件的员工，最后删除新增的员工
        /// </summary>
        private static void ShowEmployees(string sqlWhere)
        {
            MembershipDomainContext context = new MembershipDomainContext();
            Employee[] added =
            {
                new Employee { EmployeeId = "E1001", EmployeeName = "张三", EmployeeAge = 28 },
                new Employee { EmployeeId = "E1002", EmployeeName = "李四", EmployeeAge = 45 }
            };
            foreach (Employee employee in added)
            {
                context.Employees.Add(employee);
            }
            // If this first submit throws, the try below is never entered and no cleanup runs.
            context.SubmitChanges();
            try
            {
                PrintEmployees("全部员工", new TestClass().GetEmployeeList());
                PrintEmployees("符合 " + sqlWhere, context.Load(context.GetEmployeeBywhereQuery(sqlWhere)).Entities);
            }
            finally
            {
                // Runs even when a listing fails, so the second submit removes the two ids from
                // the database again.
                foreach (Employee employee in added)
                {
                    context.Employees.Remove(employee);
                }
                context.SubmitChanges();
                Console.WriteLine("已删除新增的员工");
            }
        }

        private static void PrintEmployees(string title, IEnumerable<Employee> employees)
        {
            Console.WriteLine(title + ": " + string.Join(", ", employees.Select(e => e.EmployeeName + " (" + e.EmployeeAge + ")")));
        }

        private static void PrintTree(Nodes node, int depth)
        {
            // Indents two spaces per level, so 华东组 at depth 2 prints as four spaces followed by
            // 华东组 (4).
            Console.WriteLine(new string(' ', depth * 2) + node.Name + " (" + node.ID + ")");
            foreach (Nodes child in node.Children)
            {
                PrintTree(child, depth + 1);
            }
        }
    }
}
