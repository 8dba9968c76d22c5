// Stand-in for the DevExpress WinForms controls (XtraEditors, XtraGrid, XtraPrinting): only the
// types and members that the program uses, written on plain Windows Forms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum FormatType { None }
    public enum HorzAlignment { Near }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Combo }

    public class EditorButton
    {
        /// <summary>
        /// The button kind is ignored, and Buttons is never drawn; the ComboBox's own arrow is the
        /// only button, whereas DevExpress draws the editor's buttons.
        /// </summary>
        public EditorButton(ButtonPredefines kind) { }
    }

    // The drop-down shows the DisplayMember alone, so the columns are only kept.
    public class LookUpColumnInfo
    {
        public LookUpColumnInfo(string fieldName, string caption) { }
        public LookUpColumnInfo(string fieldName, string caption, int width, Utils.FormatType formatType, string formatString, bool visible, Utils.HorzAlignment alignment) { }
    }
}

namespace DevExpress.XtraEditors
{
    using DevExpress.XtraEditors.Controls;

    public class XtraForm : Form { }
    public class SimpleButton : Button { }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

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
        /// <summary>
        /// NullText is stored but never shown here, while DevExpress's LookUpEdit shows it when
        /// EditValue is null.
        /// </summary>
        public string NullText { get; set; }
        /// <summary>
        /// PopupWidth, PopupFormMinSize and DropDownRows are kept without any effect on the list,
        /// unlike DevExpress, where they size the popup.
        /// </summary>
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

    /// <summary>A small modal dialog: the icon (kept in Tag too), the text and the buttons.</summary>
    public static class XtraMessageBox
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            using (XtraForm okno = new XtraForm { Text = caption, Tag = icon, ClientSize = new Size(380, 130), FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterScreen })
            {
                okno.Controls.Add(new Label { Text = text, Location = new Point(60, 15), Size = new Size(310, 70) });
                Icon ikona = icon == MessageBoxIcon.Error ? SystemIcons.Error : icon == MessageBoxIcon.Warning ? SystemIcons.Warning : icon == MessageBoxIcon.Question ? SystemIcons.Question : null;
                if (ikona != null) okno.Controls.Add(new PictureBox { Image = ikona.ToBitmap(), Location = new Point(15, 15), Size = new Size(32, 32) });
                // Only YesNo gives two buttons; every other MessageBoxButtons value, OKCancel
                // included, shows a single OK, unlike XtraMessageBox, which shows the requested
                // buttons.
                DialogResult[] odpowiedzi = buttons == MessageBoxButtons.YesNo ? new[] { DialogResult.Yes, DialogResult.No } : new[] { DialogResult.OK };
                for (int i = odpowiedzi.Length - 1; i >= 0; i--)
                {
                    string napis = odpowiedzi[i] == DialogResult.Yes ? "Tak" : odpowiedzi[i] == DialogResult.No ? "Nie" : "OK";
                    SimpleButton przycisk = new SimpleButton { Text = napis, DialogResult = odpowiedzi[i], Location = new Point(290 - 85 * (odpowiedzi.Length - 1 - i), 95) };
                    okno.Controls.Add(przycisk);
                    okno.AcceptButton = przycisk;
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
    using DevExpress.XtraEditors;
    using DevExpress.XtraPrinting;

    /// <summary>Holds a data source whose rows it exports as text or shows in a plain print preview.</summary>
    public class GridControl : Control
    {
        public object DataSource { get; set; }
        public string DataMember { get; set; } = "";

        private IEnumerable<string> Wiersze(string separator)
        {
            // Every public property of each row is written, in descriptor order, whereas
            // DevExpress exports the grid view's visible columns.
            foreach (object wiersz in (IList)ListBindingHelper.GetList(DataSource, DataMember))
            {
                List<string> wartosci = new List<string>();
                foreach (PropertyDescriptor pole in TypeDescriptor.GetProperties(wiersz)) wartosci.Add(Convert.ToString(pole.GetValue(wiersz)));
                yield return string.Join(separator, wartosci);
            }
        }

        public void ExportToText(string path, TextExportOptions options)
        {
            File.WriteAllLines(path, Wiersze(options.Separator));
        }

        public void ShowPrintPreview()
        {
            using (XtraForm podglad = new XtraForm { Text = "Podgląd wydruku", ClientSize = new Size(600, 400) })
            {
                podglad.Controls.Add(new TextBox { Multiline = true, ReadOnly = true, Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericMonospace, 10), Text = string.Join("\r\n", Wiersze("\t")) });
                podglad.ShowDialog();
            }
        }
    }
}
