/*
 * Keeps one object per service type in a dictionary. Each object is checked on registration to be
 * assignable to its type. Lookups must use the exact type the object was registered under.
 */
using System;
using System.Collections.Generic;

namespace BikeraceWP.universal
{
	/// <summary>
	/// Provides a centralized service provider similar to a depency injection mechanism.
	/// </summary>
	public class AppServiceProvider : IServiceProvider
	{
		private readonly Dictionary<Type, object> services =
			new Dictionary<Type, object>();

		public void AddService(Type serviceType, object service)
		{
			if (serviceType == null)
				throw new ArgumentNullException("serviceType");
			if (service == null)
				throw new ArgumentNullException("service");
			if (!serviceType.IsAssignableFrom(service.GetType()))
				throw new ArgumentException("service does not match the specified " 
					+ "serviceType");

			// Dictionary.Add throws ArgumentException if the type is already registered, so remove
			// the old entry first to replace it.
			services.Add(serviceType, service);
		}

		public object GetService(Type serviceType)
		{
			if (serviceType == null)
				throw new ArgumentNullException("serviceType");
			// An unregistered type gives null, as IServiceProvider asks.
			object service;
			services.TryGetValue(serviceType, out service);
			return service;
		}

		public void RemoveService(Type serviceType)
		{
			if (serviceType == null)
				throw new ArgumentNullException("serviceType");
			// Removing an unregistered type does nothing.
			services.Remove(serviceType);
		}
	}
}
