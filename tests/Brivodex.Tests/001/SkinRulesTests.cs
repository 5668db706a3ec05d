using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.Brivodex.UI.Controls.External;
using VALNEVIK.Brivodex.UI.Framework.Skin;
using Xunit;

namespace Brivodex.Tests.Part001
{
    [Collection("Part001")]
    public class SkinRulesTests
    {
        private class Target
        {
        }

        [Fact]
        public void Rules_run_in_the_order_added_Once_once_per_instance_When_and_Always_on_every_pass()
        {
            var log = new List<string>();
            var descriptor = new StyleDescriptor<Target>()
                .Once(t => log.Add("once"))
                .When(t => true, t => log.Add("when"))
                .When(t => false, t => log.Add("never"))
                .When((t, e) => e is EventArgs, (t, e) => log.Add("event"))
                .Always(t => log.Add("always"));
            var first = new Target();

            descriptor.Apply(first, null);
            descriptor.Apply(first, EventArgs.Empty);
            descriptor.Apply(new Target(), null);

            Assert.Equal(new[] { "once", "when", "always", "when", "event", "always", "once", "when", "always" }, log);
        }
    }
}
