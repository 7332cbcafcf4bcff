/*
 * Runs the employee service in-process for each test. The constructor picks a free loopback port,
 * points the service address and database path settings at that port and at a fresh temporary
 * file, creates the schema and opens a host. Dispose closes the host and deletes the file. The
 * tests then go through the client-side context over HTTP, covering loading, filtering with a
 * where clause, submitting changes and the setters' validation. The extern alias lets the server's
 * context and service be named beside the client types that share their namespace.
 */
extern alias server;
using System;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel.DomainServices.Client;
using System.ServiceModel.DomainServices.Hosting;
using Membership.Library;
using Membership.Library.Web;
using Xunit;
using MembershipContext = server::Membership.Library.Web.MembershipContext;
using MembershipDomainService = server::Membership.Library.Web.MembershipDomainService;

namespace Membership.Tests
{
    public class EmployeeTests : IDisposable
    {
        private readonly string _database = Path.GetTempFileName();
        private readonly DomainServiceHost _host;

        public EmployeeTests()
        {
            // Binding port 0 makes the OS choose a free port. The listener is stopped at once so
            // the host can take that port.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            string address = "http://localhost:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
            free.Stop();
            // Both settings are read when a database context is configured or a web domain client
            // is constructed, so they must be set before the context and the host below.
            Environment.SetEnvironmentVariable("MEMBERSHIP_SERVICE_URL", address);
            Environment.SetEnvironmentVariable("MEMBERSHIP_DB", _database);
            using (MembershipContext context = new MembershipContext())
            {
                context.Database.EnsureCreated();
            }
            _host = new DomainServiceHost(typeof(MembershipDomainService), new Uri(address));
            _host.Open();
        }

        public void Dispose()
        {
            _host.Close();
            File.Delete(_database);
        }

        /// <summary>
        /// Uses its own client context, so the context each test then creates starts with an empty
        /// set.
        /// </summary>
        private static void Save(params Employee[] employees)
        {
            MembershipDomainContext context = new MembershipDomainContext();
            foreach (Employee employee in employees)
            {
                context.Employees.Add(employee);
            }
            context.SubmitChanges();
        }

        [Fact]
        public void GetEmployeeListReturnsTheStoredEmployeesAndLoadingTwiceKeepsOneInstance()
        {
            Save(new Employee { EmployeeId = "1", EmployeeName = "张三" }, new Employee { EmployeeId = "2", EmployeeName = "李四" });

            Assert.Equal(new[] { "1", "2" }, new TestClass().GetEmployeeList().Select(e => e.EmployeeId).OrderBy(id => id));

            MembershipDomainContext context = new MembershipDomainContext();
            Employee first = context.Load(context.GetEmployeeQuery()).Entities.Single(e => e.EmployeeId == "1");
            // The second load must hand back the instance already tracked, so the set ends with 2
            // employees, not 4.
            Employee second = context.Load(context.GetEmployeeQuery()).Entities.Single(e => e.EmployeeId == "1");
            Assert.Same(first, second);
            Assert.Equal(2, context.Employees.Count());
        }

        [Fact]
        public void WhereClauseFiltersAndARejectedClauseThrowsTheServersMessage()
        {
            Save(new Employee { EmployeeId = "1", EmployeeAge = 25 }, new Employee { EmployeeId = "2", EmployeeAge = 41 });
            MembershipDomainContext context = new MembershipDomainContext();

            LoadOperation<Employee> older = context.Load(context.GetEmployeeBywhereQuery("EmployeeAge > 30"));

            Assert.Equal("2", older.Entities.Single().EmployeeId);
            // SQLite rejects the unknown column on the server, and its message arrives as this
            // exception's message.
            InvalidOperationException error = Assert.Throws<InvalidOperationException>(() => context.Load(context.GetEmployeeBywhereQuery("Salary > 30")));
            Assert.Contains("no such column: Salary", error.Message);
        }

        [Fact]
        public void SubmitChangesSavesAddEditAndRemove()
        {
            Save(new Employee { EmployeeId = "1", EmployeeName = "张三" }, new Employee { EmployeeId = "2", EmployeeName = "李四" });
            MembershipDomainContext context = new MembershipDomainContext();
            context.Load(context.GetEmployeeQuery());
            // One edit, one removal and one addition all go out in the single submit below.
            context.Employees.Single(e => e.EmployeeId == "1").EmployeeName = "张三丰";
            context.Employees.Remove(context.Employees.Single(e => e.EmployeeId == "2"));
            context.Employees.Add(new Employee { EmployeeId = "3", EmployeeName = "王五", EmployeeAge = 30 });

            context.SubmitChanges();

            MembershipDomainContext fresh = new MembershipDomainContext();
            Employee[] stored = fresh.Load(fresh.GetEmployeeQuery()).Entities.OrderBy(e => e.EmployeeId).ToArray();
            Assert.Equal(new[] { "1:张三丰", "3:王五" }, stored.Select(e => e.EmployeeId + ":" + e.EmployeeName));
            Assert.Equal(30, stored[1].EmployeeAge);
        }

        [Fact]
        public void SettersRefuseValuesTheAttributesForbid()
        {
            Employee employee = new Employee();

            Assert.Throws<ValidationException>(() => employee.EmployeeId = "");
            Assert.Throws<ValidationException>(() => employee.EmployeeName = new string('名', 51));
            // A refused value leaves the property as it was, which is null here.
            Assert.Null(employee.EmployeeName);
        }
    }
}
