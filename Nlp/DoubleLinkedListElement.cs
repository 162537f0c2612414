/*
 * Holds one item in a chain of elements linked both forward and back.
 */
namespace Nlp
{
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
        /// The constructor links in both directions. Passing a previous and a next element splices
        /// the new one between them by overwriting their Next and Previous, so the two no longer
        /// point at each other. The setters change only one side, so callers must update both
        /// neighbours themselves.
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
