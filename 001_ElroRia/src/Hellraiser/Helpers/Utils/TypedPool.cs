/*
 * Keeps a stack of reusable objects for each concrete type under a common base. Get pops from the
 * stack for the requested type and first creates a batch of new objects if it is empty. Recycle
 * pushes an object back onto the stack for its runtime type, and ExtendPool fills a stack ahead of
 * time.
 */
using System;
using System.Collections.Generic;

namespace ElroRia.Hellraiser.Helpers.Utils
{
    public class TypedPool<TBase> where TBase : class, new()
    {
        private readonly Dictionary<Type, Stack<TBase>> pooledObjects;

        /// <summary>
        /// Number of objects created when a type's stack is empty; if it is zero or less, Get on an
        /// empty stack throws because Pop finds nothing.
        /// </summary>
        private int capacityPerTypeIncrement;
        private readonly int initialCapacityPerType;

        public TypedPool(int pInitialCapacityNumTypes, int pInitialCapacityPerType, int pCapacityPerTypeIncrement)
        {
            capacityPerTypeIncrement = pCapacityPerTypeIncrement;
            initialCapacityPerType = pInitialCapacityPerType;
            // The first argument only presizes the dictionary; stacks are created lazily per type.
            pooledObjects = new Dictionary<Type, Stack<TBase>>(pInitialCapacityNumTypes);
        }

        public int CapacityPerTypeIncrement
        {
            get { return capacityPerTypeIncrement; }
            set { capacityPerTypeIncrement = value; }
        }

        public TDerived Get<TDerived>() where TDerived : TBase, new()
        {
            var result = InternalGetOrCreateStack<TDerived>();
            if (result.Count <= 0)
            {
                InternalExtendPool<TDerived>(result, capacityPerTypeIncrement);
            }
            return (TDerived)result.Pop();
        }

        public void Recycle<TDerived>(TDerived t) where TDerived : TBase, new()
        {
            // Keying by t.GetType() puts an object passed as a base type onto its concrete type's
            // stack, where Get of that type will find it; a null is filed under TDerived.
            var result = t != null ? InternalGetOrCreateStack(t.GetType()) : InternalGetOrCreateStack<TDerived>();
            result.Push(t);
        }

        public void ExtendPool<TDerived>(int count) where TDerived : TBase, new()
        {
            var result = InternalGetOrCreateStack<TDerived>();
            InternalExtendPool<TDerived>(result, count);
        }

        private Stack<TBase> InternalGetOrCreateStack<TDerived>() where TDerived : TBase, new()
        {
            return InternalGetOrCreateStack(typeof(TDerived));
        }

        private Stack<TBase> InternalGetOrCreateStack(Type type)
        {
            Stack<TBase> result;
            if (!pooledObjects.TryGetValue(type, out result))
            {
                result = new Stack<TBase>(initialCapacityPerType);
                pooledObjects.Add(type, result);
            }
            return result;
        }

        private static void InternalExtendPool<TDerived>(Stack<TBase> values, int count) where TDerived : TBase, new()
        {
            for (int i = 0; i < count; i++)
            {
                InternalCreate<TDerived>(values);
            }
        }

        private static void InternalCreate<TDerived>(Stack<TBase> values) where TDerived : TBase, new()
        {
            values.Push(new TDerived());
        }
    }
}
