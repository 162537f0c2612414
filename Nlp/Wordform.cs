/*
 * Represents one analysis of a word: its spelling, morphosyntactic description, an optional
 * category and lemma, an occurrence count, and flags for selection and unknown words. Custom
 * serialization stores only spelling, pos, lemma and occurrence under short keys, so ctag,
 * IsSelected and IsUnknown return to their defaults after deserialization.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

namespace Nlp
{
    [Serializable()]
    public class Wordform : ICloneable, ISerializable
    {
        /// <summary>
        /// morphosyntactic description
        /// </summary>
        public string pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
        private string _pos;

        /// <summary>
        /// morphosyntactic category
        /// </summary>
        public string ctag
        {
            // An unset category falls back to pos, so ctag never reads null while pos is set.
            get { return (_ctag == null) ? _pos : _ctag; }
            set { _ctag = value; }
        }
        private string _ctag;

        public string lemma
        {
            // An unset lemma falls back to the spelling.
            get { return (_lemma == null) ? _spelling : _lemma; }
            set { _lemma = value; }
        }
        private string _lemma;

        /// <summary>
        /// occurence indicator
        /// </summary>
        public ulong occurence
        {
            get {return _occurence;}
            set {_occurence = value;}
        }
        private ulong _occurence;

        /// <summary>
        /// orthographic spelling
        /// </summary>
        public string spelling
        {
            get { return _spelling; }
            set { _spelling = value; }
        }
        private string _spelling;

        /// <summary>
        /// Speller sets this to mark chosen candidates and also clears it.
        /// </summary>
        public bool IsSelected; 
        private bool _unk = false;
        public bool IsUnknown //unknown
        {
            get { return _unk; }
            set { _unk = value; }
        }

        public Wordform() { }
        public Wordform(string spelling, string pos)
        {
            _spelling = spelling;
            _pos = pos;
        }



        #region ISerializable Members

        public Wordform(SerializationInfo info, StreamingContext context)
        {
            _spelling = info.GetString("s");
            _pos = info.GetString("p");
            _lemma = info.GetString("l");
            _occurence = info.GetUInt64("o");

        }

        public object Clone()
        {
            // Copies the backing fields rather than using the getters, so an unset ctag or lemma
            // stays unset in the clone and keeps its fallback.
            Wordform clone = new Wordform(_spelling, _pos);
            
            clone.ctag = _ctag;
            clone.lemma = _lemma;
            clone.occurence = _occurence;
            clone.IsSelected = this.IsSelected;
            clone.IsUnknown = this.IsUnknown;

            return clone;
        }

        /// <summary>
        /// Speller compares this spelling:pos form, lowercased, to drop duplicate candidates.
        /// </summary>
        public override string ToString()
        {
            return (String.Format("{0}:{1}", _spelling, _pos));
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("s", _spelling);
            info.AddValue("p", _pos);
            info.AddValue("l", _lemma);
            info.AddValue("o", _occurence);
        }
        #endregion
    }
}
