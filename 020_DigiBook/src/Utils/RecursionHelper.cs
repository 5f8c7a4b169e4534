/*
 * Builds a TreeModel tree from a flat list by parent id and flattens a node's descendants back
 * into one list.
 */
using DigiBook.Models;
using System.Collections.Generic;
using System.Linq;

namespace DigiBook.Utils
{
	public class RecursionHelper
	{
		/// <summary>
		/// Each level keeps nodes matching parentid and passes only the rest down; Children becomes
		/// null once no nodes remain, otherwise a possibly empty list.
		/// </summary>
		public static List<TreeModel> getTreeData(string parentid, List<TreeModel> nodes)
		{
			if (nodes.Count == 0)
			{
				return null;
			}
			List<TreeModel> list = nodes.Where((TreeModel x) => x.ParentID == parentid).ToList();
			List<TreeModel> nodes2 = nodes.Where((TreeModel x) => x.ParentID != parentid).ToList();
			foreach (TreeModel item in list)
			{
				item.Children = getTreeData(item.ID, nodes2);
			}
			return list;
		}

		public static List<TreeModel> FindAllSons(TreeModel treeModel)
		{
			List<TreeModel> list = new List<TreeModel>();
			if (treeModel.Children == null)
			{
				return list;
			}
			if (treeModel.Children.Count == 0)
			{
				return list;
			}
			if (treeModel.Children.Count > 0)
			{
				// Depth-first pre-order: each child comes before its own descendants.
				foreach (TreeModel child in treeModel.Children)
				{
					list.Add(child);
					list.AddRange(FindAllSons(child));
				}
			}
			return list;
		}
	}
}
