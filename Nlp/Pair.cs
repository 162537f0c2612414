/*
 * Holds two values of possibly different types, fixed at construction since there are no setters.
 */
namespace Nlp
{
    public sealed class Pair<A, B>
    {
        private A mFirst;
        private B mSecond;

        public A FirstValue
        {
            get { return mFirst; }
        }

        public B SecondValue
        {
            get { return mSecond; }
        }

        public Pair(A first, B second)
        {
            mFirst = first;
            mSecond = second;
        }

        public override string ToString()
        {
            // Prints as [first/second]; for example, "cat" and 3 give [cat/3].
            return "[" + mFirst.ToString() + "/" + mSecond.ToString() + "]";
        }
    }
}
