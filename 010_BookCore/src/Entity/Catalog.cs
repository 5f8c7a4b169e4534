/*
 * A table-of-contents node with title, page, id and child nodes. Clone copies the whole subtree
 * recursively, so editing the copy leaves the source untouched.
 */
using System;
using System.Collections.Generic;

namespace BookCore.Entity
{
    public class Catalog
    {
        public String Title { get; set; }
        public int Page { get; set; }
        public List<Catalog> Children { get; set; }
        public String Uuid { get; set; }
        public Catalog Clone()
        {
            Catalog ret = new Catalog();
            ret.Page = this.Page;
            ret.Title = this.Title;
            ret.Uuid = this.Uuid;
            // The copy always gets a list. A source with null Children becomes one with an empty
            // list.
            ret.Children = new List<Catalog>();
            if (this.Children != null)
            {
                foreach (Catalog c in this.Children)
                {
                    ret.Children.Add(c.Clone());
                }
            }
            return ret;
        }
    }
}
