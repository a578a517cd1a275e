// Stand-in for the host's string IDs that the plug-in uses: the common IDs
// (Mileria.GXW3.Resource.Common.StringID) and the unit tool group's IDs
// (Mileria.GXW3.Resource.StringTable.Group.StringID). Their texts are in stringtable_host.xml.
namespace Mileria.GXW3.Resource.Common
{
    /// <summary>ホスト共通の文字列ID</summary>
    public class StringID
    {
        public const int IDS_COMMON_APPNAME = 1000001;
        public const int IDS_COMMON_COMMERR = 1000002;
        public const int IDS_BASE_NULL_STRING = 1000003;
        public const int IDS_CTL_ERRL_CONFIRM_MSG_CONFIRM = 1000004;
        public const int IDS_CTL_ERRL_WARN_MSG_TIMEOUT = 1000005;
        public const int IDS_CTL_ERRL_WARN_MSG_SWITCHINFO = 1000006;
        public const int IDS_CTL_ERRL_WARN_MSG_NORMAL = 1000007;
        public const int IDS_CTL_ERRL_WARN_MSG_MODESHIFTTIMEOUT = 1000008;
        public const int IDS_CTL_ERRL_WARN_MSG_CPUSTOP = 1000009;
        public const int IDS_GXW_STRING_ERRL_WARN_MSG_ERR = 1000010;
        public const int IDS_GXW_STRING_MODE_ERR_MSG = 1000011;
        public const int IDS_UNIT_TOOL_NONDETAILS = 1000012;
        public const int IDS_UNIT_TOOL_NONDETAILS2 = 1000013;
    }
}

namespace Mileria.GXW3.Resource.StringTable.Group
{
    /// <summary>ユニットツールグループの文字列ID</summary>
    public class StringID
    {
        /// <summary>オフセット・ゲイン設定グループの先頭ID。グループ内の番号を加えて使用します。</summary>
        public const int IDS_GROUPDLG_OFFSETGAIN_START = 1100000;
        public const int IDS_UNITTOOLDIALOG_ERRORMSG = 1;
        public const int IDS_CURRENT_CIRCUIT_SELECT_DLG_TITLE = 2;
        public const int IDS_UNITTOOLDIALOG_INFODLG_ALERT = 1200001;
    }
}
