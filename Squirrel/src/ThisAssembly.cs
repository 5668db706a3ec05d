using System.CodeDom.Compiler;

[GeneratedCode("Nerdbank.GitVersioning.Tasks", "3.0.50.19461")]
internal static class ThisAssembly
{
    /// <summary>The version to use for the assembly.</summary>
    internal const string AssemblyVersion = "0.4.0.0";
    /// <summary>The assembly and file version to apply as a custom attribute.</summary>
    internal const string AssemblyFileVersion = "0.4.8.1";
    /// <summary>The version to populate in the AssemblyInformationalVersionAttribute.</summary>
    internal const string AssemblyInformationalVersion = "0.4.8+0a46e8db99";
    /// <summary>The name to use for the assembly.</summary>
    internal const string AssemblyName = "Squirrel";
    /// <summary>The title of the assembly.</summary>
    internal const string AssemblyTitle = "Squirrel";
    /// <summary>The configuration used to build the binary.</summary>
    internal const string AssemblyConfiguration = "Release";
    /// <summary>The Git commit ID that the build was forked from.</summary>
    internal const string GitCommitId = "0a46e8db99077fc14eed2465041e49af6c776a4e";
    /// <summary>The Git commit date.</summary>
    internal static readonly System.DateTime GitCommitDate = new System.DateTime(639228231990000000, System.DateTimeKind.Utc);
    /// <summary>The assembly's public key.</summary>
    internal const string PublicKey = "00240000048000009400000006020000002400005253413100040000010001005f217e2d2e6b97a8e820c9121c591331178ca24d52c7b5c9201bd6a59249963d07a8c91650a3d147f2138fd10d4e109dd44b28496973c20f6267a77da7c04ce60e749d4b490041e7a57aa628ba45256ea298865e15874197bb463d2a1b902213926010fbc78e8b50f9e29dab16084f41fb22f2c1ba92a0275d0cf74ef3adfacd";
    /// <summary>The assembly's public key token.</summary>
    internal const string PublicKeyToken = "947f70fecdd4159f";
    /// <summary>The root namespace used by the nearest C# project.</summary>
    internal const string RootNamespace = "Squirrel";
}
