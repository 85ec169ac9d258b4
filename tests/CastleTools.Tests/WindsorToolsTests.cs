/*
 * Tests the WindsorTools helpers. CreateFacility builds a facility, and AddFacility installs it in
 * a container with a configuration that the facility can read once its Init runs. Each helper
 * rejects null arguments, and the configuration helpers return the node they were called on so
 * that calls can be chained.
 */
using System;

using Castle.Core.Configuration;
using Castle.MicroKernel.Facilities;
using Castle.Windsor;
using CastleTools;
using Xunit;

namespace CastleTools.Tests
{
	public class WindsorToolsTests
	{
		/// <summary>
		/// Keeps the configuration it sees during Init, so the test can check which one the
		/// container handed over.
		/// </summary>
		private class ProbeFacility : AbstractFacility
		{
			public IConfiguration Seen;

			protected override void Init()
			{
				Seen = FacilityConfig;
			}
		}

		[Fact]
		public void AddFacilityHandsTheConfigurationToTheFacility()
		{
			// The cast shows that CreateFacility returns the facility as a wider type than
			// ProbeFacility.
			var facility = (ProbeFacility)WindsorTools.CreateFacility<ProbeFacility>();
			var config = new MutableConfiguration("probe").AddAttribute("a", "1");
			using (var container = new WindsorContainer())
			{
				// AddFacility returns the same container, and the facility's Init has already run
				// by then, because Seen is read straight after.
				Assert.Same(container, container.AddFacility("probe", facility, config));
				Assert.Equal("1", facility.Seen.Attributes["a"]);
			}
		}

		[Fact]
		public void NullArgumentsAreRefused()
		{
			var config = new MutableConfiguration("c");
			using (var container = new WindsorContainer())
			{
				// Each null argument is refused with an ArgumentNullException that names that
				// parameter.
				Assert.Equal("container", Assert.Throws<ArgumentNullException>(() => WindsorTools.AddFacility(null, "k", new ProbeFacility(), config)).ParamName);
				Assert.Equal("key", Assert.Throws<ArgumentNullException>(() => container.AddFacility(null, new ProbeFacility(), config)).ParamName);
				Assert.Equal("facility", Assert.Throws<ArgumentNullException>(() => container.AddFacility("k", null, config)).ParamName);
			}
			Assert.Equal("config", Assert.Throws<ArgumentNullException>(() => WindsorTools.AddAttribute(null, "n", "v")).ParamName);
			Assert.Equal("name", Assert.Throws<ArgumentNullException>(() => config.AddAttribute(null, "v")).ParamName);
		}

		[Fact]
		public void AddChildAndAddAttributeChainOnTheParent()
		{
			var child = new MutableConfiguration("child");
			var root = new MutableConfiguration("root");
			// AddAttribute and AddChild both return the root, not the child, so the last
			// AddAttribute still lands on the root.
			Assert.Same(root, root.AddAttribute("a", "1").AddChild(child).AddAttribute("b", "2"));
			Assert.Equal("1", root.Attributes["a"]);
			Assert.Equal("2", root.Attributes["b"]);
			Assert.Same(child, Assert.Single(root.Children));
		}
	}
}
