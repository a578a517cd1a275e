// Stand-in for the host's communication server client (the unit tool common operation controller)
// and the host's unit selection. Every proxy works on SimulatedUnit.Current; no window is shown.
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Mileria.GXW3.Dialog.UnitTool.UnitToolOperation.Managed.UnitToolGroup.UnitToolCommonOperationControllerFXV
{
    /// <summary>ユニット選択のフィルタに使うユニットコード</summary>
    public struct ST_GD2COMUIINTELLITOOL_UNITCODETYPE
    {
        public ushort wProperCode;
        public ushort wCorrProperCode;
    }

    /// <summary>システム情報</summary>
    public class SystemInformationProxy
    {
        /// <summary>システム情報の種別</summary>
        public enum SETTING_INFO_CODE : ushort
        {
            STI_SLOT_SETTING_INFO = 1,
            STI_IO_INPUT_MODULE_SETTING_INFO = 2,
        }
    }

    /// <summary>通信サーバの操作</summary>
    public interface IUnitToolCommonOperationControllerFXV
    {
        bool Initialize();
        bool SetInitialParameter(ref int errCode);
        void SetTitle(string title);
        void SetCodeFilterAry(ST_GD2COMUIINTELLITOOL_UNITCODETYPE[] unitCodeArray, bool filter);
        int DoModal();
        bool DeviceReadOpen(ref int resultCode);
        bool DeviceReadClose(ref int resultCode);
        bool DeviceReadRun(ulong bitCount, ulong wordCount, ulong extWordCount, ulong extAddressCount,
                           string bitAddr, string wordAddr, string extWordAddr, string extAddressAddr,
                           ref ushort[] bitDevice, ref ushort[] wordDevice, ref ulong[] extWord, ref ulong[] extAddress,
                           int readErrByte, ref int resultCode);
        bool DeviceWriteRun(ulong bitCount, ulong wordCount, ulong extWordCount, ulong extAddressCount,
                            string bitAddr, string wordAddr, string extWordAddr, string extAddressAddr,
                            ushort[] bitDevice, ushort[] wordDevice, ulong[] extWord, ulong[] extAddress,
                            ref int resultCode);
        bool GetSystemInformationData(ushort infoCode, int slotNo, ref int size, ref byte[] data, ref int resultCode);
        int GetAdpNo();
        int GetChCnt();
        string GetUnitName();
        string GetDeviceModel();
        uint GetProperCode();
        void ShowNaviErrorMessage();
    }

    /// <summary>通信サーバのクライアント</summary>
    public class UnitToolCommonOperationControllerFXVProxy : IUnitToolCommonOperationControllerFXV, IDisposable
    {
        private const int RESULT_ERROR = 1;
        private static readonly Regex s_address = new Regex(@"^U([0-9A-F]+)\\G([0-9]+)(?:\.([0-9A-F]))?$");

        private string m_title = "";
        private ST_GD2COMUIINTELLITOOL_UNITCODETYPE[] m_unitCodeArray = new ST_GD2COMUIINTELLITOOL_UNITCODETYPE[0];
        private bool m_filter;
        private string m_lastError = "";

        public bool Initialize()
        {
            return true;
        }

        public bool SetInitialParameter(ref int errCode)
        {
            errCode = 0;
            return true;
        }

        public void SetTitle(string title)
        {
            m_title = title;
        }

        public void SetCodeFilterAry(ST_GD2COMUIINTELLITOOL_UNITCODETYPE[] unitCodeArray, bool filter)
        {
            m_unitCodeArray = unitCodeArray;
            m_filter = filter;
        }

        /// <summary>ユニット選択。ユニットのProperCodeがフィルタにあれば1(OK)、なければ2(キャンセル)。</summary>
        public int DoModal()
        {
            foreach (ST_GD2COMUIINTELLITOOL_UNITCODETYPE unitCode in m_unitCodeArray)
            {
                if (unitCode.wProperCode == SimulatedUnit.Current.ProperCode)
                {
                    return 1;
                }
            }
            return 2;
        }

        public bool DeviceReadOpen(ref int resultCode)
        {
            resultCode = 0;
            return true;
        }

        public bool DeviceReadClose(ref int resultCode)
        {
            resultCode = 0;
            return true;
        }

        public bool DeviceReadRun(ulong bitCount, ulong wordCount, ulong extWordCount, ulong extAddressCount,
                                  string bitAddr, string wordAddr, string extWordAddr, string extAddressAddr,
                                  ref ushort[] bitDevice, ref ushort[] wordDevice, ref ulong[] extWord, ref ulong[] extAddress,
                                  int readErrByte, ref int resultCode)
        {
            int word;
            int bit;
            resultCode = RESULT_ERROR;
            if (1 == bitCount)
            {
                if (!Parse(bitAddr, true, out word, out bit))
                {
                    return false;
                }
                bitDevice[0] = (ushort)(SimulatedUnit.Current.GetBit(word, bit) ? 1 : 0);
            }
            if (1 == wordCount)
            {
                if (!Parse(wordAddr, false, out word, out bit))
                {
                    return false;
                }
                wordDevice[0] = SimulatedUnit.Current.GetWord(word);
            }
            resultCode = 0;
            return true;
        }

        public bool DeviceWriteRun(ulong bitCount, ulong wordCount, ulong extWordCount, ulong extAddressCount,
                                   string bitAddr, string wordAddr, string extWordAddr, string extAddressAddr,
                                   ushort[] bitDevice, ushort[] wordDevice, ulong[] extWord, ulong[] extAddress,
                                   ref int resultCode)
        {
            int word;
            int bit;
            resultCode = RESULT_ERROR;
            if (1 == bitCount)
            {
                if (!Parse(bitAddr, true, out word, out bit))
                {
                    return false;
                }
                SimulatedUnit.Current.SetBit(word, bit, 0 != bitDevice[0]);
            }
            if (1 == wordCount)
            {
                if (!Parse(wordAddr, false, out word, out bit))
                {
                    return false;
                }
                SimulatedUnit.Current.SetWord(word, wordDevice[0]);
            }
            resultCode = 0;
            return true;
        }

        /// <summary>"U(ユニット番号16進)\G(ワード10進)"、ビットは".(ビット16進)"を付けたアドレスを解釈します。</summary>
        private bool Parse(string addr, bool isBit, out int word, out int bit)
        {
            Match match = s_address.Match(addr ?? "");
            word = 0;
            bit = -1;
            if (!match.Success || isBit != match.Groups[3].Success || Convert.ToInt32(match.Groups[1].Value, 16) != SimulatedUnit.Current.UnitNo)
            {
                m_lastError = string.Format("The device {0} is not on unit {1:X}.", addr, SimulatedUnit.Current.UnitNo);
                return false;
            }
            word = int.Parse(match.Groups[2].Value);
            if (isBit)
            {
                bit = Convert.ToInt32(match.Groups[3].Value, 16);
            }
            return true;
        }

        /// <summary>システム情報を取得します。sizeは常に設定し、dataはその大きさがあれば埋めます。</summary>
        public bool GetSystemInformationData(ushort infoCode, int slotNo, ref int size, ref byte[] data, ref int resultCode)
        {
            SimulatedUnit unit = SimulatedUnit.Current;
            byte[] info;
            if ((ushort)SystemInformationProxy.SETTING_INFO_CODE.STI_SLOT_SETTING_INFO == infoCode)
            {
                // Records 0 to slotNo hold only their word count (1). The asked slot's record follows:
                // 17 words after its count, type 8 at byte 4, three empty variable blocks whose sizes
                // are at bytes 10, 14 and 18, and the switch setting at byte 34.
                int record = (slotNo + 1) * 4;
                info = new byte[record + 36];
                for (int index = 0; index < record; index += 4)
                {
                    Put(info, index, 1);
                }
                Put(info, record, 17);
                Put(info, record + 4, 8);
                Put(info, record + 34, unit.SwitchSetting);
            }
            else if ((ushort)SystemInformationProxy.SETTING_INFO_CODE.STI_IO_INPUT_MODULE_SETTING_INFO == infoCode)
            {
                // Entries of 8 bytes up to the last installed one (at most 16); entry UnitNo holds the
                // adapter number and the proper code. A unit outside the 16 entries leaves it empty.
                info = new byte[unit.UnitNo < 16 ? (unit.UnitNo + 1) * 8 : 0];
                if (unit.UnitNo < 16)
                {
                    Put(info, unit.UnitNo * 8, unit.AdpNo);
                    Put(info, unit.UnitNo * 8 + 2, unit.ProperCode);
                }
            }
            else
            {
                m_lastError = string.Format("The system information {0} is unknown.", infoCode);
                resultCode = RESULT_ERROR;
                return false;
            }
            size = info.Length;
            if (null != data && data.Length >= info.Length)
            {
                Array.Copy(info, data, info.Length);
            }
            resultCode = 0;
            return true;
        }

        private static void Put(byte[] data, int offset, long value)
        {
            data[offset] = (byte)value;
            data[offset + 1] = (byte)(value >> 8);
        }

        public int GetAdpNo()
        {
            return SimulatedUnit.Current.AdpNo;
        }

        public int GetChCnt()
        {
            return SimulatedUnit.Current.UnitNo;
        }

        public string GetUnitName()
        {
            return SimulatedUnit.Current.UnitName;
        }

        public string GetDeviceModel()
        {
            return SimulatedUnit.Current.DeviceModel;
        }

        public uint GetProperCode()
        {
            return SimulatedUnit.Current.ProperCode;
        }

        /// <summary>最後に失敗した処理の内容を表示します。</summary>
        public void ShowNaviErrorMessage()
        {
            MessageBox.Show(m_lastError, "Communication server", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void Dispose()
        {
        }
    }
}
