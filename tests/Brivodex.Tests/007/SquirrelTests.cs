namespace Brivodex.Tests.Part007
{
    using Xunit;

    public class SquirrelTests
    {
        [Fact]
        public void AssemblyBuildsUnderItsShippedName()
        {
            Assert.Equal("Squirrel", System.Reflection.Assembly.Load("Squirrel").GetName().Name);
        }
    }
}
