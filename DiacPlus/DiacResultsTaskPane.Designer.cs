namespace DiacPlus
{
    partial class DiacResultsTaskPane
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.labelStatus = new System.Windows.Forms.Label();
            this.buttonStop = new System.Windows.Forms.Button();
            this.buttonReplace = new System.Windows.Forms.Button();
            this.gridResults = new System.Windows.Forms.DataGridView();
            this.columnReplace = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.columnWord = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnSpelling = new System.Windows.Forms.DataGridViewComboBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridResults)).BeginInit();
            this.SuspendLayout();
            // 
            // progressBar
            // 
            this.progressBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.progressBar.Location = new System.Drawing.Point(0, 0);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(300, 20);
            this.progressBar.TabIndex = 0;
            // 
            // labelStatus
            // 
            this.labelStatus.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelStatus.Location = new System.Drawing.Point(0, 20);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(300, 20);
            this.labelStatus.TabIndex = 1;
            // 
            // buttonStop
            // 
            this.buttonStop.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonStop.Location = new System.Drawing.Point(0, 377);
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.Size = new System.Drawing.Size(300, 23);
            this.buttonStop.TabIndex = 3;
            this.buttonStop.Text = "Opreşte";
            this.buttonStop.UseVisualStyleBackColor = true;
            this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
            // 
            // buttonReplace
            // 
            this.buttonReplace.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonReplace.Location = new System.Drawing.Point(0, 354);
            this.buttonReplace.Name = "buttonReplace";
            this.buttonReplace.Size = new System.Drawing.Size(300, 23);
            this.buttonReplace.TabIndex = 4;
            this.buttonReplace.Text = "Înlocuieşte";
            this.buttonReplace.UseVisualStyleBackColor = true;
            this.buttonReplace.Click += new System.EventHandler(this.buttonReplace_Click);
            // 
            // gridResults
            // 
            this.gridResults.AllowUserToAddRows = false;
            this.gridResults.AllowUserToDeleteRows = false;
            this.gridResults.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridResults.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnReplace,
            this.columnWord,
            this.columnSpelling});
            this.gridResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridResults.Location = new System.Drawing.Point(0, 40);
            this.gridResults.Name = "gridResults";
            this.gridResults.RowHeadersVisible = false;
            this.gridResults.Size = new System.Drawing.Size(300, 314);
            this.gridResults.TabIndex = 2;
            // 
            // columnReplace
            // 
            this.columnReplace.HeaderText = "";
            this.columnReplace.Name = "columnReplace";
            this.columnReplace.Width = 30;
            // 
            // columnWord
            // 
            this.columnWord.HeaderText = "Cuvânt";
            this.columnWord.Name = "columnWord";
            this.columnWord.ReadOnly = true;
            // 
            // columnSpelling
            // 
            this.columnSpelling.HeaderText = "Grafie propusă";
            this.columnSpelling.Name = "columnSpelling";
            this.columnSpelling.Width = 150;
            // 
            // DiacResultsTaskPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridResults);
            this.Controls.Add(this.buttonReplace);
            this.Controls.Add(this.buttonStop);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.progressBar);
            this.Name = "DiacResultsTaskPane";
            this.Size = new System.Drawing.Size(300, 400);
            ((System.ComponentModel.ISupportInitialize)(this.gridResults)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.Button buttonStop;
        private System.Windows.Forms.Button buttonReplace;
        private System.Windows.Forms.DataGridView gridResults;
        private System.Windows.Forms.DataGridViewCheckBoxColumn columnReplace;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnWord;
        private System.Windows.Forms.DataGridViewComboBoxColumn columnSpelling;
    }
}
