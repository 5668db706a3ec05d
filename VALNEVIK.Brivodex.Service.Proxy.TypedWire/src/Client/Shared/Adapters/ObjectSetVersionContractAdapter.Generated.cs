/*
 * Copies object set versions into new instances made by ARLiveDynamicType.NewOrderedInstance, one
 * property at a time. The sequence overload filters its input and maps each element through the
 * single-item copy.
 */
using VALNEVIK.Brivodex.API.Enums;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire;
using System.Linq;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared.Adapters
{
    public static class ObjectSetVersionContractAdapter
    {
        public static IObjectSetVersion ToWire(IObjectSetVersion source)
        {
            if (source == null)
            {
                throw new System.ArgumentNullException(nameof(source));
            }

            IObjectSetVersion cacheable = ARLiveDynamicType<IObjectSetVersion>.NewOrderedInstance();
            // Writes go through dynamic, so each setter is bound at run time on the concrete type
            // the factory returned.
            dynamic wire = cacheable;

            wire.SetType = source.SetType;
            wire.SetVersion = source.SetVersion;
            wire.SetRowCount = source.SetRowCount;
            wire.SetMaxRecordId = source.SetMaxRecordId;

            return cacheable;
        }

        public static IObjectSetVersion[] ToWire(this System.Collections.Generic.IEnumerable<IObjectSetVersion> sources)
        {
            if (sources == null)
            {
                return new IObjectSetVersion[0];
            }

            // Null elements are skipped so they never reach the single-item overload, which would
            // throw on them; a null sequence yields an empty array.
            return sources.Where(source => source != null).Select(ToWire).ToArray();
        }
    }
}
