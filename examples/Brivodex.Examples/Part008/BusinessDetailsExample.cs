namespace Brivodex.Examples.Part008
{
    using System;
    using VALNEVIK.Brivodex.Forms.API;

    /// <summary>
    /// business-details "Email, abn" : the business details a comma list selects.
    /// </summary>
    public static class BusinessDetailsExample
    {
        public static int Run(string[] args)
        {
            Console.WriteLine(BusinessDetailOptionsHelper.FromString(args.Length > 0 ? args[0] : null));
            return 0;
        }
    }
}
