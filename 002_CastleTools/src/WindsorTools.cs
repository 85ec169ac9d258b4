/*
 * Extension helpers for building a Windsor container and Castle configuration trees: facilities
 * are created by type and registered with optional configuration, and configuration nodes gain
 * children and attributes. Each extension returns its receiver so calls can be chained.
 */
using System;

using Castle.MicroKernel;
using Castle.Windsor;
using Castle.Core.Configuration;

namespace CastleTools
{
	public static class WindsorTools
	{
		/// <summary>
		/// TFacility needs a public parameterless constructor, or Activator.CreateInstance throws
		/// at run time.
		/// </summary>
		public static IFacility CreateFacility<TFacility>() where TFacility : IFacility
		{
			return Activator.CreateInstance<TFacility>();
		}

		public static IWindsorContainer AddFacility(this IWindsorContainer container, string key, IFacility facility, IConfiguration facilityConfig)
		{
			if (container == null)
			{
				throw new ArgumentNullException("container");
			}
			if (key == null)
			{
				throw new ArgumentNullException("key");
			}
			if (facility == null)
			{
				throw new ArgumentNullException("facility");
			}
			// The configuration is stored under the facility type's full name before the facility is
			// added, so it is present when the facility initialises; a null configuration is skipped.
			if (facilityConfig != null)
			{
				container.Kernel.ConfigurationStore.AddFacilityConfiguration(facility.GetType().FullName, facilityConfig);
			}
			// This calls the container's own AddFacility(IFacility) method, not this extension,
			// because the parameter lists differ.
			container.AddFacility(facility);
			return container;
		}

		public static IConfiguration AddChild(this IConfiguration parent, IConfiguration child)
		{
			parent.Children.Add(child);
			return parent;
		}

		public static IConfiguration AddAttribute(this IConfiguration config, string name, string value)
		{
			if (config == null)
			{
				throw new ArgumentNullException("config");
			}
			if (name == null)
			{
				throw new ArgumentNullException("name");
			}
			config.Attributes.Add(name, value);
			return config;
		}
	}
}
