// Stand-in for the DevExpress WinForms controls (XtraEditors, XtraGrid, XtraPrinting): only the
// types and members that the program uses, written on plain Windows Forms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum HorzAlignment { Default, Near, Center, Far }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Combo, Ellipsis, Glyph }

    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public ButtonPredefines Kind { get; }
    }

    public class LookUpColumnInfo
    {
        public LookUpColumnInfo(string fieldName, string caption) { FieldName = fieldName; Caption = caption; }
        public LookUpColumnInfo(string fieldName, string caption, int width, Utils.FormatType formatType, string formatString, bool visible, Utils.HorzAlignment alignment)
            : this(fieldName, caption) { }
        public string FieldName { get; }
        public string Caption { get; }
    }
}

namespace DevExpress.XtraEditors
{
    using DevExpress.XtraEditors.Controls;

    public class XtraForm : Form { }
    public class GroupControl : GroupBox { }
    public class SimpleButton : Button { }

    public class PropertiesBase : ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class CheckEdit : CheckBox
    {
        public CheckEdit() { Properties = new RepositoryItemCheckEdit(this); }
        public RepositoryItemCheckEdit Properties { get; }
    }

    public class RepositoryItemCheckEdit : PropertiesBase
    {
        private readonly CheckEdit edytor;
        public RepositoryItemCheckEdit(CheckEdit edytor) { this.edytor = edytor; }
        public string Caption { get => edytor.Text; set => edytor.Text = value; }
    }

    /// <summary>A drop-down list of the data source's rows; EditValue is the chosen row's ValueMember.</summary>
    public class LookUpEdit : ComboBox
    {
        private object editValue;

        public LookUpEdit()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            Properties = new RepositoryItemLookUpEdit(this);
        }

        public RepositoryItemLookUpEdit Properties { get; }
        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get => editValue;
            set
            {
                if (Equals(editValue, value)) return;
                editValue = value;
                SelectedIndex = Properties.Indeks(value);
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        internal void Odswiez()
        {
            Items.Clear();
            foreach (object wiersz in Properties.Lista())
                Items.Add(Convert.ToString(Properties.Pole(wiersz, Properties.DisplayMember)));
            SelectedIndex = Properties.Indeks(editValue);
        }

        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            base.OnSelectionChangeCommitted(e);
            EditValue = SelectedIndex < 0 ? null : Properties.Pole(Properties.Lista()[SelectedIndex], Properties.ValueMember);
        }
    }

    public class RepositoryItemLookUpEdit : PropertiesBase
    {
        private readonly LookUpEdit edytor;
        private object dataSource;
        private IBindingList zmiany;
        private string displayMember = "", valueMember = "";

        public RepositoryItemLookUpEdit(LookUpEdit edytor) { this.edytor = edytor; }

        public List<EditorButton> Buttons { get; } = new List<EditorButton>();
        public List<LookUpColumnInfo> Columns { get; } = new List<LookUpColumnInfo>();
        public string NullText { get; set; }
        public int PopupWidth { get; set; }
        public Size PopupFormMinSize { get; set; }
        public int DropDownRows { get; set; }

        public object DataSource
        {
            get => dataSource;
            set
            {
                if (zmiany != null) zmiany.ListChanged -= Zmiana;
                dataSource = value;
                zmiany = Lista() as IBindingList;
                if (zmiany != null) zmiany.ListChanged += Zmiana;
                edytor.Odswiez();
            }
        }

        public string DisplayMember { get => displayMember; set { displayMember = value; edytor.Odswiez(); } }
        public string ValueMember { get => valueMember; set { valueMember = value; edytor.Odswiez(); } }

        public object GetDataSourceRowByKeyValue(object keyValue)
        {
            int i = Indeks(keyValue);
            return i < 0 ? null : Lista()[i];
        }

        private void Zmiana(object sender, ListChangedEventArgs e) { edytor.Odswiez(); }

        internal IList Lista()
        {
            return dataSource == null ? new object[0] : (IList)ListBindingHelper.GetList(dataSource);
        }

        internal object Pole(object wiersz, string pole)
        {
            return TypeDescriptor.GetProperties(wiersz).Find(pole, true)?.GetValue(wiersz);
        }

        internal int Indeks(object klucz)
        {
            IList lista = Lista();
            for (int i = 0; i < lista.Count; i++)
                if (Equals(Pole(lista[i], valueMember), klucz)) return i;
            return -1;
        }
    }

    public static class XtraMessageBox
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            using (XtraForm okno = new XtraForm())
            {
                okno.Text = caption;
                okno.Tag = icon;
                okno.FormBorderStyle = FormBorderStyle.FixedDialog;
                okno.StartPosition = FormStartPosition.CenterScreen;
                okno.MinimizeBox = okno.MaximizeBox = okno.ShowInTaskbar = false;
                okno.ClientSize = new Size(380, 130);
                okno.Controls.Add(new Label { Text = text, Location = new Point(60, 15), Size = new Size(310, 70) });
                Icon ikona = icon == MessageBoxIcon.Error ? SystemIcons.Error : icon == MessageBoxIcon.Warning ? SystemIcons.Warning
                    : icon == MessageBoxIcon.Question ? SystemIcons.Question : icon == MessageBoxIcon.Information ? SystemIcons.Information : null;
                if (ikona != null)
                    okno.Controls.Add(new PictureBox { Image = ikona.ToBitmap(), Location = new Point(15, 15), Size = new Size(32, 32) });
                DialogResult[] odpowiedzi = buttons == MessageBoxButtons.YesNo ? new[] { DialogResult.Yes, DialogResult.No } : new[] { DialogResult.OK };
                for (int i = 0; i < odpowiedzi.Length; i++)
                {
                    string napis = odpowiedzi[i] == DialogResult.Yes ? "Tak" : odpowiedzi[i] == DialogResult.No ? "Nie" : "OK";
                    SimpleButton przycisk = new SimpleButton { Text = napis, DialogResult = odpowiedzi[i], Location = new Point(290 - 85 * (odpowiedzi.Length - 1 - i), 95) };
                    okno.Controls.Add(przycisk);
                    if (i == 0) okno.AcceptButton = przycisk;
                }
                return okno.ShowDialog();
            }
        }
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public class DXErrorProvider : ErrorProvider
    {
        public DXErrorProvider(IContainer container) : base(container) { }
        public void ClearErrors() { Clear(); }
    }
}

namespace DevExpress.XtraPrinting
{
    public class TextExportOptions
    {
        public TextExportOptions(string separator) { Separator = separator; }
        public string Separator { get; }
    }
}

namespace DevExpress.XtraGrid
{
    using DevExpress.XtraPrinting;

    /// <summary>A grid of its data source's rows that exports them as text or shows them in a print preview.</summary>
    public class GridControl : DataGridView
    {
        private List<string> Wiersze(string separator)
        {
            PropertyDescriptorCollection pola = ListBindingHelper.GetListItemProperties(DataSource, DataMember, null);
            List<string> wiersze = new List<string>();
            foreach (object wiersz in (IList)ListBindingHelper.GetList(DataSource, DataMember))
            {
                List<string> wartosci = new List<string>();
                foreach (PropertyDescriptor pole in pola) wartosci.Add(Convert.ToString(pole.GetValue(wiersz)));
                wiersze.Add(string.Join(separator, wartosci));
            }
            return wiersze;
        }

        public void ExportToText(string path, TextExportOptions options)
        {
            File.WriteAllLines(path, Wiersze(options.Separator));
        }

        public void ShowPrintPreview()
        {
            List<string> wiersze = Wiersze("    ");
            PrintDocument dokument = new PrintDocument();
            dokument.PrintPage += (s, e) =>
            {
                for (int i = 0; i < wiersze.Count; i++)
                    e.Graphics.DrawString(wiersze[i], Font, Brushes.Black, e.MarginBounds.Left, e.MarginBounds.Top + i * Font.Height);
            };
            using (PrintPreviewDialog podglad = new PrintPreviewDialog())
            {
                podglad.Document = dokument;
                podglad.ShowDialog();
            }
        }
    }
}
