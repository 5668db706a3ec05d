/*
 * Keeps style rules as a list of delegates built by fluent methods that each return this, so calls
 * chain. Apply runs the rules in the order they were added, passing the component and event args
 * to each. Once remembers each instance it has styled.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace VALNEVIK.Brivodex.UI.Framework.Skin
{
    /// <summary>
    /// Style rules in the order added: Once runs the first time an instance is styled, When and Always on every pass.
    /// </summary>
    public class StyleDescriptor<T> : IStyleDescriptor<T> where T : class
    {
        private readonly List<Action<T, EventArgs>> _rules = new List<Action<T, EventArgs>>();

        public StyleDescriptor<T> Once(Action<T> action)
        {
            // Each Once call gets its own weak table, so the first-run mark is kept per rule and
            // per instance, by reference, without holding the instance alive.
            var styled = new ConditionalWeakTable<T, object>();
            _rules.Add((c, e) =>
            {
                if (styled.TryGetValue(c, out _))
                {
                    return;
                }
                // The instance is marked before the action runs, so a throwing action is not
                // retried on the next pass.
                styled.Add(c, null);
                action(c);
            });
            return this;
        }

        public StyleDescriptor<T> When(Func<T, bool> predicate, Action<T> action)
        {
            _rules.Add((c, e) =>
            {
                if (predicate(c))
                {
                    action(c);
                }
            });
            return this;
        }

        /// <summary>
        /// Use this overload when the rule must look at the event args; the other When ignores
        /// them.
        /// </summary>
        public StyleDescriptor<T> When(Func<T, EventArgs, bool> predicate, Action<T, EventArgs> action)
        {
            _rules.Add((c, e) =>
            {
                if (predicate(c, e))
                {
                    action(c, e);
                }
            });
            return this;
        }

        public StyleDescriptor<T> Always(Action<T> action)
        {
            // Always drops the event args and runs on every pass.
            _rules.Add((c, e) => action(c));
            return this;
        }

        public void Apply(T component, EventArgs e)
        {
            foreach (var rule in _rules)
            {
                rule(component, e);
            }
        }
    }
}
