/*
 * Holds one employee row as mutable properties that the data context reads and writes. Each
 * property is a plain getter and setter over its own private field, with no checks, conversion or
 * change notification. Date and number columns use nullable types, so a missing value is null
 * rather than a default date or zero, and the string columns stay null until they are set.
 */
using System;

namespace Membership.Library.Web
{
    /// <summary>
    /// 员工：数据库中 Employees 表的一行，主键 EmployeeId
    /// </summary>
    public class Employee
    {
        private Nullable<DateTime> _birthday;
        private string _createdBy;
        private Nullable<DateTime> _createdOn;
        private Nullable<int> _employeeAge;
        /// <summary>
        /// EF Core takes this as the key by its type-name-plus-Id naming rule, so Update and Remove
        /// locate the row by this value.
        /// </summary>
        private string _employeeId;
        private string _employeeName;
        private string _employeeNumber;
        private string _isDeleted;
        private string _modifiedBy;
        private Nullable<DateTime> _modifiedOn;
        private string _nation;
        /// <summary>
        /// The getter returns the same array it was given, not a copy, so a change to its bytes
        /// through either reference is seen by both.
        /// </summary>
        private byte[] _unionLock;

        public Nullable<DateTime> Birthday
        {
            get { return _birthday; }
            set { _birthday = value; }
        }

        public string CreatedBy
        {
            get { return _createdBy; }
            set { _createdBy = value; }
        }

        public Nullable<DateTime> CreatedOn
        {
            get { return _createdOn; }
            set { _createdOn = value; }
        }

        public Nullable<int> EmployeeAge
        {
            get { return _employeeAge; }
            set { _employeeAge = value; }
        }

        public string EmployeeId
        {
            get { return _employeeId; }
            set { _employeeId = value; }
        }

        public string EmployeeName
        {
            get { return _employeeName; }
            set { _employeeName = value; }
        }

        public string EmployeeNumber
        {
            get { return _employeeNumber; }
            set { _employeeNumber = value; }
        }

        public string IsDeleted
        {
            get { return _isDeleted; }
            set { _isDeleted = value; }
        }

        public string ModifiedBy
        {
            get { return _modifiedBy; }
            set { _modifiedBy = value; }
        }

        public Nullable<DateTime> ModifiedOn
        {
            get { return _modifiedOn; }
            set { _modifiedOn = value; }
        }

        public string Nation
        {
            get { return _nation; }
            set { _nation = value; }
        }

        public byte[] UnionLock
        {
            get { return _unionLock; }
            set { _unionLock = value; }
        }
    }
}
