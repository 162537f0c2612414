namespace DiacPlus
{
    partial class RibbonDiac : Microsoft.Office.Tools.Ribbon.OfficeRibbon
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public RibbonDiac()
        {
            InitializeComponent();
            workermanager = new WorkerManager();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RibbonDiac));
            this.tab1 = new Microsoft.Office.Tools.Ribbon.RibbonTab();
            this.groupDiac = new Microsoft.Office.Tools.Ribbon.RibbonGroup();
            this.buttonSearch = new Microsoft.Office.Tools.Ribbon.RibbonButton();
            this.tab1.SuspendLayout();
            this.groupDiac.SuspendLayout();
            this.SuspendLayout();
            // 
            // tab1
            // 
            this.tab1.ControlId.ControlIdType = Microsoft.Office.Tools.Ribbon.RibbonControlIdType.Office;
            this.tab1.ControlId.OfficeId = "TabInsert";
            this.tab1.Groups.Add(this.groupDiac);
            resources.ApplyResources(this.tab1, "tab1");
            this.tab1.Name = "tab1";
            this.tab1.Tag = null;
            // 
            // groupDiac
            // 
            this.groupDiac.Items.Add(this.buttonSearch);
            resources.ApplyResources(this.groupDiac, "groupDiac");
            this.groupDiac.Name = "groupDiac";
            this.groupDiac.Tag = null;
            // 
            // buttonSearch
            // 
            this.buttonSearch.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            resources.ApplyResources(this.buttonSearch, "buttonSearch");
            this.buttonSearch.Image = global::DiacPlus.Properties.Resources.logo1;
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.ShowImage = true;
            this.buttonSearch.Tag = null;
            this.buttonSearch.Click += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs>(this.buttonSearch_Click);
            // 
            // RibbonDiac
            // 
            this.Name = "RibbonDiac";
            this.RibbonType = "Microsoft.Word.Document";
            this.Tabs.Add(this.tab1);
            this.Tag = null;
            this.Load += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonUIEventArgs>(this.RibbonDiac_Load);
            this.tab1.ResumeLayout(false);
            this.tab1.PerformLayout();
            this.groupDiac.ResumeLayout(false);
            this.groupDiac.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        internal Microsoft.Office.Tools.Ribbon.RibbonTab tab1;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup groupDiac;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonSearch;
        private WorkerManager workermanager;
    }
}
