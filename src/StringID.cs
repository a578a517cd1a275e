/*
 * Names the numeric string IDs that the IntelliOffset offset/gain unit tool uses to fetch its
 * localized texts, so dialog and error code can refer to texts by name rather than by raw number.
 * The constants fall into rough groups: operation and communication error messages, confirmation
 * and progress texts, dialog captions and buttons, channel names 1 to 8 in two spellings (with and
 * without a space), input type, range and temperature-unit labels, and error-detail headings. Each
 * local ID is a contiguous integer from 2000001 through 2000096 cast to the string-table ID type.
 * The last two entries are not new numbers but reuse IDs that the host's common resource already
 * defines.
 */
using System;

namespace Mileria.GXW3.Dialog.UnitTool.UnitToolOperation.Managed.UnitToolGroup.OffsetGainMITypeFXV
{
    /// <summary>
    /// Holds only compile-time constants and has no access modifier, so it is internal to this
    /// assembly. Because the fields are const, C# copies their values into each caller at compile
    /// time, so changing a number here needs a rebuild of every user. Each number must match an
    /// entry in the unit tool string table, and two names sharing one number would show the same
    /// text. Const fields may only have a primitive, string or enum type, so the string-table ID
    /// type must be an enum. The two host-common entries take their numbers from constants in the
    /// common resource, so they follow those values.
    /// </summary>
    class StringID
    {        
				///module.xmlの<stringTableAccessor>/<stringTableFilePathList>にあるstringtable_unittools.xmlに記述する文字列IDの定義値です。
			///stringID   
        /// <summary>ERR_OFFSET </summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_OFFSET_ERR = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000001;   
        /// <summary>ERR_GAIN </summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_GAIN_ERR = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000002;   
        /// <summary>ERR_UNIT </summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_UNIT_ERR = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000003;   
        /// <summary>IntelliOffset(Intelli-Offset)の変更をする場合、すべてのユニットにあるチャンネルをOFFにしてください。全てチャンネルを確認してください。OFFにしていないチャンネルがある場合、変更はできません。IntelliOffsetの変更をキャンセルしてもよろしいでしょうか？ </summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_CHANGE_SET = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000004;   
        /// <summary>Entering end maintenance mode </summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_END_VER = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000005;   
        /// <summary>Execute offset/gain function, please select an channel. </summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_CH_SELECT_ERR = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000006;   
        /// <summary>確認 </summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_CONFIRMATION_OFFSET = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000007;   
        /// <summary>確認 </summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_CONFIRMATION_GAIN = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000008;   
        /// <summary>MODE_ERROR </summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_MODE_ERR = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000009;   
        /// <summary>REGIST_ERROR </summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_REGIST_ERR = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000010;   
        /// <summary>IntelliOffset_NORMALMODE_SHIFT_ERROR </summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_NORMALMODE_SHIFT_ERR = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000011;   
        /// <summary>IntelliOffset_ERRCLEAR_ERROR </summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_ERRCLEAR_ERR = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000012;   
        /// <summary>エラーコードの取得に失敗 </summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_ERR_COMOPEN = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000013;   
        /// <summary>初期化：Offset/Gain操作エラーのエラーコード </summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_ERRCODE_DEFAULT = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000014;   
        /// <summary>ハードウェアスイッチ情報の取得に失敗が発生しました。 </summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_ERR_GET_HW_SWICH_INFO = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000015;   
        /// <summary>通信に失敗が発生しました。 </summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_ERR_COMMUNICATION = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000016;   
        /// <summary>Regist IntelliOffset </summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_REGIST_VER = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000017;   
        /// <summary>Entering maintenance mode </summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_START_VER_MI = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000018;   
        /// <summary>Mode error </summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_MODEUNKOWN_ERR = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000019;   
        /// <summary>Offset or Gain mode shift failed. </summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_OFFSETGAIN_SHIFT_ERR = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000020;   
        /// <summary>Offset/Gain setting </summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_OFFSET_GAIN_SETTING = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000021;   
        /// <summary>Execute setting </summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_EXCUTE_SETTING = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000022;   
        /// <summary>Target unit </summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_TARGET_UNIT = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000023;   
        /// <summary>Error code </summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_ERROR_CODE = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000024;   
        /// <summary>Error clear </summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_ERROR_CLEAR = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000025;   
        /// <summary>Error detail </summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_ERROR_DETAIL = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000026;   
        /// <summary>Select Channel </summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_SELECT_CHANNEL = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000027;   
        /// <summary>Offset </summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_OFFSET_STATE = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000028;   
        /// <summary>Gain </summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_GAIN_STATE = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000029;   
        /// <summary>Offset setting </summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_OFFSET_SETTING = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000030;   
        /// <summary>Gain setting </summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_GAIN_SETTING = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000031;   
        /// <summary>Close </summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_DIALOG_CLOSE = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000032;   
        /// <summary>1 ch</summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_CHANNEL1 = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000033;   
        /// <summary>2 ch</summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_CHANNEL2 = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000034;   
        /// <summary>3 ch</summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_CHANNEL3 = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000035;   
        /// <summary>4 ch</summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_CHANNEL4 = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000036;   
        /// <summary>5 ch</summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_CHANNEL5 = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000037;   
        /// <summary>6 ch</summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_CHANNEL6 = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000038;   
        /// <summary>7 ch</summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_CHANNEL7 = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000039;   
        /// <summary>8 ch</summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_CHANNEL8 = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000040;   
        /// <summary>Please read the setup description before using.  </summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_DLG_DESCRIPTION = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000041;   
        /// <summary>1ch</summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_CHANNEL1_LABEL = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000042;   
        /// <summary>2ch</summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_CHANNEL2_LABEL = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000043;   
        /// <summary>3ch</summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_CHANNEL3_LABEL = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000044;   
        /// <summary>4ch</summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_CHANNEL4_LABEL = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000045;   
        /// <summary>5ch</summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_CHANNEL5_LABEL = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000046;   
        /// <summary>6ch</summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_CHANNEL6_LABEL = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000047;   
        /// <summary>7ch</summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_CHANNEL7_LABEL = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000048;   
        /// <summary>8ch</summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_CHANNEL8_LABEL = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000049;   
        /// <summary>エラー詳細</summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_ERROR_INFO_DETAIL = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000050;   
        /// <summary>コード</summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_CODE = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000051;   
        /// <summary>内容</summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_CONTENT = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000052;   
        /// <summary>対処</summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_DISPOSAL = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000053;   
        /// <summary>内容が不明</summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_ERR_UNKNOWN_DESCRIPTION = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000054;   
        /// <summary>対処が不明</summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_ERR_UNKNOWN_SOLUTION = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000055;   
        /// <summary>ユニット換算取得失敗</summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_UNIT_CHANGE_ERROR = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000056;   
        /// <summary>Voltage</summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_VOLTAGE_LABEL = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000057;   
        /// <summary>Current</summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_CURRENT_LABEL = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000058;   
        /// <summary>TP</summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_RTD_LABEL = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000059;   
        /// <summary>TC</summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_THERMOCOUPLE_LABEL = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000060;   
        /// <summary>℃</summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_MI_TEMPERATURE_UNIT_CEL = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000061;   
        /// <summary>℉</summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_MI_TEMPERATURE_UNIT_FAH = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000062;   
        /// <summary>Factory setting</summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_FACTROY_SETTING = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000063;   
        /// <summary>Change limit</summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_CONVERSION_BAN = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000064;   
        /// <summary>K</summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_MI_RANGE_K = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000065;   
        /// <summary>J</summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_MI_RANGE_J = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000066;   
        /// <summary>T</summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_MI_RANGE_T = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000067;   
        /// <summary>B</summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_MI_RANGE_B = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000068;   
        /// <summary>R</summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_MI_RANGE_R = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000069;   
        /// <summary>S</summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_MI_RANGE_S = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000070;   
        /// <summary>PT</summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_MI_RANGE_PT = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000071;   
        /// <summary>NI</summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_MI_RANGE_NI = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000072;   
        /// <summary>—</summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_HYPHEN = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000073;   
        /// <summary>Input Type</summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_INPUT_TYPE = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000074;   
        /// <summary>Input Range</summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_INPUT_RANGE = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000075;   
        /// <summary>Temperatur unit</summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_TEMPRATURE_UNIT = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000076;   
        /// <summary>入力値取得エラー</summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_MI_OFFSET_INPUTVAL_ERR = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000077;   
        /// <summary>入力値取得エラー</summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_MI_GAIN_INPUTVAL_ERR = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000078;   
        /// <summary>移動中</summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_OFFSET_PROGRESS = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000079;   
        /// <summary>移動中</summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_GAIN_PROGRESS = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000080;   
        /// <summary>入力値エラー</summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_INPUTVAL_GUIDANCE0 = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000081;   
        /// <summary>オフセット値操作エラー</summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_INPUTVAL_GUIDANCE1 = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000082;   
        /// <summary>ゲイン値操作エラー</summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_INPUTVAL_GUIDANCE2 = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000083;   
        /// <summary>スイッチ一のユニットが電位又はセロが変化している</summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_MI_OFFSET_TEMPVAL = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000084;   
        /// <summary>スイッチ一のユニットが電位又はセロが変化している</summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_MI_GAIN_TEMPVAL = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000085;   
        /// <summary>入力値エラー</summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_MI_INPUT_TEMPVAL_ERR = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000086;   
        /// <summary>Because it is the Equal - Intelli Offset is unavailable in 2 channel common use model.</summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_MODE_2CHCONVERSION_ERR = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000087;   
        /// <summary>不明のエラーコードです。</summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_MI_ERR_UNKNOWN_DESCRIPTION = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000088;   
        /// <summary>プログラム動作停止後Unitを再起動したのちに再試行して下さい。</summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_MI_ERR_UNKNOWN_SOLUTION = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000089;   
        /// <summary>4 to 20mA</summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_MI_CURRENT_RANGE_4_TO_20 = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000090;   
        /// <summary>0 to 20mA</summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_MI_CURRENT_RANGE_0_TO_20 = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000091;   
        /// <summary>-20 to 20mA</summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_MI_CURRENT_RANGE_MINUS20_TO_20 = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000092;   
        /// <summary>1 to 5V</summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_MI_VOLTAGE_RANGE_1_TO_5 = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000093;   
        /// <summary>0 to 5V</summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_MI_VOLTAGE_RANGE_0_TO_5 = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000094;   
        /// <summary>-10 to 10V</summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_MI_VOLTAGE_RANGE_MINUS10_TO_10 = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000095;   
        /// <summary>0 to 10V</summary>     
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_INTELLIOFFSET_MI_VOLTAGE_RANGE_0_TO_10 = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)2000096;
        /// <summary>アプリケーション名(ホスト共通の文字列ID)</summary>
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_COMMON_APPNAME = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)Mileria.GXW3.Resource.Common.StringID.IDS_COMMON_APPNAME;
        /// <summary>エラー解除できない(ホスト共通の文字列ID)</summary>
        public const Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID IDS_CTL_ERRL_WARN_MSG_CPUSTOP = (Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID)Mileria.GXW3.Resource.Common.StringID.IDS_CTL_ERRL_WARN_MSG_CPUSTOP;
    }
}
