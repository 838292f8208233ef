namespace VigiaWS
{
    partial class Vigia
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Vigia));
            this.panel11 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.rtbPrinLog = new System.Windows.Forms.RichTextBox();
            this.panel13 = new System.Windows.Forms.Panel();
            this.tcPrincipal = new System.Windows.Forms.TabControl();
            this.tpPrincipal = new System.Windows.Forms.TabPage();
            this.panel7 = new System.Windows.Forms.Panel();
            this.btnPrinModoMonitor = new System.Windows.Forms.Button();
            this.btnPrinIniciar = new System.Windows.Forms.Button();
            this.panel11.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel13.SuspendLayout();
            this.tcPrincipal.SuspendLayout();
            this.tpPrincipal.SuspendLayout();
            this.panel7.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel11
            // 
            this.panel11.Controls.Add(this.panel3);
            this.panel11.Controls.Add(this.panel13);
            this.panel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel11.Location = new System.Drawing.Point(0, 0);
            this.panel11.Margin = new System.Windows.Forms.Padding(2);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(845, 562);
            this.panel11.TabIndex = 2;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.rtbPrinLog);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 373);
            this.panel3.Margin = new System.Windows.Forms.Padding(2);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(845, 189);
            this.panel3.TabIndex = 3;
            // 
            // rtbPrinLog
            // 
            this.rtbPrinLog.BackColor = System.Drawing.Color.White;
            this.rtbPrinLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtbPrinLog.Font = new System.Drawing.Font("Consolas", 8F);
            this.rtbPrinLog.Location = new System.Drawing.Point(0, 0);
            this.rtbPrinLog.Margin = new System.Windows.Forms.Padding(2);
            this.rtbPrinLog.Name = "rtbPrinLog";
            this.rtbPrinLog.ReadOnly = true;
            this.rtbPrinLog.Size = new System.Drawing.Size(845, 189);
            this.rtbPrinLog.TabIndex = 0;
            this.rtbPrinLog.Text = "";
            // 
            // panel13
            // 
            this.panel13.Controls.Add(this.tcPrincipal);
            this.panel13.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel13.Location = new System.Drawing.Point(0, 0);
            this.panel13.Margin = new System.Windows.Forms.Padding(2);
            this.panel13.Name = "panel13";
            this.panel13.Size = new System.Drawing.Size(845, 373);
            this.panel13.TabIndex = 2;
            // 
            // tcPrincipal
            // 
            this.tcPrincipal.Controls.Add(this.tpPrincipal);
            this.tcPrincipal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcPrincipal.Location = new System.Drawing.Point(0, 0);
            this.tcPrincipal.Margin = new System.Windows.Forms.Padding(2);
            this.tcPrincipal.Name = "tcPrincipal";
            this.tcPrincipal.SelectedIndex = 0;
            this.tcPrincipal.Size = new System.Drawing.Size(845, 373);
            this.tcPrincipal.TabIndex = 0;
            // 
            // tpPrincipal
            // 
            this.tpPrincipal.Controls.Add(this.panel7);
            this.tpPrincipal.Location = new System.Drawing.Point(4, 22);
            this.tpPrincipal.Margin = new System.Windows.Forms.Padding(2);
            this.tpPrincipal.Name = "tpPrincipal";
            this.tpPrincipal.Padding = new System.Windows.Forms.Padding(2);
            this.tpPrincipal.Size = new System.Drawing.Size(837, 347);
            this.tpPrincipal.TabIndex = 1;
            this.tpPrincipal.Text = "Principal";
            this.tpPrincipal.UseVisualStyleBackColor = true;
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.btnPrinModoMonitor);
            this.panel7.Controls.Add(this.btnPrinIniciar);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel7.Location = new System.Drawing.Point(2, 2);
            this.panel7.Margin = new System.Windows.Forms.Padding(2);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(833, 343);
            this.panel7.TabIndex = 3;
            // 
            // btnPrinModoMonitor
            // 
            this.btnPrinModoMonitor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrinModoMonitor.Location = new System.Drawing.Point(686, 14);
            this.btnPrinModoMonitor.Margin = new System.Windows.Forms.Padding(2);
            this.btnPrinModoMonitor.Name = "btnPrinModoMonitor";
            this.btnPrinModoMonitor.Size = new System.Drawing.Size(125, 27);
            this.btnPrinModoMonitor.TabIndex = 0;
            this.btnPrinModoMonitor.Text = "Modo Monitor";
            this.btnPrinModoMonitor.UseVisualStyleBackColor = true;
            this.btnPrinModoMonitor.Click += new System.EventHandler(this.btnPrinModoMonitor_Click_1);
            // 
            // btnPrinIniciar
            // 
            this.btnPrinIniciar.Location = new System.Drawing.Point(10, 14);
            this.btnPrinIniciar.Margin = new System.Windows.Forms.Padding(2);
            this.btnPrinIniciar.Name = "btnPrinIniciar";
            this.btnPrinIniciar.Size = new System.Drawing.Size(125, 27);
            this.btnPrinIniciar.TabIndex = 0;
            this.btnPrinIniciar.Text = "Iniciar";
            this.btnPrinIniciar.UseVisualStyleBackColor = true;
            this.btnPrinIniciar.Click += new System.EventHandler(this.btnPrinIniciar_Click);
            // 
            // Vigia
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(845, 562);
            this.Controls.Add(this.panel11);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(861, 601);
            this.Name = "Vigia";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "VIGIA WS";
            this.panel11.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel13.ResumeLayout(false);
            this.tcPrincipal.ResumeLayout(false);
            this.tpPrincipal.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.RichTextBox rtbPrinLog;
        private System.Windows.Forms.Panel panel13;
        private System.Windows.Forms.TabControl tcPrincipal;
        private System.Windows.Forms.TabPage tpPrincipal;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Button btnPrinModoMonitor;
        private System.Windows.Forms.Button btnPrinIniciar;
    }
}
