/*
 * Type-keyed store that holds at most one value per type.
 */
using System;
using System.Collections.Generic;
using QuabeTo.CommandSystem.DataProviders;

namespace QuabeTo.CommandSystem.Commands {
    public class BaseDataProvider : IDataProvider {
        protected Dictionary<Type, object> dataStorage;

        public BaseDataProvider() {
            dataStorage = new Dictionary<Type, object>();
        }

        /// <summary>
        /// The key is the compile-time type T, not the runtime type, so a value bound as a base
        /// type is found only through that base type. Binding the same type twice throws
        /// ArgumentException.
        /// </summary>
        public void Bind<T>(T value) {
            Type key = typeof(T);
            if (dataStorage.ContainsKey(key)) {
                throw new ArgumentException("Data of type " + key.FullName + " already stored in this data provider!");
            }
            dataStorage.Add(key, value);
        }

        /// <summary>
        /// A missing type returns null for reference types. For a value type T, the cast of that
        /// null throws.
        /// </summary>
        public T Get<T>() {
            object obj = null;
            bool success = dataStorage.TryGetValue(typeof(T), out obj);
            return (T) obj;
        }

        public bool Has<T>() {
            return dataStorage.ContainsKey(typeof(T));
        }

        /// <summary>
        /// Copies the dictionary but not the stored objects, so a clone shares its values with the
        /// source. Subclasses get a plain BaseDataProvider unless they override this.
        /// </summary>
        public virtual IDataProvider Clone() {
            return new BaseDataProvider {
                dataStorage = new Dictionary<Type, object>(dataStorage)
            };
        }

        /// <summary>
        /// Unbinding a type that is not present does nothing.
        /// </summary>
        public void Unbind<T>() {
            Type key = typeof(T);

            if (Has<T>()) {
                dataStorage.Remove(key);
            }
        }

        public void UnbindAll() {
            dataStorage.Clear();
        }
    }
}
