// Stand-in for the analog input unit behind the host's communication server: one unit a process,
// loaded from a key=value file (OFFSETGAIN_UNIT, else unit.txt beside the program), whose buffer
// words answer the handshakes of the unit's Y bits (bits of word 70) on its X bits (bits of word 69).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace Mileria.GXW3.Dialog.UnitTool.UnitToolOperation.Managed.UnitToolGroup.UnitToolCommonOperationControllerFXV
{
    /// <summary>通信サーバの先にあるユニットの模擬</summary>
    public class SimulatedUnit
    {
        public const int X_WORD = 69;
        public const int Y_WORD = 70;
        private const uint PROPERCODE_FX2N = 0x61E4;
        private const ushort MODECODE_STANDARD = 0x4144;
        private const ushort MODECODE_OFFSETGAIN = 0x4664;

        private static SimulatedUnit s_current;

        public string UnitName = "";
        public string DeviceModel = "";
        public uint ProperCode;
        public int AdpNo;
        public int UnitNo;
        public ushort SwitchSetting;
        private Dictionary<int, ushort> m_words = new Dictionary<int, ushort>();

        /// <summary>このプロセスのユニット。初回にOFFSETGAIN_UNITのファイル、なければunit.txtから読み込みます。</summary>
        public static SimulatedUnit Current
        {
            get
            {
                if (null == s_current)
                {
                    Load(Environment.GetEnvironmentVariable("OFFSETGAIN_UNIT") ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "unit.txt"));
                }
                return s_current;
            }
        }

        /// <summary>ユニットファイルを読み込み、このプロセスのユニットとします。</summary>
        /// <param name="path">key=value形式のユニットファイル</param>
        public static void Load(string path)
        {
            SimulatedUnit unit = new SimulatedUnit();
            foreach (string line in File.ReadAllLines(path))
            {
                int separator = line.IndexOf('=');
                if (line.TrimStart().StartsWith("#") || separator < 0)
                {
                    continue;
                }
                string key = line.Substring(0, separator).Trim();
                string value = line.Substring(separator + 1).Trim();
                switch (key)
                {
                    case "UnitName": unit.UnitName = value; break;
                    case "DeviceModel": unit.DeviceModel = value; break;
                    case "ProperCode": unit.ProperCode = ParseNumber(value); break;
                    case "AdpNo": unit.AdpNo = (int)ParseNumber(value); break;
                    case "UnitNo": unit.UnitNo = (int)ParseNumber(value); break;
                    case "SwitchSetting": unit.SwitchSetting = (ushort)ParseNumber(value); break;
                    default: unit.m_words[int.Parse(key.Substring(1))] = (ushort)ParseNumber(value); break;
                }
            }
            s_current = unit;
        }

        /// <summary>10進数、または0xを付けた16進数を解釈します。</summary>
        private static uint ParseNumber(string text)
        {
            if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            {
                return uint.Parse(text.Substring(2), NumberStyles.HexNumber);
            }
            return (uint)int.Parse(text);
        }

        /// <summary>バッファメモリのワードを読み出します。</summary>
        public ushort GetWord(int address)
        {
            ushort value;
            m_words.TryGetValue(address, out value);
            return value;
        }

        /// <summary>バッファメモリのワードを書き込みます。Y信号の変化にはユニットが応答します。</summary>
        public void SetWord(int address, ushort value)
        {
            ushort previous = GetWord(address);
            m_words[address] = value;
            if (Y_WORD == address)
            {
                AnswerY(previous, value);
            }
        }

        /// <summary>ワードのビットを読み出します。</summary>
        public bool GetBit(int address, int bit)
        {
            return 0 != (GetWord(address) & (1 << bit));
        }

        /// <summary>ワードのビットを書き込みます。</summary>
        public void SetBit(int address, int bit, bool on)
        {
            int mask = 1 << bit;
            SetWord(address, (ushort)(on ? (GetWord(address) | mask) : (GetWord(address) & ~mask)));
        }

        /// <summary>Y信号の立ち上がり、立ち下がりに応じてX信号とバッファメモリを更新します。</summary>
        private void AnswerY(ushort previous, ushort current)
        {
            bool fx2n = (PROPERCODE_FX2N == ProperCode);
            // Y9: モードコード2ワードによる動作モード切替 (X9はOFFのまま)
            if (Rising(previous, current, 9))
            {
                ushort modeCode1 = GetWord(fx2n ? 126 : 296);
                ushort modeCode2 = GetWord(fx2n ? 127 : 297);
                if (MODECODE_STANDARD == modeCode1 && MODECODE_OFFSETGAIN == modeCode2)
                {
                    SetBit(X_WORD, 10, true);
                    SetBit(X_WORD, 0, false);
                }
                else if (MODECODE_OFFSETGAIN == modeCode1 && MODECODE_STANDARD == modeCode2)
                {
                    SetBit(X_WORD, 0, true);
                    SetBit(X_WORD, 10, false);
                }
            }
            // Y10: 登録要求ONでX10 OFF、要求OFFでX10 ON
            if (Rising(previous, current, 10))
            {
                SetBit(X_WORD, 10, false);
            }
            else if (Rising(current, previous, 10))
            {
                SetBit(X_WORD, 10, true);
            }
            // Y11: X11が追従
            SetBit(X_WORD, 11, 0 != (current & (1 << 11)));
            // Y15: エラークリア
            if (Rising(previous, current, 15))
            {
                SetBit(X_WORD, 15, false);
                SetWord(fx2n ? 29 : 0, 0);
            }
        }

        private static bool Rising(ushort previous, ushort current, int bit)
        {
            return 0 == (previous & (1 << bit)) && 0 != (current & (1 << bit));
        }
    }
}
