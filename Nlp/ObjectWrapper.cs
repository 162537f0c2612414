/*
 * Pairs a cached value with its key's element in the Cache's recency list, so that element can be
 * unlinked without a search when the entry is read or replaced.
 */
using System;

namespace Nlp
{
    class ObjectWrapper
    {
        private object mItem;
        private DoubleLinkedListElement mListItem;

        public virtual object Item
        {
            get
            {
                return mItem;
            }
            set
            {
                mItem = value;
            }
        }

        public virtual DoubleLinkedListElement ListItem
        {
            get
            {
                return mListItem;
            }
            set
            {
                mListItem = value;
            }
        }

        public ObjectWrapper(object item, DoubleLinkedListElement listItem)
        {
            mItem = item;
            mListItem = listItem;
        }

        /// <summary>
        /// Equality and hashing follow the wrapped value alone and ignore the list element.
        /// </summary>
        public override bool Equals(object compare)
        {
            return mItem.Equals(compare);
        }

        public override int GetHashCode()
        {
            return mItem.GetHashCode();
        }
    }
}
