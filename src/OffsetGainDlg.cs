/*
 * Runs a modal dialog that switches a selected analog unit into offset/gain mode, lets the user
 * write offset or gain values for the checked channels, polls the unit's mode and error code on a
 * timer, and switches the unit back to standard mode when the dialog closes. Initialize must be
 * called before the form is shown: it creates the OffsetGainCabHandler, runs unit selection, opens
 * communication and picks the FX2N allocation mode from the unit code. The Load handler then
 * shifts the unit's mode and starts the 5000 ms timer. Each Tick runs TimerBase and then clears
 * input-type-mismatch errors automatically. Most operations that talk to the unit stop the timer
 * first and restart it afterwards. Communication failures set m_commErr and disable the unit
 * buttons, while FormClosing hands off to CancelBase and FormClosed releases the handler's client.
 */
using Mileria.GXW3.Resource.Common;
using Mileria.GXW3.Resource.StringTable.Managed;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using Mileria.GXW3.Dialog.UnitTool.UnitToolOperation.Managed.UnitToolGroup.ProfileAccess;

namespace Mileria.GXW3.Dialog.UnitTool.UnitToolOperation.Managed.UnitToolGroup.OffsetGainMITypeFXV
{
    public partial class OffsetGainDlg : Form
    {
        public OffsetGainDlg()
        {
            // The string table is built from this form before InitializeComponent runs. Every
            // message box text and the empty error-code text are read from it.
            m_stringTable = StringTable.CreateStringTable(this);
            InitializeComponent();

            // Starts as 'nothing written'. Only a SetOffsetGain call that neither fails nor times
            // out sets it. CancelBase reads it to decide whether to offer registration and whether
            // to show the no-change message.
            m_settingCheckFlg = false;

            // After construction, only ChangeErrorControls updates m_errFlg and m_errCode.
            m_errFlg = false;
            m_errCode = 0;
            m_unitCode = 0;
            // Nothing in this class resets either flag once it is set. While either is true,
            // CancelBase skips registration, the handler Close and the switch back to standard
            // mode.
            m_commErr = false;
            m_modeErr = false;

            //--------- <<V1.11 ADD START>> ---------

            m_formLoading = false;

            //--------- <<V1.11 ADD END>> ---------
        }

        /// <summary>本Dialog内で使用される定数
        /// </summary>
        protected const String INTELLIOFFSET_SWITCH_SZ_NOMALMODE = "0";             // 切り替え通信可能状態
        /// <summary>
        /// Fixed loop bound in SetOffsetGain, so m_mfcChannel and m_mfcTempVal must each hold at
        /// least this many elements.
        /// </summary>
        protected const int INTELLIOFFSETGAIN_GROUP_CH8 = 8;                        // CH8
        /// <summary>
        /// The value is in milliseconds. Every StartErrorWatch call in this class ends up using it,
        /// either directly or through the interval parameters.
        /// </summary>
        protected const uint INTELLIOFFSETGAIN_TIMER_VAL_MI = 5000;                 // タイマー間隔
        protected const uint INTELLIOFFSETGAIN_UNITCODE_FX5_8AD = 25056;            // ユニットコード
        /// <summary>
        /// Initialize compares GetProperCode with this value to turn FX2N allocation mode on. Any
        /// other code, including the FX5_8AD one, turns it off.
        /// </summary>
        protected const uint INTELLIOFFSETGAIN_UNITCODE_FX5_8AD_FX2N = 25060;       // ユニットコード
        protected const ushort INPUT_TYPE_MISMATCH_ERR_CODE = 0x1EF0;               // 入力形式不一致エラー上位1Byte
        /// <summary>
        /// GetInputTypeMismatchErr masks m_errCode with this value, so the low four bits are
        /// ignored. Codes 0x1EF0 through 0x1EFF all match; 0x1E00 does not.
        /// </summary>
        protected const ushort INPUT_TYPE_MISMATCH_MASK_CODE = 0xFFF0;              // 入力形式不一致エラーマスク

        /// <summary>ダイアログ内のコントロールのIDも含めた変数宣言
        /// </summary>
        protected TextBox m_mfcUnitName;        // ユニット名エディットボックス
        protected TextBox m_mfcErrCode;         // エラーコード
        protected Button m_mfcUnitErrDetails;   // ユニットエラー詳細
        protected Button m_mfcErrClear;         // エラー解除
        protected Button m_mfcClose;            // 閉じる
        /// <summary>
        /// Indexed by channel 0..7. Element n corresponds to bit n of the masks built in
        /// SetOffsetGain.
        /// </summary>
        protected CheckBox[] m_mfcChannel;      // チャンネル選択
        /// <summary>
        /// Each box is parsed as Int16. An empty box means no value is sent for that channel even
        /// when it is checked.
        /// </summary>
        protected TextBox[] m_mfcTempVal;       // チャンネルごとの温度値
        protected Button m_mfcOffsetSetting;    // オフセット設定
        protected Button m_mfcGainSetting;      // ゲイン設定

        /// <summary>
        /// Set from GetProperCode in Initialize. It decides the FX2N allocation mode.
        /// </summary>
        protected uint m_unitCode;      // ユニットコード
        /// <summary>
        /// Stored by Initialize and passed to ShiftMode in the Load handler and, through
        /// FormClosing, to CancelBase.
        /// </summary>
        protected uint m_groupType;     // グループ種別
        protected bool m_commErr;       // 通信エラー有無 true:エラー,false:正常
        /// <summary>
        /// True only while the Load handler is running.
        /// </summary>
        protected bool m_formLoading;   // ダイアログがロード中であることを示すフラグ

        /// <summary>
        /// Created anew by every Initialize call. The Load, timer, button and close handlers
        /// dereference it without a null check, so Initialize must run before the form loads.
        /// </summary>
        protected OffsetGainCabHandler m_handler;           // 入力特性ハンドラ
        protected StringTable m_stringTable;                // 文字列テーブル
        /// <summary>
        /// StartErrorWatch and StopErrorWatch dereference it, so it must be assigned before the
        /// first of them runs.
        /// </summary>
        protected Timer m_timer;                            // タイマー

        private bool m_settingCheckFlg;     // 入力特性値が変更されたか示すフラグ

        // カンストシーケンス回避 <V1.06.00> <V1.07.00>
        // 入力特性サブモジュール内でエラーコード0x1ef0を読み出すことによりカンストシーケンス発生
        // 入力特性ダイアログ内で0x1ef0を読み出した時点でCPUをエラー解除することにより回避

        private bool m_errFlg;              // "エラー解除"ボタンが押下可能であることを示すフラグ
        /// <summary>
        /// The last code passed to ChangeErrorControls. GetInputTypeMismatchErr tests it and
        /// OnUnitErrorDetails uses it as the lookup key.
        /// </summary>
        private UInt16 m_errCode;           // エラーコード
        /// <summary>
        /// Set when the unit cannot be put into offset/gain mode. CancelBase then returns before
        /// any register or switch step.
        /// </summary>
        protected bool m_modeErr;           // モードエラー有無 true:エラー,false:正常
        
        /// <summary>エラー情報のリスト</summary>
        private List<ST_ERROR_INFO> m_stErrorInfoList = new List<ST_ERROR_INFO>();
        /// <summary>アラーム情報のリスト</summary>
        private List<ST_ALARM_INFO> m_stAlarmInfoList = new List<ST_ALARM_INFO>();

        /// <summary>前処理を行います。</summary>
        /// <remarks>
        /// <para>ユニットからの情報取得に必要な各種情報を取得します。</para>
        /// </remarks>
        /// <param name="groupType">入力特性の初期化データを識別するためのグループ種別</param>
        /// <returns>初期化に成功した場合true</returns>
        public virtual bool Initialize(uint groupType)
        {
            m_handler = new OffsetGainCabHandler();
            m_groupType = groupType;

            // Order matters: the unit is selected, then communication is opened, then the unit
            // code is read. A failure at either of the first two steps returns false and leaves
            // m_unitCode unchanged.
            if (!(m_handler.ShowUnitSelectDlg(groupType)))
            {
                return false;
            }

            if (!(m_handler.Open()))
            {
                return false;
            }

            m_unitCode = m_handler.GetProperCode();

            // Example: a code of 25060 enables FX2N allocation mode, while 25056 or any other
            // value disables it.
            switch (m_unitCode)
            {
                case INTELLIOFFSETGAIN_UNITCODE_FX5_8AD_FX2N:
                    m_handler.SetFx2nAllocationMode(true);
                    break;
                default:
                    m_handler.SetFx2nAllocationMode(false);
                    break;
            }
            return true;
        }

        //================================================================================
        //  各機能部品
        //================================================================================
        /// <summary>Dialog初期化処理</summary>
        /// <remarks>ダイアログの表示位置と枠の形式を設定します。</remarks>
        protected void OnInitDialog()
        {
            // Centers the dialog and gives it a fixed, non-resizable border. Called from the Load
            // handler.
            this.StartPosition = FormStartPosition.CenterScreen;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
        }

        /// <summary>ユニット名を描画する</summary>
        public void SetUnitName()
        {
            //ユニット名を保持しておき、ダイアログを開いた時に設定する
            m_mfcUnitName.Text = m_handler.GetUnitName();
        }

        /// <summary>エラー解除処理を行います。</summary>
        /// <remarks>
        /// <para>ユニットに対してCPUエラー解除命令を送信します。</para>
        /// </remarks>
        /// <param name="offsetGainCabHandler">入力特性値ハンドラ</param>
        /// <param name="interval">タイマー起動間隔</param>
        /// <returns>エラー解除処理に成功した場合true</returns>
        public bool ClearError( ref OffsetGainCabHandler offsetGainCabHandler, uint interval )
        {
            // With a null handler nothing changes: the timer keeps its state and the method
            // returns false.
            if (null == offsetGainCabHandler)
            {
                return false;
            }

            // The wait cursor is reset to Default on both the failure exit and the normal exit
            // below.
            Cursor.Current = Cursors.WaitCursor;

            // タイマーを止める
            StopErrorWatch();

            // CPUのエラー解除
            OffsetGainCabHandler.OFFSETGAIN_RESULT ret = OffsetGainCabHandler.OFFSETGAIN_RESULT.OFFSETGAIN_RESULT_FAILURE;
            // On FAILURE, communication is marked broken and the method returns false with the
            // timer left stopped. On TIMEOUT, it warns, restarts the timer and still returns true.
            // Any other result clears the error display and restarts the timer.
            ret = offsetGainCabHandler.ClearError();

            if (OffsetGainCabHandler.OFFSETGAIN_RESULT.OFFSETGAIN_RESULT_FAILURE == ret)
            {
                this.m_commErr = true;

                Cursor.Current = Cursors.Default;

                return false;
            }

            // A timeout does not clear the error controls, so m_errFlg and m_errCode keep their
            // last values until the next timer tick reads the unit again.
            if (OffsetGainCabHandler.OFFSETGAIN_RESULT.OFFSETGAIN_RESULT_TIMEOUT == ret)
            {
                // エラーが解除されないまま時間切れ
                string message = m_stringTable.GetString(StringID.IDS_CTL_ERRL_WARN_MSG_CPUSTOP);
                MessageBox.Show(message, m_stringTable.GetString(StringID.IDS_COMMON_APPNAME), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                StartErrorWatch(interval);
            }
            else
            {
                // エラー表示内容をなしに
                ChangeErrorControls(0, false);

                // フォーカスをダイアログのこのボタンがないところに移動する
                m_mfcClose.Focus();

                // タイマーを再開
                StartErrorWatch(interval);
            }

            Cursor.Current = Cursors.Default;

            return true;
        }

        /// <summary>エラーチェックタイマーを開始します</summary>
        /// <remarks>エラー監視のがタイマーを開始します。</remarks>
        /// <param name="interval">タイマー起動間隔</param>
        protected void StartErrorWatch(uint interval)
        {
            // The uint interval is cast to int for Timer.Interval. Every caller in this class ends
            // up passing INTELLIOFFSETGAIN_TIMER_VAL_MI.
            m_timer.Interval = (int)interval;
            m_timer.Start();
        }

        /// <summary>エラーチェックタイマーを停止します</summary>
        /// <remarks>エラー監視のがタイマーを停止します。</remarks>
        protected void StopErrorWatch()
        {
            m_timer.Stop();
        }

        /// <summary>入力特性値の変更フラグを設定。</summary>
        /// <remarks>
        /// <para>入力特性値の設定/解除を行います。</para>
        /// </remarks>
        /// <param name="settingFlg">入力特性値が変更されているかを示すフラグ [true:設定あり, false:設定なし]</param>
        protected void SetSettingFlg(bool settingFlg)
        {
            m_settingCheckFlg = settingFlg;
        }

        /// <summary>入力特性値の変更検査</summary>
        /// <remarks>入力特性値の変更の確認を行います。</remarks>
        /// <returns>設定済み(設定変更あり)ならtrue</returns>
        protected bool GetSettingFlg()
        {
            return m_settingCheckFlg;
        }

        /// <summary>エラー表示部とボタン制御</summary>
        /// <remarks>
        /// <para>エラーコードとエラー発生フラグに伴ってエラー表示部とボタンを制御します。</para>
        /// </remarks>
        /// <param name="errCode">エラーコード</param>
        /// <param name="errState">エラー表示フラグ</param>
        protected void ChangeErrorControls(ushort errCode, bool errState)
        {
            String text = "";
            // Both error buttons follow errState, and m_errFlg mirrors them. So GetErrFlg reports
            // whether clearing is currently offered.
            this.m_mfcUnitErrDetails.Enabled = errState;
            this.m_mfcErrClear.Enabled = errState;

            // カンストシーケンス回避 <V1.06.00> <V1.07.00>
            // ダイアログ固有で使用するためメンバ変数に保持
            m_errFlg = errState;
            m_errCode = errCode;
            // カンストシーケンス回避 <V1.06.00> <V1.07.00>

            if (0 != errCode)
            {
                // X4 gives four upper-case hex digits with leading zeros: 0x1EF3 shows as 1EF3 and
                // 0xA5 as 00A5.
                text = string.Format("{0:X4}", errCode);
                this.m_mfcErrCode.Text = text;
            }
            else
            {
                // A zero code shows the table's empty-text string instead of 0000.
                text = this.m_stringTable.GetString((GXW3StringID)Mileria.GXW3.Resource.Common.StringID.IDS_BASE_NULL_STRING);
                this.m_mfcErrCode.Text = text;
            }
        }

        /// <summary>「エラー解除」有効状態を取得</summary>
        /// <remarks>
        /// <para>「エラー解除」ボタン有効状態のフラグを返却します。</para>
        /// </remarks>
        /// <returns> ボタンが有効状態かを示すフラグ [true:有効, false:無効]</returns>
        protected bool GetErrFlg()
        {
            return m_errFlg;
        }

        /// <summary>「入力形式不一致エラー」発生状態を取得</summary>
        /// <remarks>
        /// <para>エラーコードに格納された状態を返却します。</para>
        /// </remarks>
        /// <returns>エラーコードに格納されているかを示すフラグ [true:発生中, false:発生されていない]</returns>
        protected bool GetInputTypeMismatchErr()
        {
            // Example: m_errCode 0x1EF3 gives 0x1EF3 & 0xFFF0 = 0x1EF0, so the method returns
            // true. 0x2EF3 gives 0x2EF0, so it returns false.
            if (INPUT_TYPE_MISMATCH_ERR_CODE == ((INPUT_TYPE_MISMATCH_MASK_CODE) & m_errCode))
            {
                return true;
            }

            return false;
        }


        /// <summary>ユニットエラー詳細再表示</summary>
        public void OnUnitErrorDetails()
        {
            // Both strings start empty rather than null so that GetErrorDetail's argument check
            // passes.
            string description = "";
            string solution = "";

            // エラー情報、アラーム情報の取得
            if (m_stErrorInfoList.Count == 0 ||
                m_stAlarmInfoList.Count == 0)
            {
                // The profile is read when either list is still empty. GetProfileErrorList fills
                // only the lists that are empty, so an already loaded list is kept.
                this.GetProfileErrorList();
            }

            // The lookup key is the last code stored by ChangeErrorControls.
            bool isGetData = GetErrorDetail(m_errCode, ref description, ref solution);
            if (isGetData)
            {
                // ダイアログの生成
                OffsetGainUnitErrDetailDlg errorDetails = new OffsetGainUnitErrDetailDlg();
                // 各情報を登録
                errorDetails.SetShowErrorDetail(m_errCode, description, solution);

                // ShowDialog blocks until the details dialog closes. A form shown modally is not
                // disposed on close, hence the explicit Dispose.
                errorDetails.ShowDialog();
                errorDetails.Dispose();
            }
        }

        /// <summary>ダイアログの閉じる</summary>
        /// <param name="offsetGainCabHandler">入力特性値ハンドラ</param>
        /// <param name="unitGroupType">グループ種別(GX Works3とGX Developerで異なる値)</param>
        /// <param name="interval">タイマーの設定間隔</param>
        public void CancelBase(ref OffsetGainCabHandler offsetGainCabHandler, long unitGroupType, uint interval, FormClosingEventArgs e)
        {
            string message = "";

            // With a null handler the method returns without touching e, so the form still closes.
            if (null == offsetGainCabHandler)
            {
                return;
            }

            // 通信異常
            if (m_commErr)
            {
                // After a communication error the close goes ahead with only a message: no
                // registration, no handler Close and no switch back to standard mode.
                message = m_stringTable.GetString((GXW3StringID)Mileria.GXW3.Resource.Common.StringID.IDS_COMMON_COMMERR);
                MessageBox.Show(message, m_stringTable.GetString(StringID.IDS_COMMON_APPNAME), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // モードエラーの場合は切り替え処理を行わない
            if (m_modeErr)
            {
                // A mode error also lets the form close, without closing the handler or switching
                // modes.
                return;
            }

            OffsetGainCabHandler.OFFSETGAIN_RESULT ret = OffsetGainCabHandler.OFFSETGAIN_RESULT.OFFSETGAIN_RESULT_FAILURE;

            UInt16 errCode = 0;
            bool isExist = false;

            // UI表示時に設定値が変更されたか
            isExist = GetSettingFlg();
            // The register prompt appears only after a SetOffsetGain call that neither failed nor
            // timed out. Otherwise control goes straight to stopping the timer and closing the
            // handler.
            if (isExist)
            {
                // 設定しますか？というダイアログを表示
                message = m_stringTable.GetString((GXW3StringID)Mileria.GXW3.Resource.Common.StringID.IDS_CTL_ERRL_CONFIRM_MSG_CONFIRM);
                // The default button is the third one (Cancel), so pressing Enter keeps the dialog
                // open.
                DialogResult ret2 = MessageBox.Show(message, m_stringTable.GetString(StringID.IDS_COMMON_APPNAME), MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Warning, MessageBoxDefaultButton.Button3);

                switch (ret2)
                {
                    case DialogResult.Yes:
                        {
                            // If the clear-error button is enabled, the error is reported and the
                            // close is cancelled before anything is written. The timer is still
                            // running at this point.
                            isExist = GetErrFlg();
                            if (isExist)
                            {
                                message = m_stringTable.GetString((GXW3StringID)Mileria.GXW3.Resource.Common.StringID.IDS_GXW_STRING_ERRL_WARN_MSG_ERR);
                                MessageBox.Show(message, m_stringTable.GetString(StringID.IDS_COMMON_APPNAME), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                e.Cancel = true;

                                return;
                            }

                            // 設定ボタン押された場合
                            StopErrorWatch();

                            // 入力特性ハンドラに入力特性を書き込む設定を行う
                            ret = offsetGainCabHandler.RegisterOffsetGain();
                            // On failure, the unit buttons are disabled and the close is cancelled
                            // with the timer left stopped. The next close attempt then takes the
                            // communication-error path above and closes.
                            if (OffsetGainCabHandler.OFFSETGAIN_RESULT.OFFSETGAIN_RESULT_FAILURE == ret)
                            {
                                // 通信異常
                                this.m_commErr = true;
                                KillButtonEnable();
                                e.Cancel = true;
                                return;
                            }
                            else if (OffsetGainCabHandler.OFFSETGAIN_RESULT.OFFSETGAIN_RESULT_TIMEOUT == ret)
                            {
                                // A timeout restarts monitoring and keeps the dialog open so the
                                // user can try again.
                                message = m_stringTable.GetString((GXW3StringID)Mileria.GXW3.Resource.Common.StringID.IDS_CTL_ERRL_WARN_MSG_TIMEOUT);
                                MessageBox.Show(message, m_stringTable.GetString(StringID.IDS_COMMON_APPNAME), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                StartErrorWatch(interval);
                                e.Cancel = true;

                                return;
                            }

                            // After registering, the error code is read back. A failed read is
                            // treated as a communication error. A non-zero code is displayed,
                            // monitoring restarts and the close is cancelled.
                            ret = offsetGainCabHandler.GetErrorCode(ref errCode);
                            if (OffsetGainCabHandler.OFFSETGAIN_RESULT.OFFSETGAIN_RESULT_SUCCESS != ret)
                            {
                                // 通信異常
                                this.m_commErr = true;   // 入力特性は止めるが、設定処理は行わずに終了
                                KillButtonEnable();
                                e.Cancel = true;
                                return;
                            }
                            else if (0 != errCode)
                            {
                                // エラーが発生している
                                ChangeErrorControls(errCode, true);

                                message = m_stringTable.GetString((GXW3StringID)Mileria.GXW3.Resource.Common.StringID.IDS_GXW_STRING_ERRL_WARN_MSG_ERR);
                                MessageBox.Show(message, m_stringTable.GetString(StringID.IDS_COMMON_APPNAME), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                                StartErrorWatch(interval);

                                e.Cancel = true;

                                return;
                            }
                        }
                        // Yes with no error falls through to the common close path below.
                        break;

                    case DialogResult.Cancel:
                        {
                            e.Cancel = true;
                            return;
                        }

                    // No continues closing without registering. The timer is stopped and the
                    // handler closed below.
                    default:
                        {
                            // 何もしない
                        }
                        break;
                }
            }

            // タイマーを止める
            StopErrorWatch();

            // ダイアログを閉じる（入力特性ハンドラ（通信）を閉じる）
            isExist = offsetGainCabHandler.Close();
            // If the handler cannot be closed, the method returns and the form closes without the
            // switch-information check or the mode switch.
            if (!isExist)
            {
                return;
            }

            // 切り替えを行うかチェックする
            String switchInformation = INTELLIOFFSET_SWITCH_SZ_NOMALMODE;
            // switchInformation starts as the normal-mode string and is read for the handler's
            // unit number after Close. If the read fails, the method warns and lets the form
            // close.
            isExist = offsetGainCabHandler.GetSwitchInformationData(offsetGainCabHandler.GetUnitNo(), ref switchInformation);
            if (!isExist)
            {
                message = m_stringTable.GetString((GXW3StringID)Mileria.GXW3.Resource.Common.StringID.IDS_CTL_ERRL_WARN_MSG_SWITCHINFO);
                MessageBox.Show(message, m_stringTable.GetString(StringID.IDS_COMMON_APPNAME), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // The flag is re-read here. It is still true after a Yes or No answer, so the
            // no-change message appears only when nothing was written.
            isExist = GetSettingFlg();
            if (!isExist)
            {
                //  "変更点なし"メッセージを出す
                message = m_stringTable.GetString((GXW3StringID)Mileria.GXW3.Resource.Common.StringID.IDS_CTL_ERRL_WARN_MSG_NORMAL);
                MessageBox.Show(message, m_stringTable.GetString(StringID.IDS_COMMON_APPNAME), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            // 切り替え可能状態の場合のみ切り替えを行う
            if (INTELLIOFFSET_SWITCH_SZ_NOMALMODE == switchInformation)
            {
                // 入力特性ハンドラ（通信）を開く
                isExist = offsetGainCabHandler.Open();
                if (!isExist)
                {
                    return;
                }

                // モードを切り替える
                ret = offsetGainCabHandler.ShiftMode(OffsetGainCabHandler.OFFSETGAIN_MODE.OFFSETGAIN_MODE_STANDARD, (uint)unitGroupType);
                // unitGroupType is a long narrowed to uint. A failure returns silently and a
                // timeout only warns; in both cases the form still closes.
                if (OffsetGainCabHandler.OFFSETGAIN_RESULT.OFFSETGAIN_RESULT_FAILURE == ret)
                {
                    // 通信失敗
                    return;
                }
                else if (OffsetGainCabHandler.OFFSETGAIN_RESULT.OFFSETGAIN_RESULT_TIMEOUT == ret)
                {
                    message = m_stringTable.GetString((GXW3StringID)Mileria.GXW3.Resource.Common.StringID.IDS_CTL_ERRL_WARN_MSG_MODESHIFTTIMEOUT);
                    MessageBox.Show(message, m_stringTable.GetString(StringID.IDS_COMMON_APPNAME), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>エラー監視タイマー</summary>
        /// <param name="offsetGainCabHandler">入力特性値ハンドラ</param>
        /// <param name="interval">タイマーの設定間隔</param>
        public void TimerBase(ref OffsetGainCabHandler offsetGainCabHandler, uint interval)
        {
            string message = "";
            UInt16 errCode = 0;

            // 1.処理中のタイマーを止める
            StopErrorWatch();

            // 2.入力特性ハンドラからモードを取得する（入力特性へのモード）
            OffsetGainCabHandler.OFFSETGAIN_RESULT ret = OffsetGainCabHandler.OFFSETGAIN_RESULT.OFFSETGAIN_RESULT_FAILURE;
            // If the mode read does not succeed, it is treated as a communication error and the
            // timer is left stopped, which ends monitoring.
            OffsetGainCabHandler.OFFSETGAIN_MODE mode = OffsetGainCabHandler.OFFSETGAIN_MODE.OFFSETGAIN_MODE_UNKNOWN;
            ret = offsetGainCabHandler.GetMode(ref mode);
            if (OffsetGainCabHandler.OFFSETGAIN_RESULT.OFFSETGAIN_RESULT_SUCCESS != ret)
            {
                // 通信異常
                m_commErr = true;
                KillButtonEnable();
                return;
            }

            // 入力特性にモードが変わっていない場合は終了する
            if (OffsetGainCabHandler.OFFSETGAIN_MODE.OFFSETGAIN_MODE_OFFSETGAIN != mode)
            {
                // 入力特性に入っていないというダイアログを出して終了
                // 「モジュール診断モードから入力特性モードに切り替えてください」

                message = m_stringTable.GetString((GXW3StringID)Mileria.GXW3.Resource.Common.StringID.IDS_GXW_STRING_MODE_ERR_MSG);
                // A unit that is not in offset/gain mode ends monitoring: the timer is not
                // restarted, m_modeErr is set and the unit buttons are disabled.
                MessageBox.Show(message, m_stringTable.GetString(StringID.IDS_COMMON_APPNAME), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                m_modeErr = true;

                KillButtonEnable();

                return;
            }

            // 3.エラー検査を行う
            ret = offsetGainCabHandler.GetErrorCode(ref errCode);
            // As with the mode read, a failed error-code read leaves the timer stopped. Otherwise
            // the controls are refreshed on every tick, so an error that has gone away disables
            // the details and clear buttons again.
            if (OffsetGainCabHandler.OFFSETGAIN_RESULT.OFFSETGAIN_RESULT_SUCCESS != ret)
            {
                // 通信異常
                m_commErr = true;
                KillButtonEnable();
                return;
            }
            else if (0 != errCode)
            {
                // エラーが発生した状態になる
                ChangeErrorControls(errCode, true);
            }
            else
            {
                // エラーが発生していない状態になる
                ChangeErrorControls(errCode, false);
            }

            // 4.処理中のタイマーを再起動する
            StartErrorWatch(interval);
        }

        /// <summary>ボタンを無効にする</summary>
        public virtual void KillButtonEnable()
        {
            // 閉じるボタン以外のユニットに働きかけるボタンを無効にする
            m_mfcUnitErrDetails.Enabled = false;
            // The close button stays enabled so the dialog can always be dismissed. The method is
            // virtual, so a derived dialog can disable more controls.
            m_mfcErrClear.Enabled = false;
            m_mfcOffsetSetting.Enabled = false;
            m_mfcGainSetting.Enabled = false;
        }

        //================================================================================
        //  イベント処理
        //================================================================================
        /// <summary>ダイアログ表示時の処理</summary>
        /// <remarks>ユニット名を表示し、ユニットをオフセット・ゲイン設定モードに切り替えてエラー監視を開始します。</remarks>
        private void OffsetGainDlg_Load(object sender, EventArgs e)
        {
            // m_formLoading stays true only for the duration of this handler.
            m_formLoading = true;

            OnInitDialog();
            SetUnitName();
            // The error display starts empty, with both error buttons disabled, before any unit
            // query.
            ChangeErrorControls(0, false);

            // 2チャンネル変換モードではオフセット・ゲイン設定できない
            OffsetGainCabHandler.OFFSETGAIN_OPERATION_MODE operationMode = OffsetGainCabHandler.OFFSETGAIN_OPERATION_MODE.OFFSETGAIN_OPERATION_MODE_UNKNOWN;
            // Only the filled operationMode is checked. If the read leaves it UNKNOWN, the else-if
            // branch goes on to try the mode shift.
            m_handler.GetOperationModeMonitor(ref operationMode);
            // Two-channel conversion mode blocks the shift entirely. Otherwise ShiftMode is
            // attempted and any non-success result is a mode error, so the timer starts only once
            // the unit is in offset/gain mode.
            if (OffsetGainCabHandler.OFFSETGAIN_OPERATION_MODE.OFFSETGAIN_OPERATION_MODE_2CHCONVERSION == operationMode)
            {
                SetModeError(StringID.IDS_INTELLIOFFSET_MODE_2CHCONVERSION_ERR);
            }
            else if (OffsetGainCabHandler.OFFSETGAIN_RESULT.OFFSETGAIN_RESULT_SUCCESS != m_handler.ShiftMode(OffsetGainCabHandler.OFFSETGAIN_MODE.OFFSETGAIN_MODE_OFFSETGAIN, m_groupType))
            {
                SetModeError(StringID.IDS_INTELLIOFFSET_OFFSETGAIN_SHIFT_ERR);
            }
            else
            {
                StartErrorWatch(INTELLIOFFSETGAIN_TIMER_VAL_MI);
            }

            m_formLoading = false;
        }

        /// <summary>モードエラーを表示し、ボタンを無効にします。</summary>
        /// <param name="id">表示する文字列ID</param>
        private void SetModeError(GXW3StringID id)
        {
            // The message is shown first, then the flag is set and the buttons are disabled. The
            // timer never starts on this path, so the buttons stay disabled.
            ShowMessage(id);
            m_modeErr = true;
            KillButtonEnable();
        }

        /// <summary>メッセージを表示します。</summary>
        /// <param name="id">表示する文字列ID</param>
        private void ShowMessage(GXW3StringID id)
        {
            MessageBox.Show(m_stringTable.GetString(id), m_stringTable.GetString(StringID.IDS_COMMON_APPNAME), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>エラー監視タイマーの処理</summary>
        private void m_timer_Tick(object sender, EventArgs e)
        {
            // TimerBase runs first so that m_errFlg and m_errCode reflect the latest read before
            // the mismatch check.
            TimerBase(ref m_handler, INTELLIOFFSETGAIN_TIMER_VAL_MI);

            // カンストシーケンス回避 <V1.06.00> <V1.07.00>
            // 入力形式不一致エラーは読み出した時点でエラー解除する
            if (GetErrFlg() && GetInputTypeMismatchErr())
            {
                // Example: a read of 0x1EF5 enables the clear button and matches the mask, so
                // ClearError is sent on the same tick and restarts the timer again.
                ClearError(ref m_handler, INTELLIOFFSETGAIN_TIMER_VAL_MI);
            }
        }

        /// <summary>「エラー解除」ボタン</summary>
        private void m_mfcErrClear_Click(object sender, EventArgs e)
        {
            // Same ClearError path as the automatic clear in the timer tick.
            ClearError(ref m_handler, INTELLIOFFSETGAIN_TIMER_VAL_MI);
        }

        /// <summary>「エラー詳細」ボタン</summary>
        private void m_mfcUnitErrDetails_Click(object sender, EventArgs e)
        {
            OnUnitErrorDetails();
        }

        /// <summary>「オフセット設定」ボタン</summary>
        private void m_mfcOffsetSetting_Click(object sender, EventArgs e)
        {
            // true selects SetOffsetMI and the offset timeout message; the gain button passes
            // false to select SetGainMI.
            SetOffsetGain(true);
        }

        /// <summary>「ゲイン設定」ボタン</summary>
        private void m_mfcGainSetting_Click(object sender, EventArgs e)
        {
            SetOffsetGain(false);
        }

        /// <summary>「閉じる」ボタン</summary>
        private void m_mfcClose_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, where CancelBase may cancel it.
            Close();
        }

        /// <summary>ダイアログを閉じる前の処理(設定の登録と標準モードへの切り替え)</summary>
        private void OffsetGainDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Passing e lets CancelBase keep the dialog open by setting e.Cancel.
            CancelBase(ref m_handler, m_groupType, INTELLIOFFSETGAIN_TIMER_VAL_MI, e);
        }

        /// <summary>ダイアログを閉じた後の処理</summary>
        private void OffsetGainDlg_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs only after a close that was not cancelled.
            m_handler.DisposeDzClient();
        }

        /// <summary>選択したチャンネルのオフセット値またはゲイン値を設定します。</summary>
        /// <param name="isOffset">true:オフセット設定, false:ゲイン設定</param>
        private void SetOffsetGain(bool isOffset)
        {
            // channel gets bit n for every checked channel n. chOffsetGainInfo gets bit n only
            // when channel n also has a parsed value.
            uint channel = 0;
            UInt32 chOffsetGainInfo = 0;
            // Slots that are never filled stay 0, so unchecked or empty channels send 0 in their
            // array slot.
            Int16[] arysTempVal = new Int16[INTELLIOFFSETGAIN_GROUP_CH8];

            for (int nIndex = 0; nIndex < INTELLIOFFSETGAIN_GROUP_CH8; nIndex++)
            {
                if (!m_mfcChannel[nIndex].Checked)
                {
                    continue;
                }
                channel |= (uint)(1 << nIndex);

                // 温度値が空のチャンネルは値を送らない
                if (0 == m_mfcTempVal[nIndex].Text.Length)
                {
                    continue;
                }
                // A non-numeric entry, or one outside -32768..32767, aborts the whole operation
                // before anything is sent. The timer is not touched.
                if (!Int16.TryParse(m_mfcTempVal[nIndex].Text, out arysTempVal[nIndex]))
                {
                    ShowMessage(StringID.IDS_INTELLIOFFSET_MI_INPUT_TEMPVAL_ERR);
                    return;
                }
                // Example: channels 0 and 2 checked, CH0 text 150, CH2 empty. This gives channel =
                // 0b101 = 5, chOffsetGainInfo = 1, arysTempVal[0] = 150 and all other slots 0.
                chOffsetGainInfo |= (UInt32)(1 << nIndex);
            }

            // Only the selection is checked here. A checked channel with an empty value still
            // counts, so channel can be non-zero while chOffsetGainInfo is 0.
            if (0 == channel)
            {
                ShowMessage(StringID.IDS_INTELLIOFFSET_CH_SELECT_ERR);
                return;
            }

            Cursor.Current = Cursors.WaitCursor;

            // タイマーを止める
            StopErrorWatch();

            OffsetGainCabHandler.OFFSETGAIN_RESULT ret = OffsetGainCabHandler.OFFSETGAIN_RESULT.OFFSETGAIN_RESULT_FAILURE;
            if (isOffset)
            {
                ret = m_handler.SetOffsetMI(channel, arysTempVal, chOffsetGainInfo);
            }
            else
            {
                ret = m_handler.SetGainMI(channel, arysTempVal, chOffsetGainInfo);
            }

            Cursor.Current = Cursors.Default;

            // A failure ends monitoring: m_commErr is set, the unit buttons are disabled and the
            // timer is left stopped.
            if (OffsetGainCabHandler.OFFSETGAIN_RESULT.OFFSETGAIN_RESULT_FAILURE == ret)
            {
                // 通信異常
                m_commErr = true;
                KillButtonEnable();
                return;
            }

            // A timeout shows the offset- or gain-specific message and does not mark values as
            // written. Any other result sets the flag that makes CancelBase offer registration.
            if (OffsetGainCabHandler.OFFSETGAIN_RESULT.OFFSETGAIN_RESULT_TIMEOUT == ret)
            {
                ShowMessage(isOffset ? StringID.IDS_INTELLIOFFSET_MI_OFFSET_TEMPVAL : StringID.IDS_INTELLIOFFSET_MI_GAIN_TEMPVAL);
            }
            else
            {
                SetSettingFlg(true);
            }

            // タイマーを再開
            StartErrorWatch(INTELLIOFFSETGAIN_TIMER_VAL_MI);
        }

        /// <summary>エラー、アラーム詳細情報を取得</summary>
        /// <param name="errCode">エラーコード</param>
        /// <param name="description">発生原因（変更先）</param>
        /// <param name="solution">対処（変更先）</param>
        /// <returns>成功：true 失敗：false</returns>
        private bool GetErrorDetail(int errCode, ref string description, ref string solution)
        {
            // 引数チェック
            if ((null == description) | (null == solution))
            {
                // Returns false only when either string is null. The caller in this class passes
                // empty strings.
                return false;
            }

            bool isExist = false;

            // エラー情報を取得
            foreach (ST_ERROR_INFO stErrorInfo in m_stErrorInfoList)
            {
                // Error entries are searched first and the first matching code wins. Alarm entries
                // are searched only when no error entry matched.
                if (errCode == stErrorInfo.iErrorCode)
                {
                    description = stErrorInfo.szCause;
                    solution = stErrorInfo.szSolution;
                    isExist = true;
                    break;
                }
            }

            // アラーム情報を取得
            if (!isExist)
            {
                foreach (ST_ALARM_INFO stAlarmInfo in m_stAlarmInfoList)
                {
                    if (errCode == stAlarmInfo.iAlarmCode)
                    {
                        description = stAlarmInfo.szCause;
                        solution = stAlarmInfo.szSolution;
                        break;
                    }
                }
            }

            // エラー詳細文字列が不正な場合
            if (String.IsNullOrEmpty(description))
            {
                // Missing or empty text, including the case where no entry matched, is replaced by
                // a default string. Past the null check, the method therefore returns true.
                description = this.m_stringTable.GetString((GXW3StringID)Mileria.GXW3.Resource.Common.StringID.IDS_UNIT_TOOL_NONDETAILS);

            }

            if (String.IsNullOrEmpty(solution))
            {
                solution = this.m_stringTable.GetString((GXW3StringID)Mileria.GXW3.Resource.Common.StringID.IDS_UNIT_TOOL_NONDETAILS2);
            }

            return true;
        }

        /// <summary>プロファイルのエラー情報、アラーム情報を取得する</summary>
        private void GetProfileErrorList()
        {
            // The using block disposes the accessor on every exit, including the early returns.
            using (IProfileAccessor profile = new ProfileAccessor())
            {
                // The handler's device model selects the profile. If Initialize fails, both lists
                // stay as they were.
                string _strDeviceModel = m_handler.GetDeviceModel();
                // プロファイル初期化
                if (!profile.Initialize(_strDeviceModel))
                {
                    return;
                }

                // エラー情報の取得
                if ((m_stErrorInfoList.Count == 0))
                {
                    // A failed error read returns before alarms are read. The alarm list can then
                    // stay empty, and OnUnitErrorDetails will query the profile again next time.
                    if (!profile.GetErrorInfo(ref m_stErrorInfoList))
                    {
                        return;
                    }
                }

                // アラーム情報の取得
                if ((m_stAlarmInfoList.Count == 0))
                {
                    if (!profile.GetAlarmInfo(ref m_stAlarmInfoList))
                    {
                        return;
                    }
                }
            }
        }
    }
}
