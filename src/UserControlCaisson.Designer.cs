namespace TelviLin
{
    partial class UserControlCaisson
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.panelHaut = new System.Windows.Forms.Panel();
            this.pressionLabel = new System.Windows.Forms.Label();
            this.pressionXBox = new System.Windows.Forms.TextBox();
            this.fluxLabel = new System.Windows.Forms.Label();
            this.fluxBox = new System.Windows.Forms.ComboBox();
            this.batimentBtn = new System.Windows.Forms.Button();
            this.listView1 = new System.Windows.Forms.ListView();
            this.nomColonne = new System.Windows.Forms.ColumnHeader();
            this.repriseColonne = new System.Windows.Forms.ColumnHeader();
            this.soufflageColonne = new System.Windows.Forms.ColumnHeader();
            this.puissanceBaseColonne = new System.Windows.Forms.ColumnHeader();
            this.puissancePointeColonne = new System.Windows.Forms.ColumnHeader();
            this.regletteColonne = new System.Windows.Forms.ColumnHeader();
            this.panelHaut.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelHaut
            // 
            this.panelHaut.Controls.Add(this.pressionLabel);
            this.panelHaut.Controls.Add(this.pressionXBox);
            this.panelHaut.Controls.Add(this.fluxLabel);
            this.panelHaut.Controls.Add(this.fluxBox);
            this.panelHaut.Controls.Add(this.batimentBtn);
            this.panelHaut.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHaut.Location = new System.Drawing.Point(0, 0);
            this.panelHaut.Name = "panelHaut";
            this.panelHaut.Size = new System.Drawing.Size(965, 40);
            this.panelHaut.TabIndex = 0;
            // 
            // pressionLabel
            // 
            this.pressionLabel.AutoSize = true;
            this.pressionLabel.Location = new System.Drawing.Point(8, 13);
            this.pressionLabel.Name = "pressionLabel";
            this.pressionLabel.Text = "Pression d\'extraction (Pa) :";
            // 
            // pressionXBox
            // 
            this.pressionXBox.Location = new System.Drawing.Point(160, 10);
            this.pressionXBox.Name = "pressionXBox";
            this.pressionXBox.Size = new System.Drawing.Size(60, 20);
            this.pressionXBox.TabIndex = 1;
            this.pressionXBox.TextChanged += new System.EventHandler(this.pressionXBox_TextChanged);
            // 
            // fluxLabel
            // 
            this.fluxLabel.AutoSize = true;
            this.fluxLabel.Location = new System.Drawing.Point(250, 13);
            this.fluxLabel.Name = "fluxLabel";
            this.fluxLabel.Text = "Débits :";
            // 
            // fluxBox
            // 
            this.fluxBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fluxBox.Location = new System.Drawing.Point(300, 10);
            this.fluxBox.Name = "fluxBox";
            this.fluxBox.Size = new System.Drawing.Size(140, 21);
            this.fluxBox.TabIndex = 2;
            // 
            // batimentBtn
            // 
            this.batimentBtn.Location = new System.Drawing.Point(470, 6);
            this.batimentBtn.Name = "batimentBtn";
            this.batimentBtn.Size = new System.Drawing.Size(180, 28);
            this.batimentBtn.TabIndex = 3;
            this.batimentBtn.Text = "Description du bâtiment";
            this.batimentBtn.UseVisualStyleBackColor = true;
            this.batimentBtn.Click += new System.EventHandler(this.batimentBtn_Click);
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.nomColonne,
            this.repriseColonne,
            this.soufflageColonne,
            this.puissanceBaseColonne,
            this.puissancePointeColonne,
            this.regletteColonne});
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.FullRowSelect = true;
            this.listView1.HideSelection = false;
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.TabIndex = 4;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.nomColonne.Text = "Caisson";
            this.nomColonne.Width = 220;
            this.repriseColonne.Text = "Débit de reprise (m3/h)";
            this.repriseColonne.Width = 150;
            this.soufflageColonne.Text = "Débit soufflé (m3/h)";
            this.soufflageColonne.Width = 140;
            this.puissanceBaseColonne.Text = "Puissance base (W)";
            this.puissanceBaseColonne.Width = 140;
            this.puissancePointeColonne.Text = "Puissance pointe (W)";
            this.puissancePointeColonne.Width = 140;
            this.regletteColonne.Text = "Réglage";
            this.regletteColonne.Width = 80;
            // 
            // UserControlCaisson
            // 
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.panelHaut);
            this.Name = "UserControlCaisson";
            this.Size = new System.Drawing.Size(965, 748);
            this.panelHaut.ResumeLayout(false);
            this.panelHaut.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelHaut;
        private System.Windows.Forms.Label pressionLabel;
        public System.Windows.Forms.TextBox pressionXBox;
        private System.Windows.Forms.Label fluxLabel;
        public System.Windows.Forms.ComboBox fluxBox;
        private System.Windows.Forms.Button batimentBtn;
        public System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader nomColonne;
        private System.Windows.Forms.ColumnHeader repriseColonne;
        private System.Windows.Forms.ColumnHeader soufflageColonne;
        private System.Windows.Forms.ColumnHeader puissanceBaseColonne;
        private System.Windows.Forms.ColumnHeader puissancePointeColonne;
        private System.Windows.Forms.ColumnHeader regletteColonne;
    }
}
