/*
 * Runs end-to-end checks of the DiacPlus add-in through a WordHost form. The form is created and
 * pumped on its own STA thread, which the static Host initializer starts. All control access goes
 * through Ui, which runs a delegate on that thread with Control.Invoke and hands back its value.
 * Search fills the document box, sets the selection, clicks the search button and blocks until the
 * add-in's BackgroundWorker, reached by reflection through private ribbon fields, raises
 * RunWorkerCompleted; Rows and DocumentText then read the grid and document back. The same worker
 * serves every test, so tests detach any handlers they attach to it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DiacPlus;
using Microsoft.Office;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The add-in loaded by the Word stand-in, driven through its window on a UI thread of its own.
    /// One host serves every test: Globals.ThisAddIn is set once a process.
    /// </summary>
    public class AddInTests
    {
        /// <summary>
        /// Two sentences on the first line and one on the second, all written without diacritics.
        /// The result and replacement tests expect exact rows and texts for this input.
        /// </summary>
        const string Text = "Fata a mers la scoala cu mama ei. In clasa, copiii invata sa citeasca si sa scrie.\nMama are o fata frumoasa.\n";
        /// <summary>
        /// Covers both instance fields (workermanager, bgWorker) and the static initialized flag of
        /// DiacriticsRecovery, which is set with a null target.
        /// </summary>
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        static readonly WordHost Host = StartWord();

        /// <summary>
        /// The form is constructed inside the new thread because it must belong to the thread that
        /// runs its message loop. Reading Handle forces the window handle to exist before ready is
        /// set, so Invoke from the test thread works as soon as StartWord returns.
        /// </summary>
        static WordHost StartWord()
        {
            WordHost host = null;
            ManualResetEvent ready = new ManualResetEvent(false);
            Thread ui = new Thread(() =>
            {
                host = new WordHost(typeof(ThisAddIn).Assembly.Location, "");
                IntPtr handle = host.Handle;
                ready.Set();
                System.Windows.Forms.Application.Run(host);
            });
            // Windows Forms needs a single-threaded apartment, and IsBackground lets the test
            // process exit while Application.Run is still pumping messages.
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            // host is assigned inside the thread before Set, so it is non-null once this wait
            // returns.
            ready.WaitOne();
            return host;
        }

        /// <summary>
        /// Runs action synchronously on the host's thread and casts the boxed return. Callers that
        /// need no value return 0 so the lambda is still a Func.
        /// </summary>
        static T Ui<T>(Func<T> action)
        {
            return (T)Host.Invoke(action);
        }

        /// <summary>
        /// Searches nested controls by name. Single throws if the name is missing or appears more
        /// than once, so a duplicated control name fails the test.
        /// </summary>
        static T Find<T>(string name) where T : Control
        {
            return Ui(() => (T)Host.Controls.Find(name, true).Single());
        }

        /// <summary>
        /// Reads the ribbon's private workermanager field and then that object's private bgWorker
        /// field. Each get repeats the reflection, so it returns whatever worker the manager holds
        /// at that moment.
        /// </summary>
        static BackgroundWorker Worker
        {
            get
            {
                object manager = typeof(RibbonDiac).GetField("workermanager", Private).GetValue(Globals.Ribbons.RibbonDiac);
                return (BackgroundWorker)typeof(WorkerManager).GetField("bgWorker", Private).GetValue(manager);
            }
        }

        /// <summary>
        /// Puts the text in the document, selects, clicks the ribbon button and waits for the
        /// search to end; returns its result.
        /// </summary>
        static object Search(string text, int selectionStart, int selectionLength)
        {
            object result = "none";
            ManualResetEvent done = new ManualResetEvent(false);
            // The handler stores the result before signalling, so the waiting thread sees it once
            // WaitOne returns.
            RunWorkerCompletedEventHandler completed = (sender, e) => { result = e.Result; done.Set(); };
            // Subscribed before the click, so a search that ends quickly still signals done.
            Worker.RunWorkerCompleted += completed;
            try
            {
                // One Invoke sets the text, the selection and the click together on the UI thread.
                Ui(() =>
                {
                    TextBox document = (TextBox)Host.Controls.Find("document", true)[0];
                    document.Text = text;
                    document.Select(selectionStart, selectionLength);
                    ((Button)Host.Controls.Find("buttonSearch", true)[0]).PerformClick();
                    return 0;
                });
                // Waits at most 120000 ms (two minutes); a timeout fails the assertion instead of
                // hanging the run.
                Assert.True(done.WaitOne(120000));
                return result;
            }
            finally
            {
                // Detached even when the wait fails, so later searches do not also fire this
                // test's handler.
                Worker.RunWorkerCompleted -= completed;
            }
        }

        /// <summary>
        /// Formats each row as its tick (+ or -), the found word from column 1, '&gt;' and the
        /// proposed spelling from column 2, e.g. '+scoala&gt;şcoală'. Column 0 must hold a bool for
        /// the cast to succeed.
        /// </summary>
        static string[] Rows()
        {
            DataGridView grid = Find<DataGridView>("gridResults");
            return Ui(() => grid.Rows.Cast<DataGridViewRow>()
                .Select(r => ((bool)r.Cells[0].Value ? "+" : "-") + r.Cells[1].Value + ">" + r.Cells[2].Value).ToArray());
        }

        static string DocumentText()
        {
            return Ui(() => Host.Controls.Find("document", true)[0].Text);
        }

        [Fact]
        public void LoadShowsTheDiacButtonOnTheInsertTab()
        {
            Assert.Equal("Diac+", Globals.Ribbons.RibbonDiac.buttonSearch.Label);
            Assert.Equal("TabInsert", Find<Label>("tab1").Text);
            Button button = Find<Button>("buttonSearch");
            Assert.Equal("Diac+", Ui(() => button.Text));
            Assert.NotNull(Ui(() => button.Image));
            // The button must sit directly inside the groupDiac control.
            Assert.Same(button.Parent, Find<Control>("groupDiac"));
        }

        [Fact]
        public void SearchReportsLoadingThenSearchingInANewPane()
        {
            // Clears the static initialized flag so this search loads again and reports the
            // Loading steps, whichever test ran before.
            typeof(DiacriticsRecovery).GetField("initialized", Private).SetValue(null, false);
            List<string> reports = new List<string>();
            ProgressChangedEventHandler progress = (sender, e) => reports.Add(e.UserState + " " + e.ProgressPercentage);
            Worker.ProgressChanged += progress;
            Search("Ana are mere. Fata a mers la scoala.", 0, 0);
            Control firstPane = Find<Control>("DiacResultsTaskPane");
            Search("Fata a mers la scoala.", 0, 0);
            Worker.ProgressChanged -= progress;

            // Loading 15, 70 and 100 come from the reload, Searching 50 and 100 from the first
            // search, and one more Searching 100 from the second search.
            Assert.Equal(new[] { "Loading 15", "Loading 70", "Loading 100", "Searching 50", "Searching 100", "Searching 100" }, reports);
            Control pane = Find<Control>("DiacResultsTaskPane");
            // Each search opens a new results pane rather than reusing the earlier one.
            Assert.NotSame(firstPane, pane);
            Assert.Equal("Diac+", Ui(() => pane.Parent.Text));
            Assert.Equal(100, Ui(() => Find<ProgressBar>("progressBar").Value));
        }

        [Fact]
        public void ResultsListEachReplaceableWithItsProposedSpelling()
        {
            Search(Text, 0, 0);
            // 'Fata' at the start of the text is listed unticked with an unchanged spelling, and
            // every other row is ticked. 'sa' appears twice because each occurrence has its own
            // row.
            Assert.Equal(new[] { "-Fata>Fata", "+scoala>şcoală", "+In>În", "+clasa>clasă", "+invata>învaţă", "+sa>să", "+citeasca>citească", "+si>şi", "+sa>să", "+fata>fată", "+frumoasa>frumoasă" }, Rows());
        }

        [Fact]
        public void SelectionLimitsTheSearchToItsSentences()
        {
            // The selection starts two characters into 'Mama are' and covers five characters ('ma
            // ar'), inside the last sentence. The results still include 'fata' and 'frumoasa' from
            // that sentence.
            Search(Text, Text.IndexOf("Mama are") + 2, 5);
            Assert.Equal(new[] { "+fata>fată", "+frumoasa>frumoasă" }, Rows());
        }

        [Fact]
        public void ReplacePutsTheDiacriticsIntoTheDocument()
        {
            Search(Text, 0, 0);
            Ui(() => { Find<Button>("buttonReplace").PerformClick(); return 0; });
            // Every ticked spelling is written in place, the unticked 'Fata' stays as it was, and
            // the newlines are kept.
            Assert.Equal("Fata a mers la şcoală cu mama ei. În clasă, copiii învaţă să citească şi să scrie.\nMama are o fată frumoasă.\n", DocumentText());
        }

        [Fact]
        public void ReplaceWritesOnlyTheTickedSpellingsAsChosen()
        {
            Search(Text, 0, 0);
            DataGridView grid = Find<DataGridView>("gridResults");
            Ui(() =>
            {
                // Moving to column 2 and starting an edit exposes the combo box editor, which is
                // set to 'Faţa'. Moving the current cell away then commits that edit.
                grid.CurrentCell = grid.Rows[0].Cells[2];
                grid.BeginEdit(false);
                ((ComboBox)grid.EditingControl).SelectedItem = "Faţa";
                grid.CurrentCell = grid.Rows[0].Cells[0];
                grid.Rows[0].Cells[0].Value = true;
                // With 11 result rows this unticks rows 1 to 9; row 10 ('frumoasa') stays ticked,
                // which is why the expected text also gains 'frumoasă'.
                for (int i = 1; i < grid.Rows.Count - 1; i++)
                    grid.Rows[i].Cells[0].Value = false;
                Find<Button>("buttonReplace").PerformClick();
                return 0;
            });
            Assert.Equal("Faţa a mers la scoala cu mama ei. In clasa, copiii invata sa citeasca si sa scrie.\nMama are o fata frumoasă.\n", DocumentText());
        }

        [Fact]
        public void StopEndsTheSearchWithNoResultAndLeavesTheList()
        {
            // 400 repetitions make the search long enough for the stop click to arrive while it is
            // still running.
            string text = string.Concat(Enumerable.Repeat("Fata a mers la scoala cu mama ei. ", 400));
            ProgressChangedEventHandler stopOnFirst = (sender, e) =>
            {
                // Every Searching report clicks stop, not just the first one.
                if ((ProgressUserState)e.UserState == ProgressUserState.Searching)
                    ((Button)Host.Controls.Find("buttonStop", true)[0]).PerformClick();
            };
            Worker.ProgressChanged += stopOnFirst;
            object result = Search(text, 0, 0);
            Worker.ProgressChanged -= stopOnFirst;

            // A stopped search completes with a null Result, an empty grid, a visible replace
            // button, the stop message and a progress value strictly between 0 and 100.
            Assert.Null(result);
            Assert.Empty(Rows());
            Assert.True(Ui(() => Find<Button>("buttonReplace").Visible));
            Assert.Equal("Căutarea a fost oprită", Ui(() => Find<Label>("labelStatus").Text));
            Assert.InRange(Ui(() => Find<ProgressBar>("progressBar").Value), 1, 99);
        }
    }
}
