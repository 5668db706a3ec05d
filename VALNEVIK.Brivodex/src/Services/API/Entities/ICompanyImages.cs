namespace VALNEVIK.Brivodex.Services.API.Entities
{
    /// <summary>
    /// A company image; Type is a CompanyImageType name.
    /// </summary>
    public interface ICompanyImages
    {
        int Id { get; }

        string Type { get; }

        byte[] Image { get; }

        bool IsDefault { get; }
    }
}
