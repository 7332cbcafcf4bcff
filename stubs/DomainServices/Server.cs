// Stand-in for the WCF RIA Services server and hosting (System.ServiceModel.DomainServices.Server and
// .Hosting): a domain service run by name over HTTP, on HttpListener, with DataContractSerializer XML
// as the wire format of the client stand-in.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.Serialization;
using System.ServiceModel.DomainServices.Client;
using System.ServiceModel.DomainServices.Server;

namespace System.ServiceModel.DomainServices.Server
{
    public sealed class EnableClientAccessAttribute : Attribute
    {
    }

    public abstract class DomainService : IDisposable
    {
        /// <summary>
        /// The entity types the change set methods (InsertX, UpdateX, DeleteX) take.
        /// </summary>
        internal IEnumerable<Type> EntityTypes
        {
            get
            {
                return GetType().GetMethods()
                    .Where(m => m.Name.StartsWith("Insert") || m.Name.StartsWith("Update") || m.Name.StartsWith("Delete"))
                    .Select(m => m.GetParameters()[0].ParameterType).Distinct();
            }
        }

        internal object[] Query(string queryName, NameValueCollection parameters)
        {
            MethodInfo method = GetType().GetMethod(queryName);
            object[] values = method.GetParameters().Select(p => Convert.ChangeType(parameters[p.Name], p.ParameterType)).ToArray();
            return ((IEnumerable)method.Invoke(this, values)).Cast<object>().ToArray();
        }

        internal void Submit(ChangeSetEntry[] changeSet)
        {
            foreach (ChangeSetEntry entry in changeSet)
            {
                // Each entry's method is invoked directly and the data is then persisted. RIA
                // Services validates the change set before running it, so attribute rules are not
                // enforced on the server here.
                GetType().GetMethod(entry.Operation.ToString() + entry.Entity.GetType().Name).Invoke(this, new[] { entry.Entity });
            }
            PersistChangeSet();
        }

        protected virtual void PersistChangeSet()
        {
        }

        public virtual void Dispose()
        {
        }
    }
}

namespace System.ServiceModel.DomainServices.Hosting
{
    /// <summary>
    /// Serves a domain service at &lt;base address&gt;&lt;its full name, dots as dashes&gt;.svc/&lt;operation&gt;,
    /// one service instance per request.
    /// </summary>
    public class DomainServiceHost
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly Type _serviceType;

        public DomainServiceHost(Type domainServiceType, params Uri[] baseAddresses)
        {
            _serviceType = domainServiceType;
            foreach (Uri address in baseAddresses)
            {
                _listener.Prefixes.Add(new Uri(address, domainServiceType.FullName.Replace('.', '-') + ".svc/").ToString());
            }
        }

        public void Open()
        {
            _listener.Start();
            _listener.BeginGetContext(Receive, null);
        }

        public void Close()
        {
            _listener.Close();
        }

        private void Receive(IAsyncResult result)
        {
            if (!_listener.IsListening)
            {
                return;
            }
            _listener.BeginGetContext(Receive, null);
            HttpListenerContext context = _listener.EndGetContext(result);
            using (DomainService service = (DomainService)Activator.CreateInstance(_serviceType))
            {
                try
                {
                    string operation = context.Request.Url.Segments.Last();
                    if (operation == "SubmitChanges")
                    {
                        DataContractSerializer changeSet = new DataContractSerializer(typeof(ChangeSetEntry[]), service.EntityTypes);
                        service.Submit((ChangeSetEntry[])changeSet.ReadObject(context.Request.InputStream));
                    }
                    else
                    {
                        object[] entities = service.Query(operation, context.Request.QueryString);
                        new DataContractSerializer(typeof(object[]), entities.Select(e => e.GetType()).Distinct()).WriteObject(context.Response.OutputStream, entities);
                    }
                }
                catch (Exception e)
                {
                    context.Response.StatusCode = 500;
                    DomainServiceFault fault = new DomainServiceFault { ErrorMessage = e.GetBaseException().Message };
                    new DataContractSerializer(typeof(DomainServiceFault)).WriteObject(context.Response.OutputStream, fault);
                }
            }
            context.Response.Close();
        }
    }
}
