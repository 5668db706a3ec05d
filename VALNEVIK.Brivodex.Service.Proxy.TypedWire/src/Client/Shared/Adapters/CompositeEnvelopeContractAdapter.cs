/*
 * Rebuilds a client-side composite object from a wire envelope DTO. The extension method creates a
 * composite around the caller's object container and passes it to the two-type overload. That
 * overload overwrites the composite's single entities, default accounts, lookup data, reference
 * data, set details and serialized data from the envelope. Entity references pass through
 * unchanged, and lookup keys are converted per SetType by TypedWireLookupContractAdapter. Set
 * details keep only the delta-update flag. The three keyed collections are cleared and refilled in
 * place, while the other members are reassigned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Enums;
using VALNEVIK.Brivodex.ApplicationServices.Container;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Shared;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared.Adapters
{
    public static class CompositeEnvelopeContractAdapter
    {
        public static CompositeObjectBase<TContainer> ApplyEnvelope<TContainer>(
            this CompositeEnvelopeDtoBase<TContainer> wire,
            TContainer objectContainer)
            where TContainer : class, IObjectContainer
        {
            if (wire == null)
            {
                throw new ArgumentNullException("wire");
            }

            if (objectContainer == null)
            {
                throw new ArgumentNullException("objectContainer");
            }

            // The composite's container comes from the argument; nothing in the envelope sets it.
            CompositeObjectBase<TContainer> composite = new CompositeObjectBase<TContainer>
            {
                ObjectContainer = objectContainer
            };
            ApplyEnvelope(composite, wire);
            return composite;
        }

        public static void ApplyEnvelope<TCompositeContainer, TWireContainer>(
            CompositeObjectBase<TCompositeContainer> composite,
            CompositeEnvelopeDtoBase<TWireContainer> wire)
            where TCompositeContainer : class, IObjectContainer
            where TWireContainer : class, IObjectContainer
        {
            if (composite == null)
            {
                throw new ArgumentNullException("composite");
            }

            if (wire == null)
            {
                throw new ArgumentNullException("wire");
            }

            // Single entities are assigned by reference as received, with null staying null. These
            // assignments run before the lookup conversion below, so if that conversion throws,
            // the composite keeps the new entities alongside its old dictionaries.
            composite.UserPreferences = ApplyWireEntity(wire.UserPreferences);
            composite.Company = ApplyWireEntity(wire.Company);
            composite.CompanySettings = ApplyWireEntity(wire.CompanySettings);
            composite.CompanyPreferences = ApplyWireEntity(wire.CompanyPreferences);
            composite.AccountingProperties = ApplyWireEntity(wire.AccountingProperties);
            // Default accounts become a new array without null entries, or null when the envelope
            // has none.
            composite.DefaultAccounts = ApplyWireEntities(wire.DefaultAccounts);

            // Each source dictionary is built before ReplaceDictionary clears the target, so a
            // conversion error leaves that target as it was. A null or empty source leaves the
            // target empty. The composite's dictionaries must already exist, because they are
            // cleared in place rather than replaced.
            ReplaceDictionary(composite.LookupData, ApplyWireLookupData(wire.LookupData));
            ReplaceDictionary(composite.ReferenceData, ApplyWireReferenceData(wire.ReferenceData));
            ReplaceDictionary(composite.SetDetailsMap, ApplyWireSetDetailsMap(wire.SetDetailsMap));
            // A fresh copy, so later edits to the envelope's dictionary do not reach the
            // composite.
            composite.SerializedData = wire.SerializedData == null
                ? null
                : new Dictionary<string, string>(wire.SerializedData);
        }

        /// <summary>
        /// Returns the same reference it receives, so the composite shares entity objects with the
        /// envelope.
        /// </summary>
        private static TInterface ApplyWireEntity<TInterface>(TInterface wireEntity)
            where TInterface : class
        {
            if (wireEntity == null)
            {
                return null;
            }

            return wireEntity;
        }

        /// <summary>
        /// Example: [a, null, b] gives a new array [a, b]. An empty input gives an empty array, but
        /// null gives null.
        /// </summary>
        private static IEnumerable<TInterface> ApplyWireEntities<TInterface>(IEnumerable<TInterface> wireEntities)
            where TInterface : class
        {
            if (wireEntities == null)
            {
                return null;
            }

            return wireEntities
                .Where(entity => entity != null)
                .Select(ApplyWireEntity)
                .ToArray();
        }

        /// <summary>
        /// A null array under a key is kept as a null entry. Otherwise null items are dropped and
        /// each item is converted with its key's SetType. ToArray runs the conversion immediately,
        /// so an unmapped SetType throws here, though a key holding an empty array never reaches
        /// FromWire.
        /// </summary>
        private static IDictionary<SetType, IEnumerable<Presentation.API.PresentationEntities.ILookupKey>>
            ApplyWireLookupData(IDictionary<SetType, Presentation.API.PresentationEntities.ILookupKey[]> lookupData)
        {
            if (lookupData == null || lookupData.Count == 0)
            {
                return null;
            }

            return lookupData.ToDictionary(
                pair => pair.Key,
                pair => pair.Value == null
                    ? (IEnumerable<Presentation.API.PresentationEntities.ILookupKey>)null
                    : pair.Value
                        .Where(item => item != null)
                        .Select(item => TypedWireLookupContractAdapter.FromWire(pair.Key, item))
                        .ToArray());
        }

        private static IDictionary<SetType, IEnumerable<IBusinessObject>> ApplyWireReferenceData(
            IDictionary<SetType, IBusinessObject[]> referenceData)
        {
            if (referenceData == null || referenceData.Count == 0)
            {
                return null;
            }

            return referenceData.ToDictionary(
                pair => pair.Key,
                pair => ApplyWireEntities(pair.Value));
        }

        /// <summary>
        /// Only IsDeltaUpdate is carried into each new ObjectSetDetails; null values stay null.
        /// </summary>
        private static IDictionary<SetType, ObjectSetDetails> ApplyWireSetDetailsMap(
            IDictionary<SetType, ObjectSetDetailsDto> setDetailsMap)
        {
            if (setDetailsMap == null || setDetailsMap.Count == 0)
            {
                return null;
            }

            return setDetailsMap.ToDictionary(
                pair => pair.Key,
                pair => pair.Value == null
                    ? null
                    : new ObjectSetDetails
                    {
                        IsDeltaUpdate = pair.Value.IsDeltaUpdate
                    });
        }

        private static void ReplaceDictionary<TKey, TValue>(
            IDictionary<TKey, TValue> target,
            IDictionary<TKey, TValue> source)
        {
            target.Clear();
            if (source == null)
            {
                return;
            }

            foreach (KeyValuePair<TKey, TValue> pair in source)
            {
                target.Add(pair.Key, pair.Value);
            }
        }
    }
}
