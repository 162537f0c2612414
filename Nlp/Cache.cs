using System.Collections.Generic;

namespace Nlp
{
    /// <summary>
    /// A cache of at most capacity entries that drops the least recently used one. The keys are
    /// kept in a list from the most to the least recently used; each entry wraps its value with
    /// the key's list element.
    /// </summary>
    internal class Cache
    {
        private int mCapacity;
        private Dictionary<object, ObjectWrapper> mMap = new Dictionary<object, ObjectWrapper>();
        private DoubleLinkedListElement mFirst;
        private DoubleLinkedListElement mLast;

        public Cache(int capacity)
        {
            mCapacity = capacity;
        }

        /// <summary>
        /// Returns null for a key not in the cache.
        /// </summary>
        public object Get(object key)
        {
            ObjectWrapper entry;
            if (!mMap.TryGetValue(key, out entry))
                return null;
            Unlink(entry.ListItem);
            entry.ListItem = AddFirst(key);
            return entry.Item;
        }

        public void Put(object key, object value)
        {
            ObjectWrapper entry;
            if (mMap.TryGetValue(key, out entry))
                Unlink(entry.ListItem);
            else if (mMap.Count >= mCapacity)
            {
                mMap.Remove(mLast.Item);
                Unlink(mLast);
            }
            mMap[key] = new ObjectWrapper(value, AddFirst(key));
        }

        private DoubleLinkedListElement AddFirst(object key)
        {
            mFirst = new DoubleLinkedListElement(null, mFirst, key);
            if (mLast == null)
                mLast = mFirst;
            return mFirst;
        }

        private void Unlink(DoubleLinkedListElement element)
        {
            if (element.Previous != null)
                element.Previous.Next = element.Next;
            else
                mFirst = element.Next;
            if (element.Next != null)
                element.Next.Previous = element.Previous;
            else
                mLast = element.Previous;
        }
    }
}
