using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using VALNEVIK.Brivodex.UI.Forms.CommandCentre;

namespace Brivodex
{
    /// <summary>
    /// The screens the program can open by class name: the forms and user controls of the product's UI.
    /// </summary>
    internal static class Screens
    {
        public static IEnumerable<Type> All() => typeof(CommandCentre).Assembly.GetTypes()
            .Where(t => t.IsPublic && !t.IsAbstract && typeof(ContainerControl).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null)
            .OrderBy(t => t.Name);

        public static IEnumerable<string> Names() => All().Select(t => t.Name);

        public static Type Find(string name) => All().FirstOrDefault(t => string.Equals(t.Name, name, StringComparison.OrdinalIgnoreCase));
    }
}
