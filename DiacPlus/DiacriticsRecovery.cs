using System;
using System.Collections.Generic;
using Nlp;
using Nlp.Tokenizer;
using Nlp.Lexicon;
using Nlp.Tagger;
using Nlp.Speller;
using System.Windows.Forms;
using System.ComponentModel;

using Word = Microsoft.Office.Interop.Word;

namespace DiacPlus
{
    //Codul principal pentru rularea procedurii de diacritizare
    public class DiacriticsRecovery
    {
        private Word.Application app;
        private Word.Sentences wordSentences;
        private int sentcount;

        /// <summary>
        /// The models are static, so they load once per process and are reused by later runs. The
        /// flag is set only after every model has loaded, so a failed load is tried again on the
        /// next run.
        /// </summary>
        private static bool initialized = false; //flag pentru indicarea initializarii
        private static Tokenizer tokenizer;
        private static SentenceSplitter splitter;
        private static MemLexicon lexicon;
        private static TieredTagger tagger;
        private static Nlp.Speller.Speller speller;
        private BackgroundWorker bgWorker = null;

        public DiacriticsRecovery(BackgroundWorker bw, Word.Application app, Word.Sentences wordSentences, int sentcount)
        {
            bgWorker = bw;
            this.app = app;
            this.wordSentences = wordSentences;
            this.sentcount = sentcount;
        }

        /// <summary>
        /// Returns null when cancelled or when any exception is thrown, so the caller never gets
        /// partial results. An exception's message is shown to the user first.
        /// </summary>
        internal ResultContainer getResult()
        {
            //metoda de diacritizare
            //se disting doua cazuri: cel in care exista o selectie in document si cel in care nu exista
            //se modifica doar textul parcurs
            //rezultatul este reprezentat de spanurile ce trebuie inlocuite cu spanurile diacritizate
            //se tine cont si de pozitia in document a fiecarui span/cuvant ce este stocata ca si Annotation

            //initializare
            try
            {
                int oldProg = 0;
                List<Nlp.Span> replaceables = new List<Nlp.Span>();

                //progresul procuderii se tine cont si la initializare
                if (!initialized) //model incarcat in memorie
                {

                    tokenizer = new Tokenizer(DiacPlus.Properties.Resources.ro_ascii, true);
                    splitter = new SentenceSplitter();

                    // Loading reports 15, 70 and 100 percent. The search then reports again from
                    // the start in the Searching state.
                    bgWorker.ReportProgress(15, ProgressUserState.Loading);
                    lexicon = new MemLexicon(DiacPlus.Properties.Resources.ro_ascii, true);
                    bgWorker.ReportProgress(70, ProgressUserState.Loading);
                    tagger = new TieredTagger(DiacPlus.Properties.Resources.ro_ascii, true);
                    speller = new Speller();
                    bgWorker.ReportProgress(100, ProgressUserState.Loading);

                    initialized = true;
                }

                // Word collections are 1-based.
                for (int i = 1; i <= sentcount; ++i)
                {
                    string text = wordSentences[i].Text;
                    Nlp.Span[] tokens = tokenizer.Tokenize(text); //impart textul in tokeni
                    Sentence[] sentences = splitter.Split(text, ref tokens); //split-ul textului in propozitii

                    for (int j = 0; j < sentences.Length; ++j)
                    {
                        lexicon.AddWordforms(ref tokens);
                        tagger.Tag(ref tokens); //dezambiguizeaza text fara diacritice
                        speller.Spell(ref tokens); //dezambiguizeaza cuvintele lipsa

                        //adaugarea spanurilor si a pozitiei lor in lista ce urmeaza a fi diacritizata si inlocuita
                        foreach (Nlp.Span s in sentences[j].Spans)
                        {
                            // Only tokens the speller marked "spelled" become replaceables.
                            if (s["spelled"] != null)
                            {
                                // s.Index is an offset within the sentence text, so the sentence
                                // start is added. For example, start 120, index 4 and length 5
                                // give the range 124 to 129.
                                object wordStart = wordSentences[i].Start + s.Index;
                                object wordEnd = wordSentences[i].Start + s.Index + s.Length;
                                Word.Range wordRange = app.ActiveDocument.Range(ref wordStart, ref wordEnd);
                                s["word-range"] = wordRange;
                                replaceables.Add(s);
                            }
                        }
                    }
                    //update progres
                    int curProg = (int)((double)i / sentcount * 100);
                    // Progress is reported only when the whole percentage changes, so at most 100
                    // search reports are sent. For example, i = 3 and sentcount = 200 give 1.
                    // Cancellation is checked only on these reports.
                    if (oldProg != curProg)
                    {
                        bgWorker.ReportProgress(curProg, ProgressUserState.Searching);
                        oldProg = curProg;
                        if (bgWorker.CancellationPending)
                        {
                            // Spans gathered so far are discarded.
                            return null;
                        }
                    }
                }

                //rezultatul ce se va transmite in main view si ce va fi returnat in workerManager
                ResultContainer results = new ResultContainer(replaceables, sentcount);
                return results;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Diac+");
            }

            return null;

            
        }



    }

}
