namespace Nlp
{
    /// <summary>
    /// Heap contract; which element counts as the top is set by the implementation.
    /// </summary>
    public interface IHeap<T>
    {
        /// <summary>
        /// The top element of the heap.
        /// </summary>
        T Top { get; }

        /// <summary>
        /// Extracts and returns the top element from the heap.
        /// </summary>
        /// <returns>The top element from the heap</returns>
        T Extract();

        /// <summary>
        /// Adds an element to the heap.
        /// </summary>
        /// <param name="input">The element to add</param>
        void Add(T input);

        /// <summary>
        /// The number of elements in the heap.
        /// </summary>
        int Size {get; }

        /// <summary>
        /// Determins whether the heap is empty of elements or not.
        /// </summary>
        /// <returns>true if the heap is empty, false otherwise</returns>
        bool IsEmpty{get; }

        /// <summary>
        /// Clears all the elements in the heap so that it is empty.
        /// </summary>
        void Clear();
    }
}
