/*
 * Keeps a tree of import items keyed by string ids and records which of them are marked imported.
 * Lookups search depth-first from Root. Flatten lists every node below Root, parents before
 * children. No index is kept, so each call walks the tree again.
 */
using System;
using System.Collections.Generic;

namespace LORBEREL.Common.Dom
{
    [Serializable]
    public class ImportItemsTree
    {
        public ImportItemTreeNode Root { get; private set; }

        public ImportItemsTree()
        {
            Root = new ImportItemTreeNode();
        }

        /// <summary>
        /// An id that matches no node is silently ignored rather than raising an error.
        /// </summary>
        public void SetNodeIsImported(string id, bool isImported)
        {
            var node = GetNode(id);
            if (node != null)
            {
                node.IsImported = isImported;
            }
        }

        public ImportItemTreeNode GetNode(string id)
        {
            // Root's ImportId starts as null, so a null id returns Root unless Root's id has been
            // changed.
            if (Root.ImportId==id)
            {
                return Root;
            }

            return GetChildNode(Root.Children, id);
        }

        /// <summary>
        /// This depth-first search returns the first match, so with duplicate ids the earliest node
        /// wins. It returns null when nothing matches.
        /// </summary>
        private ImportItemTreeNode GetChildNode(IEnumerable<ImportItemTreeNode> nodes, string id)
        {
            foreach (var node in nodes)
            {
                if (node.ImportId == id)
                {
                    return node;
                }

                var found = GetChildNode(node.Children, id);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// Root itself is left out of the list. Each node is added before its own children.
        /// </summary>
        public List<ImportItemTreeNode> Flatten()
        {
            var list = new List<ImportItemTreeNode>();
            GetChildrenNodes(list, Root);
            return list;
        }

        private void GetChildrenNodes(List<ImportItemTreeNode> list, ImportItemTreeNode node)
        {
            foreach (var child in node.Children)
            {
                list.Add(child);
                GetChildrenNodes(list, child);
            }
        }
    }

    [Serializable]
    public class ImportItemTreeNode
    {
        /// <summary>
        /// Children starts as an empty list, so a fresh node can be searched or flattened right
        /// away.
        /// </summary>
        public ImportItemTreeNode()
        {
            ImportId = null;
            IsImported = false;
            Children = new List<ImportItemTreeNode>();
        }

        public string ImportId { get; set; }
        public bool IsImported { get; set; }

        public List<ImportItemTreeNode> Children { get; set; }
    }
}
