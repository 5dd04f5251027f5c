/*
 * Renumbers tasks and milestones together into one index sequence starting at zero, keeping the
 * current order except that tasks sharing a group name are pulled together. Both lists are copied
 * into ItemIndex entries tagged "t" or "m", reordered, renumbered and then written back to the
 * original objects by Id.
 */
using LORBEREL.Common.Dom;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LORBEREL.Common.Utility
{
    public class ResetItemsIndexUtils
    {
        public void ResetAllItemsIndexes(List<Task> tasks, List<Milestone> milestones)
        {
            var tasksModels = tasks.Select(t => new ItemIndex { Id = t.Id, Index = t.Index, Type = "t", GroupName = t.GroupName });
            var milestoneModels = milestones.Select(m => new ItemIndex { Id = m.Id, Index = m.Index, Type = "m", GroupName = null });
            IEnumerable<ItemIndex> union = tasksModels.Union(milestoneModels);
            List<ItemIndex> unitedLIst = union.OrderBy(t => t.Index).ToList();

            // Each group is moved as a block to the position of its lowest-indexed member.
            // Example: t1(0, G), m(1), t2(2, G) sort to [t1, m, t2]; t1 sits at 0, removing group
            // G leaves [m], and inserting at 0 gives [t1, t2, m], which is renumbered 0, 1, 2.
            foreach (var group in union.GroupBy(t => t.GroupName).Where(t => t.Key != null))
            {
                var groupedItems = group.OrderBy(t => t.Index).ToList();
                var item = groupedItems.First();
                int itemIndex = unitedLIst.FindIndex(t => t.Id == item.Id);
                unitedLIst.RemoveAll(t => t.GroupName == group.Key);
                unitedLIst.InsertRange(itemIndex, groupedItems);
            }

            var initialIndex = 0;
            foreach (var item in unitedLIst)
            {
                item.Index = initialIndex++;
            }

            // Entries are matched back to their objects by Id, and the "t" or "m" tag selects the
            // list to search.
            foreach (var item in unitedLIst.Where(i => i.Type == "t"))
            {
                tasks.First(x => x.Id == item.Id).Index = item.Index;
            }

            foreach (var item in unitedLIst.Where(i => i.Type == "m"))
            {
                milestones.First(x => x.Id == item.Id).Index = item.Index;
            }
        }
    }
    public class ItemIndex
    {
        public Guid Id { get; set; }
        public int Index { get; set; }
        public string Type { get; set; }
        public string GroupName { get; set; }
    }
}
