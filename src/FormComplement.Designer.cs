namespace TelviLin
{
    partial class FormComplement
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.userControlCaisson1 = new TelviLin.UserControlCaisson();
            this.choixCaissonBtn = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel1.Controls.Add(this.userControlCaisson1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.choixCaissonBtn, 1, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 93.78882F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 6.21118F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(965, 798);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // userControlCaisson1
            // 
            this.userControlCaisson1.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel1.SetColumnSpan(this.userControlCaisson1, 3);
            this.userControlCaisson1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userControlCaisson1.Location = new System.Drawing.Point(0, 0);
            this.userControlCaisson1.Margin = new System.Windows.Forms.Padding(0);
            this.userControlCaisson1.Name = "userControlCaisson1";
            this.userControlCaisson1.Size = new System.Drawing.Size(965, 748);
            this.userControlCaisson1.TabIndex = 0;
            this.userControlCaisson1.Load += new System.EventHandler(this.userControlCaisson1_Load);
            // 
            // choixCaissonBtn
            // 
            this.choixCaissonBtn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.choixCaissonBtn.Location = new System.Drawing.Point(389, 751);
            this.choixCaissonBtn.Name = "choixCaissonBtn";
            this.choixCaissonBtn.Size = new System.Drawing.Size(187, 44);
            this.choixCaissonBtn.TabIndex = 1;
            this.choixCaissonBtn.Text = "Choisir";
            this.choixCaissonBtn.UseVisualStyleBackColor = true;
            this.choixCaissonBtn.Click += new System.EventHandler(this.choixCaissonBtn_Click);
            // 
            // FormComplement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(965, 798);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new System.Drawing.Font("Arial", 8F);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormComplement";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Garrelix DLL 2.5";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormComplement_FormClosing);
            this.Load += new System.EventHandler(this.FormComplement_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public UserControlCaisson userControlCaisson1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        public System.Windows.Forms.Button choixCaissonBtn;

    }
}
