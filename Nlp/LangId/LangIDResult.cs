namespace Nlp.LangId
{
    /// <summary>
    /// Result of language identification.
    /// </summary>
    public class LangIDResult
    {
        /// <summary>
        /// The language code is stored as the lower-cased key from the models.
        /// </summary>
        private string _language;
        private string _languageEn="";
        private string _languageNative="";
        /// <summary>
        /// A percentage. Because scores are never negative and the best score is at least the
        /// second, it lies between 50 and 100, or is 0 when the top two scores are both 0.
        /// </summary>
        private double _certainity;

        /// <summary>
        /// ISO 639-3 language code.
        /// </summary>
        public string Language
        {
            get{return _language;}
        }

        public string LanguageEn
        {
            get { return _languageEn; }
            set { this._languageEn = value; }
        }

        public string LanguageNative
        {
            get { return _languageNative; }
            set { this._languageNative = value; }
        }

        /// <summary>
        /// Certainity of language code.
        /// </summary>
        public double Certainity
        {
            get{return _certainity;}
        }

        /// <summary>
        /// Object that holds the result of LangId
        /// </summary>
        /// <param name="language"></param>
        /// <param name="certainity"></param>
        public LangIDResult(string language, double certainity)
        {
            _language=language;
            _certainity=certainity;
        }
    }
}
