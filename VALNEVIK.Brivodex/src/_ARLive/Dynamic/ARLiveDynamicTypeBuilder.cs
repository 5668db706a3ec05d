/*
 * Makes concrete classes at run time for data interfaces, so code that holds only an interface can
 * create and serialize instances of it. Both public lookups go through GetType. Under one lock,
 * GetType builds a missing class, caches it by interface and records the reverse mapping that
 * GetInterface answers. Build emits into a single run-only module, refuses interfaces with plain
 * methods, and passes each property and event to BuildProperty or BuildEvent. Those write the
 * accessor IL and bind it to every declaration. Emitted setters call AsList and AsDictionary,
 * found by GetMethod with no binding flags, which sees public methods only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.Serialization;
using VALNEVIK.Brivodex.API.Core;

namespace VALNEVIK.ARLive.Dynamic
{
    /// <summary>
    /// Emits one class per interface and kind (ordered or local) and keeps it, so every instance
    /// of an interface has the same run-time type. Ordered classes carry [DataContract] with a
    /// name unique per interface and a [DataMember(Name = property, Order = n)] field per
    /// property; list and dictionary members are created empty and kept as List and Dictionary,
    /// amount members hold a new Amount or MutableAmount.
    /// </summary>
    public static class ARLiveDynamicTypeBuilder
    {
        /// <summary>
        /// The interface's CLR namespace follows this prefix, so an interface in A.B gets the
        /// contract namespace urn:arlive:A.B.
        /// </summary>
        private const string ContractNamespacePrefix = "urn:arlive:";

        /// <summary>
        /// One lock guards the three caches and the module, so lookups never see a half-recorded
        /// build.
        /// </summary>
        private static readonly object Sync = new object();
        /// <summary>
        /// Maps an interface to its emitted data-contract class; filled on demand and never
        /// emptied.
        /// </summary>
        private static readonly Dictionary<Type, Type> OrderedTypes = new Dictionary<Type, Type>();
        /// <summary>
        /// Maps an interface to its plain class, kept apart so one interface can have both kinds.
        /// </summary>
        private static readonly Dictionary<Type, Type> LocalTypes = new Dictionary<Type, Type>();
        /// <summary>
        /// Maps each emitted class, of either kind, back to its interface.
        /// </summary>
        private static readonly Dictionary<Type, Type> InterfaceByType = new Dictionary<Type, Type>();
        /// <summary>
        /// Properties of these types start filled: the constructor stores a new instance of the
        /// mapped class, which must have a public parameterless constructor.
        /// </summary>
        private static readonly Dictionary<Type, Type> ValueClasses = new Dictionary<Type, Type>
        {
            { typeof(IAmount), typeof(Amount) },
            { typeof(IMutableAmount), typeof(MutableAmount) }
        };
        /// <summary>
        /// The single module that every class goes into, created on the first build.
        /// </summary>
        private static ModuleBuilder module;

        /// <summary>
        /// The same Type object is returned for an interface on every call after the first build.
        /// </summary>
        public static Type GetOrderedType(Type interfaceType)
        {
            return GetType(interfaceType, OrderedTypes, true);
        }

        public static Type GetLocalType(Type interfaceType)
        {
            return GetType(interfaceType, LocalTypes, false);
        }

        /// <summary>
        /// The interface a class of this builder was made for, or null for any other type.
        /// </summary>
        public static Type GetInterface(Type dynamicType)
        {
            lock (Sync)
            {
                Type interfaceType;
                // Any type this builder did not make, such as a plain class, gives null.
                return dynamicType != null && InterfaceByType.TryGetValue(dynamicType, out interfaceType) ? interfaceType : null;
            }
        }

        /// <summary>
        /// Setter helper for list members: a List is kept, any other sequence is copied into one.
        /// </summary>
        public static List<TItem> AsList<TItem>(IEnumerable<TItem> value)
        {
            // ?? binds before ?:, so null stays null, a List<T> is kept by reference and shared
            // with the caller, and an array of 3 becomes a new List of 3.
            return value == null ? null : value as List<TItem> ?? new List<TItem>(value);
        }

        /// <summary>
        /// Setter helper for dictionary members: a Dictionary is kept, any other map is copied.
        /// </summary>
        public static Dictionary<TKey, TValue> AsDictionary<TKey, TValue>(IDictionary<TKey, TValue> value)
        {
            // Same rule as AsList: a Dictionary is shared, and any other map is copied into a new
            // Dictionary with the default key comparer.
            return value == null ? null : value as Dictionary<TKey, TValue> ?? new Dictionary<TKey, TValue>(value);
        }

        private static Type GetType(Type interfaceType, Dictionary<Type, Type> cache, bool ordered)
        {
            if (interfaceType == null)
            {
                throw new ArgumentNullException(nameof(interfaceType));
            }

            // Only interfaces can be implemented by the emitted classes; a class or struct
            // argument throws.
            if (!interfaceType.IsInterface)
            {
                throw new ArgumentException("ARLive dynamic types are made for interfaces only: " + interfaceType.FullName, nameof(interfaceType));
            }

            lock (Sync)
            {
                Type type;
                // Build runs inside the lock, so two threads asking for the same interface build
                // it only once.
                if (!cache.TryGetValue(interfaceType, out type))
                {
                    type = Build(interfaceType, ordered);
                    cache.Add(interfaceType, type);
                    // Each built Type is new, so this key is never already present.
                    InterfaceByType.Add(type, interfaceType);
                }

                return type;
            }
        }

        private static Type Build(Type interfaceType, bool ordered)
        {
            // Only GetType calls Build, and it holds Sync, so the module is made once.
            if (module == null)
            {
                // Run access: the types live in memory only and cannot be saved.
                var assembly = AssemblyBuilder.DefineDynamicAssembly(new AssemblyName("VALNEVIK.ARLive.Dynamic.Types"), AssemblyBuilderAccess.Run);
                module = assembly.DefineDynamicModule("VALNEVIK.ARLive.Dynamic.Types");
            }

            // GetInterfaces on an interface returns all its inherited interfaces, so the class
            // implements every member of each.
            Type[] interfaces = new[] { interfaceType }.Concat(interfaceType.GetInterfaces()).ToArray();
            // Property and event accessors are special-name methods; any other method has no body
            // to emit. For example, int Total { get; } passes and void Reset() throws.
            if (interfaces.Any(i => i.GetMethods().Any(m => !m.IsSpecialName)))
            {
                throw new NotSupportedException("ARLive dynamic types implement properties and events only: " + interfaceType.FullName);
            }

            // FullName writes nested types with '+', so Outer+IInner becomes
            // ARLive.Local.Ns.Outer.IInner.
            string name = (ordered ? "ARLive.Ordered." : "ARLive.Local.") + interfaceType.FullName.Replace('+', '.');
            TypeBuilder type = module.DefineType(name, TypeAttributes.Public | TypeAttributes.Class);
            foreach (Type implemented in interfaces)
            {
                type.AddInterfaceImplementation(implemented);
            }

            if (ordered)
            {
                // Only the ordered kind gets [DataContract]; for example, ISaleLine becomes
                // contract SaleLine in the urn:arlive: namespace.
                type.SetCustomAttribute(new CustomAttributeBuilder(
                    typeof(DataContractAttribute).GetConstructor(Type.EmptyTypes),
                    new object[0],
                    new[] { typeof(DataContractAttribute).GetProperty("Name"), typeof(DataContractAttribute).GetProperty("Namespace") },
                    new object[] { ContractName(interfaceType), ContractNamespacePrefix + interfaceType.Namespace }));
            }

            // The constructor's IL stays open while each BuildProperty appends field set-up; the
            // closing Ret comes after all properties.
            ILGenerator ctor = type.DefineConstructor(MethodAttributes.Public, CallingConventions.Standard, Type.EmptyTypes).GetILGenerator();
            ctor.Emit(OpCodes.Ldarg_0);
            ctor.Emit(OpCodes.Call, typeof(object).GetConstructor(Type.EmptyTypes));

            // One property per name, in name order; a member redeclared with 'new' in a derived
            // interface (same type) shares the property.
            var properties = interfaces.SelectMany(i => i.GetProperties())
                .Where(p => p.GetIndexParameters().Length == 0)
                .GroupBy(p => p.Name)
                .OrderBy(g => g.Key, StringComparer.Ordinal)
                .ToList();
            // Data member order starts at 1 and follows ordinal name order, so Amount, Date and Id
            // get 1, 2 and 3 whatever the declaration order, and Zeta sorts before alpha.
            int order = 1;
            foreach (var group in properties)
            {
                Type propertyType = group.First().PropertyType;
                // One property cannot have two types: int Id in one interface and string Id in
                // another stop the build.
                if (group.Any(p => p.PropertyType != propertyType))
                {
                    throw new NotSupportedException("Property '" + group.Key + "' has more than one type in " + interfaceType.FullName);
                }

                // All same-name declarations are passed, so one getter and setter override each of
                // them.
                BuildProperty(type, ctor, group.Key, propertyType, group, ordered, order++);
            }

            // Events are grouped by name like properties; the first declaration's handler type
            // becomes the field and event type.
            foreach (var group in interfaces.SelectMany(i => i.GetEvents()).GroupBy(e => e.Name))
            {
                BuildEvent(type, group.Key, group.First().EventHandlerType, group);
            }

            ctor.Emit(OpCodes.Ret);
            return type.CreateType();
        }

        private static void BuildProperty(TypeBuilder type, ILGenerator ctor, string name, Type propertyType, IEnumerable<PropertyInfo> declarations, bool ordered, int order)
        {
            // The field keeps the property's type unless it is IList<T>, ICollection<T> or
            // IDictionary<K,V>; IEnumerable<T> and other types stay as declared.
            Type fieldType = propertyType;
            MethodInfo convert = null;
            if (propertyType.IsGenericType)
            {
                Type definition = propertyType.GetGenericTypeDefinition();
                Type[] arguments = propertyType.GetGenericArguments();
                if (definition == typeof(IList<>) || definition == typeof(ICollection<>))
                {
                    fieldType = typeof(List<>).MakeGenericType(arguments);
                    // The setter passes each value through AsList<T>, so the List<T> field can
                    // take any sequence.
                    convert = typeof(ARLiveDynamicTypeBuilder).GetMethod(nameof(AsList)).MakeGenericMethod(arguments);
                }
                else if (definition == typeof(IDictionary<,>))
                {
                    fieldType = typeof(Dictionary<,>).MakeGenericType(arguments);
                    convert = typeof(ARLiveDynamicTypeBuilder).GetMethod(nameof(AsDictionary)).MakeGenericMethod(arguments);
                }
            }

            // Backing field is "_" plus the property name; on the ordered kind it carries the data
            // member, so the serializer reads fields, not properties.
            FieldBuilder field = type.DefineField("_" + name, fieldType, FieldAttributes.Private);
            if (ordered)
            {
                // Name makes the wire name the property name, not the "_" field name; Order is the
                // 1-based position from Build.
                field.SetCustomAttribute(new CustomAttributeBuilder(
                    typeof(DataMemberAttribute).GetConstructor(Type.EmptyTypes),
                    new object[0],
                    new[] { typeof(DataMemberAttribute).GetProperty("Name"), typeof(DataMemberAttribute).GetProperty("Order") },
                    new object[] { name, order }));
            }

            Type valueClass = null;
            if (convert != null || ValueClasses.TryGetValue(propertyType, out valueClass))
            {
                ctor.Emit(OpCodes.Ldarg_0);
                // When convert is set the ValueClasses lookup is skipped and valueClass stays
                // null, so the collection's own field type is constructed. A new instance's
                // IList<string> holds an empty List<string>.
                ctor.Emit(OpCodes.Newobj, (convert != null ? fieldType : valueClass).GetConstructor(Type.EmptyTypes));
                ctor.Emit(OpCodes.Stfld, field);
            }

            // Virtual, Final and NewSlot make sealed implementations of interface members;
            // SpecialName marks property accessors.
            const MethodAttributes accessor = MethodAttributes.Public | MethodAttributes.Virtual | MethodAttributes.Final
                | MethodAttributes.HideBySig | MethodAttributes.SpecialName | MethodAttributes.NewSlot;
            MethodBuilder getter = type.DefineMethod("get_" + name, accessor, propertyType, Type.EmptyTypes);
            ILGenerator il = getter.GetILGenerator();
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Ldfld, field);
            il.Emit(OpCodes.Ret);

            MethodBuilder setter = type.DefineMethod("set_" + name, accessor, typeof(void), new[] { propertyType });
            il = setter.GetILGenerator();
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Ldarg_1);
            // Only collection setters convert; any other value, null included, is stored as given.
            if (convert != null)
            {
                il.Emit(OpCodes.Call, convert);
            }

            il.Emit(OpCodes.Stfld, field);
            il.Emit(OpCodes.Ret);

            PropertyBuilder property = type.DefineProperty(name, PropertyAttributes.None, propertyType, null);
            property.SetGetMethod(getter);
            property.SetSetMethod(setter);

            // Explicit overrides bind the accessors to every declaration, including 'new'
            // redeclarations; a get-only declaration binds only the getter, but the class keeps a
            // public setter.
            foreach (PropertyInfo declaration in declarations)
            {
                if (declaration.GetGetMethod() != null)
                {
                    type.DefineMethodOverride(getter, declaration.GetGetMethod());
                }

                if (declaration.GetSetMethod() != null)
                {
                    type.DefineMethodOverride(setter, declaration.GetSetMethod());
                }
            }
        }

        private static void BuildEvent(TypeBuilder type, string name, Type handlerType, IEnumerable<EventInfo> declarations)
        {
            FieldBuilder field = type.DefineField("_" + name, handlerType, FieldAttributes.Private);
            const MethodAttributes accessor = MethodAttributes.Public | MethodAttributes.Virtual | MethodAttributes.Final
                | MethodAttributes.HideBySig | MethodAttributes.SpecialName | MethodAttributes.NewSlot;
            // Delegate.Combine and Delegate.Remove on the field give the behaviour of a field-like
            // event.
            MethodBuilder add = BuildEventAccessor(type, "add_" + name, accessor, field, handlerType, "Combine");
            MethodBuilder remove = BuildEventAccessor(type, "remove_" + name, accessor, field, handlerType, "Remove");

            EventBuilder builder = type.DefineEvent(name, EventAttributes.None, handlerType);
            builder.SetAddOnMethod(add);
            builder.SetRemoveOnMethod(remove);
            foreach (EventInfo declaration in declarations)
            {
                type.DefineMethodOverride(add, declaration.GetAddMethod());
                type.DefineMethodOverride(remove, declaration.GetRemoveMethod());
            }
        }

        private static MethodBuilder BuildEventAccessor(TypeBuilder type, string name, MethodAttributes attributes, FieldInfo field, Type handlerType, string delegateMethod)
        {
            MethodBuilder method = type.DefineMethod(name, attributes, typeof(void), new[] { handlerType });
            ILGenerator il = method.GetILGenerator();
            // this is loaded twice: once for the final store and once to read the current field.
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Ldfld, field);
            il.Emit(OpCodes.Ldarg_1);
            il.Emit(OpCodes.Call, typeof(Delegate).GetMethod(delegateMethod, new[] { typeof(Delegate), typeof(Delegate) }));
            // Combine and Remove return Delegate, so the cast restores the handler type; removing
            // the last handler gives null, which the cast lets through.
            il.Emit(OpCodes.Castclass, handlerType);
            il.Emit(OpCodes.Stfld, field);
            il.Emit(OpCodes.Ret);
            return method;
        }

        /// <summary>
        /// The interface name without its leading 'I'; the namespace of the contract keeps two
        /// interfaces of one name apart.
        /// </summary>
        private static string ContractName(Type interfaceType)
        {
            string name = interfaceType.Name;
            return name.Length > 1 && name[0] == 'I' && char.IsUpper(name[1]) ? name.Substring(1) : name;
        }
    }
}
