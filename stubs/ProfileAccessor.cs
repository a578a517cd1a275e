// Stand-in for the host's module profile access (...UnitToolGroup.ProfileAccess): reads the errors
// and alarms of a device model from profile_<device model>.txt beside the program, one a line:
// Error=<hex code>;<cause>;<solution> or Alarm=<hex code>;<cause>;<solution>.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace Mileria.GXW3.Dialog.UnitTool.UnitToolOperation.Managed.UnitToolGroup.ProfileAccess
{
    /// <summary>エラー情報</summary>
    public struct ST_ERROR_INFO
    {
        public int iErrorCode;
        public string szCause;
        public string szSolution;
    }

    /// <summary>アラーム情報</summary>
    public struct ST_ALARM_INFO
    {
        public int iAlarmCode;
        public string szCause;
        public string szSolution;
    }

    /// <summary>プロファイルアクセス</summary>
    public interface IProfileAccessor : IDisposable
    {
        bool Initialize(string deviceModel);
        bool GetErrorInfo(ref List<ST_ERROR_INFO> errorInfoList);
        bool GetAlarmInfo(ref List<ST_ALARM_INFO> alarmInfoList);
    }

    /// <summary>装置形名のプロファイルファイルを読み込むプロファイルアクセス</summary>
    public class ProfileAccessor : IProfileAccessor
    {
        private string[] m_lines;

        /// <summary>装置形名のプロファイルを読み込みます。プロファイルがなければfalse。</summary>
        public bool Initialize(string deviceModel)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "profile_" + deviceModel + ".txt");
            if (!File.Exists(path))
            {
                return false;
            }
            m_lines = File.ReadAllLines(path);
            return true;
        }

        public bool GetErrorInfo(ref List<ST_ERROR_INFO> errorInfoList)
        {
            foreach (string[] entry in Entries("Error="))
            {
                ST_ERROR_INFO info = new ST_ERROR_INFO();
                info.iErrorCode = int.Parse(entry[0].Substring(2), NumberStyles.HexNumber);
                info.szCause = entry[1];
                info.szSolution = entry[2];
                errorInfoList.Add(info);
            }
            return true;
        }

        public bool GetAlarmInfo(ref List<ST_ALARM_INFO> alarmInfoList)
        {
            foreach (string[] entry in Entries("Alarm="))
            {
                ST_ALARM_INFO info = new ST_ALARM_INFO();
                info.iAlarmCode = int.Parse(entry[0].Substring(2), NumberStyles.HexNumber);
                info.szCause = entry[1];
                info.szSolution = entry[2];
                alarmInfoList.Add(info);
            }
            return true;
        }

        /// <summary>種別の行をコード、原因、対処に分けて返します。</summary>
        private IEnumerable<string[]> Entries(string kind)
        {
            foreach (string line in m_lines)
            {
                if (line.StartsWith(kind))
                {
                    yield return line.Substring(kind.Length).Split(new char[] { ';' }, 3);
                }
            }
        }

        public void Dispose()
        {
            m_lines = null;
        }
    }
}
