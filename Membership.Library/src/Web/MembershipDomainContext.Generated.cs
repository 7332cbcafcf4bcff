namespace Membership.Library.Web
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using System.ServiceModel;
    using System.ServiceModel.DomainServices;
    using System.ServiceModel.DomainServices.Client;
    using System.ServiceModel.Web;
    using Membership.Library.Web;


    /// <summary>
    /// The 'MembershipDomainContext' DomainContext.
    /// </summary>
    public sealed class MembershipDomainContext : DomainContext
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MembershipDomainContext"/> class.
        /// </summary>
        public MembershipDomainContext() : 
                this(new WebDomainClient<IMembershipDomainServiceContract>(new System.Uri("Membership-Library-Web-MembershipDomainService.svc", System.UriKind.Relative)))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MembershipDomainContext"/> class with the specific service URI.
        /// </summary>
        /// <param name="serviceUri">URI of the domain service.</param>
        public MembershipDomainContext(System.Uri serviceUri) : 
                this(new WebDomainClient<IMembershipDomainServiceContract>(serviceUri))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MembershipDomainContext"/> class using the specific <see cref="DomainClient"/> instance.
        /// </summary>
        /// <param name="domainClient"><see cref="DomainClient"/> instance.</param>
        public MembershipDomainContext(DomainClient domainClient) : 
                base(domainClient)
        {
        }

        #endregion

        #region Entity Sets

        /// <summary>
        /// Gets the <see cref="EntitySet{TEntity}"/> of <see cref="Employee"/> entities.
        /// </summary>
        public EntitySet<Employee> Employees
        {
            get
            {
                return this.EntityContainer.GetEntitySet<Employee>();
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Creates a new <see cref="EntityQuery{T}"/> that represents an invocation of the GetEmployee operation.
        /// </summary>
        /// <returns>
        /// An <see cref="EntityQuery{T}"/> representing the
        /// query that can be executed to invoke the GetEmployee operation.
        /// </returns>
        public EntityQuery<Employee> GetEmployeeQuery()
        {
            this.ValidateMethod("GetEmployeeQuery", null);
            return base.CreateQuery<Employee>("GetEmployee", null, false, true);
        }

        /// <summary>
        /// Creates a new <see cref="EntityQuery{T}"/> that represents an invocation of the GetEmployeeBywhere operation using the specified parameter set.
        /// </summary>
        /// <param name="sqlWhere">The value to supply for the sqlWhere parameter of the GetEmployeeBywhere operation.</param>
        /// <returns>
        /// An <see cref="EntityQuery{T}"/> representing the
        /// query that can be executed to invoke the GetEmployeeBywhere operation.
        /// </returns>
        public EntityQuery<Employee> GetEmployeeBywhereQuery(string sqlWhere)
        {
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("sqlWhere", sqlWhere);
            this.ValidateMethod("GetEmployeeBywhereQuery", parameters);
            return base.CreateQuery<Employee>("GetEmployeeBywhere", parameters, false, true);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Called when the domain context is being initialized for entity container set.
        /// </summary>
        /// <returns>A <see cref="EntityContainer"/> instance.</returns>
        protected override EntityContainer CreateEntityContainer()
        {
            return new MembershipDomainContextEntityContainer();
        }
        #endregion

        #region MembershipDomainContextEntityContainer

        /// <summary>
        /// Provides a container for the tracked entity sets in a manner that enables push/pull behaviors.
        /// </summary>
        internal sealed class MembershipDomainContextEntityContainer : EntityContainer
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="MembershipDomainContextEntityContainer"/> class.
            /// </summary>
            public MembershipDomainContextEntityContainer()
            {
                this.CreateEntitySet<Employee>(EntitySetOperations.All);
            }
        }
        #endregion
        #region IMembershipDomainServiceContract

        /// <summary>
        /// The service contract used by <see cref="MembershipDomainContext"/> to call the domain service.
        /// </summary>
        /// <remarks>This interface defines all methods that are callable server-side.</remarks>
        [ServiceContract]
        public interface IMembershipDomainServiceContract
        {
            [OperationContract(AsyncPattern=true, Action="http://tempuri.org/MembershipDomainService/GetEmployee", ReplyAction="http://tempuri.org/MembershipDomainService/GetEmployeeResponse")]
            [FaultContract(typeof(DomainServiceFault), Action="http://tempuri.org/MembershipDomainService/GetEmployeeDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            [WebGet]
            System.IAsyncResult BeginGetEmployee(System.AsyncCallback callback, object asyncState);
            
            QueryResult<Employee> EndGetEmployee(System.IAsyncResult result);
            
            [OperationContract(AsyncPattern=true, Action="http://tempuri.org/MembershipDomainService/GetEmployeeBywhere", ReplyAction="http://tempuri.org/MembershipDomainService/GetEmployeeBywhereResponse")]
            [FaultContract(typeof(DomainServiceFault), Action="http://tempuri.org/MembershipDomainService/GetEmployeeBywhereDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            [WebGet]
            System.IAsyncResult BeginGetEmployeeBywhere(string sqlWhere, System.AsyncCallback callback, object asyncState);
            
            QueryResult<Employee> EndGetEmployeeBywhere(System.IAsyncResult result);
            
            [OperationContract(AsyncPattern=true, Action="http://tempuri.org/MembershipDomainService/SubmitChanges", ReplyAction="http://tempuri.org/MembershipDomainService/SubmitChangesResponse")]
            [FaultContract(typeof(DomainServiceFault), Action="http://tempuri.org/MembershipDomainService/SubmitChangesDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            System.IAsyncResult BeginSubmitChanges(IEnumerable<ChangeSetEntry> changeSet, System.AsyncCallback callback, object asyncState);
            
            IEnumerable<ChangeSetEntry> EndSubmitChanges(System.IAsyncResult result);
        }
        #endregion
    }
}
