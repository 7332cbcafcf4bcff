using System;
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
