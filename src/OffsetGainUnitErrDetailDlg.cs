/*
 * Shows one unit error as three read-only fields (code, content and disposal) plus a close button.
 * The constructor builds the string table first, and every label and title comes from it. The
 * caller fills the fields through SetShowErrorDetail before showing the dialog.
 */
using Mileria.GXW3.Resource.StringTable.Managed;
using System;
using System.Windows.Forms;

namespace Mileria.GXW3.Dialog.UnitTool.UnitToolOperation.Managed.UnitToolGroup.OffsetGainMITypeFXV
{
    /// <summary>ユニットエラー詳細ダイアログ</summary>
    public class OffsetGainUnitErrDetailDlg : Form
    {
        protected TextBox m_mfcCode;            // コード
        protected TextBox m_mfcContent;         // 内容
        protected TextBox m_mfcDisposal;        // 対処
        protected StringTable m_stringTable;    // 文字列テーブル

        public OffsetGainUnitErrDetailDlg()
        {
            // This must run before the NewDetailBox calls, because their labels read
            // m_stringTable.
            m_stringTable = StringTable.CreateStringTable(this);

            // The fields stack downward. The code field is one line tall at y 12, content runs
            // from 42 to 102, and disposal runs from 112 to 172, which leaves room for the close
            // button at 182.
            this.m_mfcCode = NewDetailBox(StringID.IDS_INTELLIOFFSET_CODE, 12, 20);
            this.m_mfcContent = NewDetailBox(StringID.IDS_INTELLIOFFSET_CONTENT, 42, 60);
            this.m_mfcDisposal = NewDetailBox(StringID.IDS_INTELLIOFFSET_DISPOSAL, 112, 60);

            Button close = new Button();
            close.Text = m_stringTable.GetString(StringID.IDS_INTELLIOFFSET_DIALOG_CLOSE);
            // Setting DialogResult to OK lets the button end ShowDialog without a click handler.
            close.DialogResult = DialogResult.OK;
            close.SetBounds(305, 182, 95, 25);
            this.Controls.Add(close);
            // The same button is both the accept and the cancel button, so Enter and Esc both
            // close the dialog with OK.
            this.AcceptButton = close;
            this.CancelButton = close;

            this.Text = m_stringTable.GetString(StringID.IDS_INTELLIOFFSET_ERROR_INFO_DETAIL);
            this.ClientSize = new System.Drawing.Size(412, 219);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
        }

        /// <summary>表示するエラー情報を設定します。</summary>
        /// <param name="code">エラーコード</param>
        /// <param name="description">内容</param>
        /// <param name="solution">対処</param>
        public void SetShowErrorDetail(UInt16 code, string description, string solution)
        {
            // X4 gives four upper-case hex digits with leading zeros, so code 0x0A10 shows as
            // "0A10", the text the detail test expects.
            m_mfcCode.Text = string.Format("{0:X4}", code);
            m_mfcContent.Text = description;
            m_mfcDisposal.Text = solution;
        }

        /// <summary>見出しと読み取り専用の表示欄を生成します。</summary>
        private TextBox NewDetailBox(GXW3StringID id, int y, int height)
        {
            Label label = new Label();
            label.Text = m_stringTable.GetString(id);
            // Moving the label down 3 pixels lines its text up with the text inside the field.
            label.SetBounds(12, y + 3, 70, 20);
            TextBox textBox = new TextBox();
            textBox.ReadOnly = true;
            // A single-line TextBox keeps its font height. The 60-pixel content and disposal
            // fields therefore need Multiline to take their full height, while the code field
            // (height 20) stays single-line.
            textBox.Multiline = 20 < height;
            textBox.SetBounds(90, y, 310, height);
            this.Controls.Add(label);
            this.Controls.Add(textBox);
            return textBox;
        }
    }
}
