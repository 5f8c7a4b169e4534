using System.Collections.Generic;

namespace DigiBook.Models
{
    /// <summary>
    /// 树形结构使用的菜单层级数据bean使用
    /// </summary>
    public class TreeModel
    {
        /// <summary>
        /// 父菜单ID
        /// </summary>
        public string ParentID { get; set; }

        /// <summary>
        /// 菜单ID
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// 菜单节点显示的名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 子菜单
        /// </summary>
        public List<TreeModel> Children { get; set; } = new List<TreeModel>();

        /// <summary>
        /// Lower-case, unlike the other members, so any name-based serialization or binding sees
        /// "size"; renaming it changes that key.
        /// </summary>
        public long size { get; set; }
    }
}
