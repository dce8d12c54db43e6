/*
 * Stores values in a two-level dictionary, keyed first by the compile-time type argument T and
 * then by a name object. Bind accepts a value once per type and name: binding the same slot again
 * with an equal value does nothing, while a different value throws. Get throws when the type or
 * the name is missing, and Has answers the same question without throwing. Overloads without a
 * name all use the shared NO_NAME sentinel, so an unnamed binding and named bindings of one type
 * can coexist.
 */
using System;
using System.Collections.Generic;

namespace ElroRia.Hellraiser.Common.DataProviders
{
    public class ExtendedDataProvider
    {
        /// <summary>
        /// The outer key is typeof(T) at the call site, not the runtime type of the value. A value
        /// bound through Bind&lt;Base&gt; is only found through Get&lt;Base&gt;, never through
        /// Get&lt;Derived&gt;.
        /// </summary>
        private readonly Dictionary<Type, Dictionary<object, object>> bindings;

        public ExtendedDataProvider()
        {
            this.bindings = new Dictionary<Type, Dictionary<object, object>>();
        }

        /// <summary>
        /// A fresh object compares by reference, so it equals only itself and no name a caller
        /// passes can collide with the unnamed slot.
        /// </summary>
        public static readonly object NO_NAME = new object();

        public void Bind<T>(T value)
        {
            Bind(value, NO_NAME);
        }

        public void Bind<T>(T value, object name)
        {
            var key = typeof(T);

            // Does this type already have bindings?
            if (bindings.ContainsKey(key))
            {
                Dictionary<object, object> innerMap = bindings[key];

                if (innerMap.ContainsKey(name))
                {
                    T currentValue = (T)innerMap[name];

                    // Uses T's own Equals, so a distinct instance that compares equal counts as a
                    // repeat and is accepted silently.
                    if (!currentValue.Equals(value))
                    {
                        throw new ArgumentException("Data of type " + key.FullName + " with name '" +
                                                    (name) + "' already stored in this data provider!");
                    }

                    return;
                }

                // Appending to current bindings...
                innerMap.Add(name, value);
                return;
            }

            // The first binding for a type creates its inner map with the one entry.
            bindings.Add(key, new Dictionary<object, object> { { name, value } });
        }

        public T Get<T>()
        {
            return Get<T>(NO_NAME);
        }

        public T Get<T>(object name)
        {
            var key = typeof(T);

            Dictionary<object, object> innerMap = null;
            // TryGetValue leaves innerMap null when the type was never bound, which the next check
            // turns into an exception.
            bindings.TryGetValue(key, out innerMap);

            if (innerMap == null)
            {
                throw new ArgumentException("Unknown binding for type " + key + " available.");
            }

            object result = null;
            innerMap.TryGetValue(name, out result);

            if (result == null)
            {
                throw new ArgumentException("No known binding for type " +
                                            key + " with name " + name + " available.");
            }

            return (T)result;
        }

        public bool Has<T>()
        {
            return Has<T>(NO_NAME);
        }

        public bool Has<T>(object name)
        {
            int numBindings = bindings.Count;

            // Skips the type lookup when nothing is bound at all; the result is false either way.
            if (numBindings > 0)
            {
                var key = typeof(T);

                if (bindings.ContainsKey(key))
                {
                    Dictionary<object, object> innerMap = bindings[key];
                    return innerMap.ContainsKey(name);
                }

                return false;
            }

            return false;
        }

        public void Unbind<T>()
        {
            Unbind<T>(NO_NAME);
        }

        public void Unbind<T>(object name)
        {
            Type key = typeof(T);

            Dictionary<object, object> innerMap = null;
            // Unbinding a type that was never bound returns quietly instead of throwing.
            bindings.TryGetValue(key, out innerMap);

            if (innerMap == null)
            {
                return;
            }

            // Only remove the specific binding with this name...
            if (innerMap.ContainsKey(name))
            {
                // The type's inner map stays in place even when this removes its last name, so
                // Bind for that type takes the append path afterwards.
                innerMap.Remove(name);
            }
        }

        public void UnbindAll()
        {
            // Drops every type together with all of its named and unnamed values.
            bindings.Clear();
        }
    }
}
