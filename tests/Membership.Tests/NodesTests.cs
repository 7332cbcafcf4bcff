using System.Collections.Generic;
using Membership.Model;
using Xunit;

namespace Membership.Tests
{
    public class NodesTests
    {
        [Fact]
        public void TreeBuiltWithChinersAddIsWalkedDepthFirst()
        {
            Nodes root = new Nodes { ID = 1, Name = "root" };
            Nodes a = new Nodes { ID = 2, Name = "a", preat = 1 };
            Nodes leaf = new Nodes { ID = 4, Name = "a1", preat = 2 };
            root.Chiners.Add(a);
            root.Chiners.Add(new Nodes { ID = 3, Name = "b", preat = 1 });
            a.Chiners.Add(leaf);

            List<string> names = new List<string>();
            Walk(root, names);

            Assert.Equal(new[] { "root", "a", "a1", "b" }, names);
            Assert.Empty(leaf.Chiners);
        }

        private static void Walk(Nodes node, List<string> names)
        {
            names.Add(node.Name);
            foreach (Nodes child in node.Chiners)
            {
                Walk(child, names);
            }
        }
    }
}
