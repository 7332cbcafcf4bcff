// Stand-in for the WCF RIA Services client (System.ServiceModel.DomainServices.Client), written from
// the generated MembershipDomainContext: entities tracked in sets, loaded and submitted over HTTP.
// Load and submit complete before they return; a failed one throws.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Runtime.Serialization;

namespace System.ServiceModel.DomainServices.Client
{
    public enum DomainOperation
    {
        None,
        Insert,
        Update,
        Delete
    }

    public enum EntitySetOperations
    {
        All
    }

    [DataContract]
    public abstract class Entity
    {
        internal DomainOperation _operation;

        public virtual object GetIdentity()
        {
            return null;
        }

        protected void RaiseDataMemberChanging(string propertyName)
        {
        }

        protected void RaiseDataMemberChanged(string propertyName)
        {
            if (_operation == DomainOperation.None)
            {
                _operation = DomainOperation.Update;
            }
        }

        /// <summary>
        /// This method is empty, so no PropertyChanged event is raised, and this entity base does
        /// not implement INotifyPropertyChanged. The RIA Services Entity raises that event.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
        }

        protected void ValidateProperty(string propertyName, object value)
        {
            Validator.ValidateProperty(value, new ValidationContext(this) { MemberName = propertyName });
        }
    }

    public abstract class EntitySet
    {
        internal readonly List<Entity> _entities = new List<Entity>();

        internal Entity Attach(Entity entity)
        {
            Entity current = _entities.FirstOrDefault(e => Equals(e.GetIdentity(), entity.GetIdentity()));
            if (current != null)
            {
                return current;
            }
            entity._operation = DomainOperation.None;
            _entities.Add(entity);
            return entity;
        }
    }

    public sealed class EntitySet<TEntity> : EntitySet, IEnumerable<TEntity> where TEntity : Entity
    {
        public void Add(TEntity entity)
        {
            entity._operation = DomainOperation.Insert;
            _entities.Add(entity);
        }

        public void Remove(TEntity entity)
        {
            if (entity._operation == DomainOperation.Insert)
            {
                _entities.Remove(entity);
            }
            entity._operation = DomainOperation.Delete;
        }

        public IEnumerator<TEntity> GetEnumerator()
        {
            return _entities.Where(e => e._operation != DomainOperation.Delete).Cast<TEntity>().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public abstract class EntityContainer
    {
        internal readonly Dictionary<Type, EntitySet> _sets = new Dictionary<Type, EntitySet>();

        protected void CreateEntitySet<TEntity>(EntitySetOperations operations) where TEntity : Entity
        {
            // The operations argument is ignored here, so each set accepts add, edit and remove.
            // In RIA Services it decides which of these the set allows, and the others throw.
            _sets.Add(typeof(TEntity), new EntitySet<TEntity>());
        }

        public EntitySet<TEntity> GetEntitySet<TEntity>() where TEntity : Entity
        {
            return (EntitySet<TEntity>)_sets[typeof(TEntity)];
        }
    }

    public sealed class EntityQuery<TEntity> where TEntity : Entity
    {
        internal string _queryName;
        internal IDictionary<string, object> _parameters;
    }

    public sealed class LoadOperation<TEntity> where TEntity : Entity
    {
        private readonly IEnumerable<TEntity> _entities;

        internal LoadOperation(IEnumerable<TEntity> entities)
        {
            _entities = entities;
        }

        public IEnumerable<TEntity> Entities
        {
            get { return _entities; }
        }
    }

    public abstract class DomainContext
    {
        private readonly DomainClient _domainClient;
        private EntityContainer _entityContainer;

        protected DomainContext(DomainClient domainClient)
        {
            _domainClient = domainClient;
        }

        public EntityContainer EntityContainer
        {
            get { return _entityContainer ?? (_entityContainer = CreateEntityContainer()); }
        }

        protected abstract EntityContainer CreateEntityContainer();

        protected void ValidateMethod(string methodName, IDictionary<string, object> parameters)
        {
        }

        protected EntityQuery<TEntity> CreateQuery<TEntity>(string queryName, IDictionary<string, object> parameters, bool hasSideEffects, bool isComposable) where TEntity : Entity
        {
            // Both flags are dropped here: every query goes out as an HTTP GET and cannot be
            // composed further. RIA Services sends a query that has side effects as a POST.
            return new EntityQuery<TEntity> { _queryName = queryName, _parameters = parameters };
        }

        public LoadOperation<TEntity> Load<TEntity>(EntityQuery<TEntity> query) where TEntity : Entity
        {
            EntitySet set = EntityContainer.GetEntitySet<TEntity>();
            object[] entities = _domainClient.Query(query._queryName, query._parameters, EntityContainer._sets.Keys);
            return new LoadOperation<TEntity>(entities.Select(e => (TEntity)set.Attach((Entity)e)).ToList());
        }

        public void SubmitChanges()
        {
            List<Entity> changes = EntityContainer._sets.Values.SelectMany(s => s._entities).Where(e => e._operation != DomainOperation.None).ToList();
            _domainClient.Submit(changes.Select(e => new ChangeSetEntry { Operation = e._operation, Entity = e }).ToArray(), EntityContainer._sets.Keys);
            foreach (EntitySet set in EntityContainer._sets.Values)
            {
                set._entities.RemoveAll(e => e._operation == DomainOperation.Delete);
            }
            changes.ForEach(e => e._operation = DomainOperation.None);
        }
    }

    public abstract class DomainClient
    {
        internal abstract object[] Query(string queryName, IDictionary<string, object> parameters, IEnumerable<Type> entityTypes);

        internal abstract void Submit(ChangeSetEntry[] changeSet, IEnumerable<Type> entityTypes);
    }

    /// <summary>
    /// Calls the domain service at the generated relative address, resolved against the setting
    /// MEMBERSHIP_SERVICE_URL (default http://localhost:5080/).
    /// </summary>
    public class WebDomainClient<TContract> : DomainClient
    {
        private static readonly HttpClient Http = new HttpClient();
        private readonly string _serviceUri;

        public WebDomainClient(Uri serviceUri)
        {
            Uri baseUri = new Uri(Environment.GetEnvironmentVariable("MEMBERSHIP_SERVICE_URL") ?? "http://localhost:5080/");
            _serviceUri = new Uri(baseUri, serviceUri) + "/";
        }

        internal override object[] Query(string queryName, IDictionary<string, object> parameters, IEnumerable<Type> entityTypes)
        {
            string query = parameters == null ? "" : "?" + string.Join("&", parameters.Select(p => p.Key + "=" + Uri.EscapeDataString(Convert.ToString(p.Value))));
            Stream result = Send(new HttpRequestMessage(HttpMethod.Get, _serviceUri + queryName + query));
            return (object[])new DataContractSerializer(typeof(object[]), entityTypes).ReadObject(result);
        }

        internal override void Submit(ChangeSetEntry[] changeSet, IEnumerable<Type> entityTypes)
        {
            MemoryStream body = new MemoryStream();
            new DataContractSerializer(typeof(ChangeSetEntry[]), entityTypes).WriteObject(body, changeSet);
            Send(new HttpRequestMessage(HttpMethod.Post, _serviceUri + "SubmitChanges") { Content = new ByteArrayContent(body.ToArray()) });
        }

        private static Stream Send(HttpRequestMessage request)
        {
            HttpResponseMessage response = Http.Send(request);
            Stream content = response.Content.ReadAsStream();
            if (!response.IsSuccessStatusCode)
            {
                DomainServiceFault fault = (DomainServiceFault)new DataContractSerializer(typeof(DomainServiceFault)).ReadObject(content);
                throw new InvalidOperationException(fault.ErrorMessage);
            }
            return content;
        }
    }

    public class ChangeSetEntry
    {
        private DomainOperation _operation;
        private object _entity;

        public DomainOperation Operation
        {
            get { return _operation; }
            set { _operation = value; }
        }

        public object Entity
        {
            get { return _entity; }
            set { _entity = value; }
        }
    }

    public class DomainServiceFault
    {
        private string _errorMessage;

        public string ErrorMessage
        {
            get { return _errorMessage; }
            set { _errorMessage = value; }
        }
    }

    public class QueryResult<T>
    {
    }

    public sealed class RoundtripOriginalAttribute : Attribute
    {
    }
}

namespace System.ServiceModel.Web
{
    public sealed class WebGetAttribute : Attribute
    {
    }
}
