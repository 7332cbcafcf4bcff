namespace Membership.Library.Web
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    using System.ServiceModel.DomainServices.Client;
    using Membership.Library.Web;


    /// <summary>
    /// Represents the 'Employee' entity class.
    /// </summary>
    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/Membership.Library.Web")]
    public sealed class Employee : Entity
    {
        #region Birthday

        /// <summary>
        /// Backing field for the <see cref="Birthday"/> property.
        /// </summary>
        private Nullable<DateTime> _birthday;

        /// <summary>
        /// Represents the 'Birthday' field.
        /// </summary>
        [DataMember()]
        public Nullable<DateTime> Birthday
        {
            // This getter and the setter below follow the pattern shared by every non-key property
            // of Employee.
            get
            {
                return this._birthday;
            }
            set
            {
                // The equality check skips validation and both events when the same value is
                // assigned again, so re-assigning never counts as a change. For Nullable<DateTime>
                // the comparison is lifted: null equals null, and null differs from any date.
                if ((this._birthday != value))
                {
                    // Changing is raised before validation and assignment so that change tracking
                    // sees the field while it still holds the old value.
                    this.RaiseDataMemberChanging("Birthday");
                    // If ValidateProperty throws, the field keeps its old value and Changed is
                    // never raised, but Changing has already been raised.
                    this.ValidateProperty("Birthday", value);
                    this._birthday = value;
                    this.RaiseDataMemberChanged("Birthday");
                }
            }
        }

        #endregion

        #region CreatedBy

        /// <summary>
        /// Backing field for the <see cref="CreatedBy"/> property.
        /// </summary>
        private string _createdBy;

        /// <summary>
        /// Represents the 'CreatedBy' field.
        /// </summary>
        /// <value>
        /// The maximum length for this property is <c>50</c>.
        /// </value>
        [StringLength(50)]
        [DataMember()]
        public string CreatedBy
        {
            get
            {
                return this._createdBy;
            }
            set
            {
                if ((this._createdBy != value))
                {
                    this.RaiseDataMemberChanging("CreatedBy");
                    // The [StringLength(50)] rule is checked here. A 51-character value is
                    // rejected before it reaches the field, while null and values of up to 50
                    // characters pass.
                    this.ValidateProperty("CreatedBy", value);
                    this._createdBy = value;
                    this.RaiseDataMemberChanged("CreatedBy");
                }
            }
        }

        #endregion

        #region CreatedOn

        /// <summary>
        /// Backing field for the <see cref="CreatedOn"/> property.
        /// </summary>
        private Nullable<DateTime> _createdOn;

        /// <summary>
        /// Represents the 'CreatedOn' field.
        /// </summary>
        [DataMember()]
        public Nullable<DateTime> CreatedOn
        {
            get
            {
                return this._createdOn;
            }
            set
            {
                if ((this._createdOn != value))
                {
                    this.RaiseDataMemberChanging("CreatedOn");
                    this.ValidateProperty("CreatedOn", value);
                    this._createdOn = value;
                    this.RaiseDataMemberChanged("CreatedOn");
                }
            }
        }

        #endregion

        #region EmployeeAge

        /// <summary>
        /// Backing field for the <see cref="EmployeeAge"/> property.
        /// </summary>
        private Nullable<int> _employeeAge;

        /// <summary>
        /// Represents the 'EmployeeAge' field.
        /// </summary>
        [DataMember()]
        public Nullable<int> EmployeeAge
        {
            get
            {
                return this._employeeAge;
            }
            set
            {
                // The lifted comparison on int? treats null and 0 as different values, so
                // switching between them raises both events.
                if ((this._employeeAge != value))
                {
                    this.RaiseDataMemberChanging("EmployeeAge");
                    this.ValidateProperty("EmployeeAge", value);
                    this._employeeAge = value;
                    this.RaiseDataMemberChanged("EmployeeAge");
                }
            }
        }

        #endregion

        #region EmployeeId

        /// <summary>
        /// Backing field for the <see cref="EmployeeId"/> property.
        /// </summary>
        private string _employeeId;

        /// <summary>
        /// Represents the 'EmployeeId' field.
        /// </summary>
        /// <value>
        /// The maximum length for this property is <c>50</c>.
        /// </value>
        [Editable(false, AllowInitialValue=true)]
        [Key()]
        [RoundtripOriginal()]
        [Required()]
        [StringLength(50)]
        [DataMember()]
        public string EmployeeId
        {
            get
            {
                return this._employeeId;
            }
            // Unlike the other properties, the key setter raises only PropertyChanged, with no
            // DataMemberChanging or DataMemberChanged, so a key assignment is not recorded as a
            // data-member change.
            set
            {
                if ((this._employeeId != value))
                {
                    // Besides the 50-character limit, [Required] makes validation reject null and,
                    // by default, the empty string as well.
                    this.ValidateProperty("EmployeeId", value);
                    // GetIdentity returns this field, so assigning it also changes the identity
                    // the entity reports.
                    this._employeeId = value;
                    this.RaisePropertyChanged("EmployeeId");
                }
            }
        }

        #endregion

        #region EmployeeName

        /// <summary>
        /// Backing field for the <see cref="EmployeeName"/> property.
        /// </summary>
        private string _employeeName;

        /// <summary>
        /// Represents the 'EmployeeName' field.
        /// </summary>
        /// <value>
        /// The maximum length for this property is <c>50</c>.
        /// </value>
        [StringLength(50)]
        [DataMember()]
        public string EmployeeName
        {
            get
            {
                return this._employeeName;
            }
            set
            {
                if ((this._employeeName != value))
                {
                    this.RaiseDataMemberChanging("EmployeeName");
                    this.ValidateProperty("EmployeeName", value);
                    this._employeeName = value;
                    this.RaiseDataMemberChanged("EmployeeName");
                }
            }
        }

        #endregion

        #region EmployeeNumber

        /// <summary>
        /// Backing field for the <see cref="EmployeeNumber"/> property.
        /// </summary>
        private string _employeeNumber;

        /// <summary>
        /// Represents the 'EmployeeNumber' field.
        /// </summary>
        /// <value>
        /// The maximum length for this property is <c>50</c>.
        /// </value>
        [StringLength(50)]
        [DataMember()]
        public string EmployeeNumber
        {
            get
            {
                return this._employeeNumber;
            }
            set
            {
                if ((this._employeeNumber != value))
                {
                    this.RaiseDataMemberChanging("EmployeeNumber");
                    this.ValidateProperty("EmployeeNumber", value);
                    this._employeeNumber = value;
                    this.RaiseDataMemberChanged("EmployeeNumber");
                }
            }
        }

        #endregion

        #region IsDeleted

        /// <summary>
        /// Backing field for the <see cref="IsDeleted"/> property.
        /// </summary>
        private string _isDeleted;

        /// <summary>
        /// Represents the 'IsDeleted' field.
        /// </summary>
        /// <value>
        /// The maximum length for this property is <c>50</c>.
        /// </value>
        [StringLength(50)]
        [DataMember()]
        public string IsDeleted
        {
            get
            {
                return this._isDeleted;
            }
            set
            {
                if ((this._isDeleted != value))
                {
                    this.RaiseDataMemberChanging("IsDeleted");
                    this.ValidateProperty("IsDeleted", value);
                    this._isDeleted = value;
                    this.RaiseDataMemberChanged("IsDeleted");
                }
            }
        }

        #endregion

        #region ModifiedBy

        /// <summary>
        /// Backing field for the <see cref="ModifiedBy"/> property.
        /// </summary>
        private string _modifiedBy;

        /// <summary>
        /// Represents the 'ModifiedBy' field.
        /// </summary>
        /// <value>
        /// The maximum length for this property is <c>50</c>.
        /// </value>
        [StringLength(50)]
        [DataMember()]
        public string ModifiedBy
        {
            get
            {
                return this._modifiedBy;
            }
            set
            {
                if ((this._modifiedBy != value))
                {
                    this.RaiseDataMemberChanging("ModifiedBy");
                    this.ValidateProperty("ModifiedBy", value);
                    this._modifiedBy = value;
                    this.RaiseDataMemberChanged("ModifiedBy");
                }
            }
        }

        #endregion

        #region ModifiedOn

        /// <summary>
        /// Backing field for the <see cref="ModifiedOn"/> property.
        /// </summary>
        private Nullable<DateTime> _modifiedOn;

        /// <summary>
        /// Represents the 'ModifiedOn' field.
        /// </summary>
        [DataMember()]
        public Nullable<DateTime> ModifiedOn
        {
            get
            {
                return this._modifiedOn;
            }
            set
            {
                if ((this._modifiedOn != value))
                {
                    this.RaiseDataMemberChanging("ModifiedOn");
                    this.ValidateProperty("ModifiedOn", value);
                    this._modifiedOn = value;
                    this.RaiseDataMemberChanged("ModifiedOn");
                }
            }
        }

        #endregion

        #region Nation

        /// <summary>
        /// Backing field for the <see cref="Nation"/> property.
        /// </summary>
        private string _nation;

        /// <summary>
        /// Represents the 'Nation' field.
        /// </summary>
        /// <value>
        /// The maximum length for this property is <c>50</c>.
        /// </value>
        [StringLength(50)]
        [DataMember()]
        public string Nation
        {
            get
            {
                return this._nation;
            }
            set
            {
                if ((this._nation != value))
                {
                    this.RaiseDataMemberChanging("Nation");
                    this.ValidateProperty("Nation", value);
                    this._nation = value;
                    this.RaiseDataMemberChanged("Nation");
                }
            }
        }

        #endregion

        #region UnionLock

        /// <summary>
        /// Backing field for the <see cref="UnionLock"/> property.
        /// </summary>
        private byte[] _unionLock;

        /// <summary>
        /// Represents the 'UnionLock' field.
        /// </summary>
        [DataMember()]
        public byte[] UnionLock
        {
            get
            {
                return this._unionLock;
            }
            set
            {
                // For byte[] the != operator compares references. Assigning a new array with
                // identical bytes still validates and raises both events. Editing the elements of
                // the current array in place raises nothing and skips validation.
                if ((this._unionLock != value))
                {
                    this.RaiseDataMemberChanging("UnionLock");
                    this.ValidateProperty("UnionLock", value);
                    this._unionLock = value;
                    this.RaiseDataMemberChanged("UnionLock");
                }
            }
        }

        #endregion

        /// <summary>
        /// Returns the key for the instance, or null if no keys are defined.
        /// </summary>
        /// <returns>The list of key values for the entity instance.</returns>
        public override object GetIdentity()
        {
            // The identity is the EmployeeId key alone. Before the key is set this returns null,
            // and two instances with equal EmployeeId strings report equal identities.
            return _employeeId;
        }
    }
}
