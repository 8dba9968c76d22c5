namespace elmeTia
{
    partial class Frm_Start2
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
            this.frtxtSerwer = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.frtxtPodmiot = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.frtxtLogin = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.frtxtHaslo = new System.Windows.Forms.TextBox();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnAnuluj = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.AutoSize = true;
            this.label1.Text = "Serwer";
            this.frtxtSerwer.Location = new System.Drawing.Point(100, 12);
            this.frtxtSerwer.Size = new System.Drawing.Size(180, 21);
            this.label2.Location = new System.Drawing.Point(12, 42);
            this.label2.AutoSize = true;
            this.label2.Text = "Podmiot";
            this.frtxtPodmiot.Location = new System.Drawing.Point(100, 39);
            this.frtxtPodmiot.Size = new System.Drawing.Size(180, 21);
            this.label3.Location = new System.Drawing.Point(12, 69);
            this.label3.AutoSize = true;
            this.label3.Text = "Login";
            this.frtxtLogin.Location = new System.Drawing.Point(100, 66);
            this.frtxtLogin.Size = new System.Drawing.Size(180, 21);
            this.label4.Location = new System.Drawing.Point(12, 96);
            this.label4.AutoSize = true;
            this.label4.Text = "Hasło";
            this.frtxtHaslo.Location = new System.Drawing.Point(100, 93);
            this.frtxtHaslo.Size = new System.Drawing.Size(180, 21);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(124, 126);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnAnuluj
            // 
            this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnuluj.Location = new System.Drawing.Point(205, 126);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Size = new System.Drawing.Size(75, 23);
            this.btnAnuluj.Text = "Anuluj";
            // 
            // Frm_Start2
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnAnuluj;
            this.ClientSize = new System.Drawing.Size(294, 161);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.label1, this.frtxtSerwer, this.label2, this.frtxtPodmiot,
                this.label3, this.frtxtLogin, this.label4, this.frtxtHaslo, this.btnOK, this.btnAnuluj });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Frm_Start2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox frtxtSerwer;
        private System.Windows.Forms.TextBox frtxtPodmiot;
        private System.Windows.Forms.TextBox frtxtLogin;
        private System.Windows.Forms.TextBox frtxtHaslo;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnAnuluj;
    }
}
