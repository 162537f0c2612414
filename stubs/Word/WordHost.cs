// Stand-in for Microsoft Word, the program that hosts the add-in: Word.exe add-in.dll [text-file]
// loads the add-in as Word does and shows one window with the ribbon, the document's text
// (editable; its selection is Word's Selection) and the task panes beside it.
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Office.Tools;
using Microsoft.Office.Tools.Ribbon;
using Word = Microsoft.Office.Interop.Word;

namespace Microsoft.Office
{
    public class WordHost : Form
    {
        private Word.Application application = new Word.Application();
        private FlowLayoutPanel ribbonBar = new FlowLayoutPanel();
        private TextBox document = new TextBox();
        private Panel panes = new Panel();

        [STAThread]
        public static void Main(string[] args)
        {
            System.Windows.Forms.Application.Run(new WordHost(args[0], args.Length > 1 ? File.ReadAllText(args[1]) : ""));
        }

        public WordHost(string addInPath, string text)
        {
            Text = "Document - Word";
            Width = 1100;
            Height = 700;
            document.Name = "document";
            document.Multiline = true;
            document.ScrollBars = ScrollBars.Vertical;
            document.HideSelection = false;
            document.Dock = DockStyle.Fill;
            document.Text = text;
            panes.Dock = DockStyle.Right;
            panes.Width = 420;
            ribbonBar.Dock = DockStyle.Top;
            ribbonBar.Height = 110;
            Controls.Add(document);
            Controls.Add(panes);
            Controls.Add(ribbonBar);

            application.ActiveDocument.Text = document.Text;
            document.TextChanged += delegate { application.ActiveDocument.Text = document.Text; };
            document.MouseUp += delegate { TakeSelection(); };
            document.KeyUp += delegate { TakeSelection(); };
            Shown += delegate { document.Select(0, 0); };
            application.ActiveDocument.Changed += delegate { document.Text = application.ActiveDocument.Text; };

            CustomTaskPaneCollection customTaskPanes = new CustomTaskPaneCollection(panes);
            foreach (Type type in Assembly.LoadFrom(addInPath).GetTypes())
            {
                if (type.IsSubclassOf(typeof(AddIn)) && !type.IsAbstract)
                {
                    // Each concrete AddIn subclass is built through a constructor taking the
                    // Application and the task-pane collection, and no Startup event is raised,
                    // unlike VSTO loading in Word.
                    AddIn addIn = (AddIn)Activator.CreateInstance(type, application, customTaskPanes);
                    foreach (OfficeRibbon ribbon in addIn.Ribbons())
                    {
                        RibbonReadOnlyCollection.Loaded.Add(ribbon);
                        // The controls are built before Load fires and copy each Label and Image
                        // once, so changes made in Load or later never show, unlike VSTO, which
                        // updates the ribbon.
                        ShowRibbon(ribbon);
                        ribbon.OnLoad();
                    }
                }
            }
        }

        /// <summary>
        /// Selection is copied only on mouse-up, key-up and ribbon clicks, whereas Word's Selection
        /// always follows the window.
        /// </summary>
        private void TakeSelection()
        {
            application.Selection.Start = document.SelectionStart;
            application.Selection.End = document.SelectionStart + document.SelectionLength;
        }

        private void ShowRibbon(OfficeRibbon ribbon)
        {
            foreach (RibbonTab tab in ribbon.Tabs)
            {
                Label tabLabel = new Label();
                tabLabel.Name = tab.Name;
                tabLabel.Text = tab.ControlId.OfficeId ?? tab.Label;
                tabLabel.AutoSize = true;
                ribbonBar.Controls.Add(tabLabel);
                foreach (RibbonGroup group in tab.Groups)
                {
                    FlowLayoutPanel groupBox = new FlowLayoutPanel();
                    groupBox.Name = group.Name;
                    groupBox.FlowDirection = FlowDirection.BottomUp;
                    groupBox.Size = new System.Drawing.Size(120, 100);
                    Label groupLabel = new Label();
                    groupLabel.Text = group.Label;
                    groupBox.Controls.Add(groupLabel);
                    foreach (RibbonComponent item in group.Items)
                    {
                        RibbonButton ribbonButton = item as RibbonButton;
                        // Only buttons get a control here; every other ribbon control is skipped,
                        // where Word would show it.
                        if (ribbonButton == null)
                            continue;
                        Button button = new Button();
                        button.Name = ribbonButton.Name;
                        button.Text = ribbonButton.Label;
                        button.Image = ribbonButton.ShowImage ? ribbonButton.Image : null;
                        button.TextImageRelation = TextImageRelation.ImageAboveText;
                        button.Size = new System.Drawing.Size(100, 70);
                        button.Click += delegate
                        {
                            TakeSelection();
                            ribbonButton.OnClick();
                        };
                        groupBox.Controls.Add(button);
                    }
                    ribbonBar.Controls.Add(groupBox);
                }
            }
        }
    }
}
