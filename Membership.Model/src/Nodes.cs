using System;
using System.Collections.Generic;

namespace Membership.Model
{
    /// <summary>
    /// One tree node; children are further Nodes instances held in Chiners.
    /// </summary>
    public class Nodes
    {
        private Int32 _id;
        private string _name;
        private Int32 _preat;

        private List<Nodes> _chines = new List<Nodes>();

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

        public Int32 preat
        {
            get { return _preat; }
            set { _preat = value; }
        }

        /// <summary>
        /// Empty for a new node; children are added to this list.
        /// </summary>
        public List<Nodes> Chiners
        {
            get { return _chines; }
            set { _chines = value; }
        }
    }
}
