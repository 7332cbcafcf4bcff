using System;
using System.Collections.Generic;

namespace Membership.Model
{
    /// <summary>
    /// One tree node; children are further Nodes instances held in Children.
    /// </summary>
    public class Nodes
    {
        private Int32 _id;
        private string _name;
        private Int32 _parentID;

        private List<Nodes> _children = new List<Nodes>();

        public Int32 ID
        {
            get { return _id; }
            set { _id = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public Int32 ParentID
        {
            get { return _parentID; }
            set { _parentID = value; }
        }

        /// <summary>
        /// Empty for a new node; children are added to this list.
        /// </summary>
        public List<Nodes> Children
        {
            get { return _children; }
            set { _children = value; }
        }
    }
}
