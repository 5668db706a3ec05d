/*
 * Stores and fetches company images by type: a default image per type is saved, read or deleted as
 * raw bytes, further images are saved with an id and listed; the data session overloads run the
 * same default-image work inside a session the caller supplies.
 */
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Enums;
using VALNEVIK.Brivodex.Services.API.Entities;

namespace VALNEVIK.Brivodex.API.Services.Forms
{
    /// <summary>
    /// The company's images (logos): one default per type, and any number of others.
    /// </summary>
    public interface ICompanyImagesService : IServiceBase
    {
        /// <summary>
        /// Saves raw bytes as the default image of the given type; returns nothing.
        /// </summary>
        void SaveDefaultImage(byte[] image, CompanyImageType imageType);

        void DeleteDefaultImage(CompanyImageType imageType);

        /// <summary>
        /// Deletes a single image by its id, not by type.
        /// </summary>
        void DeleteImage(int Id);

        /// <summary>
        /// Returns the default image of a type as raw bytes.
        /// </summary>
        byte[] GetDefaultImage(CompanyImageType imageType);

        /// <summary>
        /// Unlike the default-image save, returns an integer id.
        /// </summary>
        int SaveImage(byte[] image, CompanyImageType imageType);

        /// <summary>
        /// Both filters are nullable; the result comes back as a list.
        /// </summary>
        List<ICompanyImages> GetImages(CompanyImageType? imageType, int? maxCount);

        /// <summary>
        /// Lists images through the caller's data session.
        /// </summary>
        IEnumerable<ICompanyImages> GetImages(IDataSession ds);

        /// <summary>
        /// Session overload returning the image entity, not raw bytes.
        /// </summary>
        ICompanyImages GetDefaultImage(IDataSession ds, CompanyImageType imageType);

        /// <summary>
        /// Session overload of the default save; this one returns an integer.
        /// </summary>
        int SaveDefaultImage(IDataSession ds, byte[] image, CompanyImageType imageType);

        void DeleteDefaultImage(IDataSession ds, CompanyImageType imageType);
    }
}
