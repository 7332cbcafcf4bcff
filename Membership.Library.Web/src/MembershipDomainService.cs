/*
 * Exposes employee queries and change operations to clients; each service instance owns one
 * database context and disposes it when the instance is disposed. Queries return unexecuted
 * IQueryable results built on that context. InsertEmployee, UpdateEmployee and DeleteEmployee only
 * stage changes in its tracker, and PersistChangeSet then writes all staged changes in one
 * SaveChanges call, so the change methods must run before it on the same instance.
 */
using System.Linq;
using System.ServiceModel.DomainServices.Server;
using Microsoft.EntityFrameworkCore;

namespace Membership.Library.Web
{
    /// <summary>
    /// 员工领域服务：查询、按条件查询，以及保存新增、修改和删除
    /// </summary>
    [EnableClientAccess]
    public class MembershipDomainService : DomainService
    {
        private readonly MembershipContext _context = new MembershipContext();

        public IQueryable<Employee> GetEmployee()
        {
            return _context.Employees;
        }

        /// <summary>
        /// 按调用方给出的 SQL 条件查询员工
        /// </summary>
        /// <param name="sqlWhere">SQL 的 where 子句，原样拼接在查询之后</param>
        public IQueryable<Employee> GetEmployeeBywhere(string sqlWhere)
        {
            return _context.Employees.FromSqlRaw("SELECT * FROM Employees WHERE " + sqlWhere);
        }

        public void InsertEmployee(Employee employee)
        {
            _context.Employees.Add(employee);
        }

        public void UpdateEmployee(Employee employee)
        {
            _context.Employees.Update(employee);
        }

        public void DeleteEmployee(Employee employee)
        {
            _context.Employees.Remove(employee);
        }

        protected override void PersistChangeSet()
        {
            _context.SaveChanges();
        }

        public override void Dispose()
        {
            _context.Dispose();
        }
    }
}
