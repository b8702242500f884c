/*
 * Yields every node of a tree collection lazily in depth-first pre-order, each parent before its
 * children, recursing once per level.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SelroTro.Ogolne.Extensions
{
    public static class TreeViewExtensions
    {
        public static IEnumerable<TreeNode> Descendants(this TreeNodeCollection c)
        {
            foreach (var node in c.OfType<TreeNode>())
            {
                yield return node;

                foreach (var child in node.Nodes.Descendants())
                    yield return child;
            }
        }
    }
}
