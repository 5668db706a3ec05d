using System;

namespace VALNEVIK.ARLive.Dynamic
{
    /// <summary>
    /// Creates objects for an interface: NewOrderedInstance gives the data contract class that
    /// travels on the wire, NewInstance the plain local class. Both implement the interface and
    /// its base interfaces with a public settable property for every member.
    /// </summary>
    public static class ARLiveDynamicType<T> where T : class
    {
        public static T NewOrderedInstance()
        {
            return (T)Activator.CreateInstance(ARLiveDynamicTypeBuilder.GetOrderedType(typeof(T)));
        }

        public static T NewInstance()
        {
            return (T)Activator.CreateInstance(ARLiveDynamicTypeBuilder.GetLocalType(typeof(T)));
        }
    }
}
