using System;

namespace VALNEVIK.Brivodex.API.Enums
{
    /// <summary>
    /// The business details printed in a form header.
    /// </summary>
    [Flags]
    public enum BusinessDetailsOptions
    {
        None = 0,
        TradingName = 1,
        BusinessName = 2,
        StreetAddress = 4,
        PhoneNumber = 8,
        Email = 16,
        Website = 32,
        ABN = 64
    }
}
