namespace elmeTia
{
    partial class Frm_Logowanie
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
            this.components = new System.ComponentModel.Container();
            this.frtxtHaslo = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.frbitOperator = new DevExpress.XtraEditors.CheckEdit();
            this.frintSposobRozl = new DevExpress.XtraEditors.LookUpEdit();
            this.sposobRozliczaniaBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.subiektDataSet = new RozliczenieHandlowcow.SubiektDataSet1();
            this.label3 = new System.Windows.Forms.Label();
            this.frintUzytkownik = new DevExpress.XtraEditors.LookUpEdit();
            this.zzsrlhUzytkownikListaBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.epvError = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.sposobRozliczaniaTableAdapter = new RozliczenieHandlowcow.SubiektDataSet1TableAdapters.SposobRozliczaniaTableAdapter();
            this.zzs_rlh_UzytkownikListaTableAdapter = new RozliczenieHandlowcow.SubiektDataSet1TableAdapters.zzs_rlh_UzytkownikListaTableAdapter();
            this.queriesTableAdapter = new RozliczenieHandlowcow.SubiektDataSet1TableAdapters.QueriesTableAdapter();
            this.btnZaloguj = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.frbitOperator.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.frintSposobRozl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sposobRozliczaniaBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.subiektDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.frintUzytkownik.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zzsrlhUzytkownikListaBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.epvError)).BeginInit();
            this.SuspendLayout();
            // 
            // frtxtHaslo
            // 
            this.frtxtHaslo.Location = new System.Drawing.Point(103, 130);
            this.frtxtHaslo.Name = "frtxtHaslo";
            this.frtxtHaslo.PasswordChar = '*';
            this.frtxtHaslo.Size = new System.Drawing.Size(151, 21);
            this.frtxtHaslo.TabIndex = 3;
            this.frtxtHaslo.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtHaslo_KeyUp);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(19, 133);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(34, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Hasło";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(19, 73);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(61, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Użytkownik";
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.frbitOperator);
            this.groupControl1.Controls.Add(this.frintSposobRozl);
            this.groupControl1.Controls.Add(this.label3);
            this.groupControl1.Controls.Add(this.frintUzytkownik);
            this.groupControl1.Controls.Add(this.frtxtHaslo);
            this.groupControl1.Controls.Add(this.label1);
            this.groupControl1.Controls.Add(this.label2);
            this.groupControl1.Location = new System.Drawing.Point(12, 11);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(270, 166);
            this.groupControl1.TabIndex = 2;
            this.groupControl1.Text = "Dane użytkownika";
            // 
            // frbitOperator
            // 
            this.frbitOperator.Location = new System.Drawing.Point(101, 100);
            this.frbitOperator.Name = "frbitOperator";
            this.frbitOperator.Properties.Caption = "Zaloguj jako operatora";
            this.frbitOperator.Size = new System.Drawing.Size(140, 19);
            this.frbitOperator.TabIndex = 6;
            this.frbitOperator.CheckedChanged += new System.EventHandler(this.frbitOperator_CheckedChanged);
            // 
            // frintSposobRozl
            // 
            this.frintSposobRozl.Location = new System.Drawing.Point(103, 35);
            this.frintSposobRozl.Name = "frintSposobRozl";
            this.frintSposobRozl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.frintSposobRozl.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("roz_sposob", "Sposób rozliczania")});
            this.frintSposobRozl.Properties.DataSource = this.sposobRozliczaniaBindingSource;
            this.frintSposobRozl.Properties.DisplayMember = "roz_sposob";
            this.frintSposobRozl.Properties.NullText = "Wybierz sposób rozliczania";
            this.frintSposobRozl.Properties.PopupWidth = 100;
            this.frintSposobRozl.Properties.ValueMember = "roz_id";
            this.frintSposobRozl.Size = new System.Drawing.Size(151, 20);
            this.frintSposobRozl.TabIndex = 5;
            // 
            // sposobRozliczaniaBindingSource
            // 
            this.sposobRozliczaniaBindingSource.DataMember = "SposobRozliczania";
            this.sposobRozliczaniaBindingSource.DataSource = this.subiektDataSet;
            // 
            // subiektDataSet
            // 
            this.subiektDataSet.DataSetName = "SubiektDataSet";
            this.subiektDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(19, 38);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(78, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Sposób rozlicz.";
            // 
            // frintUzytkownik
            // 
            this.frintUzytkownik.Location = new System.Drawing.Point(103, 70);
            this.frintUzytkownik.Name = "frintUzytkownik";
            this.frintUzytkownik.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.frintUzytkownik.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("nazwa", "nazwa", 41, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near)});
            this.frintUzytkownik.Properties.DataSource = this.zzsrlhUzytkownikListaBindingSource;
            this.frintUzytkownik.Properties.DisplayMember = "nazwa";
            this.frintUzytkownik.Properties.NullText = "Wybierz użytkownika";
            this.frintUzytkownik.Properties.PopupFormMinSize = new System.Drawing.Size(151, 200);
            this.frintUzytkownik.Properties.PopupWidth = 100;
            this.frintUzytkownik.Properties.ValueMember = "uz_id";
            this.frintUzytkownik.Size = new System.Drawing.Size(151, 20);
            this.frintUzytkownik.TabIndex = 3;
            this.frintUzytkownik.EditValueChanged += new System.EventHandler(this.frintUzytkownik_EditValueChanged);
            // 
            // zzsrlhUzytkownikListaBindingSource
            // 
            this.zzsrlhUzytkownikListaBindingSource.DataMember = "zzs_rlh_UzytkownikLista";
            this.zzsrlhUzytkownikListaBindingSource.DataSource = this.subiektDataSet;
            // 
            // epvError
            // 
            this.epvError.ContainerControl = this;
            // 
            // sposobRozliczaniaTableAdapter
            // 
            this.sposobRozliczaniaTableAdapter.ClearBeforeFill = true;
            // 
            // zzs_rlh_UzytkownikListaTableAdapter
            // 
            this.zzs_rlh_UzytkownikListaTableAdapter.ClearBeforeFill = true;
            // 
            // btnZaloguj
            // 
            this.btnZaloguj.Location = new System.Drawing.Point(207, 180);
            this.btnZaloguj.Name = "btnZaloguj";
            this.btnZaloguj.Size = new System.Drawing.Size(75, 23);
            this.btnZaloguj.TabIndex = 3;
            this.btnZaloguj.Text = "Zaloguj";
            this.btnZaloguj.Click += new System.EventHandler(this.btnZaloguj_Click);
            // 
            // Frm_Logowanie
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(294, 206);
            this.Controls.Add(this.btnZaloguj);
            this.Controls.Add(this.groupControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Frm_Logowanie";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Logowanie";
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.frbitOperator.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.frintSposobRozl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sposobRozliczaniaBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.subiektDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.frintUzytkownik.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zzsrlhUzytkownikListaBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.epvError)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox frtxtHaslo;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.LookUpEdit frintUzytkownik;
        private DevExpress.XtraEditors.CheckEdit frbitOperator;
        private DevExpress.XtraEditors.LookUpEdit frintSposobRozl;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.BindingSource sposobRozliczaniaBindingSource;
        private RozliczenieHandlowcow.SubiektDataSet1 subiektDataSet;
        private RozliczenieHandlowcow.SubiektDataSet1TableAdapters.SposobRozliczaniaTableAdapter sposobRozliczaniaTableAdapter;
        private System.Windows.Forms.BindingSource zzsrlhUzytkownikListaBindingSource;
        private RozliczenieHandlowcow.SubiektDataSet1TableAdapters.zzs_rlh_UzytkownikListaTableAdapter zzs_rlh_UzytkownikListaTableAdapter;
        private RozliczenieHandlowcow.SubiektDataSet1TableAdapters.QueriesTableAdapter queriesTableAdapter;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider epvError;
        private DevExpress.XtraEditors.SimpleButton btnZaloguj;
    }
}
