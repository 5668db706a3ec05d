namespace VALNEVIK.Brivodex.VersionIndependent.Utilities.App.CommandLineApplication
{
    using System;

    /// <summary>
    ///     models an attribute used on arguments to this application
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class CommandLineArgumentAttribute : Attribute
    {
        /// <summary>
        /// These short forms all declare a flag: IsFlag is true and ParamType is Flag.
        /// </summary>
        public CommandLineArgumentAttribute(string name, string description) : this(name, string.Empty, description, null, true, typeof(Flag), false, string.Empty)
        {
        }

        public CommandLineArgumentAttribute(string name, string shortName, string description)
            : this(name, shortName, description, null, true, typeof(Flag), false, string.Empty)
        {
        }

        public CommandLineArgumentAttribute(string name, string shortName, string description, string group)
            : this(name, shortName, description, null, true, typeof(Flag), false, group)
        {
        }

        /// <summary>
        /// defaultValue must be non-null, since GetType is called on it here. The argument's type
        /// comes from the default value.
        /// </summary>
        public CommandLineArgumentAttribute(string name, string shortName, string description, object defaultValue, string group)
            : this(name, shortName, description, defaultValue, false, defaultValue.GetType(), false, group)
        {
        }

        public CommandLineArgumentAttribute(string name, string shortName, string description, Type type, bool isOptional, string group)
            : this(name, shortName, description, null, false, type, isOptional, group)
        {
        }

        public CommandLineArgumentAttribute(string name, string shortName, string description, object defaultValue, bool isFlag, Type paramType, bool isOptional, string group)
        {
            this.Name = name;
            this.ShortName = shortName;
            this.Description = description;
            this.DefaultValue = defaultValue;
            this.IsFlag = isFlag;
            this.ParamType = paramType ?? (defaultValue == null ? typeof(Flag) : defaultValue.GetType());
            // Having a default value always makes an argument optional.
            this.IsOptional = isOptional || defaultValue != null;
            // With no group given, the group comes from optionality.
            this.Group = (!string.IsNullOrEmpty(group) ? group : (this.IsOptional ? "Optional" : "Mandatory"));
        }

        /// <summary>
        /// Gets the is flag.
        /// </summary>
        /// <value>The is flag.</value>
        /// <remarks>
        /// 	<para>
        ///         Created 02/05/2012 5:00 PM
        ///     </para>
        /// </remarks>
        public bool IsFlag { get; internal set; }

        /// <summary>
        /// Gets the is optional.
        /// </summary>
        /// <value>The is optional.</value>
        /// <remarks>
        /// 	<para>
        ///         Created 02/05/2012 5:00 PM
        ///     </para>
        /// </remarks>
        public bool IsOptional { get; internal set; }

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>The name.</value>
        /// <remarks>
        /// 	<para>
        ///         Created 02/05/2012 5:02 PM
        ///     </para>
        /// </remarks>
        public string Name { get; internal set; }

        /// <summary>
        /// Gets the name of the short.
        /// </summary>
        /// <value>The name of the short.</value>
        /// <remarks>
        /// 	<para>
        ///         Created 02/05/2012 4:37 PM
        ///     </para>
        /// </remarks>
        public string ShortName { get; internal set; }

        /// <summary>
        /// Gets the type of the param.
        /// </summary>
        /// <value>The type of the param.</value>
        /// <remarks>
        /// 	<para>
        ///         Created 02/05/2012 4:40 PM
        ///     </para>
        /// </remarks>
        public Type ParamType { get; internal set; }

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>The description.</value>
        /// <remarks>
        /// 	<para>
        ///         Created 02/05/2012 5:02 PM
        ///     </para>
        /// </remarks>
        public string Description { get; internal set; }

        /// <summary>
        /// Gets the default value.
        /// </summary>
        /// <value>The default value.</value>
        /// <remarks>
        /// 	<para>
        ///         Created 02/05/2012 5:02 PM
        ///     </para>
        /// </remarks>
        public object DefaultValue { get; internal set; }

        /// <summary>
        /// 
        /// </summary>
        /// <remarks>
        /// 	<para>Created 19/12/2012 5:16 PM</para>
        /// </remarks>
        public string Group { get; internal set; }

        /// <summary>
        /// Gets the argument descriptor.
        /// </summary>
        /// <value>The argument descriptor.</value>
        /// <remarks>
        /// 	<para>
        ///         Created 02/05/2012 4:38 PM
        ///     </para>
        /// </remarks>
        public string ArgumentDescriptor
        {
            get
            {
                // For example Name "port", ShortName "p", int, not a flag gives "/port
                // (,/p)=<value : Int32>".
                var name = string.Format("/{0}{1}{2}", this.Name, string.Format(string.IsNullOrEmpty(this.ShortName) ? "" : " (,/{0})", this.ShortName), string.Format(this.IsFlag ? "" : "=<value : {0}>", FormatType(this.ParamType)));

                return string.Format(this.IsOptional ? "[{0}]" : "{0}", name);
            }
        }

        /// <summary>
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        /// <remarks>
        /// 	<para>Created 06/12/2012 2:56 PM</para>
        /// </remarks>
        private static string FormatType(Type t)
        {
            // Nullable<T> is shown by its underlying name, so int? shows as Int32.
            if (t.IsGenericType)
            {
                if (t.GetGenericTypeDefinition().Equals(typeof(Nullable<>)))
                {
                    return Nullable.GetUnderlyingType(t).Name;
                }
            }

            return t.Name;
        }
    }
}
