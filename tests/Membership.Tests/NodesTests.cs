/*
 * Builds a small tree only through Children.Add and checks that a recursive walk visits it in
 * pre-order.
 */
using System.Collections.Generic;
using Membership.Model;
using Xunit;

namespace Membership.Tests
{
    public class NodesTests
    {
        [Fact]
        public void TreeBuiltWithChildrenAddIsWalkedDepthFirst()
        {
            Nodes root = new Nodes { ID = 1, Name = "root" };
            Nodes a = new Nodes { ID = 2, Name = "a", ParentID = 1 };
            Nodes leaf = new Nodes { ID = 4, Name = "a1", ParentID = 2 };
            root.Children.Add(a);
            root.Children.Add(new Nodes { ID = 3, Name = "b", ParentID = 1 });
            a.Children.Add(leaf);

            List<string> names = new List<string>();
            Walk(root, names);

            // Pre-order means a's child a1 comes before a's sibling b, and siblings keep the order
            // in which they were added.
            Assert.Equal(new[] { "root", "a", "a1", "b" }, names);
            // A node that was given no children reports an empty list.
            Assert.Empty(leaf.Children);
        }

        private static void Walk(Nodes node, List<string> names)
        {
            names.Add(node.Name);
            foreach (Nodes child in node.Children)
            {
                Walk(child, names);
            }
        }
    }
}
