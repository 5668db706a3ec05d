namespace Brivodex.Tests.Part009
{
    using System;

    using VALNEVIK.Brivodex.VersionIndependent.Utilities.App.ServiceApplication;

    using Xunit;

    public class Win32WrapperTests
    {
        [Theory]
        [InlineData("www.example.com/help", "http://www.example.com/help")]
        [InlineData("https://example.com/a?b=c", "https://example.com/a?b=c")]
        public void BuildsFullyFormedWebAddresses(string url, string expected)
        {
            Assert.Equal(expected, Win32Wrapper.CreateFullyFormedUrl(url));
        }

        [Fact]
        public void RejectsAddressesThatAreNotWebAddresses()
        {
            Assert.Throws<ArgumentException>(() => Win32Wrapper.CreateFullyFormedUrl("ftp://example.com/file"));
        }

        [Fact]
        public void RejectsCombinedFolderFlagsBeforeTheShellCall()
        {
            Assert.Throws<ArgumentException>(() => Win32Wrapper.ShGetFolderPath(Win32Wrapper.Csidl.Appdata | Win32Wrapper.Csidl.FlagCreate));
        }
    }
}
