/*
 * A node at index i has children at 2i+1 and 2i+2 and its parent at (i-1)/2. Add sifts up and
 * Extract sifts down, each in logarithmic steps.
 */
using System.Collections.Generic;

namespace Nlp
{
    /// <summary>
    /// A binary heap kept in a list; the top is the greatest element.
    /// </summary>
    public class ListHeap<T> : IHeap<T> where T : System.IComparable<T>
    {
        private List<T> mList = new List<T>();

        public T Top
        {
            // Throws on an empty heap, as does Extract.
            get { return mList[0]; }
        }

        public T Extract()
        {
            T top = mList[0];
            int last = mList.Count - 1;
            // With one element it overwrites itself and is then removed, leaving the heap empty.
            mList[0] = mList[last];
            mList.RemoveAt(last);
            // Sift the moved element down.
            int i = 0;
            while (true)
            {
                int largest = i;
                // Compares the node with its children, stopping at the end of the list.
                for (int child = 2 * i + 1; child <= 2 * i + 2 && child < mList.Count; child++)
                    if (mList[child].CompareTo(mList[largest]) > 0)
                        largest = child;
                if (largest == i)
                    break;
                Swap(i, largest);
                i = largest;
            }
            return top;
        }

        public void Add(T input)
        {
            // Adding to a heap of 3 puts the item at index 3, compared with index 1 and then index
            // 0.
            mList.Add(input);
            // Sift the new element up.
            for (int i = mList.Count - 1; i > 0 && mList[i].CompareTo(mList[(i - 1) / 2]) > 0; i = (i - 1) / 2)
                Swap(i, (i - 1) / 2);
        }

        public int Size
        {
            get { return mList.Count; }
        }

        public bool IsEmpty
        {
            get { return mList.Count == 0; }
        }

        public void Clear()
        {
            mList.Clear();
        }

        private void Swap(int a, int b)
        {
            T temp = mList[a];
            mList[a] = mList[b];
            mList[b] = temp;
        }
    }
}
