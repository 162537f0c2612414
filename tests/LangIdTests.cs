/*
 * Checks language identification against the profiles in the Resources/LangId folder next to the
 * test binaries. identifyLanguage takes the text and two flags: the tests pass (true, false) for
 * Romanian and English, and (false, true) for Polish. Each test expects the language code, the
 * native name and a certainty between 50 and 100; the Romanian test also checks the English name.
 */
using System;
using System.IO;
using Nlp.LangId;
using Xunit;

namespace Tests
{
    public class LangIdTests
    {
        /// <summary>
        /// Built once from that folder and shared by both tests.
        /// </summary>
        static readonly LangID Identifier = new LangID(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", "LangId"));

        [Fact]
        public void IdentifiesAClassicLanguage()
        {
            // The Romanian sentence is written without diacritics.
            LangIDResult result = Identifier.identifyLanguage("Copiii din clasa noastra au citit o carte despre istoria orasului si au desenat casele vechi.", true, false);
            Assert.Equal("ro", result.Language);
            Assert.Equal("Romanian", result.LanguageEn);
            Assert.Equal("Română", result.LanguageNative);
            Assert.InRange(result.Certainity, 50, 100);
            // An English sentence with the same flags must give 'en'.
            Assert.Equal("en", Identifier.identifyLanguage("The children in our class have read a book about the history of the town.", true, false).Language);
        }

        [Fact]
        public void IdentifiesARareLanguageFromTheRareSetAlone()
        {
            LangIDResult result = Identifier.identifyLanguage("Dzieci z naszej klasy przeczytały książkę o historii miasta i narysowały stare domy.", false, true);
            Assert.Equal("pl", result.Language);
            Assert.Equal("Polski", result.LanguageNative);
            Assert.InRange(result.Certainity, 50, 100);
        }
    }
}
