using System;
using System.Collections.Generic;
using System.ComponentModel;
using Word = Microsoft.Office.Interop.Word;
using Office = Microsoft.Office.Core;
using Nlp.Tokenizer;
using Nlp.Lexicon;
using Nlp;
using Nlp.Tagger;
using Nlp.Speller;

//Modul responsabil cu implementarea threadului paralel cu firul de executie principal al aplicatiei

namespace DiacPlus
{
    /// <summary>
    /// Owns the single BackgroundWorker that runs a diacritics search off the Word UI thread and
    /// hands its progress and result to the results pane.
    /// </summary>
    public class WorkerManager
    {
        /// <summary>
        /// Static, so every createTaskPane call can remove the pane added earlier before it adds a
        /// new one.
        /// </summary>
        private static Microsoft.Office.Tools.CustomTaskPane taskpane = null;
        private DiacResultsTaskPane resultpane;
        private BackgroundWorker bgWorker = new BackgroundWorker();
        private int sentcount;

        public WorkerManager()
        {
            bgWorker.WorkerReportsProgress = true;
            bgWorker.WorkerSupportsCancellation = true;
            bgWorker.DoWork += new DoWorkEventHandler(bgWorker_DoWork);
            bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgWorker_RunWorkerCompleted);
            bgWorker.ProgressChanged += new ProgressChangedEventHandler(bgWorker_ProgressChanged);
        }

        //actualizeaza bara de progress a filei de executie paralela
        private void bgWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // resultpane is set only by createTaskPane, so that method must run before any worker
            // event arrives.
            resultpane.updateProgress(e.ProgressPercentage, (ProgressUserState) e.UserState);
        }

        //actiuni de rulat la terminarea executiei firului paralel
        private void bgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            resultpane.isCalculating(false);
            // Null when the run was cancelled or the search caught an exception; the table is then
            // left unchanged and the status line says that the search stopped.
            ResultContainer result = (ResultContainer)e.Result;
            if (result != null)
            {
                resultpane.populateTable(result);
            }
            else
            {
                resultpane.showStopped();
            }
        }

        //codul executat de firul paralel
        private void bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {

            Word.Application app = Globals.ThisAddIn.Application;

            Word.Sentences wordSentences;
            // A non-empty selection limits the search to its sentences; an empty selection falls
            // back to the whole active document.
            if (app.Selection.Range.End - app.Selection.Range.Start > 0)
            {
                wordSentences = app.Selection.Sentences;
            }
            else
            {
                wordSentences = app.ActiveDocument.Sentences;
            }

            // The count is read once; the search walks sentences 1 to this number.
            sentcount = wordSentences.Count;

            DiacriticsRecovery DR = new DiacriticsRecovery(bgWorker, app, wordSentences, sentcount);

            e.Result = DR.getResult();

        }

        public void runBackgroundWorker(bool saveresult)
        { //parametru care indica daca rezultatul executiei trebuie salvat sau nu
            resultpane.isCalculating(true);
            // If a run is already in progress, no second run starts.
            if (!bgWorker.IsBusy)
            {
                bgWorker.RunWorkerAsync(saveresult);
            }
            
        }

        //creeaza fereastra de results
        public void createTaskPane()
        {
            resultpane = new DiacResultsTaskPane(this);
            if (Globals.ThisAddIn.CustomTaskPanes.Count > 0)
            {
                Globals.ThisAddIn.CustomTaskPanes.Remove(taskpane);
            }
            taskpane = Globals.ThisAddIn.CustomTaskPanes.Add(resultpane, "Diac+");
            taskpane.Visible = true;
        }

        //opreste firul paralel in cazul initierii procedurii de diacritize
        public void stopComputation()
        {
            // CancelAsync only sets a flag; the search stops at its next progress report, and the
            // completed handler still runs with a null result.
            bgWorker.CancelAsync();
            resultpane.isCalculating(false);
        }

    }

 
}
