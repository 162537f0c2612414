using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Nlp;

using Word = Microsoft.Office.Interop.Word;

namespace DiacPlus
{
    //Fereastra ce arata progresul cautarii si cuvintele care pot fi diacritizate
    public partial class DiacResultsTaskPane : UserControl
    {
        private WorkerManager manager;

        public DiacResultsTaskPane(WorkerManager manager)
        {
            InitializeComponent();
            this.manager = manager;
            // Under Mono the first edit of a spelling cell asks for a binding context, and the
            // window's, made then, ends that edit with an empty spelling: the pane has its own.
            BindingContext = new BindingContext();
        }

        public void updateProgress(int percent, ProgressUserState state)
        {
            progressBar.Value = percent;
            labelStatus.Text = (state == ProgressUserState.Loading) ? "Se încarcă modelele..." : "Se caută...";
        }

        public void showStopped()
        {
            labelStatus.Text = "Căutarea a fost oprită";
        }

        /// <summary>
        /// While a search runs only the stop button shows; afterwards only the replace button.
        /// </summary>
        public void isCalculating(bool calculating)
        {
            buttonStop.Visible = calculating;
            buttonReplace.Visible = !calculating;
        }

        /// <summary>
        /// One row a replaceable: the word as it stands in the document, its spellings with the
        /// one the speller selected proposed, ticked when the speller selected one.
        /// </summary>
        public void populateTable(ResultContainer result)
        {
            List<DataGridViewRow> rows = new List<DataGridViewRow>();
            foreach (Span span in result.Replaceables)
            {
                Wordform[] wfs = (Wordform[])span["wfs"];
                DataGridViewRow row = new DataGridViewRow();
                row.CreateCells(gridResults);
                DataGridViewComboBoxCell spellings = (DataGridViewComboBoxCell)row.Cells[columnSpelling.Index];
                string proposed = wfs[0].spelling;
                foreach (Wordform wf in wfs)
                {
                    if (!spellings.Items.Contains(wf.spelling))
                        spellings.Items.Add(wf.spelling);
                    if (wf.IsSelected)
                        proposed = wf.spelling;
                }
                row.Cells[columnReplace.Index].Value = (bool)span["spelled"];
                row.Cells[columnWord.Index].Value = ((Word.Range)span["word-range"]).Text;
                spellings.Value = proposed;
                row.Tag = span;
                rows.Add(row);
            }
            gridResults.Rows.Clear();
            gridResults.Rows.AddRange(rows.ToArray());
            labelStatus.Text = String.Format("{0} cuvinte în {1} propoziţii", result.Replaceables.Count, result.Sentcount);
        }

        private void buttonStop_Click(object sender, EventArgs e)
        {
            manager.stopComputation();
        }

        //scrie in document grafiile bifate, prin intervalul Word al fiecarui cuvant
        private void buttonReplace_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in gridResults.Rows)
            {
                Word.Range range = (Word.Range)((Span)row.Tag)["word-range"];
                string spelling = (string)row.Cells[columnSpelling.Index].Value;
                if ((bool)row.Cells[columnReplace.Index].Value && range.Text != spelling)
                    range.Text = spelling;
            }
        }
    }
}
