/*
 * Settable base that satisfies the read-only form input contract; callers fill it, consumers read
 * it.
 */
namespace VALNEVIK.Brivodex.API.Forms
{
    public abstract class FormInput : IFormInput
    {
        public int Id { get; set; }

        public string TemplateName { get; set; }

        public string Category { get; set; }

        public string SubCategory { get; set; }

        public bool AsImage { get; set; }
    }
}
