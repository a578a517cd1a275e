using Mileria.GXW3.Resource.StringTable.Managed;
using System;
using System.Windows.Forms;

namespace Mileria.GXW3.Dialog.UnitTool.UnitToolOperation.Managed.UnitToolGroup.OffsetGainMITypeFXV
{
    public partial class OffsetGainDlg
    {
        /// <summary>コントロールとタイマーを生成し、文字列テーブルの文字列を設定します。</summary>
        private void InitializeComponent()
        {
            this.m_timer = new Timer();
            this.m_timer.Tick += new EventHandler(this.m_timer_Tick);

            AddLabel(StringID.IDS_INTELLIOFFSET_TARGET_UNIT, 12, 15);
            this.m_mfcUnitName = NewReadOnlyTextBox(110, 12, 290);
            AddLabel(StringID.IDS_INTELLIOFFSET_ERROR_CODE, 12, 45);
            this.m_mfcErrCode = NewReadOnlyTextBox(110, 42, 80);
            this.m_mfcUnitErrDetails = NewButton(StringID.IDS_INTELLIOFFSET_ERROR_DETAIL, 200, 40, new EventHandler(this.m_mfcUnitErrDetails_Click));
            this.m_mfcErrClear = NewButton(StringID.IDS_INTELLIOFFSET_ERROR_CLEAR, 305, 40, new EventHandler(this.m_mfcErrClear_Click));

            // チャンネル選択と温度値(1～4ch:左列, 5～8ch:右列)
            GroupBox channelGroup = new GroupBox();
            channelGroup.Text = m_stringTable.GetString(StringID.IDS_INTELLIOFFSET_SELECT_CHANNEL);
            channelGroup.SetBounds(12, 75, 388, 150);
            this.m_mfcChannel = new CheckBox[INTELLIOFFSETGAIN_GROUP_CH8];
            this.m_mfcTempVal = new TextBox[INTELLIOFFSETGAIN_GROUP_CH8];
            for (int nIndex = 0; nIndex < INTELLIOFFSETGAIN_GROUP_CH8; nIndex++)
            {
                int x = 12 + ((nIndex / 4) * 188);
                int y = 22 + ((nIndex % 4) * 30);
                this.m_mfcChannel[nIndex] = new CheckBox();
                this.m_mfcChannel[nIndex].Text = m_stringTable.GetString(StringID.IDS_INTELLIOFFSET_CHANNEL1 + nIndex);
                this.m_mfcChannel[nIndex].SetBounds(x, y, 70, 22);
                this.m_mfcTempVal[nIndex] = new TextBox();
                this.m_mfcTempVal[nIndex].SetBounds(x + 75, y, 90, 20);
                channelGroup.Controls.Add(this.m_mfcChannel[nIndex]);
                channelGroup.Controls.Add(this.m_mfcTempVal[nIndex]);
            }
            this.Controls.Add(channelGroup);

            this.m_mfcOffsetSetting = NewButton(StringID.IDS_INTELLIOFFSET_OFFSET_SETTING, 12, 235, new EventHandler(this.m_mfcOffsetSetting_Click));
            this.m_mfcGainSetting = NewButton(StringID.IDS_INTELLIOFFSET_GAIN_SETTING, 117, 235, new EventHandler(this.m_mfcGainSetting_Click));
            this.m_mfcClose = NewButton(StringID.IDS_INTELLIOFFSET_DIALOG_CLOSE, 305, 275, new EventHandler(this.m_mfcClose_Click));

            this.Text = m_stringTable.GetString(StringID.IDS_INTELLIOFFSET_OFFSET_GAIN_SETTING);
            this.ClientSize = new System.Drawing.Size(412, 312);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Load += new EventHandler(this.OffsetGainDlg_Load);
            this.FormClosing += new FormClosingEventHandler(this.OffsetGainDlg_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.OffsetGainDlg_FormClosed);
        }

        private void AddLabel(GXW3StringID id, int x, int y)
        {
            Label label = new Label();
            label.Text = m_stringTable.GetString(id);
            label.SetBounds(x, y, 95, 20);
            this.Controls.Add(label);
        }

        private TextBox NewReadOnlyTextBox(int x, int y, int width)
        {
            TextBox textBox = new TextBox();
            textBox.ReadOnly = true;
            textBox.SetBounds(x, y, width, 20);
            this.Controls.Add(textBox);
            return textBox;
        }

        private Button NewButton(GXW3StringID id, int x, int y, EventHandler onClick)
        {
            Button button = new Button();
            button.Text = m_stringTable.GetString(id);
            button.SetBounds(x, y, 95, 25);
            button.Click += onClick;
            this.Controls.Add(button);
            return button;
        }
    }
}
