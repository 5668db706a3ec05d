/*
 * Wraps exempt payroll category references of four kinds so that two references are equal when
 * their category id and category type match, instead of by identity. This lets list Contains and
 * similar lookups find a matching entry. ForDesktopContains wraps one reference, Unwrap returns
 * the underlying one, and ReplaceWithValueEquality rewrites a list in place with wrapped items.
 * Each wrapper forwards its properties and change event to its inner reference, so it reads and
 * writes that object's data rather than a copy. Wrapping twice has no extra effect, because an
 * already wrapped item is returned unchanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Enums;
using VALNEVIK.Brivodex.API.ValueObjects;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared
{
    /// <summary>
    /// Desktop-facing exempt category refs (<see cref="IExpenseExemptPayrollCategoryRef"/>, etc.) use
    /// <see cref="IDomainObject"/>.<c>Equals</c> → source identity, which breaks list.Contains()
    /// comparisons against strongly typed enum filters on the wire.
    /// </summary>
    public static class TypedWireExemptPayrollCategoryRefEquality
    {
        /// <summary>
        /// Returns null for null and the same instance when it is already a wrapper; otherwise it
        /// returns a new wrapper around the underlying reference, so wrappers never nest.
        /// </summary>
        public static IExpenseExemptPayrollCategoryRef ForDesktopContains(IExpenseExemptPayrollCategoryRef source)
        {
            if (source == null)
            {
                return null;
            }

            return source as ExpenseExemptRefWithValueEquality ??
                   new ExpenseExemptRefWithValueEquality(Unwrap(source));
        }

        /// <summary>
        /// Follows the same pattern as the expense overload, for deduction refs.
        /// </summary>
        public static IDeductionExemptPayrollCategoryRef ForDesktopContains(IDeductionExemptPayrollCategoryRef source)
        {
            if (source == null)
            {
                return null;
            }

            return source as DeductionExemptRefWithValueEquality ??
                   new DeductionExemptRefWithValueEquality(Unwrap(source));
        }

        /// <summary>
        /// Follows the same pattern, for entitlement refs.
        /// </summary>
        public static IEntitlementExemptPayrollCategoryRef ForDesktopContains(IEntitlementExemptPayrollCategoryRef source)
        {
            if (source == null)
            {
                return null;
            }

            return source as EntitlementExemptRefWithValueEquality ??
                   new EntitlementExemptRefWithValueEquality(Unwrap(source));
        }

        /// <summary>
        /// Returns the wrapped reference, or the argument itself when it is not a wrapper or is
        /// null; applied to the output of ForDesktopContains, it gives back the original object.
        /// </summary>
        public static IExpenseExemptPayrollCategoryRef Unwrap(IExpenseExemptPayrollCategoryRef source)
        {
            return source is ExpenseExemptRefWithValueEquality w ? w.Inner : source;
        }

        public static IDeductionExemptPayrollCategoryRef Unwrap(IDeductionExemptPayrollCategoryRef source)
        {
            return source is DeductionExemptRefWithValueEquality w ? w.Inner : source;
        }

        public static IEntitlementExemptPayrollCategoryRef Unwrap(IEntitlementExemptPayrollCategoryRef source)
        {
            return source is EntitlementExemptRefWithValueEquality w ? w.Inner : source;
        }

        /// <summary>
        /// A null list is ignored. Null entries are removed, and every other entry is replaced by
        /// its wrapper, in the same order.
        /// </summary>
        public static void ReplaceWithValueEquality(IList<IExpenseExemptPayrollCategoryRef> list)
        {
            Replace(list, ForDesktopContains);
        }

        public static void ReplaceWithValueEquality(IList<IDeductionExemptPayrollCategoryRef> list)
        {
            Replace(list, ForDesktopContains);
        }

        public static void ReplaceWithValueEquality(IList<IEntitlementExemptPayrollCategoryRef> list)
        {
            Replace(list, ForDesktopContains);
        }

        /// <summary>
        /// Follows the same pattern, for superannuation refs.
        /// </summary>
        public static ISuperannuationExemptPayrollCategoryRef ForDesktopContains(ISuperannuationExemptPayrollCategoryRef source)
        {
            if (source == null)
            {
                return null;
            }

            return source as SuperannuationExemptRefWithValueEquality ??
                   new SuperannuationExemptRefWithValueEquality(Unwrap(source));
        }

        public static ISuperannuationExemptPayrollCategoryRef Unwrap(ISuperannuationExemptPayrollCategoryRef source)
        {
            return source is SuperannuationExemptRefWithValueEquality w ? w.Inner : source;
        }

        public static void ReplaceWithValueEquality(IList<ISuperannuationExemptPayrollCategoryRef> list)
        {
            Replace(list, ForDesktopContains);
        }

        /// <summary>
        /// The shared rewrite used by all four ReplaceWithValueEquality overloads. Example: [a,
        /// null, b] becomes [wrap(a), wrap(b)], so Count drops from 3 to 2.
        /// </summary>
        private static void Replace<T>(IList<T> list, Func<T, T> wrap) where T : class
        {
            if (list == null)
            {
                return;
            }

            // Build the replacement fully *before* calling Clear().
            var replacement = list
                .Where(x => x != null)
                .Select(wrap)
                .ToList();          // fully materialised before Clear()

            // ToList above has already copied the wrapped items, so clearing cannot empty the
            // sequence being added back; a lazy query would read the list after Clear and add
            // nothing.
            list.Clear();
            foreach (var item in replacement)
            {
                list.Add(item);
            }
        }

        /// <summary>
        /// Holds no state of its own: every value lives in Inner, and the wrapper adds only
        /// equality and hashing.
        /// </summary>
        private sealed class ExpenseExemptRefWithValueEquality :
            IExpenseExemptPayrollCategoryRef,
            IEquatable<IDomainObject>
        {
            public ExpenseExemptRefWithValueEquality(IExpenseExemptPayrollCategoryRef inner)
            {
                // A null inner throws here, so every member can use Inner without a null check.
                Inner = inner ?? throw new ArgumentNullException(nameof(inner));
            }

            public IExpenseExemptPayrollCategoryRef Inner { get; }

            public int PayrollCategoryId
            {
                get => Inner.PayrollCategoryId;
                // Setters write through to Inner. Changing the id or type of an item already in a
                // hashed collection changes its hash, so it may no longer be found.
                set => Inner.PayrollCategoryId = value;
            }

            public ExpenseExemptPayrollCategoryType PayrollCategoryTypeEnum
            {
                get => Inner.PayrollCategoryTypeEnum;
                set => Inner.PayrollCategoryTypeEnum = value;
            }

            public int PayrollCategoryTypeEnumAsInt => Inner.PayrollCategoryTypeEnumAsInt;

            public bool IsUserDefined
            {
                get => Inner.IsUserDefined;
                set => Inner.IsUserDefined = value;
            }

            public event PropertyChangedEventHandler ObjectPropertyChanged
            {
                // Handlers attach to Inner's event, so they see changes made through either the
                // wrapper or the inner object.
                add => Inner.ObjectPropertyChanged += value;
                remove => Inner.ObjectPropertyChanged -= value;
            }

            /// <summary>
            /// Sends the IDomainObject comparison to the object override so both paths give the
            /// same answer.
            /// </summary>
            public bool Equals(IDomainObject other)
            {
                return Equals((object)other);
            }

            public override bool Equals(object obj)
            {
                // Any expense ref passes, wrapped or not, so a wrapper equals the raw object it
                // wraps; null and other kinds return false.
                if (!(obj is IExpenseExemptPayrollCategoryRef o))
                {
                    return false;
                }

                // IsUserDefined is not compared, so refs with the same id and type are equal even
                // if only one of them is user defined.
                return PayrollCategoryId == o.PayrollCategoryId &&
                       PayrollCategoryTypeEnum.Equals(o.PayrollCategoryTypeEnum);
            }

            public override int GetHashCode()
            {
                // Equal refs share id and type and therefore get the same hash. Example: id 2 and
                // a type whose hash is 5 give 794 ^ 5 = 799.
                return (PayrollCategoryId * 397) ^ PayrollCategoryTypeEnum.GetHashCode();
            }
        }

        /// <summary>
        /// Deduction wrapper; it works like the expense one, with
        /// DeductionExemptPayrollCategoryType as the type half of the key.
        /// </summary>
        private sealed class DeductionExemptRefWithValueEquality :
            IDeductionExemptPayrollCategoryRef,
            IEquatable<IDomainObject>
        {
            public DeductionExemptRefWithValueEquality(IDeductionExemptPayrollCategoryRef inner)
            {
                Inner = inner ?? throw new ArgumentNullException(nameof(inner));
            }

            public IDeductionExemptPayrollCategoryRef Inner { get; }

            public int PayrollCategoryId
            {
                get => Inner.PayrollCategoryId;
                set => Inner.PayrollCategoryId = value;
            }

            public DeductionExemptPayrollCategoryType PayrollCategoryTypeEnum
            {
                get => Inner.PayrollCategoryTypeEnum;
                set => Inner.PayrollCategoryTypeEnum = value;
            }

            public int PayrollCategoryTypeEnumAsInt => Inner.PayrollCategoryTypeEnumAsInt;

            public bool IsUserDefined
            {
                get => Inner.IsUserDefined;
                set => Inner.IsUserDefined = value;
            }

            /// <summary>
            /// The change event is forwarded to Inner in the same way, so a subscriber sees changes
            /// made through either object.
            /// </summary>
            public event PropertyChangedEventHandler ObjectPropertyChanged
            {
                add => Inner.ObjectPropertyChanged += value;
                remove => Inner.ObjectPropertyChanged -= value;
            }

            public bool Equals(IDomainObject other)
            {
                return Equals((object)other);
            }

            public override bool Equals(object obj)
            {
                // Any deduction ref matches whether or not it is wrapped; null fails the type
                // pattern and returns false.
                if (!(obj is IDeductionExemptPayrollCategoryRef o))
                {
                    return false;
                }

                return PayrollCategoryId == o.PayrollCategoryId &&
                       PayrollCategoryTypeEnum.Equals(o.PayrollCategoryTypeEnum);
            }

            public override int GetHashCode()
            {
                // With id 0 the hash is just the type's hash, since 0 * 397 is 0.
                return (PayrollCategoryId * 397) ^ PayrollCategoryTypeEnum.GetHashCode();
            }
        }

        /// <summary>
        /// Entitlement wrapper, keyed on the id and EntitlementExemptPayrollCategoryType; an object
        /// that is not an entitlement ref never equals it.
        /// </summary>
        private sealed class EntitlementExemptRefWithValueEquality :
            IEntitlementExemptPayrollCategoryRef,
            IEquatable<IDomainObject>
        {
            public EntitlementExemptRefWithValueEquality(IEntitlementExemptPayrollCategoryRef inner)
            {
                Inner = inner ?? throw new ArgumentNullException(nameof(inner));
            }

            public IEntitlementExemptPayrollCategoryRef Inner { get; }

            public int PayrollCategoryId
            {
                get => Inner.PayrollCategoryId;
                set => Inner.PayrollCategoryId = value;
            }

            public EntitlementExemptPayrollCategoryType PayrollCategoryTypeEnum
            {
                get => Inner.PayrollCategoryTypeEnum;
                set => Inner.PayrollCategoryTypeEnum = value;
            }

            public int PayrollCategoryTypeEnumAsInt => Inner.PayrollCategoryTypeEnumAsInt;

            public bool IsUserDefined
            {
                get => Inner.IsUserDefined;
                set => Inner.IsUserDefined = value;
            }

            public event PropertyChangedEventHandler ObjectPropertyChanged
            {
                add => Inner.ObjectPropertyChanged += value;
                remove => Inner.ObjectPropertyChanged -= value;
            }

            public bool Equals(IDomainObject other)
            {
                return Equals((object)other);
            }

            public override bool Equals(object obj)
            {
                // A value that fails this type check returns false before any field is read.
                if (!(obj is IEntitlementExemptPayrollCategoryRef o))
                {
                    return false;
                }

                return PayrollCategoryId == o.PayrollCategoryId &&
                       PayrollCategoryTypeEnum.Equals(o.PayrollCategoryTypeEnum);
            }

            public override int GetHashCode()
            {
                return (PayrollCategoryId * 397) ^ PayrollCategoryTypeEnum.GetHashCode();
            }
        }

        /// <summary>
        /// Superannuation wrapper, with SuperExemptPayrollCategoryType as the type half of the key.
        /// </summary>
        private sealed class SuperannuationExemptRefWithValueEquality :
            ISuperannuationExemptPayrollCategoryRef,
            IEquatable<IDomainObject>
        {
            public SuperannuationExemptRefWithValueEquality(ISuperannuationExemptPayrollCategoryRef inner)
            {
                Inner = inner ?? throw new ArgumentNullException(nameof(inner));
            }

            public ISuperannuationExemptPayrollCategoryRef Inner { get; }

            public int PayrollCategoryId
            {
                get => Inner.PayrollCategoryId;
                set => Inner.PayrollCategoryId = value;
            }

            public SuperExemptPayrollCategoryType PayrollCategoryTypeEnum
            {
                get => Inner.PayrollCategoryTypeEnum;
                set => Inner.PayrollCategoryTypeEnum = value;
            }

            public int PayrollCategoryTypeEnumAsInt => Inner.PayrollCategoryTypeEnumAsInt;

            public bool IsUserDefined
            {
                get => Inner.IsUserDefined;
                set => Inner.IsUserDefined = value;
            }

            public event PropertyChangedEventHandler ObjectPropertyChanged
            {
                add => Inner.ObjectPropertyChanged += value;
                remove => Inner.ObjectPropertyChanged -= value;
            }

            /// <summary>
            /// Shares the object override, so both comparison paths give the same answer.
            /// </summary>
            public bool Equals(IDomainObject other)
            {
                return Equals((object)other);
            }

            public override bool Equals(object obj)
            {
                if (!(obj is ISuperannuationExemptPayrollCategoryRef o))
                {
                    return false;
                }

                // Compares only the id and the type; IsUserDefined and
                // PayrollCategoryTypeEnumAsInt play no part.
                return PayrollCategoryId == o.PayrollCategoryId &&
                       PayrollCategoryTypeEnum.Equals(o.PayrollCategoryTypeEnum);
            }

            public override int GetHashCode()
            {
                // Uses the same fields as Equals, so refs that compare equal always hash alike.
                return (PayrollCategoryId * 397) ^ PayrollCategoryTypeEnum.GetHashCode();
            }
        }
    }
}
