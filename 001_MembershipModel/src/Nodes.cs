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

        private List<Nodes> _chines;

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
        /// Null until assigned; no list is created here.
        /// </summary>
        public List<Nodes> Chiners
        {
            get { return _chines; }
            set { _chines = value; }
        }
    }
}
