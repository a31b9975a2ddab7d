// Stand-in for the host's torneTec.Common.ServiceProvider: one registry of services by Guid,
// shared by every instance, as the host's COM singleton is.
namespace torneTec.Common.ServiceProvider
{
    using System;
    using System.Collections.Generic;

    public class ServiceProvider
    {
        private static readonly Dictionary<Guid, object> services = new Dictionary<Guid, object>();

        public void RegisterService(object service, Guid id)
        {
            lock (services)
            {
                services[id] = service;
            }
        }

        public object GetService(Guid id)
        {
            lock (services)
            {
                object service;
                return services.TryGetValue(id, out service) ? service : null;
            }
        }
    }
}
