/*
 * Runs the offset/gain dialog as the host would: it calls Initialize(0), shows the dialog modally
 * only when that call succeeds, and the using block disposes the dialog either way.
 */
using System;
using System.Windows.Forms;
using Mileria.GXW3.Dialog.UnitTool.UnitToolOperation.Managed.UnitToolGroup.OffsetGainMITypeFXV;

namespace OffsetGainExample
{
    /// <summary>ホストの役割: オフセット・ゲイン設定ダイアログを生成し、初期化に成功したら表示します。</summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            using (OffsetGainDlg dlg = new OffsetGainDlg())
            {
                if (dlg.Initialize(0))
                {
                    dlg.ShowDialog();
                }
            }
        }
    }
}
