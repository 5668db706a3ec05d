namespace Brivodex.Examples.Part010
{
    using System;
    using VALNEVIK.Brivodex.API.Configuration;

    /// <summary>
    /// The product profile named by an optional region argument (Australia when none is given).
    /// </summary>
    internal static class ProfileArgument
    {
        public static IProductProfile Parse(string[] args, int index)
        {
            var region = args.Length > index ? (ComplianceRegion)Enum.Parse(typeof(ComplianceRegion), args[index], true) : ComplianceRegion.Australia;
            return new ProductProfile(ProductCode.Brivodex1, region);
        }
    }
}
