// Stand-in for the product's typed-wire server: serves the EnsureHost contracts on this machine
// until Enter is pressed (address from the TypedWireServer and TypedWirePort app settings).
using System;
using VALNEVIK.Brivodex.Utilities.Context;

namespace TypedWireServiceHost
{
    public static class Program
    {
        public static void Main()
        {
            using (var host = new TypedWireHost(
                ConfigurationHelper.GetAppSettingStatic("TypedWireServer", "127.0.0.1"),
                ConfigurationHelper.GetAppSettingStatic("TypedWirePort", 18406)))
            {
                host.Open();
                Console.WriteLine("Typed-wire stand-in host at " + host.BaseAddress + " (Enter stops it)");
                Console.ReadLine();
            }
        }
    }
}
