using System;
using System.Collections.Generic;
using System.Linq;
using Membership.Library;
using Membership.Library.Web;
using Membership.Model;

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
            Nodes sales = new Nodes { ID = 2, Name = "销售部", preat = 1 };
            root.Chiners.Add(sales);
            root.Chiners.Add(new Nodes { ID = 3, Name = "技术部", preat = 1 });
            sales.Chiners.Add(new Nodes { ID = 4, Name = "华东组", preat = 2 });
            PrintTree(root, 0);

            try
            {
                ShowEmployees(args.Length > 0 ? args[0] : "EmployeeAge > 30");
            }
            catch (Exception e)
            {
                Console.WriteLine("员工服务出错: " + e.Message);
            }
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
            context.SubmitChanges();
            try
            {
                PrintEmployees("全部员工", new TestClass().GetEmployeeList());
                PrintEmployees("符合 " + sqlWhere, context.Load(context.GetEmployeeBywhereQuery(sqlWhere)).Entities);
            }
            finally
            {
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
            Console.WriteLine(new string(' ', depth * 2) + node.Name + " (" + node.ID + ")");
            foreach (Nodes child in node.Chiners)
            {
                PrintTree(child, depth + 1);
            }
        }
    }
}
