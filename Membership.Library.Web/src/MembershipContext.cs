/*
 * Maps employees to an Employees table in a SQLite file. The path is read from the environment
 * each time a context is configured, so setting MEMBERSHIP_DB before a context is created
 * redirects that context.
 */
using System;
using Microsoft.EntityFrameworkCore;

namespace Membership.Library.Web
{
    /// <summary>
    /// 员工数据库：SQLite 文件由设置 MEMBERSHIP_DB 指定，默认为 Membership.db
    /// </summary>
    public class MembershipContext : DbContext
    {
        public DbSet<Employee> Employees { get; set; }

        public static string DatabasePath
        {
            get { return Environment.GetEnvironmentVariable("MEMBERSHIP_DB") ?? "Membership.db"; }
        }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            optionsBuilder.UseSqlite("Data Source=" + DatabasePath);
        }
    }
}
