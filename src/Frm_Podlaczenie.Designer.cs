namespace elmeTia
{
    partial class Frm_Podlaczenie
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.frlblDane = new System.Windows.Forms.Label();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Size = new System.Drawing.Size(70, 80);
            this.label1.Text = "Serwer\nPodmiot\nFirma\nNIP\nProgram";
            // 
            // frlblDane
            // 
            this.frlblDane.Location = new System.Drawing.Point(90, 12);
            this.frlblDane.Name = "frlblDane";
            this.frlblDane.Size = new System.Drawing.Size(260, 80);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(275, 100);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Text = "OK";
            // 
            // Frm_Podlaczenie
            // 
            this.AcceptButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(362, 135);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.label1, this.frlblDane, this.btnOK });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Frm_Podlaczenie";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Podłączenie podmiotu";
            this.Load += new System.EventHandler(this.Frm_Podlaczenie_Load);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label frlblDane;
        private DevExpress.XtraEditors.SimpleButton btnOK;
    }
}
