/*
 * Keeps wordforms in insertion order in a linked list and serializes them as a count "c" plus
 * entries starting at "w0". Items are numbered from Count-1 downward when written and read back
 * from the highest number down, so order survives: A, B, C are stored as w2, w1, w0 and read back
 * as A, B, C.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Nlp
{
    [Serializable()]
    public class WordformList : ISerializable
    {
        LinkedList<Wordform> wfs;

        public WordformList()
        {
            wfs = new LinkedList<Wordform>();
        }

        public void Add(Wordform wf)
        {
            wfs.AddLast(wf);
        }

        /// <summary>
        /// Returns the live list rather than a copy.
        /// </summary>
        public LinkedList<Wordform> Get()
        {
            return wfs;
        }

        #region ISerializable Members

        protected WordformList(SerializationInfo info, StreamingContext context)
        {
            int counter = info.GetInt32("c");
            wfs = new LinkedList<Wordform>();
            counter--;
            while (counter >= 0)
            {
                Wordform wf = (Wordform)info.GetValue(String.Format("w{0}", counter), typeof(Wordform));
                wfs.AddLast(wf);
                counter--;
            }
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("c", wfs.Count);
            int i = wfs.Count;
            foreach (Wordform wf in wfs)
            {
                i--;
                info.AddValue(String.Format("w{0}", i), wf);
            }
        }
        #endregion
    }
}
