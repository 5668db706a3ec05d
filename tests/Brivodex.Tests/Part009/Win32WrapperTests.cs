namespace Brivodex.Tests.Part009
{
    using System;

    using VALNEVIK.Brivodex.VersionIndependent.Utilities.App.ServiceApplication;

    using Xunit;

    public class Win32WrapperTests
    {
        [Fact]
        public void BuildsFullyFormedWebAddresses()
        {
            Assert.Equal("http://www.example.com/help", Win32Wrapper.CreateFullyFormedUrl("www.example.com/help"));
        }

        [Fact]
        public void RejectsAddressesThatAreNotWebAddresses()
        {
            // Only web addresses are accepted, so an ftp address is refused with
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => Win32Wrapper.CreateFullyFormedUrl("ftp://example.com/file"));
        }

        [Fact]
        public void RejectsCombinedFolderFlagsBeforeTheShellCall()
        {
            // A folder value combined with a flag is refused with ArgumentException before the
            // shell is asked for the folder.
            Assert.Throws<ArgumentException>(() => Win32Wrapper.ShGetFolderPath(Win32Wrapper.Csidl.Appdata | Win32Wrapper.Csidl.FlagCreate));
        }
    }
}
