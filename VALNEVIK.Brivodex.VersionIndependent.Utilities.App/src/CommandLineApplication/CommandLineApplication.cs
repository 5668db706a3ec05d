/*
 * Binds command-line switches to the members of a parameter object of type TParams by reflection,
 * using CommandLineArgumentAttribute markers on its properties and fields.
 * ParseCommandLineArguments first seeds the shared Params instance, either from a supplied object
 * or from attribute default values. ParseArgs then splits each "key=value" token, and
 * SetArgumentValue finds the matching attribute by name or short name and writes the coerced value
 * through SetPropertyValue or SetFieldValue. Attribute lists and the member map are built lazily
 * on first read and cached for the life of the instance, so anything added to
 * DefaultArgumentAttributes must be added before CommandLineArgumentAttributes is first read.
 * Usage, VerboseReport, DumpParameters and Validate read values back through GetValue.
 */
namespace VALNEVIK.Brivodex.VersionIndependent.Utilities.App.CommandLineApplication
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Text;

    /// <summary>
    /// Base for tools: subclasses implement Run and may mark themselves with
    /// CommandLineApplicationAttribute to supply Name and Description. TParams needs a public
    /// parameterless constructor because Params creates it with new TParams() on first use.
    /// </summary>
    public abstract class CommandLineApplication<TParams>
        where TParams : class, new()
    {
        protected const string CommonArgumentsGroup = "Common";
        
        /// <summary>
        ///     flags used to find properties on Params instance.
        /// </summary>
        private const BindingFlags PropertyBindingFlags = BindingFlags.NonPublic | BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Public;
        
        /// <summary>
        /// Cache behind CommandLineArgumentAttributes. It is null until first read, then holds the
        /// default attributes followed by those found on public members of TParams.
        /// </summary>
        private IList<CommandLineArgumentAttribute> _argumentAttributes;
        
        private CommandLineApplicationAttribute _commandLineApplicationAttribute;
        
        /// <summary>
        /// Cache behind DefaultArgumentAttributes. Its entries are copied to the front of the
        /// argument list when that list is first built.
        /// </summary>
        private IList<CommandLineArgumentAttribute> _defaultArgumentAttributes;
        
        /// <summary>
        /// Backing field for Params. ParseCommandLineArguments replaces it when the caller passes a
        /// defaults object.
        /// </summary>
        private TParams _params;
        
        /// <summary>
        /// Cache behind ArgumentProperties, mapping each argument attribute to the property or
        /// field it marks.
        /// </summary>
        private Dictionary<CommandLineArgumentAttribute, MemberInfo> _argumentProperties;

        /// <summary>
        /// </summary>
        /// <value>The command line argument key value pairs.</value>
        public Dictionary<string, string> CommandLineArgumentKeyValuePairs { get; private set; }
        
        /// <summary>
        /// </summary>
        /// <value><c>true</c> if verbose; otherwise, <c>false</c>.</value>
        /// <remarks>
        /// 	<para>Created 02/05/2012 4:40 PM</para>
        /// </remarks>
        public bool Verbose { get; set; }
        
        /// <summary>
        /// </summary>
        /// <value>The name.</value>
        /// <remarks>
        /// 	<para>Created 02/05/2012 4:34 PM</para>
        /// </remarks>
        public string Name => this.CommandLineApplicationAttribute == null
                                  ? new FileInfo(Environment.GetCommandLineArgs()[0]).Name
                                  : this.CommandLineApplicationAttribute.Name;
        
        /// <summary>
        /// </summary>
        /// <value>The description.</value>
        /// <remarks>
        /// 	<para>Created 02/05/2012 4:34 PM</para>
        /// </remarks>
        public string Description => this.CommandLineApplicationAttribute == null
                                         ? "A cool but nondescript application"
                                         : this.CommandLineApplicationAttribute.Description;

        /// <summary>
        /// </summary>
        /// <value>The command line application attribute.</value>
        /// <remarks>
        /// 	<para>Created 02/05/2012 4:35 PM</para>
        /// </remarks>
        protected CommandLineApplicationAttribute CommandLineApplicationAttribute => _commandLineApplicationAttribute ?? 
            (_commandLineApplicationAttribute = GetType().GetFirstCustomAttribute<CommandLineApplicationAttribute>());

        /// <summary>
        /// </summary>
        /// <value>The params.</value>
        protected TParams Params => _params ?? (_params = new TParams());

        /// <summary>
        /// </summary>
        /// <value>The default argument attributes.</value>
        protected IList<CommandLineArgumentAttribute> DefaultArgumentAttributes => _defaultArgumentAttributes ?? 
            (_defaultArgumentAttributes = new List<CommandLineArgumentAttribute>());

        /// <summary>
        /// Registers the argument attribute found on one member, if there is one. The type returned
        /// by accessor becomes ParamType, and an attribute with no Name takes the member's name, so
        /// a property Port marked with a nameless attribute is listed as Port. Members with no
        /// attribute are skipped. This writes straight into _argumentAttributes, so it may only run
        /// after that list has been created.
        /// </summary>
        private void AddArgumentAttributeOnMember<TMemberInfo>(TMemberInfo mi, Func<TMemberInfo, Type> accessor)
            where TMemberInfo : MemberInfo
        {
            var claa = mi.GetFirstCustomAttribute<CommandLineArgumentAttribute>();
            if (claa == null)
            {
                return;
            }

            // ParamType is derived - set it
            claa.ParamType = accessor(mi);

            if (string.IsNullOrEmpty(claa.Name))
            {
                claa.Name = mi.Name;
            }

            this._argumentAttributes.Add(claa);
        }

        /// <summary>
        /// </summary>
        /// <value>The argument properties.</value>
        /// <remarks>
        /// 	<para>Created 02/05/2012 4:34 PM</para>
        /// </remarks>
        protected IDictionary<CommandLineArgumentAttribute, MemberInfo> ArgumentProperties
        {
            get
            {
                // Built once from properties and fields of TParams, public and non-public instance
                // members alike. CommandLineArgumentAttributes, by contrast, reads only public
                // members.
                if (_argumentProperties == null)
                {
                    const BindingFlags BindingFlags = BindingFlags.NonPublic | BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Public;
                    // instantiate         
                    _argumentProperties = new Dictionary<CommandLineArgumentAttribute, MemberInfo>();

                    /*
                     * first get a collection of each public property on the generic class, for each property:
                     *      - select a tuple of property and the mapped custom attribute (may be null)
                     *      - where the tuple has a non-null custom attribute
                     *      
                     * foreach tuple we've found select the data into a a new tuple of the CommandLineArgumnetAttribute and its corresponding MemberInfo
                     * add each tuple into the dictionary
                     */
                    foreach (var tuple in typeof(TParams).GetProperties(BindingFlags).Cast<MemberInfo>().
                        Union(typeof(TParams).GetFields(BindingFlags).Cast<MemberInfo>()).
                        Select(
                        mi => new { mi, claa = mi.GetFirstCustomAttribute<CommandLineArgumentAttribute>() }).
                        Where(a => a.claa != null).
                        Select(a => new { MemberInfo = a.mi, Attribute = a.claa }))
                        {
                            // Indexer assignment, so a key that compares equal to one already
                            // present overwrites it rather than throwing.
                            this._argumentProperties[tuple.Attribute] = tuple.MemberInfo;
                        }
                }


                return _argumentProperties;
            }
        }
        
        /// <summary>
        /// </summary>
        /// <value>The command line argument attributes.</value>
        /// <remarks>
        /// 	<para>Created 02/05/2012 4:34 PM</para>
        /// </remarks>
        protected IList<CommandLineArgumentAttribute> CommandLineArgumentAttributes
        {
            get
            {
                // Built once, in a fixed order: defaults first, then attributed public properties,
                // then public fields. ParameterNames and Usage show arguments in this order.
                if (_argumentAttributes == null)
                {
                    _argumentAttributes = new List<CommandLineArgumentAttribute>(this.DefaultArgumentAttributes);

                    foreach (var pi in typeof(TParams).GetProperties())
                    {
                        this.AddArgumentAttributeOnMember(pi, a => a.PropertyType);
                    }

                    foreach (var fi in typeof(TParams).GetFields())
                    {
                        this.AddArgumentAttributeOnMember(fi, a => a.FieldType);
                    }
                }

                return _argumentAttributes;
            }
        }

        /// <summary>
        /// </summary>
        /// <value>The parameter names.</value>
        /// <remarks>
        /// 	<para>Created 02/05/2012 4:35 PM</para>
        /// </remarks>
        protected string ParameterNames
        {
            get
            {
                var parameterNames = new StringBuilder();
                // Each descriptor is preceded by a space, so the result starts with one, e.g. "
                // /name=<value : String> /verbose".
                foreach (var patt in CommandLineArgumentAttributes)
                {
                    parameterNames.AppendFormat(" {0}", patt.ArgumentDescriptor);
                }

                return parameterNames.ToString();
            }
        }

        /// <summary>
        /// </summary>
        /// <typeparam name="T">Type to coerce <code>value</code>.</typeparam>
        /// <param name="value"><code>value</code> to be coerced.</param>
        /// <param name="defaultValue">Helper <code>defaultValue</code>.</param>
        /// <returns>Coerced <code>value</code> to type of <code>T</code> or defaulted value is provided and coercion of <code>value</code> fails.</returns>
        /// <exception cref="InvalidCastException">if coercion is not possible.</exception>
        /// <remarks>
        /// 	<para>Created 02/05/2012 4:49 PM</para>
        /// </remarks>
        protected static T CoerceType<T>(object value, object defaultValue)
        {
            // Converts with Convert.ChangeType. If that throws and a default was given, the
            // default is converted instead; otherwise the original exception is rethrown. For
            // example, CoerceType<int>("abc", 5) returns 5, while CoerceType<int>("abc", null)
            // throws FormatException.
            try
            {
                return (T)Convert.ChangeType(value, typeof(T));
            }
            catch
            {
                if (defaultValue == null)
                {
                    throw;
                }
            }

            return (T)Convert.ChangeType(defaultValue, typeof(T));
        }

        /// <summary>
        /// </summary>
        /// <param name="targetType"></param>
        /// <param name="value"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        /// <remarks>
        /// 	<para>Created 02/05/2012 4:49 PM</para>
        /// </remarks>
        protected virtual object CoerceType(Type targetType, object value, object defaultValue)
        {
            // Enums are parsed by name, ignoring case, so "debug" sets a member to Debug. On
            // failure the default is parsed the same way when one is given.
            if (targetType.IsEnum)
            {
                try
                {
                    return Enum.Parse(targetType, value.ToString(), true);
                }
                catch
                {
                    if (defaultValue == null)
                    {
                        throw;
                    }
                }

                return Enum.Parse(targetType, defaultValue.ToString(), true);
            }

            // A Guid is built from the text through its string constructor, with the same fallback
            // to defaultValue.
            if (targetType.IsAssignableFrom(typeof(Guid)))
            {
                try
                {
                    return new Guid(value.ToString());
                }
                catch
                {
                    if (defaultValue == null)
                    {
                        throw;
                    }
                }

                return new Guid(defaultValue.ToString());
            }

            // The checks run in order, and the first type that is assignable wins.
            if (targetType.IsAssignableFrom(typeof(bool)))
            {
                return CoerceType<bool>(value, defaultValue);
            }

            if (targetType.IsAssignableFrom(typeof(byte)))
            {
                return CoerceType<byte>(value, defaultValue);
            }

            if (targetType.IsAssignableFrom(typeof(int)))
            {
                return CoerceType<int>(value, defaultValue);
            }

            if (targetType.IsAssignableFrom(typeof(DateTime)))
            {
                return CoerceType<DateTime>(value, defaultValue);
            }
            
            if (targetType.IsAssignableFrom(typeof(Guid)))
            {
                return CoerceType<Guid>(value, defaultValue);
            }
            
            // Any other type, such as string, gets value back unchanged, so the member setter must
            // accept it as it is.
            return value;
        }

        /// <summary>
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        /// <remarks>
        /// 	<para>Created 02/05/2012 4:35 PM</para>
        /// </remarks>
        protected virtual object GetValue(string name)
        {
            // Looks up the attribute by exact, case-sensitive Name and reads that member from
            // Params. Returns null when no attribute matches, and also when reading throws,
            // because the exception is swallowed. Callers therefore cannot tell a missing argument
            // from a null value.
            try
            {
                var claa = ArgumentProperties.Keys.Where(a => a.Name == name).FirstOrDefault();
                if (claa != null)
                {
                    var mi = ArgumentProperties[claa];

                    var pi = mi as PropertyInfo;
                    if (pi != null)
                    {
                        return pi.GetValue(this.Params, null);
                    }

                    var fi = mi as FieldInfo;
                    if (fi != null)
                    {
                        return fi.GetValue(this.Params);
                    }
                }
            }
            catch
            {
            }

            return null;
        }

        /// <summary>
        /// </summary>
        /// <param name="claa"></param>
        /// <param name="argumentName"></param>
        /// <returns></returns>
        /// <remarks>
        /// 	<para>Created 02/05/2012 4:45 PM</para>
        /// </remarks>
        private static bool ArgumentNameMatches(CommandLineArgumentAttribute claa, string argumentName)
        {
            // Compares Name first and then ShortName when one is set, both ignoring case. For
            // example, key "p" matches an attribute with Name "port" and ShortName "P".
            if (string.Compare(claa.Name, argumentName, true) == 0)
            {
                return true;
            }

            if (string.IsNullOrEmpty(claa.ShortName))
            {
                return false;
            }

            return string.Compare(claa.ShortName, argumentName, true) == 0;
        }

        /// <summary>
        /// </summary>
        /// <param name="argumentName"></param>
        /// <param name="untypedValue"></param>
        /// <remarks>
        /// 	<para>Created 02/05/2012 4:45 PM</para>
        /// </remarks>
        protected virtual void SetArgumentValue(string argumentName, object untypedValue)
        {
            // FirstOrDefault over a dictionary yields a default KeyValuePair with a null key when
            // nothing matches, which is what this comparison detects. Unknown switches are ignored
            // without error.
            var claaAndMi = ArgumentProperties.FirstOrDefault(a => ArgumentNameMatches(a.Key, argumentName));
            if (claaAndMi.Equals(default(KeyValuePair<CommandLineArgumentAttribute, MemberInfo>)))
            {
                return;
            }

            // For a flag the supplied text is discarded and true is coerced to the member type, so
            // "--verbose" and "--verbose=no" both set it.
            if (claaAndMi.Key.IsFlag)
            {
                // any value here
                untypedValue = true;
            }

            // The field path runs only when the member is not a PropertyInfo.
            if (!SetPropertyValue(claaAndMi.Value as PropertyInfo, untypedValue))
            {
                this.SetFieldValue(claaAndMi.Value as FieldInfo, untypedValue);
            }
        }

        private bool SetPropertyValue(PropertyInfo propertyInfo, object untypedValue)
        {
            if (propertyInfo == null)
            {
                return false;
            }

            // No default is passed, so a value that cannot be coerced throws out of parsing.
            var value = this.CoerceType(propertyInfo.PropertyType, untypedValue, null);

            propertyInfo.SetValue(this.Params, value, BindingFlags.SetProperty, null, null, null);
            return true;
        }

        private bool SetFieldValue(FieldInfo fieldInfo, object untypedValue)
        {
            if (fieldInfo == null)
            {
                return false;
            }

            // As with properties, a failed coercion throws here.
            var value = this.CoerceType(fieldInfo.FieldType, untypedValue, null);
            
            fieldInfo.SetValue(this.Params, value, BindingFlags.SetField, null, null);

            return true;
        }

        /// <summary>
        /// Sets a member found by name, ignoring case and including non-public members, without
        /// going through the attribute lookup. If TParams has both a property and a field matching
        /// the name, both are set.
        /// </summary>
        protected virtual void SetPropertyValue(string name, object untypedValue)
        {
            var pi = typeof(TParams).GetProperty(name, PropertyBindingFlags);
            if (pi != null)
            {
                SetPropertyValue(pi, untypedValue);
            }
            
            var fi = typeof (TParams).GetField(name, PropertyBindingFlags);
            if (fi != null)
            {
                SetFieldValue(fi, untypedValue);
            }
        }

        /// <summary>
        /// </summary>
        /// <remarks>
        /// 	<para>Created 02/05/2012 4:36 PM</para>
        /// </remarks>
        protected virtual void VerboseReport()
        {
            Console.WriteLine("********************************************************************************************");
            Console.WriteLine();
            Console.WriteLine(" {0} - {1}", this.Name, this.Description);
            Console.WriteLine();
            Console.WriteLine(" Run Started: {0}", DateTime.Now);
            Console.WriteLine();
            // Flags are left out, and a failure reading any one value is swallowed so the report
            // carries on.
            foreach (var claa in this.CommandLineArgumentAttributes.Where(a => !a.IsFlag))
            {
                try
                {
                    Console.WriteLine("\t\t The effective value of --{0} is [{1}]", claa.Name, this.GetValue(claa.Name));
                }
                catch
                {
                }
            }

            Console.WriteLine();
            Console.WriteLine("********************************************************************************************");
        }

        public abstract int Run(string[] args);

        /// <summary>
        /// 
        /// </summary>
        /// <remarks>
        /// 	<para>Created 20/10/2013 4:32 PM</para>
        /// </remarks>
        public virtual void Require(Func<bool> predicate, string customErrorMessage)
        {
            // The predicate is evaluated immediately. When it returns false, the usage text with
            // the message is printed before the exception is thrown with ErrorCode 2
            // (InvalidArguments).
            if (!predicate())
            {
                // Shows the usage, then stops the tool with the invalid arguments error code.
                this.Usage(customErrorMessage, (int)ErrorManagement.ErrorLevel.InvalidArguments);
                throw new CommandLineArgumentException(customErrorMessage, (int)ErrorManagement.ErrorLevel.InvalidArguments);
            }
        }

        /// <summary>
        /// </summary>
        /// <remarks>
        /// 	<para>Created 02/05/2012 4:36 PM</para>
        /// </remarks>
        protected virtual void Usage(string customErrorMessage = null, int? errorCode = 0)
        {
            Console.WriteLine("{0} - {1}", this.Name, this.Description);
            Console.WriteLine();

            if (!string.IsNullOrEmpty(customErrorMessage))
            {
                Console.WriteLine("{0}", customErrorMessage);
                Console.WriteLine();
            }

            Console.WriteLine("Usage: {0} {1}", this.Name, this.ParameterNames);
            Console.WriteLine();

            // OrderBy on a bool puts mandatory arguments (false) before optional ones. Because the
            // sort is stable, declaration order is kept within each group.
            foreach (var claa in CommandLineArgumentAttributes.OrderBy(a => a.IsOptional))
            {
                var description = (claa.IsOptional ? "[Optional] " : "") + claa.Description;

                Console.WriteLine("\t {0,-18} : {1}", claa.ArgumentDescriptor, description);
                if (claa.ParamType != null && claa.ParamType.IsEnum)
                {
                    Console.WriteLine("\t\t --{0} should be one of [{1}]", claa.Name, string.Join(", ", Enum.GetNames(claa.ParamType)));
                }

                if (claa.DefaultValue != null)
                {
                    Console.WriteLine("\t\t --{0} has a default value of [{1}]", claa.Name, claa.DefaultValue);
                }

                if (!claa.IsFlag)
                {
                    // Shows the value currently on Params, which reflects defaults and any
                    // arguments parsed so far.
                    Console.WriteLine("\t\t The effective value of --{0} is [{1}]", claa.Name, this.GetValue(claa.Name));
                }

                Console.WriteLine("");
            }

            Console.WriteLine();
            Console.WriteLine(" Ensure that there are no spaces except between arguments.");
            Console.WriteLine(" Quote values that embed a space.");
            Console.WriteLine(" Use '--arg=value' and not '--arg = value'.");
            Console.WriteLine();
        }

        public virtual void DumpParameters()
        {
            Console.WriteLine("********************************************************************************************");
            Console.WriteLine();
            Console.WriteLine(" Dumping Parameters for {0}", this.Name);
            Console.WriteLine();

            // Arguments whose current value is null are not printed.
            foreach (var claa in this.CommandLineArgumentAttributes)
            {
                var value = this.GetValue(claa.Name);
                if (value != null)
                {
                    Console.WriteLine(" \t{0} set to [{1}]", claa.Name, value);
                }
            }

            Console.WriteLine();
            Console.WriteLine("********************************************************************************************");
        }

        /// <summary>
        /// 
        /// </summary>
        /// <remarks>
        /// 	<para>Created 19/12/2012 5:16 PM</para>
        /// </remarks>
        public virtual void SetDefaultValues()
        {
            // Flags are excluded, so a default never turns a flag on. Each default goes through
            // SetArgumentValue and therefore through the same coercion as typed input.
            foreach (var a in CommandLineArgumentAttributes.Where(a => !a.IsFlag && a.DefaultValue != null))
            {
                this.SetArgumentValue(a.Name, a.DefaultValue);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        /// <remarks>
        /// 	<para>Created 19/12/2012 5:16 PM</para>
        /// </remarks>
        protected virtual IEnumerable<string> Validate()
        {
            // Lazy iterator: nothing is checked until the result is enumerated. It yields the Name
            // of each mandatory non-flag argument whose value is null or an empty string, and
            // tries ShortName as the lookup key when Name gives null.
            var mandatoryArgs = this.CommandLineArgumentAttributes.Where(a => !a.IsFlag && !a.IsOptional);

            foreach (var a in mandatoryArgs)
            {
                var value = this.GetValue(a.Name) ?? this.GetValue(a.ShortName);
                if (value == null || value as string == string.Empty)
                {
                    yield return a.Name;
                }
            }
        }
        
        /// <summary>
        /// </summary>
        /// <returns></returns>
        /// <remarks>
        /// 	<para>Created 19/12/2012 5:16 PM</para>
        /// </remarks>
        protected virtual IEnumerable<string> FindArgs(Func<CommandLineArgumentAttribute, bool> predicate)
        {
            // Also lazy; it yields the names of arguments that satisfy predicate and whose current
            // value is not null.
            var matchingArgs = this.CommandLineArgumentAttributes.Where(a => predicate(a));

            foreach (var a in matchingArgs)
            {
                var value = this.GetValue(a.Name) ?? this.GetValue(a.ShortName);
                if (value != null || !string.IsNullOrEmpty(value as string))
                {
                    yield return a.Name;
                }
            }
        }
        
        /// <summary>
        /// Non-throwing wrapper. On success it returns null with output set; on failure it returns
        /// the caught exception and leaves output null.
        /// </summary>
        public Exception TryParseCommandLineArguments(string[] args, out TParams output, TParams defaults = null)
        {
            output = null;
            try
            {
                output = this.ParseCommandLineArguments(args, defaults);
                return null;
            }
            catch (Exception e)
            {
                return e;
            }
        }

        /// <summary>
        /// </summary>
        /// <param name="args"></param>
        /// <param name="defaults"></param>
        /// <returns><code>TParams</code> instance, same as <code>Params</code>.</returns>
        /// <remarks>
        /// 	<para>Created 23/01/2012 11:46 AM</para>
        /// </remarks>
        public TParams ParseCommandLineArguments(string[] args, TParams defaults = null)
        {
            // A supplied defaults object replaces Params outright, and attribute default values
            // are then not applied. Without one, attribute defaults are written first so that
            // parsed arguments can override them.
            if (defaults != null)
            {
                this._params = defaults;
            }
            else
            {
                this.SetDefaultValues();
            }

            // When args is null no parsing happens, and the backing field is returned as it
            // stands.
            if (args == null)
            {
                return this._params;
            }

            return ParseArgs(args);
        }

        /// <summary>
        /// </summary>
        /// <param name="args"></param>
        /// <returns><code>TParams</code> instance, same as <code>Params</code>.</returns>
        /// <remarks>
        /// 	<para>Created 20/12/2012 10:29 AM</para>
        /// </remarks>
        private TParams ParseArgs(IEnumerable<string> args)
        {
            // Each token becomes one dictionary entry. The key is the text before the first '=',
            // with every "--" and "/" removed and then lower-cased: "--Port=8080" gives key "port"
            // and value "8080", and "/Verbose" gives key "verbose" and value null. Two tokens that
            // normalise to the same key make ToDictionary throw ArgumentException.
            this.CommandLineArgumentKeyValuePairs =
                
                args.ToDictionary(
                    t => t.Split('=')[0].Replace("--", string.Empty).Replace("/", string.Empty).ToLower(), 
                    t =>
                        {
                            var vals = t.Split('=');
                            // All after the first '=' is kept, so "a=b=c" gives "b=c". No '='
                            // gives null, as with a flag.
                            return vals.Length <= 1 ? null : t.Substring(t.IndexOf('=') + 1);
                        });

            // Applied after defaults, so each argument given overrides its default.
            foreach (var kvp in this.CommandLineArgumentKeyValuePairs)
            {
                this.SetArgumentValue(kvp.Key, kvp.Value);
            }

            // Runs after every value has been applied, so the report shows the final state.
            if (this.Verbose)
            {
                this.VerboseReport();
            }

            return Params;
        }

        /// <summary>
        /// </summary>
        /// <returns></returns>
        /// <remarks>
        /// 	<para>Created 20/04/2012 12:52 PM</para>
        /// </remarks>
        public string GetReconstitutedCommandLineArguments()
        {
            // Rebuilds text from the normalised pairs, each preceded by a space. For example,
            // {port: "8080", verbose: null} gives " /port 8080 verbose". It needs a prior parse of
            // non-null args, because before that the dictionary is null.
            return this.CommandLineArgumentKeyValuePairs.Aggregate(
                string.Empty, 
                (result, next) => string.Format(
                    "{0} {1}{2}", 
                    result, 
                    next.Value == null ? next.Key : "/" + next.Key, 
                    next.Value == null ? string.Empty : " " + next.Value));
        }
    }
}
