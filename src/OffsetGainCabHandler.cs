/*
 * Runs offset/gain adjustment on a selected unit through one shared device-access client, which
 * GetCabClient creates on first use. Read and Write move one bit or one word at an address string
 * from GetDeviceAddr, which uses the client's current unit number. Watch polls a bit until it
 * reaches a wanted value. The public operations are handshakes: set a Y bit, wait on an X bit,
 * then clear the Y bit, often after writing buffer words whose addresses depend on
 * m_fx2nAllocationMode. ShiftMode, RegisterOffsetGain and the offset/gain writes first call
 * CheckSysMonData, which closes and reopens the read session, so Open must have succeeded before
 * them. Error dialogs are dropped while one is already on screen.
 */
namespace Mileria.GXW3.Dialog.UnitTool.UnitToolOperation.Managed.UnitToolGroup.OffsetGainMITypeFXV
{
    using System;
    using System.Threading;
    using System.Windows.Forms;
    using Mileria.GXW3.Dialog.UnitTool.UnitToolOperation.Managed.UnitToolGroup.UnitToolCommonOperationControllerFXV;
    using Mileria.GXW3.Resource.StringTable.Managed;

    /// <summary>
    /// アナログ特殊モジュールと通信するハンドラクラスオフセット・ゲイン補正設定
    /// </summary>
    public class OffsetGainCabHandler
    {
        #region CabInterfaceEnum

        /// <summary>
        /// デバイスタイプ
        /// </summary>
        public enum OFFSETGAIN_DEVICE_TYPE
        {
            /// <summary>
            /// 不明なデバイス
            /// </summary>
            OFFSETGAIN_DEVICE_UNKNOWN = 0,

            /// <summary>
            /// 入力
            /// </summary>
            OFFSETGAIN_DEVICE_X = 1,

            /// <summary>
            /// 出力
            /// </summary>
            OFFSETGAIN_DEVICE_Y = 2,

            /// <summary>
            /// バッファ
            /// </summary>
            OFFSETGAIN_DEVICE_U = 3,
        }

        /// <summary>
        /// デバイスRW種別
        /// </summary>
        public enum OFFSETGAIN_DEVICE_RW_DATATYPE
        {
            /// <summary>
            /// ビットリード/ライト
            /// </summary>
            OFFSETGAIN_DEVICE_RW_BIT = 0,

            /// <summary>
            /// ワードリード/ライト
            /// </summary>
            OFFSETGAIN_DEVICE_RW_WORD = 1,
        }



        /// <summary>
        /// オフセットゲインモード
        /// </summary>
        public enum OFFSETGAIN_MODE
        {
            /// <summary>
            /// 不明なオフセットゲインモード
            /// </summary>
            OFFSETGAIN_MODE_UNKNOWN = 0,

            /// <summary>
            /// 標準
            /// </summary>
            OFFSETGAIN_MODE_STANDARD = 1,

            /// <summary>
            /// オフセット/ゲイン
            /// </summary>
            OFFSETGAIN_MODE_OFFSETGAIN = 2,
        }



        /// <summary>
        /// ユニットハンドラ戻り値
        /// </summary>
        public enum OFFSETGAIN_RESULT
        {
            /// <summary>
            /// データ送受信成功
            /// </summary>
            OFFSETGAIN_RESULT_SUCCESS = 0,

            /// <summary>
            /// データ送受信失敗
            /// </summary>
            OFFSETGAIN_RESULT_FAILURE = 1,

            /// <summary>
            /// データ待ち時間超過
            /// </summary>
            OFFSETGAIN_RESULT_TIMEOUT = 2,
        }



        /// <summary>
        /// デバイスのリクエスト値
        /// </summary>
        public enum OFFSETGAIN_TOGGLE_VALUE
        {
            /// <summary>
            /// オフ
            /// </summary>
            OFFSETGAIN_VALUE_OFF = 0,

            /// <summary>
            /// オン
            /// </summary>
            OFFSETGAIN_VALUE_ON = 1,
        }


        /// <summary>
        /// ユニットのオフセットゲイン動作モードの値。
        /// </summary>
        public enum OFFSETGAIN_OPERATION_MODE
        {
            /// <summary>
            /// 不明
            /// </summary>
            OFFSETGAIN_OPERATION_MODE_UNKNOWN = -1,

            /// <summary>
            /// 標準動作モード
            /// </summary>
            OFFSETGAIN_OPERATION_MODE_STANDARD = 0,

            /// <summary>
            /// オフセットゲイン動作モード
            /// </summary>
            OFFSETGAIN_OPERATION_MODE_OFFSETGAIN = 1,

            /// <summary>
            /// FX2N互換動作モード
            /// </summary>
            OFFSETGAIN_OPERATION_MODE_FX2N = 2,

            /// <summary>
            /// 2チャンネル変換モード
            /// </summary>
            OFFSETGAIN_OPERATION_MODE_2CHCONVERSION = 3
        }



        /// <summary>
        /// Group type
        /// </summary>
        public enum OFFSETGAIN_GROUP_TYPE
        {
            /// <summary>
            /// MIGroup
            /// </summary>
            OFFSETGAIN_GROUP_MI = 0,
        }

        #endregion

        /// <summary>
        /// When the finalizer runs it takes the same path as DisposeDzClient, closing the read
        /// session if Open left it open and then disposing the client proxy.
        /// </summary>
        ~OffsetGainCabHandler()
        {
            DisposeDzClient();
        }

        #region メッセージ表示

        /// <summary>
        /// エラーメッセージを表示する
        /// </summary>
        /// <param name="id">文字列ID</param>
        public void ShowErrorMessage(GXW3StringID id)
        {
            // m_lock is tested before the lock is taken, so while one box is on screen any further
            // message request is dropped rather than queued behind it. That holds for a request
            // from this thread through the box's message loop and for one from another thread.
            if (!m_lock)
            {
                lock (m_lockErrorMessage)
                {
                    // The flag is set before the blocking MessageBox.Show and cleared after it
                    // returns; the flag, not the lock, is what makes later callers skip.
                    m_lock = true;
                    // The text is looked up by id in the string table and the caption comes from
                    // the common application-name entry; the box offers only an OK button.
                    StringTable stringTable = StringTable.CreateStringTable(this);
                    string dispMessage = stringTable.GetString(id);
                    MessageBox.Show(dispMessage, stringTable.GetString((GXW3StringID)Mileria.GXW3.Resource.Common.StringID.IDS_COMMON_APPNAME), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    m_lock = false;
                }
            }
        }

        /// <summary>
        /// ナビゲーションのエラーコードを元にエラーメッセージを表示する。
        /// </summary>
        public void ShowNaviErrorMessage()
        {
            // With no client nothing is shown; otherwise the message text and display are left
            // entirely to the client's ShowNaviErrorMessage, and it is skipped while a
            // ShowErrorMessage box is up.
            if (m_dzClient != null)
            {
                if (!m_lock)
                {
                    lock (m_lockErrorMessage)
                    {
                        m_dzClient.ShowNaviErrorMessage();
                        m_lock = false;
                    }
                }
            }
        }

        #endregion

        #region DZサーバとの接続

        /// <summary>
        /// True only between a successful DeviceReadOpen in Open and the next Close or
        /// DisposeDzClient. Close does nothing and returns false while it is false, which in turn
        /// makes CheckSysMonData fail.
        /// </summary>
        private bool m_open = false;
        /// <summary>
        /// Set while ShowErrorMessage has a box on screen; both message methods skip their work
        /// while it is true.
        /// </summary>
        private bool m_lock = false;
        /// <summary>
        /// The one client shared by every method; GetCabClient creates it on first use, and only
        /// DisposeDzClient sets it back to null, after which the next call creates a new one.
        /// </summary>
        private IUnitToolCommonOperationControllerFXV m_dzClient = null;

        /// <summary>
        /// Serializes the two message methods once a caller has passed the m_lock test.
        /// </summary>
        private object m_lockErrorMessage = new object();

        /// <summary>
        /// With evtFlag set, Watch splits each 500 ms wait into slices of this length, 500 / 50 =
        /// 10 slices, pumping window messages before each slice.
        /// </summary>
        private const int OFFSETGAIN_WATCH_RETRYSPAN_EXPAND = 50;       // イベント処理を行う時の再取得間隔。
        /// <summary>
        /// Time charged per poll in Watch; the loop counter advances by this amount whatever the
        /// read took, so the number of polls is timeout / 500 rounded up, e.g. 1200 gives polls at
        /// 0, 500 and 1000.
        /// </summary>
        private const int OFFSETGAIN_WATCH_RETRYSPAN_DEFAULT = 500;     // 再取得間隔。

        /// <summary>
        /// ダイアログのOK戻り値
        /// </summary>
        private const int DLG_OK = 1;

        /// <summary>
        /// 設定CHより取得できるオフセット・ゲイン
        /// </summary>
        private const int INTELLIOFFSETGAIN_CH8 = 8;

        /// <summary>
        /// 初期値
        /// </summary>
        private const short INITIALIZE_VALUE = -1;

        /// <summary>
        /// インテリジェント型ユニットのデータサイズ
        /// </summary>
        private const uint INTELLI_UNIT_SIZE = 4;
        /// <summary>
        /// インテリジェント型ユニットの最大個数
        /// </summary>
        private const uint INTELLI_UNIT_COUNT = 16;
        /// <summary>
        /// インテリジェント型ユニットのバッファメモリアドレス
        /// </summary>
        private const ushort INTELLI_UNIT_OFFSET = 0;
        /// <summary>
        /// インテリジェント型ユニットの先頭スロット番号
        /// </summary>
        private const ushort INTELLI_UNIT_START_SLOT_NO = 0;

        /// <summary>
        /// DZサーバのハンドルを取得する。
        /// </summary>
        private void GetCabClient()
        {
            // Creation is lazy: once m_dzClient is non-null later calls return at once, so
            // Initialize and SetInitialParameter run only in the call that creates the proxy.
            if (m_dzClient == null)
            {
                m_dzClient = new UnitToolCommonOperationControllerFXVProxy();
                if (m_dzClient == null)
                {
                    this.ShowErrorMessage((GXW3StringID)(Mileria.GXW3.Resource.StringTable.Group.StringID.IDS_GROUPDLG_OFFSETGAIN_START + Mileria.GXW3.Resource.StringTable.Group.StringID.IDS_UNITTOOLDIALOG_ERRORMSG));
                    return;
                }

                // Initialization has two steps, Initialize and then SetInitialParameter. Every
                // failure shows the same unit-tool error message, whose ID is the offset/gain
                // group base plus the shared error-message offset.
                bool result = m_dzClient.Initialize();
                if (!result)
                {
                    this.ShowErrorMessage((GXW3StringID)(Mileria.GXW3.Resource.StringTable.Group.StringID.IDS_GROUPDLG_OFFSETGAIN_START + Mileria.GXW3.Resource.StringTable.Group.StringID.IDS_UNITTOOLDIALOG_ERRORMSG));
                    return;
                }

                int errCode = 0;
                // SetInitialParameter can return true and still report a nonzero errCode, so both
                // the return value and errCode are checked, and either kind of failure shows the
                // message.
                result = m_dzClient.SetInitialParameter(ref errCode);

                if (result)
                {
                    if (errCode != 0)
                    {
                        this.ShowErrorMessage((GXW3StringID)(Mileria.GXW3.Resource.StringTable.Group.StringID.IDS_GROUPDLG_OFFSETGAIN_START + Mileria.GXW3.Resource.StringTable.Group.StringID.IDS_UNITTOOLDIALOG_ERRORMSG));
                        return;
                    }
                }
                else
                {
                    this.ShowErrorMessage((GXW3StringID)(Mileria.GXW3.Resource.StringTable.Group.StringID.IDS_GROUPDLG_OFFSETGAIN_START + Mileria.GXW3.Resource.StringTable.Group.StringID.IDS_UNITTOOLDIALOG_ERRORMSG));
                    return;
                }

            }
        }

        /// <summary>
        /// DZサーバのハンドルを解放する。
        /// </summary>
        public void DisposeDzClient()
        {
            if (m_dzClient != null)
            {
                // The read session is closed before the proxy is disposed; the close result goes
                // into a throwaway code and is not checked, and m_open is cleared either way.
                if (m_open)
                {
                    int dummy = 0;
                    m_dzClient.DeviceReadClose(ref dummy);
                    m_open = false;
                }
                ((UnitToolCommonOperationControllerFXVProxy)m_dzClient).Dispose();
                // Clearing the field lets a later GetCabClient call create and initialize a fresh
                // client.
                m_dzClient = null;
            }
        }
        #endregion

        #region CabAccess

        /// <summary>
        /// 指定したユニットのデバイスアドレスの文字列表現を取得する。
        /// </summary>
        /// <param name="devType">デバイスタイップ</param>
        /// <param name="relAddr">デバイス番号</param>
        /// <returns>デバイスを直接指定する文字列表記</returns>
        public string GetDeviceAddr(OFFSETGAIN_DEVICE_TYPE devType, int relAddr)
        {
            // The result is an empty string when no client exists or the device type is UNKNOWN,
            // and callers pass it on to Read or Write unchanged.
            string addr = "";
            if (m_dzClient != null)
            {
                switch (devType)
                {
                    case OFFSETGAIN_DEVICE_TYPE.OFFSETGAIN_DEVICE_X:
                        // The unit prefix is GetChCnt in hex. X and Y become bits of buffer words
                        // 69 and 70, with the bit number in hex: with GetChCnt 2 and relAddr 10, X
                        // gives U2\G69.A and Y gives U2\G70.A.
                        addr = string.Format("U{0:X}\\G69.{1:X}", m_dzClient.GetChCnt(), relAddr);
                        break;
                    case OFFSETGAIN_DEVICE_TYPE.OFFSETGAIN_DEVICE_Y:
                        addr = string.Format("U{0:X}\\G70.{1:X}", m_dzClient.GetChCnt(), relAddr);
                        break;
                    case OFFSETGAIN_DEVICE_TYPE.OFFSETGAIN_DEVICE_U:
                        // For U the word address is decimal, unlike the hex bit number above:
                        // relAddr 296 with GetChCnt 2 gives U2\G296, so callers pass buffer
                        // addresses as plain decimal numbers.
                        addr = string.Format("U{0:X}\\G{1:d}", m_dzClient.GetChCnt(), relAddr);
                        break;
                }
            }

            return addr;
        }

        /// <summary>
        /// 指定したユニットのバッファメモリから読み込む
        /// </summary>
        /// <param name="datatype">data type</param>
        /// <param name="addr">address</param>
        /// <param name="value">value</param>
        /// <returns>bool</returns>
        private bool Read(OFFSETGAIN_DEVICE_RW_DATATYPE datatype, string addr, ref uint value)
        {
            // Returns true only if the client exists and DeviceReadRun succeeds. value is assigned
            // only on success, so after a failure the caller's previous value is left as it was.
            bool result = false;

            //読み出しカウント数
            ulong[] readCount = { 0, 0, 0 };
            //先頭アドレス
            string[] startAddr = { "", "", "" };
            //読み出し先ビットデバイス
            ushort[] readBitDevice = { 0 };
            //読み出し先ワードデバイス
            ushort[] readWordDevice = { 0 };
            //読み出し先拡張デバイスbWord
            ulong[] readInfoCode = { 0 };
            //読み出し先拡張デバイスbAddress
            ulong[] readAddress = { 0 };
            int resultCode = 0;

            if (m_dzClient != null)
            {
                // The enum value is used as an array index, BIT = 0 and WORD = 1. Only the
                // requested kind gets a count of 1 and an address, and the other kind is asked for
                // zero points at an empty address.
                readCount[(int)datatype] = 1;
                startAddr[(int)datatype] = addr;

                // The third and fourth counts and the two empty strings are the extended-device
                // slots; they are zero and empty in this call, and the info-code and address
                // outputs are not read back afterwards.
                result = m_dzClient.DeviceReadRun(readCount[(int)OFFSETGAIN_DEVICE_RW_DATATYPE.OFFSETGAIN_DEVICE_RW_BIT],
                                                  readCount[(int)OFFSETGAIN_DEVICE_RW_DATATYPE.OFFSETGAIN_DEVICE_RW_WORD],
                                                  0,
                                                  0,
                                                  startAddr[(int)OFFSETGAIN_DEVICE_RW_DATATYPE.OFFSETGAIN_DEVICE_RW_BIT],
                                                  startAddr[(int)OFFSETGAIN_DEVICE_RW_DATATYPE.OFFSETGAIN_DEVICE_RW_WORD],
                                                  "",
                                                  "",
                                                  ref readBitDevice,
                                                  ref readWordDevice,
                                                  ref readInfoCode,
                                                  ref readAddress,
                                                  0, // dReadErrByte
                                                  ref resultCode);

                if (!result)
                {
                    // Read failures are reported through the client's error display here, so
                    // callers such as Watch and GetMode show no message of their own.
                    ShowNaviErrorMessage();
                }
                else
                {
                    switch (datatype)
                    {
                        case OFFSETGAIN_DEVICE_RW_DATATYPE.OFFSETGAIN_DEVICE_RW_BIT:
                            {
                                // The 16-bit device value is widened to uint; Watch and GetMode
                                // compare a bit read directly against 0 or 1.
                                value = readBitDevice[0];
                                break;
                            }
                        case OFFSETGAIN_DEVICE_RW_DATATYPE.OFFSETGAIN_DEVICE_RW_WORD:
                            {
                                value = readWordDevice[0];
                                break;
                            }
                        default:
                            break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 指定したユニットのバッファメモリへ書き込む
        /// </summary>
        /// <param name="datatype">data type</param>
        /// <param name="addr">address</param>
        /// <param name="value">value</param>
        /// <returns>bool</returns>
        private bool Write(OFFSETGAIN_DEVICE_RW_DATATYPE datatype, string addr, uint value)
        {
            // Mirrors Read: the enum value indexes the count and address arrays so exactly one bit
            // or one word is written, and a failure is reported through ShowNaviErrorMessage.
            bool result = false;

            //書き込みカウント数
            ulong[] writeCount = { 0, 0, 0 };
            //先頭アドレス
            string[] startAddr = { "", "", "" };
            //書き込み先ビットデバイス
            ushort[] writeBitDevice = { 0 };
            //書き込み先ワードデバイス
            ushort[] writeWordDevice = { 0 };
            //書き込み先拡張デバイスbWord
            ulong[] writeInfoCode = { 0 };
            //書き込み先拡張デバイスbAddress
            ulong[] writeAddress = { 0 };
            int resultCode = 0;

            if (m_dzClient != null)
            {
                writeCount[(int)datatype] = 1;
                startAddr[(int)datatype] = addr;

                switch (datatype)
                {
                    case OFFSETGAIN_DEVICE_RW_DATATYPE.OFFSETGAIN_DEVICE_RW_BIT:
                        {
                            // Only the low 16 bits of value reach the device: 0x12345 would be
                            // sent as 0x2345. A negative offset from SetOffsetGainMI arrives
                            // sign-extended, so -100 comes in as 0xFFFFFF9C and goes out as
                            // 0xFF9C.
                            writeBitDevice[0] = (ushort)value;
                            break;
                        }
                    case OFFSETGAIN_DEVICE_RW_DATATYPE.OFFSETGAIN_DEVICE_RW_WORD:
                        {
                            writeWordDevice[0] = (ushort)value;
                            break;
                        }
                    default:
                        break;
                }

                // The data arrays are passed without ref because they carry the outgoing values;
                // the extended-device counts are zero and their addresses empty.
                result = m_dzClient.DeviceWriteRun(writeCount[(int)OFFSETGAIN_DEVICE_RW_DATATYPE.OFFSETGAIN_DEVICE_RW_BIT],
                                                   writeCount[(int)OFFSETGAIN_DEVICE_RW_DATATYPE.OFFSETGAIN_DEVICE_RW_WORD],
                                                   0,
                                                   0,
                                                   startAddr[(int)OFFSETGAIN_DEVICE_RW_DATATYPE.OFFSETGAIN_DEVICE_RW_BIT],
                                                   startAddr[(int)OFFSETGAIN_DEVICE_RW_DATATYPE.OFFSETGAIN_DEVICE_RW_WORD],
                                                   "",
                                                   "",
                                                   writeBitDevice,
                                                   writeWordDevice,
                                                   writeInfoCode,
                                                   writeAddress,
                                                   ref resultCode);
                if (!result)
                {
                    ShowNaviErrorMessage();
                }
            }

            return result;
        }

        /// <summary>
        /// 指定したアドレスの値が指定した値になるまで待つ
        /// </summary>
        /// <param name="addr">address</param>
        /// <param name="requestValue">check value</param>
        /// <param name="timeout">timeout</param>
        /// <returns>OFFSETGAIN_RESULT</returns>
        private OFFSETGAIN_RESULT Watch(string addr, int requestValue, int timeout, bool evtFlag = false)
        {
            // The result starts as TIMEOUT, so running out of polls returns TIMEOUT, and so does a
            // timeout of zero or less, which makes no poll at all. A failed read ends the loop
            // with FAILURE and a match ends it with SUCCESS.
            OFFSETGAIN_RESULT result = OFFSETGAIN_RESULT.OFFSETGAIN_RESULT_TIMEOUT;
            // With a timeout of 500 there is one read, then one 500 ms sleep if it does not match,
            // then TIMEOUT. A timeout of 5000 allows up to 10 reads and 15000 up to 30, each
            // non-matching read still followed by its sleep.
            for (int count = 0; count < timeout; count += OFFSETGAIN_WATCH_RETRYSPAN_DEFAULT)
            {
                uint currentVal = 0;

                // The address is always read as a bit, so addr must be an X or Y bit address from
                // GetDeviceAddr.
                bool readresult = Read(OFFSETGAIN_DEVICE_RW_DATATYPE.OFFSETGAIN_DEVICE_RW_BIT, addr, ref currentVal);
                if (!readresult)
                {
                    result = OFFSETGAIN_RESULT.OFFSETGAIN_RESULT_FAILURE;
                    break;
                }

                // The callers here pass 0 or 1 from OFFSETGAIN_TOGGLE_VALUE, compared against the
                // widened bit value.
                if (currentVal == requestValue)
                {
                    result = OFFSETGAIN_RESULT.OFFSETGAIN_RESULT_SUCCESS;
                    break;
                }

                // With evtFlag the wait becomes ten 50 ms sleeps, each preceded by
                // Application.DoEvents. The window stays responsive during the 15 s wait in
                // SetOffsetGainMI, but UI handlers can also run in the middle of the handshake.
                if (evtFlag)
                {
                    // キャンセルボタン対応
                    for (int elapsedTime = 0; elapsedTime < OFFSETGAIN_WATCH_RETRYSPAN_DEFAULT; elapsedTime += OFFSETGAIN_WATCH_RETRYSPAN_EXPAND)
                    {
                        Application.DoEvents();
                        Thread.Sleep(OFFSETGAIN_WATCH_RETRYSPAN_EXPAND);
                    }
                }
                else
                {
                    // Without evtFlag the thread sleeps 500 ms without pumping messages, so a
                    // UI-thread caller is blocked for the whole wait.
                    Thread.Sleep(OFFSETGAIN_WATCH_RETRYSPAN_DEFAULT);
                }
             }
            return result;
        }

        /// <summary>
        /// 現在のオフセットゲインモードを返す
        /// </summary>
        /// <param name="offsetGainMode">offset gain mode</param>
        /// <returns>result</returns>
        public OFFSETGAIN_RESULT GetMode(ref OFFSETGAIN_MODE offsetGainMode)
        {
            // Reads X10 and then X0 and maps the pair to a mode; if either read fails the result
            // is FAILURE and offsetGainMode is left unchanged.
            OFFSETGAIN_RESULT result = OFFSETGAIN_RESULT.OFFSETGAIN_RESULT_FAILURE;
            bool sequenceResult = false;

            string devName = "";

            //// X10
            uint retOffsetGainOn = 0;
            devName = this.GetDeviceAddr(OFFSETGAIN_DEVICE_TYPE.OFFSETGAIN_DEVICE_X, 10);
            // Through GetDeviceAddr this is bit A of buffer word 69; the later X0 read is bit 0 of
            // the same word.
            sequenceResult = Read(OFFSETGAIN_DEVICE_RW_DATATYPE.OFFSETGAIN_DEVICE_RW_BIT, devName, ref retOffsetGainOn);
            if (sequenceResult)
            {
                //// X00
                uint retStandardOn = 0;
                devName = this.GetDeviceAddr(OFFSETGAIN_DEVICE_TYPE.OFFSETGAIN_DEVICE_X, 0);
                sequenceResult = Read(OFFSETGAIN_DEVICE_RW_DATATYPE.OFFSETGAIN_DEVICE_RW_BIT, devName, ref retStandardOn);
                if (sequenceResult)
                {
                    // Only the two exclusive pairs decide the mode: X10 = 1 with X0 = 0 is
                    // offset/gain and X10 = 0 with X0 = 1 is standard. Both on or both off give
                    // UNKNOWN, and the result is still SUCCESS.
                    if (1 == retOffsetGainOn && 0 == retStandardOn)
                    {
                        //// オフセットゲインモード
                        offsetGainMode = OFFSETGAIN_MODE.OFFSETGAIN_MODE_OFFSETGAIN;
                    }
                    else if (0 == retOffsetGainOn && 1 == retStandardOn)
                    {
                        //// 標準モード
                        offsetGainMode = OFFSETGAIN_MODE.OFFSETGAIN_MODE_STANDARD;
                    }
                    else
                    {
                        //// モード判別不定
                        offsetGainMode = OFFSETGAIN_MODE.OFFSETGAIN_MODE_UNKNOWN;
                    }

                    result = OFFSETGAIN_RESULT.OFFSETGAIN_RESULT_SUCCESS;
                }
            }

            return result;
        }

        /// <summary>
        /// オフセットゲインモードを切替する。
        /// </summary>
        /// <param name="offsetGainMode">offset gain mode</param>
        /// <param name="groupType"></param>
        /// <returns>result</returns>
        public OFFSETGAIN_RESULT ShiftMode(OFFSETGAIN_MODE offsetGainMode, uint groupType)
        {
            // Fails at once unless CheckSysMonData confirms the unit table still matches the
            // client's selection, which also requires an open session from Open.
            OFFSETGAIN_RESULT result = OFFSETGAIN_RESULT.OFFSETGAIN_RESULT_FAILURE;
            if (!CheckSysMonData()) return result;

            // The two codes are written as an ordered pair: a switch to offset/gain writes 16708
            // then 18020, and a switch to standard writes 18020 then 16708.
            uint modeCode1 = 0;
            uint modeCode2 = 0;

            //// オフセットゲインにするとき
            if (OFFSETGAIN_MODE.OFFSETGAIN_MODE_OFFSETGAIN == offsetGainMode)
            {
                if (groupType == (uint)OFFSETGAIN_GROUP_TYPE.OFFSETGAIN_GROUP_MI)
                {
                    modeCode1 = 16708;  // 標準モードコード 16708(0x4144)
                    modeCode2 = 18020;  // オフセットゲインモードコード 18020(0x4664)
                }
            }
            //// 標準モードにするとき
            else if (OFFSETGAIN_MODE.OFFSETGAIN_MODE_STANDARD == offsetGainMode)
            {
                if (groupType == (uint)OFFSETGAIN_GROUP_TYPE.OFFSETGAIN_GROUP_MI)
                {
                    modeCode1 = 18020;  // オフセットゲインモードコード 18020(0x4664)
                    modeCode2 = 16708;  // 標準モードコード 16708(0x4144)
                }
            }
            else
            {
                //// それ以外（モード変更なし）
                return result;
            }

            //// U00/G296(FX2N:126)に モードコード1 書込
            bool sequenceResult = false;
            string devName = "";
            // The two code words go to consecutive buffer addresses, 296 and 297 in the normal
            // layout or 126 and 127 in the FX2N-compatible layout, and the second is written only
            // if the first succeeded.
            if (!m_fx2nAllocationMode)
            {
                devName = this.GetDeviceAddr(OFFSETGAIN_DEVICE_TYPE.OFFSETGAIN_DEVICE_U, 296);
            }
            else
            {
                devName = this.GetDeviceAddr(OFFSETGAIN_DEVICE_TYPE.OFFSETGAIN_DEVICE_U, 126);
            }
            sequenceResult = Write(OFFSETGAIN_DEVICE_RW_DATATYPE.OFFSETGAIN_DEVICE_RW_WORD, devName, modeCode1);
            if (sequenceResult)
            {
                //// U00/G297(FX2N:127)に モードコード2 書込
                if (!m_fx2nAllocationMode)
                {
                    devName = this.GetDeviceAddr(OFFSETGAIN_DEVICE_TYPE.OFFSETGAIN_DEVICE_U, 297);
                }
                else
                {
                    devName = this.GetDeviceAddr(OFFSETGAIN_DEVICE_TYPE.OFFSETGAIN_DEVICE_U, 127);
                }
                sequenceResult = Write(OFFSETGAIN_DEVICE_RW_DATATYPE.OFFSETGAIN_DEVICE_RW_WORD, devName, modeCode2);
                if (sequenceResult)
                {
                    //// Y9読込
                    uint toggleValue = 0;
                    devName = this.GetDeviceAddr(OFFSETGAIN_DEVICE_TYPE.OFFSETGAIN_DEVICE_Y, 9);
                    // If Y9 still holds 1 from an earlier request it is written to 0 first, so the
                    // following write of 1 is an off-to-on change. A failure of that reset returns
                    // FAILURE.
                    sequenceResult = Read(OFFSETGAIN_DEVICE_RW_DATATYPE.OFFSETGAIN_DEVICE_RW_BIT, devName, ref toggleValue);
                    if (sequenceResult)
                    {
                        //// リクエスト値が0にしてから ※リクエスト値は自動で"0"にならないため
                        if (0 != toggleValue)
                        {
                            sequenceResult = Write(OFFSETGAIN_DEVICE_RW_DATATYPE.OFFSETGAIN_DEVICE_RW_BIT, devName, (uint)OFFSETGAIN_TOGGLE_VALUE.OFFSETGAIN_VALUE_OFF);
                            if (!sequenceResult) return result;
                        }

                        //// リクエスト値を1にする
                        sequenceResult = Write(OFFSETGAIN_DEVICE_RW_DATATYPE.OFFSETGAIN_DEVICE_RW_BIT, devName, (uint)OFFSETGAIN_TOGGLE_VALUE.OFFSETGAIN_VALUE_ON);
                        if (sequenceResult)
                        {
                            //// 待ち、判断
                            // X9監視(オンリターンの監視)
                            devName = this.GetDeviceAddr(OFFSETGAIN_DEVICE_TYPE.OFFSETGAIN_DEVICE_X, 9);
                            // Waits up to 5000 ms (10 polls) for X9 to read 0. Both SUCCESS and
                            // TIMEOUT go on to clear Y9, so the request bit is dropped even when
                            // X9 never changed, and the returned value tells the two cases apart.
                            OFFSETGAIN_RESULT watchResult = Watch(devName, (int)OFFSETGAIN_TOGGLE_VALUE.OFFSETGAIN_VALUE_OFF, OFFSETGAIN_WRITE_TIMEOUT_DEFAULT);
                            if (OFFSETGAIN_RESULT.OFFSETGAIN_RESULT_FAILURE != watchResult)
                            {
                                // リクエスト値を0にクリアする(オンリターン毎回クリアする）
                                devName = this.GetDeviceAddr(OFFSETGAIN_DEVICE_TYPE.OFFSETGAIN_DEVICE_Y, 9);
                                sequenceResult = Write(OFFSETGAIN_DEVICE_RW_DATATYPE.OFFSETGAIN_DEVICE_RW_BIT, devName, (uint)OFFSETGAIN_TOGGLE_VALUE.OFFSETGAIN_VALUE_OFF);
                                if (sequenceResult)
                                {
                                    // The watch outcome is returned only if clearing Y9 worked; a
                                    // failed clear returns FAILURE even after a successful
                                    // handshake.
                                    result = watchResult;
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }


        /// <summary>
        /// エラーコードを取得する。
        /// </summary>
        /// <param name="errorCode">error code</param>
        /// <returns>result</returns>
        public OFFSETGAIN_RESULT GetErrorCode(ref ushort errorCode)
        {
            // errorCode is zeroed first, so it reads 0 on every path except a successful buffer
            // read.
            OFFSETGAIN_RESULT result = OFFSETGAIN_RESULT.OFFSETGAIN_RESULT_FAILURE;
            errorCode = 0;
            bool sequenceResult = false;

            string devName = "";
            //// X15 エラー確認
            devName = this.GetDeviceAddr(OFFSETGAIN_DEVICE_TYPE.OFFSETGAIN_DEVICE_X, 15);
            // With the 500 ms read timeout this is a single read of X15, followed by one 500 ms
            // sleep if it is 0. TIMEOUT here means the bit was off, which counts as success with
            // no error code.
            OFFSETGAIN_RESULT watchResult = Watch(devName, (int)OFFSETGAIN_TOGGLE_VALUE.OFFSETGAIN_VALUE_ON, OFFSETGAIN_READ_TIMEOUT_DEFAULT);
            if (OFFSETGAIN_RESULT.OFFSETGAIN_RESULT_FAILURE != watchResult)
            {
                if (OFFSETGAIN_RESULT.OFFSETGAIN_RESULT_TIMEOUT == watchResult)
                {
                    //// タイムアウト
                    //// エラーなし
                    result = OFFSETGAIN_RESULT.OFFSETGAIN_RESULT_SUCCESS;
                }
                else
                {
                    uint ret = 0;
                    //// タイムアウト以外
                    //// U00/G0(FX2N:29) 異常コード読込
                    if (!m_fx2nAllocationMode)
                    {
                        // The error code word is buffer address 0 in the normal layout and 29 in
                        // the FX2N-compatible layout, and its 16 bits are returned as read.
                        devName = this.GetDeviceAddr(OFFSETGAIN_DEVICE_TYPE.OFFSETGAIN_DEVICE_U, 0);
                    }
                    else
                    {
                        devName = this.GetDeviceAddr(OFFSETGAIN_DEVICE_TYPE.OFFSETGAIN_DEVICE_U, 29);
                    }
                    sequenceResult = Read(OFFSETGAIN_DEVICE_RW_DATATYPE.OFFSETGAIN_DEVICE_RW_WORD, devName, ref ret);
                    if (sequenceResult)
                    {
                        errorCode = (ushort)ret;
                        result = OFFSETGAIN_RESULT.OFFSETGAIN_RESULT_SUCCESS;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// エラーをクリアする
        /// </summary>
        /// <returns>result</returns>
        public OFFSETGAIN_RESULT ClearError()
        {
            OFFSETGAIN_RESULT result = OFFSETGAIN_RESULT.OFFSETGAIN_RESULT_FAILURE;
            bool sequenceResult = false;

            //// X15 エラー確認
            string devName = "";
            devName = this.GetDeviceAddr(OFFSETGAIN_DEVICE_TYPE.OFFSETGAIN_DEVICE_X, 15);
            // The same single-poll check of X15 as in GetErrorCode: if the bit is off the method
            // succeeds without touching Y15.
            OFFSETGAIN_RESULT watchResult = Watch(devName, (int)OFFSETGAIN_TOGGLE_VALUE.OFFSETGAIN_VALUE_ON, OFFSETGAIN_READ_TIMEOUT_DEFAULT);
            if (OFFSETGAIN_RESULT.OFFSETGAIN_RESULT_FAILURE != watchResult)
            {
                if (OFFSETGAIN_RESULT.OFFSETGAIN_RESULT_TIMEOUT == watchResult)
                {
                    //// タイムアウト
                    result = OFFSETGAIN_RESULT.OFFSETGAIN_RESULT_SUCCESS;
                }
                else
                {
                    //// タイムアウト以外
                    //// Y15 異常クリア要求
                    devName = this.GetDeviceAddr(OFFSETGAIN_DEVICE_TYPE.OFFSETGAIN_DEVICE_Y, 15);
                    // Clear handshake: set Y15, wait up to 5000 ms for X15 to read 0, then reset
                    // Y15. Y15 is reset after a timeout too, and the watch outcome is returned
                    // only when that reset succeeds.
                    sequenceResult = Write(OFFSETGAIN_DEVICE_RW_DATATYPE.OFFSETGAIN_DEVICE_RW_BIT, devName, (uint)OFFSETGAIN_TOGGLE_VALUE.OFFSETGAIN_VALUE_ON);
                    if (sequenceResult)
                    {
                        //// X15 異常OFF確認
                        devName = this.GetDeviceAddr(OFFSETGAIN_DEVICE_TYPE.OFFSETGAIN_DEVICE_X, 15);
                        watchResult = Watch(devName, (int)OFFSETGAIN_TOGGLE_VALUE.OFFSETGAIN_VALUE_OFF, OFFSETGAIN_WRITE_TIMEOUT_DEFAULT);
                        if (OFFSETGAIN_RESULT.OFFSETGAIN_RESULT_FAILURE != watchResult)
                        {
                            //// Y15 異常クリア要求OFF
                            devName = this.GetDeviceAddr(OFFSETGAIN_DEVICE_TYPE.OFFSETGAIN_DEVICE_Y, 15);
                            sequenceResult = Write(OFFSETGAIN_DEVICE_RW_DATATYPE.OFFSETGAIN_DEVICE_RW_BIT, devName, (uint)OFFSETGAIN_TOGGLE_VALUE.OFFSETGAIN_VALUE_OFF);
                            if (sequenceResult)
                            {
                                result = watchResult;
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// オフセット・ゲインを登録する。
        /// </summary>
        /// <returns>result</returns>
        public OFFSETGAIN_RESULT RegisterOffsetGain()
        {
            OFFSETGAIN_RESULT result = OFFSETGAIN_RESULT.OFFSETGAIN_RESULT_FAILURE;
            // Like ShiftMode, no bit is written unless CheckSysMonData passes first.
            if (!CheckSysMonData()) return result;

            //// Y10 要求ON
            bool sequenceResult = false;
            string devName = "";

            devName = this.GetDeviceAddr(OFFSETGAIN_DEVICE_TYPE.OFFSETGAIN_DEVICE_Y, 10);
            sequenceResult = Write(OFFSETGAIN_DEVICE_RW_DATATYPE.OFFSETGAIN_DEVICE_RW_BIT, devName, (uint)OFFSETGAIN_TOGGLE_VALUE.OFFSETGAIN_VALUE_ON);
            if (sequenceResult)
            {
                //// X10 終了確認
                devName = this.GetDeviceAddr(OFFSETGAIN_DEVICE_TYPE.OFFSETGAIN_DEVICE_X, 10);
                // Waits up to 5000 ms for X10 to read 0 after Y10 is set; Y10 is then cleared
                // whether or not X10 changed.
                OFFSETGAIN_RESULT watchResult = Watch(devName, (int)OFFSETGAIN_TOGGLE_VALUE.OFFSETGAIN_VALUE_OFF, OFFSETGAIN_WRITE_TIMEOUT_DEFAULT);
                if (OFFSETGAIN_RESULT.OFFSETGAIN_RESULT_FAILURE != watchResult)
                {
                    //// X10が返ってきたら、リクエストを解除
                    // Y10 要求OFF
                    devName = this.GetDeviceAddr(OFFSETGAIN_DEVICE_TYPE.OFFSETGAIN_DEVICE_Y, 10);
                    sequenceResult = Write(OFFSETGAIN_DEVICE_RW_DATATYPE.OFFSETGAIN_DEVICE_RW_BIT, devName, (uint)OFFSETGAIN_TOGGLE_VALUE.OFFSETGAIN_VALUE_OFF);
                    if (sequenceResult)
                    {
                        // A TIMEOUT from the first wait is returned as it is. Otherwise a second
                        // wait of up to 5000 ms for X10 to read 1 decides the result, so success
                        // needs X10 to go to 0 and then back to 1.
                        if (OFFSETGAIN_RESULT.OFFSETGAIN_RESULT_TIMEOUT == watchResult)
                        {
                            //// タイムアウト
                            result = watchResult;
                        }
                        else
                        {
                            //// タイムアウト以外
                            //// X10(OFF時も正常)監視
                            devName = this.GetDeviceAddr(OFFSETGAIN_DEVICE_TYPE.OFFSETGAIN_DEVICE_X, 10);
                            result = Watch(devName, (int)OFFSETGAIN_TOGGLE_VALUE.OFFSETGAIN_VALUE_ON, OFFSETGAIN_WRITE_TIMEOUT_DEFAULT);
                        }
                    }
                }
            }

            return result;
        }



        #endregion

        #region DZ接続、CASPecifiedValue取得


        /// <summary>
        /// DZサーバとの接続を開始する
        /// </summary>
        /// <returns>実行可否</returns>
        public bool Open()
        {
            bool retValue = false;
            // Creates the client if needed, then opens the read session. m_open records success
            // for Close, DisposeDzClient and CheckSysMonData, and a failure shows the client's
            // error message.
            GetCabClient();
            if (m_dzClient != null)
            {
                int resultcode = 0;
                retValue = m_dzClient.DeviceReadOpen(ref resultcode);

                if (retValue)
                {
                    m_open = true;
                }
                else
                {
                    ShowNaviErrorMessage();
                }
            }

            return retValue;
        }

        /// <summary>
        /// DZサーバとの接続を終了する
        /// </summary>
        /// <returns>実行可否</returns>
        public bool Close()
        {
            bool retValue = false;
            // Returns false without a call when no session is open. Otherwise m_open is cleared
            // even if DeviceReadClose fails, so a failed close is not tried again later.
            GetCabClient();
            if (m_dzClient != null && m_open)
            {
                int resultcode = 0;
                retValue = m_dzClient.DeviceReadClose(ref resultcode);
                if (!retValue)
                {
                    ShowNaviErrorMessage();
                }
                m_open = false;
            }

            return retValue;
        }

        /// <summary>
        /// スロット情報を取得する。
        /// </summary>
        /// <param name="slotNo">slot no</param>
        /// <param name="switchInfo">switch info</param>
        /// <returns>bool</returns>
        public bool GetSwitchInformationData(int slotNo, ref string switchInfo)
        {
            Byte[] pData = null;
            // The first call is made with a null buffer and size -1. The size it returns is used
            // to allocate pData, and the second call fills that buffer.
            Int32 size = INITIALIZE_VALUE;
            bool ret = true;
            const int offset = 4;
            // switchInfo keeps "0" when the target record is never reached or its type word lacks
            // the tested bit, and in those cases the method still returns true.
            switchInfo = "0";

            GetCabClient();

            if (m_dzClient == null)
            {
                return false;
            }

            //初期化
            int resultCode = 0;
            ret = m_dzClient.GetSystemInformationData((UInt16)SystemInformationProxy.SETTING_INFO_CODE.STI_SLOT_SETTING_INFO, slotNo, ref size, ref pData, ref resultCode);
            if (false == ret)
            {
                return false;
            }

            pData = new Byte[size];

            ret = m_dzClient.GetSystemInformationData((UInt16)SystemInformationProxy.SETTING_INFO_CODE.STI_SLOT_SETTING_INFO, slotNo, ref size, ref pData, ref resultCode);
            if (false == ret)
            {
                return false;
            }

            // All positions are byte offsets into pData: batch is the current record start, and
            // batchByte marks where the target record's three sub-block lengths are stored.
            UInt64 batch = 0;
            UInt64 maxByte = (UInt64)size;
            UInt64 batchByte = 0;
            UInt64 endByte = 0;
            Int64 indexSlot = 0;
            UInt16 type = 0;
            // Records have variable length: each starts with a 16-bit count, and the next record
            // begins (count + 1) * 2 bytes later, so a record whose first word is 5 spans 12
            // bytes.
            while (batch < maxByte)
            {
                UInt16 batchsize = BitConverter.ToUInt16(pData, (int)batch);

                // indexSlot counts records from 0, and the record for slotNo is the one at index
                // slotNo + 1; for slotNo 0 the first record is skipped and the second is parsed.
                if (slotNo + 1 == indexSlot)
                {
                    // The type word sits 4 bytes into the record. INTELLIOFFSETGAIN_CH8 (8) serves
                    // here as a bit mask, so a type of 0x000C passes and 0x0004 stops the scan.
                    type = BitConverter.ToUInt16(pData, (int)(batch + offset));
                    if (0 == (INTELLIOFFSETGAIN_CH8 & type))
                    {
                        break;
                    }

                    // The three sub-block lengths are read at 10, 14 and 18 bytes into the record.
                    // The position first skips a 28-byte fixed part and then each sub-block at two
                    // bytes per unit of its length.
                    batchByte = batch + 10;

                    //生データ読み込み位置を移動する。
                    //受信データ類が1件であっても、2件であっても、1件目の終点にて停止してしまうため
                    batch += 28;

                    UInt16 subsize = BitConverter.ToUInt16(pData, (int)(batchByte));
                    batch += (UInt64)(subsize * 2);

                    subsize = BitConverter.ToUInt16(pData, (int)(batchByte + 4));
                    batch += (UInt64)(subsize * 2);

                    subsize = BitConverter.ToUInt16(pData, (int)(batchByte + 8));
                    batch += (UInt64)(subsize * 2);

                    endByte = batch;
                    // The switch word lies 6 bytes past the end of the third sub-block, and its
                    // top four bits become one uppercase hex digit: 0xA123 >> 12 = 0xA gives "A".
                    UInt16 switchSetting = BitConverter.ToUInt16(pData, (int)(endByte) + 6);

                    switchInfo = Convert.ToString(15 & (switchSetting >> 12), 16).ToUpper();
                    break;
                }

                // Records before the target are skipped using only their leading count.
                batch += (UInt64)((batchsize + 1) * 2);
                indexSlot++;
            }
            return ret;
        }

        /// <summary>
        /// スロット番号を取得する
        /// </summary>
        /// <returns>スロット番号</returns>
        public UInt16 GetSlotNo()
        {
            // Returns the client's GetAdpNo truncated to 16 bits, or 0 when no client exists.
            UInt16 slotNo = 0;

            GetCabClient();
            if (m_dzClient != null)
            {
                slotNo = (UInt16)m_dzClient.GetAdpNo();
            }

            return slotNo;
        }

        /// <summary>
        /// ユニット番号を取得する
        /// </summary>
        /// <returns>ユニット番号</returns>
        public UInt16 GetUnitNo()
        {
            UInt16 unitNo = 0;

            GetCabClient();
            if (m_dzClient != null)
            {
                // The unit number is the client's GetChCnt: the value GetDeviceAddr puts after U,
                // and the one CheckSysMonData compares with each table entry's position.
                unitNo = (UInt16)m_dzClient.GetChCnt();
            }

            return unitNo;
        }

        /// <summary>
        /// ユニット名を取得する
        /// </summary>
        /// <returns>ユニット名</returns>
        public string GetUnitName()
        {
            // An empty string is returned when no client exists; GetDeviceModel below follows the
            // same rule.
            string unitName = "";

            GetCabClient();
            if (m_dzClient != null)
            {
                unitName = m_dzClient.GetUnitName();
            }

            return unitName;
        }

        /// <summary>
        /// 装置形名を取得する
        /// </summary>
        /// <returns>装置形名</returns>
        public string GetDeviceModel()
        {
            string deviceModel = "";

            GetCabClient();
            if (m_dzClient != null)
            {
                deviceModel = m_dzClient.GetDeviceModel();
            }

            return deviceModel;
        }

        /// <summary>
        /// インテリジェントユニット特有のProperCodeを取得する
        /// </summary>
        /// <returns>ユニットのProperCode</returns>
        public UInt32 GetProperCode()
        {
            UInt32 properCode = 0;

            GetCabClient();
            if (m_dzClient != null)
            {
                // 0 means no client exists; CheckSysMonData compares the client's code with each
                // unit-table entry.
                properCode = m_dzClient.GetProperCode();
            }

            return properCode;
        }

        /// <summary>
        /// Selects the FX2N-compatible buffer layout. GetDeviceAddr ignores it, so each caller
        /// picks its own address. The normal layout mostly steps 200 words per channel (562 + 200 *
        /// n), while the compatible layout steps one word (1291 + n). X/Y bits and buffer word 60
        /// are the same in both.
        /// </summary>
        private bool m_fx2nAllocationMode = false;
        
        /// <summary>
        /// FX2N互換の割付モードを設定する。
        /// </summary>
        /// <param name="fx2nAllocationMode">true:FX2N互換の割付を使用する.false:使用しない</param>
        public void SetFx2nAllocationMode(bool fx2nAllocationMode)
        {
            // No check is made; ShiftMode, GetErrorCode, SetOffsetGainMI and the two range readers
            // read the flag each time they build an address.
            m_fx2nAllocationMode = fx2nAllocationMode;
        }

        /// <summary>
        /// ユニット選択画面を表示する。
        /// </summary>
        /// <param name="groupType">groupType</param>
        /// <returns>ユニット選択処理が成功したかどうか</returns>
        public bool ShowUnitSelectDlg(uint groupType)
        {
            //m_dzClientが呼び出し元にてNULLチェックされていない可能性がある場合に
            //配置、切替を念のためチェックする。
            GetCabClient();
            // Returns false without showing the dialog when no client exists.
            if (m_dzClient == null)
            {
                return false;
            }

            StringTable stringTable;
            stringTable = StringTable.CreateStringTable(this);
            // The dialog title comes from the offset/gain group's string range: the group base ID
            // plus the selection-title offset.
            string strTitle = stringTable.GetString((GXW3StringID)(Mileria.GXW3.Resource.StringTable.Group.StringID.IDS_GROUPDLG_OFFSETGAIN_START + Mileria.GXW3.Resource.StringTable.Group.StringID.IDS_CURRENT_CIRCUIT_SELECT_DLG_TITLE));
            m_dzClient.SetTitle(strTitle);

            ST_GD2COMUIINTELLITOOL_UNITCODETYPE[] unitCodeArray = new ST_GD2COMUIINTELLITOOL_UNITCODETYPE[2];

            // Only the MI group is handled; any other groupType returns false before the dialog
            // opens. The two codes, with zero correction codes, are the filter entries passed to
            // the client.
            if (groupType == (uint)OFFSETGAIN_GROUP_TYPE.OFFSETGAIN_GROUP_MI)
            {
                unitCodeArray[0].wProperCode = 0x61E0;
                unitCodeArray[0].wCorrProperCode = 0x0000;
                unitCodeArray[1].wProperCode = 0x61E4;
                unitCodeArray[1].wCorrProperCode = 0x0000;
            }
            else
            {
                return false;
            }

            // The filter is set before DoModal, and the method returns true only when DoModal
            // returns 1 (DLG_OK).
            m_dzClient.SetCodeFilterAry(unitCodeArray, true);
            if (DLG_OK != m_dzClient.DoModal())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 操作Dlg表示前に、実機構成の情報が最新か確認する。
        /// </summary>
        /// <returns>判定結果</returns>
        private bool CheckSysMonData()
        {
            bool ret;

            //m_dzClientが呼び出し元にてNULLチェックされていない可能性がある場合に
            //配置、切替を念のためチェックする。
            GetCabClient();
            if (m_dzClient == null)
            {
                return false;
            }

            // The read session is closed while the system information is fetched and reopened
            // afterwards. Because Close returns false when no session is open, this check fails
            // unless Open was called first.
            ret = Close();

            if (false == ret)
            {
                return false;
            }

            // Set Unit & Slot.
            int status = 0;
            int size = 0;
            // The first call uses a 500-byte buffer and size 0. The buffer is then reallocated to
            // the size that call returned and the call is repeated. Each failure path calls Open
            // so the session is not left closed.
            Byte[] pdata = new Byte[500];
            ret = m_dzClient.GetSystemInformationData((UInt16)SystemInformationProxy.SETTING_INFO_CODE.STI_IO_INPUT_MODULE_SETTING_INFO, 0, ref size, ref pdata, ref status);
            if (false == ret)
            {
                Open();
                return false;
            }

            pdata = new Byte[size];
            ret = m_dzClient.GetSystemInformationData((UInt16)SystemInformationProxy.SETTING_INFO_CODE.STI_IO_INPUT_MODULE_SETTING_INFO, 0, ref size, ref pdata, ref status);
            if (false == ret)
            {
                Open();
                return false;
            }

            // The reopen result counts: if Open fails here, the check fails even though the data
            // was read.
            ret = Open();

            if (false == ret)
            {
                return false;
            }


            UInt32 index = 0;
            // The table holds at most 16 entries of 4 words (8 bytes each), so at most 128 bytes
            // are scanned, and fewer when size is smaller.
            while (index < INTELLI_UNIT_COUNT * INTELLI_UNIT_SIZE * 2)
            {
                uint inputchNo;
                UInt16 adpNo;
                UInt16 propercode;

                // Stops once the index reaches the size the server reported, so a shorter reply
                // ends the scan early.
                if (size <= index)
                {
                    break;
                }

                // Each 8-byte entry holds the GetAdpNo-style value in bytes 0–1 and the unit code
                // in bytes 2–3; entries whose code is 0 are skipped.
                propercode = BitConverter.ToUInt16(pdata, (int)(index + 2));

                if (0 != propercode)
                {
                    // The entry's position is its channel number: byte offset 16 gives 16 / 8 = 2,
                    // and the entry is checked only if that equals GetChCnt.
                    inputchNo = index / (INTELLI_UNIT_SIZE * 2);

                    //// 現在の入力CHか判断
                    if (inputchNo == m_dzClient.GetChCnt())
                    {
                        adpNo = BitConverter.ToUInt16(pdata, (int)(index + 0));

                        //// 現在のProperCode、スロット番号と同じか
                        if (propercode == m_dzClient.GetProperCode() && adpNo == m_dzClient.GetAdpNo())
                        {
                            return true;
                        }
                        else
                        {
                            ShowErrorMessage((GXW3StringID)Mileria.GXW3.Resource.StringTable.Group.StringID.IDS_UNITTOOLDIALOG_INFODLG_ALERT);
                            return false;
                        }
                    }
                }

                index += INTELLI_UNIT_SIZE * 2;
            }

            // Reached when no nonzero entry sits at the GetChCnt position within the returned
            // data; this is reported with the same alert.
            ShowErrorMessage((GXW3StringID)Mileria.GXW3.Resource.StringTable.Group.StringID.IDS_UNITTOOLDIALOG_INFODLG_ALERT);
            return false;
        }

        /// <summary>
        /// オフセット値の書き込みを行う
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="arysOffsetTempVal">offset master value</param>
        /// <param name="chOffsetGainInfo">chOffsetGainInfo</param>
        /// <returns>result</returns>
        public OFFSETGAIN_RESULT SetOffsetMI(uint channel, Int16[] arysOffsetTempVal, UInt32 chOffsetGainInfo)
        {
            // Offset-only write: the channel bitmask goes to offsetCh and gainCh is 0, so the
            // eight zero gains are never written.
            Int16[] arysGainTempVal = new Int16[INTELLIOFFSETGAIN_CH8];
            return SetOffsetGainMI(channel, 0, arysOffsetTempVal, arysGainTempVal, chOffsetGainInfo);
        }

        /// <summary>
        /// ゲイン値の書き込みを行う
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="arysGainTempVal">gain master value</param>
        /// <param name="chOffsetGainInfo">chOffsetGainInfo</param>
        /// <returns>result</returns>
        public OFFSETGAIN_RESULT SetGainMI(uint channel, Int16[] arysGainTempVal, UInt32 chOffsetGainInfo)
        {
            // The mirror of SetOffsetMI: offsetCh is 0, so only the gain values for channels set
            // in chOffsetGainInfo are written.
            Int16[] arysOffsetTempVal = new Int16[INTELLIOFFSETGAIN_CH8];
            return SetOffsetGainMI(0, channel, arysOffsetTempVal, arysGainTempVal, chOffsetGainInfo);
        }
        
        /// <summary>
        /// Used by GetErrorCode and by ClearError's first check; at 500 ms per poll it allows
        /// exactly one read.
        /// </summary>
        private readonly int OFFSETGAIN_READ_TIMEOUT_DEFAULT = 500;

        /// <summary>
        /// Handshake timeout for ShiftMode, ClearError and RegisterOffsetGain: up to 10 polls.
        /// </summary>
        private readonly int OFFSETGAIN_WRITE_TIMEOUT_DEFAULT = 5000;

        /// <summary>
        /// Used for the X11 wait in SetOffsetGainMI: up to 30 polls, with window messages pumped
        /// between them.
        /// </summary>
        private readonly int OFFSETGAIN_WRITE_TIMEOUT_OFFSETGAIN_MI = 15000;
	
        //// オフセット値、ゲイン値の書き込みを行う。
        private OFFSETGAIN_RESULT SetOffsetGainMI(uint offsetCh, uint gainCh, Int16[] arysOffsetTempVal, Int16[] arysGainTempVal, UInt32 chOffsetGainInfo)
        {
            OFFSETGAIN_RESULT result = OFFSETGAIN_RESULT.OFFSETGAIN_RESULT_FAILURE;
            // As in ShiftMode, nothing is written unless CheckSysMonData passes.
            if (!CheckSysMonData()) return result;

            bool sequenceResult = false;
            string devName = "";

            // U00/G4132(FX2N:1321～) 設定CH選択 ※オフセットの設定（Bit毎に"1"を設定してください）
            for (int nIndex = 0; nIndex < INTELLIOFFSETGAIN_CH8; nIndex++)
            {
                //U00/G4132(FX2N:1321) 設定CH選択
                if (!m_fx2nAllocationMode)
                {
                    // The selection words for channel n are 4132 + 2n and 4133 + 2n in the normal
                    // layout, or 1321 + n and 1331 + n in the compatible one. Channel 3 gives
                    // 4138/4139 or 1324/1334.
                    devName = this.GetDeviceAddr(OFFSETGAIN_DEVICE_TYPE.OFFSETGAIN_DEVICE_U, 4132 + (nIndex * 2));
                }
                else
                {
                    devName = this.GetDeviceAddr(OFFSETGAIN_DEVICE_TYPE.OFFSETGAIN_DEVICE_U, 1321 + (nIndex));
                }
                uint value = 0;
                // Bit n of offsetCh selects channel n. All eight words are written every time, so
                // offsetCh 0x05 writes 1 for channels 0 and 2 and 0 for the other six.
                if (((int)offsetCh & (1 << nIndex)) > 0)
                {
                    value = 1;  //// ON
                }

                sequenceResult = Write(OFFSETGAIN_DEVICE_RW_DATATYPE.OFFSETGAIN_DEVICE_RW_WORD, devName, value);
                if (!sequenceResult) break;

                // U00/G4133(FX2N:1331～) 設定CH選択 ※ゲインの設定（Bit毎に"1"を設定してください）
                //U00/G4133(FX2N:1331) 設定CH選択
                if (!m_fx2nAllocationMode)
                {
                    devName = this.GetDeviceAddr(OFFSETGAIN_DEVICE_TYPE.OFFSETGAIN_DEVICE_U, 4133 + (nIndex * 2));
                }
                else
                {
                    devName = this.GetDeviceAddr(OFFSETGAIN_DEVICE_TYPE.OFFSETGAIN_DEVICE_U, 1331 + (nIndex));
                }
                value = 0;
                if (((int)gainCh & (1 << nIndex)) > 0)
                {
                    value = 1;  //// ON
                }

                sequenceResult = Write(OFFSETGAIN_DEVICE_RW_DATATYPE.OFFSETGAIN_DEVICE_RW_WORD, devName, value);
                if (!sequenceResult) break;
            }


            // オフセット値、ゲイン値の書き込み
            for (int nIndex = 0; nIndex < INTELLIOFFSETGAIN_CH8; nIndex++)
            {
                // 設定CH情報が有効な場合
                if (offsetCh != 0 && ((int)chOffsetGainInfo & (1 << nIndex)) > 0)
                {
                    // U00/G562(FX2N:1291～) オフセット値
                    if (!m_fx2nAllocationMode)
                    {
                        // Values are written only for channels set in chOffsetGainInfo, and
                        // offsets only when offsetCh is nonzero. Channel n's offset goes to 562 +
                        // 200n (FX2N 1291 + n) and its gain to 564 + 200n (FX2N 1301 + n), so
                        // channel 3 uses 1162 and 1164.
                        devName = this.GetDeviceAddr(OFFSETGAIN_DEVICE_TYPE.OFFSETGAIN_DEVICE_U, 562 + (200 * nIndex));
                    }
                    else
                    {
                        devName = this.GetDeviceAddr(OFFSETGAIN_DEVICE_TYPE.OFFSETGAIN_DEVICE_U, 1291 + (nIndex));
                    }
                    // The cast to UInt32 sign-extends the Int16, and Write keeps only the low 16
                    // bits, so the two's-complement pattern of a negative value reaches the device
                    // intact.
                    sequenceResult = Write(OFFSETGAIN_DEVICE_RW_DATATYPE.OFFSETGAIN_DEVICE_RW_WORD, devName, (UInt32)arysOffsetTempVal[nIndex]);
                    if (!sequenceResult) break;
                }

                // 設定CH情報が有効な場合
                if (gainCh != 0 && ((int)chOffsetGainInfo & (1 << nIndex)) > 0)
                {
                    // U00/G564(FX2N:1301～) ゲイン値
                    if (!m_fx2nAllocationMode)
                    {
                        devName = this.GetDeviceAddr(OFFSETGAIN_DEVICE_TYPE.OFFSETGAIN_DEVICE_U, 564 + (200 * nIndex));
                    }
                    else
                    {
                        devName = this.GetDeviceAddr(OFFSETGAIN_DEVICE_TYPE.OFFSETGAIN_DEVICE_U, 1301 + (nIndex));
                    }
                    sequenceResult = Write(OFFSETGAIN_DEVICE_RW_DATATYPE.OFFSETGAIN_DEVICE_RW_WORD, devName, (UInt32)arysGainTempVal[nIndex]);
                    if (!sequenceResult) break;
                }
            }

            // Y11 設定値登録要求On
            devName = this.GetDeviceAddr(OFFSETGAIN_DEVICE_TYPE.OFFSETGAIN_DEVICE_Y, 11);
            // Registration handshake: set Y11, wait up to 15000 ms for X11 to read 1 while pumping
            // UI messages, then clear Y11 even after a timeout. SUCCESS or TIMEOUT is returned
            // only if that clear works.
            sequenceResult = Write(OFFSETGAIN_DEVICE_RW_DATATYPE.OFFSETGAIN_DEVICE_RW_BIT, devName, (uint)OFFSETGAIN_TOGGLE_VALUE.OFFSETGAIN_VALUE_ON);
            if (sequenceResult)
            {
                // X11 設定値完了Onまで待ち
                devName = this.GetDeviceAddr(OFFSETGAIN_DEVICE_TYPE.OFFSETGAIN_DEVICE_X, 11);
                OFFSETGAIN_RESULT watchResult = Watch(devName, (int)OFFSETGAIN_TOGGLE_VALUE.OFFSETGAIN_VALUE_ON, OFFSETGAIN_WRITE_TIMEOUT_OFFSETGAIN_MI, true);
                if (OFFSETGAIN_RESULT.OFFSETGAIN_RESULT_FAILURE != watchResult)
                {
                    //X11が返ってきたら、リクエストを解除
                    // Y11(待ちMI) 要求OFF
                    devName = this.GetDeviceAddr(OFFSETGAIN_DEVICE_TYPE.OFFSETGAIN_DEVICE_Y, 11);
                    sequenceResult = Write(OFFSETGAIN_DEVICE_RW_DATATYPE.OFFSETGAIN_DEVICE_RW_BIT, devName, (uint)OFFSETGAIN_TOGGLE_VALUE.OFFSETGAIN_VALUE_OFF);
                    if (sequenceResult)
                    {
                        if (OFFSETGAIN_RESULT.OFFSETGAIN_RESULT_TIMEOUT == watchResult)
                        {
                            // タイムアウト
                            result = watchResult;
                        }
                        else
                        {
                            // タイムアウト以外
                            result = OFFSETGAIN_RESULT.OFFSETGAIN_RESULT_SUCCESS;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// オフセット値、ゲインの範囲取得をする
        /// </summary>
        /// <param name="aryChType">Type Range</param>
        /// <param name="aryChTypeRange">Measuring Range</param>
        /// <returns>result</returns>
        public bool GetCurrentRangeMode(ref Int16[] aryChType, ref Int16[] aryChTypeRange)
        {
            bool result = false;
            string devName = "";
            UInt32 ret = 0;

            // Both arrays need at least eight elements. Each channel's pair is preset to -1 just
            // before it is read; a failed read returns false at once, leaving -1 in the entry that
            // failed and later channels untouched.
            for (int nIndex = 0; nIndex < INTELLIOFFSETGAIN_CH8; nIndex++)
            {
                aryChType[nIndex] = INITIALIZE_VALUE;
                aryChTypeRange[nIndex] = INITIALIZE_VALUE;

                //U00/G453(FX2N:1061)
                if (!m_fx2nAllocationMode)
                {
                    // Channel n reads words 453 + 200n and 454 + 200n, or 1061 + n and 1071 + n in
                    // the compatible layout; channel 2 reads 853 and 854.
                    devName = this.GetDeviceAddr(OFFSETGAIN_DEVICE_TYPE.OFFSETGAIN_DEVICE_U, 453 + (200 * nIndex));
                }
                else
                {
                    devName = this.GetDeviceAddr(OFFSETGAIN_DEVICE_TYPE.OFFSETGAIN_DEVICE_U, 1061 + (nIndex));
                }
                result = Read(OFFSETGAIN_DEVICE_RW_DATATYPE.OFFSETGAIN_DEVICE_RW_WORD, devName, ref ret);
                if (false == result)
                {
                    return false;
                }
                // The 16-bit word is reinterpreted as Int16, so values of 0x8000 and above come
                // out negative.
                aryChType[nIndex] = (Int16)(ret);

                //入力レンジ
                //U00/G454(FX2N:1071)
                if (!m_fx2nAllocationMode)
                {
                    devName = this.GetDeviceAddr(OFFSETGAIN_DEVICE_TYPE.OFFSETGAIN_DEVICE_U, 454 + (200 * nIndex));
                }
                else
                {
                    devName = this.GetDeviceAddr(OFFSETGAIN_DEVICE_TYPE.OFFSETGAIN_DEVICE_U, 1071 + (nIndex));
                }
                result = Read(OFFSETGAIN_DEVICE_RW_DATATYPE.OFFSETGAIN_DEVICE_RW_WORD, devName, ref ret);
                if (false == result)
                {
                    return false;
                }
                aryChTypeRange[nIndex] = (Int16)(ret);
            }
            return true;
        }

        /// <summary>
        /// オフセット値、ゲイン値の範囲取得をする,0x00作成
        /// </summary>
        /// <param name="aryChOffsetGain">offset gain</param>
        /// <param name="aryChTypeRange">Type</param>
        /// <param name="aryChTemperatureUnit">Temperatureunit</param>
        /// <returns>result</returns>
        public bool GetRangeMode(ref Int16[] aryChOffsetGain, ref Int16[] aryChTypeRange, ref Int16[] aryChTemperatureUnit)
        {
            bool result = false;
            string devName = "";
            UInt32 ret = 0;

            // Follows the pattern of GetCurrentRangeMode, with three arrays of at least eight
            // elements, each preset to -1 per channel before its reads.
            for (int nIndex = 0; nIndex < INTELLIOFFSETGAIN_CH8; nIndex++)
            {
                aryChOffsetGain[nIndex] = INITIALIZE_VALUE;
                aryChTypeRange[nIndex] = INITIALIZE_VALUE;
                aryChTemperatureUnit[nIndex] = INITIALIZE_VALUE;

                //U00/G431(FX2N:1041)
                if (!m_fx2nAllocationMode)
                {
                    // Channel n reads 431 + 200n, 430 + 200n and 452 + 200n, or 1041 + n, 1031 + n
                    // and 1051 + n in the compatible layout. Channel 1 reads 631, 630 and 652.
                    devName = this.GetDeviceAddr(OFFSETGAIN_DEVICE_TYPE.OFFSETGAIN_DEVICE_U, 431 + (200 * nIndex));
                }
                else
                {
                    devName = this.GetDeviceAddr(OFFSETGAIN_DEVICE_TYPE.OFFSETGAIN_DEVICE_U, 1041 + (nIndex));
                }
                result = Read(OFFSETGAIN_DEVICE_RW_DATATYPE.OFFSETGAIN_DEVICE_RW_WORD, devName, ref ret);
                if (false == result)
                {
                    return false;
                }
                aryChOffsetGain[nIndex] = (Int16)(ret);

                // 入力レンジ
                //U00/G430(FX2N:1031)
                if (!m_fx2nAllocationMode)
                {
                    devName = this.GetDeviceAddr(OFFSETGAIN_DEVICE_TYPE.OFFSETGAIN_DEVICE_U, 430 + (200 * nIndex));
                }
                else
                {
                    devName = this.GetDeviceAddr(OFFSETGAIN_DEVICE_TYPE.OFFSETGAIN_DEVICE_U, 1031 + (nIndex));
                }
                result = Read(OFFSETGAIN_DEVICE_RW_DATATYPE.OFFSETGAIN_DEVICE_RW_WORD, devName, ref ret);
                if (false == result)
                {
                    return false;
                }
                aryChTypeRange[nIndex] = (Int16)(ret);

                //U00/G452(FX2N:1051)
                if (!m_fx2nAllocationMode)
                {
                    devName = this.GetDeviceAddr(OFFSETGAIN_DEVICE_TYPE.OFFSETGAIN_DEVICE_U, 452 + (200 * nIndex));
                }
                else
                {
                    devName = this.GetDeviceAddr(OFFSETGAIN_DEVICE_TYPE.OFFSETGAIN_DEVICE_U, 1051 + (nIndex));
                }
                result = Read(OFFSETGAIN_DEVICE_RW_DATATYPE.OFFSETGAIN_DEVICE_RW_WORD, devName, ref ret);
                if (false == result)
                {
                    return false;
                }
                aryChTemperatureUnit[nIndex] = (Int16)(ret);
            }
            return true;
        }

        /// <summary>
        /// オフセットゲインの動作モードを取得
        /// </summary>
        /// <param name="operationMode">operationMode</param>
        /// <returns>実行可否</returns>
        public OFFSETGAIN_RESULT GetOperationModeMonitor(ref OFFSETGAIN_OPERATION_MODE operationMode)
        {
            OFFSETGAIN_RESULT ret = OFFSETGAIN_RESULT.OFFSETGAIN_RESULT_FAILURE;
            bool sequenceResult = false;

            string devName = "";
            UInt32 data = 0;

            // Set to UNKNOWN first, so it stays UNKNOWN when the read fails.
            operationMode = OFFSETGAIN_OPERATION_MODE.OFFSETGAIN_OPERATION_MODE_UNKNOWN;

            // U00/G60
            devName = this.GetDeviceAddr(OFFSETGAIN_DEVICE_TYPE.OFFSETGAIN_DEVICE_U, 60);
            sequenceResult = Read(OFFSETGAIN_DEVICE_RW_DATATYPE.OFFSETGAIN_DEVICE_RW_WORD, devName, ref data);
            if (sequenceResult)
            {
                // The raw word is cast straight to the enum: 0 to 3 map to named modes, and any
                // other value gives an unnamed enum value. It can never be UNKNOWN (-1), because
                // the word is widened without sign.
                operationMode = (OFFSETGAIN_OPERATION_MODE)data;
                ret = OFFSETGAIN_RESULT.OFFSETGAIN_RESULT_SUCCESS;
            }

            return ret;
        }

        #endregion
    }
}
