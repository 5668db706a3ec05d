/*
 * A table row that describes a trusted certificate issuer by display name and thumbprint. Every
 * row goes in one partition named after the trusted-issuer table, with a new GUID row key per
 * instance.
 */
namespace AR.Cloud.Common.IdentityModel
{
    using System;

    using AR.Cloud.Common.Classic.Storage.Table;

    public class TrustedIssuer : BrivodexTableServiceEntityBase
    {
        private static readonly string PartitionKeyName = CloudTableNames.TrustedIssuer;

        public TrustedIssuer()
            : base(PartitionKeyName, Guid.NewGuid().ToString())
        {
        }

        public string Name { get; set; }

        public string Thumbprint { get; set; }

        public override void CopyFrom(object source)
        {
            // The cast throws InvalidCastException for another type, while null passes the cast
            // and is reported as ArgumentNullException.
            var trustedIssuer = (TrustedIssuer)source;
            if (trustedIssuer == null)
            {
                throw new ArgumentNullException("source");
            }

            Name = trustedIssuer.Name;
            Thumbprint = trustedIssuer.Thumbprint;
        }

        /// <summary>
        /// Always false for this entity.
        /// </summary>
        public override bool IsRecordFinished()
        {
            return false;
        }
    }
}
