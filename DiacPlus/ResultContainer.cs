using System;
using System.Collections.Generic;

//Modul ce incapsuleaza rezultatele procedurii de diacritizare din modulul DiacriticsRecovery si il transmite in taskpane

namespace DiacPlus
{
    /// <summary>
    /// Carries the spans to replace and the sentence count from the worker to the pane; the list is
    /// stored as passed.
    /// </summary>
    public class ResultContainer
    {
        private List<Nlp.Span> replaceables;
        private int sentcount;

        public ResultContainer(List<Nlp.Span> replaceables, int sentcount)
        {
            this.replaceables = replaceables;
            this.sentcount = sentcount;
        }

        public int Sentcount
        {
            get { return sentcount; }
        }

        public List<Nlp.Span> Replaceables
        {
            get { return replaceables; }
        }

    }
}
