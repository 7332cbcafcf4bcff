/*
 * Starts a load of every employee through a new domain context and returns that load operation's
 * entity collection.
 */
using System.Collections.Generic;
using System.Windows;
using System.ServiceModel;
using System.ServiceModel.DomainServices;
using System.ServiceModel.DomainServices.Client;
using Membership.Library.Web;

namespace Membership.Library
{
    public class TestClass
    {
        public IEnumerable<Employee> GetEmployeeList()
        {
            MembershipDomainContext context = new MembershipDomainContext();
            LoadOperation<Employee> operation = context.Load<Employee>(context.GetEmployeeQuery());
            // Load does not wait for the server, so this collection may still be empty and fills
            // in once the query completes.
            return operation.Entities;
        }
    }
}
