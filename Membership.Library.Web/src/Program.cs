/*
 * Starts the employee service: it creates the database and its tables if they do not exist yet,
 * opens the host at the configured address and prints where it listens. It then blocks the main
 * thread forever, so the process stays alive while requests are served.
 */
using System;
using System.ServiceModel.DomainServices.Hosting;
using System.Threading;

namespace Membership.Library.Web
{
    /// <summary>
    /// 启动员工领域服务：地址由设置 MEMBERSHIP_SERVICE_URL 指定，默认为 http://localhost:5080/
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            using (MembershipContext context = new MembershipContext())
            {
                context.Database.EnsureCreated();
            }
            Uri address = new Uri(Environment.GetEnvironmentVariable("MEMBERSHIP_SERVICE_URL") ?? "http://localhost:5080/");
            new DomainServiceHost(typeof(MembershipDomainService), address).Open();
            Console.WriteLine("MembershipDomainService listening on " + address + ", database " + MembershipContext.DatabasePath);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
