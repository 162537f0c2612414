using System;

namespace Nlp
{
    /// <summary>
    /// Equality and hash code come from the wrapped item, so the item must not be null. A wrapper
    /// equals its raw item, but the raw item need not equal the wrapper.
    /// </summary>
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

        public override bool Equals(object compare)
        {
            return mItem.Equals(compare);
        }

        public override int GetHashCode()
        {
            return mItem.GetHashCode();
        }
    }

    public class DoubleLinkedListElement
    {
        private DoubleLinkedListElement mPrevious;
        private DoubleLinkedListElement mNext;
        private object mItem;

        public DoubleLinkedListElement Previous
        {
            get
            {
                return mPrevious;
            }
            set
            {
                mPrevious = value;
            }
        }

        public DoubleLinkedListElement Next
        {
            get
            {
                return mNext;
            }
            set
            {
                mNext = value;
            }
        }

        public object Item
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

        /// <summary>
        /// The constructor splices the new element between the given neighbours by setting
        /// previous.Next and next.Previous to it. Any earlier links those neighbours held are
        /// overwritten.
        /// </summary>
        public DoubleLinkedListElement(DoubleLinkedListElement previousElement, DoubleLinkedListElement nextElement, object item)
        {
            mPrevious = previousElement;
            mNext = nextElement;
            mItem = item;
            if (previousElement != null)
            {
                previousElement.Next = this;
            }
            if (nextElement != null)
            {
                nextElement.Previous = this;
            }
        }
    }
}
