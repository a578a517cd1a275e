/*
 * Exercises the offset/gain handler against the simulated unit, reading results back from the
 * unit's words and X/Y bits. Each test first loads a unit with Unit.Load, adding lines such as
 * ProperCode, UnitNo or G-prefixed word presets after the stub's unit.txt, and only then builds a
 * handler, so the handler works on that unit. OpenHandler opens it and picks the allocation mode.
 * That mode changes which word addresses the handler uses, so the same steps are asserted at a
 * different set of addresses for each mode.
 */
using Mileria.GXW3.Dialog.UnitTool.UnitToolOperation.Managed.UnitToolGroup.OffsetGainMITypeFXV;
using Mileria.GXW3.Dialog.UnitTool.UnitToolOperation.Managed.UnitToolGroup.UnitToolCommonOperationControllerFXV;
using System.Linq;
using Xunit;
using Handler = Mileria.GXW3.Dialog.UnitTool.UnitToolOperation.Managed.UnitToolGroup.OffsetGainMITypeFXV.OffsetGainCabHandler;

namespace OffsetGainTests
{
    /// <summary>The handler's jobs on the simulated unit.</summary>
    public class HandlerTests
    {
        private const Handler.OFFSETGAIN_RESULT SUCCESS = Handler.OFFSETGAIN_RESULT.OFFSETGAIN_RESULT_SUCCESS;

        /// <summary>
        /// Open must succeed before the mode is set; the flag alone moves the expected addresses,
        /// for example the mode word from 296 to 126.
        /// </summary>
        private static Handler OpenHandler(bool fx2n)
        {
            Handler handler = new Handler();
            Assert.True(handler.Open());
            handler.SetFx2nAllocationMode(fx2n);
            return handler;
        }

        [Fact]
        public void UnitSelectionTakesOnlyTheListedProperCodes()
        {
            // 0x61E1 is refused at index 0, while 0x61E4 is accepted at index 0 but not at index
            // 1, and after Open the handler reports that same code.
            Unit.Load("ProperCode=0x61E1");
            Assert.False(new Handler().ShowUnitSelectDlg(0));
            Unit.Load("ProperCode=0x61E4");
            Handler handler = new Handler();
            Assert.False(handler.ShowUnitSelectDlg(1));
            Assert.True(handler.ShowUnitSelectDlg(0));
            Assert.True(handler.Open());
            Assert.Equal(0x61E4u, handler.GetProperCode());
        }

        [Theory]
        [InlineData("0x61E0", false, 296)]
        [InlineData("0x61E4", true, 126)]
        public void ShiftModeEntersOffsetGainModeAndReturns(string properCode, bool fx2n, int modeWord)
        {
            // G60=3 is the preset under which the operation mode monitor must read as two-channel
            // conversion; the mode word pair starts at modeWord in either layout.
            SimulatedUnit unit = Unit.Load("ProperCode=" + properCode, "G60=3");
            Handler handler = OpenHandler(fx2n);
            Handler.OFFSETGAIN_OPERATION_MODE operationMode = Handler.OFFSETGAIN_OPERATION_MODE.OFFSETGAIN_OPERATION_MODE_UNKNOWN;
            Assert.Equal(SUCCESS, handler.GetOperationModeMonitor(ref operationMode));
            Assert.Equal(Handler.OFFSETGAIN_OPERATION_MODE.OFFSETGAIN_OPERATION_MODE_2CHCONVERSION, operationMode);

            Handler.OFFSETGAIN_MODE mode = Handler.OFFSETGAIN_MODE.OFFSETGAIN_MODE_UNKNOWN;
            Assert.Equal(SUCCESS, handler.ShiftMode(Handler.OFFSETGAIN_MODE.OFFSETGAIN_MODE_OFFSETGAIN, 0));
            Assert.Equal(SUCCESS, handler.GetMode(ref mode));
            Assert.Equal(Handler.OFFSETGAIN_MODE.OFFSETGAIN_MODE_OFFSETGAIN, mode);
            // Entering offset/gain mode must leave 0x4144 and 0x4664 in the pair at modeWord and
            // modeWord+1, with Y9 off.
            Assert.Equal(new ushort[] { 0x4144, 0x4664 }, new[] { unit.GetWord(modeWord), unit.GetWord(modeWord + 1) });
            Assert.False(unit.GetBit(SimulatedUnit.Y_WORD, 9));

            Assert.Equal(SUCCESS, handler.ShiftMode(Handler.OFFSETGAIN_MODE.OFFSETGAIN_MODE_STANDARD, 0));
            Assert.Equal(SUCCESS, handler.GetMode(ref mode));
            Assert.Equal(Handler.OFFSETGAIN_MODE.OFFSETGAIN_MODE_STANDARD, mode);
        }

        [Fact]
        public void GetErrorCodeReadsTheCodeOnlyWhileX15IsOn()
        {
            // G0 holds a code, but while X15 is off the handler must return 0, overwriting the
            // starting value 1.
            SimulatedUnit unit = Unit.Load("G0=0x1D80");
            Handler handler = OpenHandler(false);
            ushort code = 1;
            Assert.Equal(SUCCESS, handler.GetErrorCode(ref code));
            Assert.Equal(0, code);
            unit.SetBit(SimulatedUnit.X_WORD, 15, true);
            Assert.Equal(SUCCESS, handler.GetErrorCode(ref code));
            Assert.Equal(0x1D80, code);
        }

        [Fact]
        public void ClearErrorRequestsY15UntilX15Drops()
        {
            // The code preset in word 29 is expected back, which, as the previous test shows,
            // needs X15 on; ClearError must then leave X15 and Y15 off and word 29 at 0.
            SimulatedUnit unit = Unit.Load("ProperCode=0x61E4", "G69=0x8001", "G29=0x1EF1");
            Handler handler = OpenHandler(true);
            ushort code = 0;
            Assert.Equal(SUCCESS, handler.GetErrorCode(ref code));
            Assert.Equal(0x1EF1, code);
            Assert.Equal(SUCCESS, handler.ClearError());
            Assert.False(unit.GetBit(SimulatedUnit.X_WORD, 15));
            Assert.False(unit.GetBit(SimulatedUnit.Y_WORD, 15));
            Assert.Equal(0, unit.GetWord(29));
        }

        [Fact]
        public void OffsetAndGainWriteTheSelectionAndValueWords()
        {
            SimulatedUnit unit = Unit.Load();
            Handler handler = OpenHandler(false);
            // CH1 and CH3 selected, a value for CH3 only.
            Assert.Equal(SUCCESS, handler.SetOffsetMI(0x05, new short[] { 9, 0, -1, 0, 0, 0, 0, 0 }, 0x04));
            // Selection 0x05 has bits 0 and 2 set, so 4132 and 4136 hold 1, two words apart per
            // channel. Value mask 0x04 lets only CH3's -1 through, stored as 0xFFFF in 962. CH1's
            // 9 is held back by the clear bit 0, so 562 stays 0.
            Assert.Equal(new ushort[] { 1, 0, 0, 0, 1, 0 }, new[] { 4132, 4133, 4134, 4135, 4136, 4137 }.Select(unit.GetWord));
            Assert.Equal(new ushort[] { 0, 0xFFFF, 0 }, new[] { 562, 962, 964 }.Select(unit.GetWord));
            Assert.False(unit.GetBit(SimulatedUnit.Y_WORD, 11));

            handler.SetFx2nAllocationMode(true);
            // Under the other allocation mode, 0x80 picks CH8 alone: 1338 must hold 1 and 1308 the
            // value 250, while 1328, 1331 and 1298 stay 0.
            Assert.Equal(SUCCESS, handler.SetGainMI(0x80, new short[] { 0, 0, 0, 0, 0, 0, 0, 250 }, 0x80));
            Assert.Equal(new ushort[] { 0, 0, 1, 250, 0 }, new[] { 1328, 1331, 1338, 1308, 1298 }.Select(unit.GetWord));
        }

        [Fact]
        public void RegistrationHandshakesOnY10AndSwitchInformationIsTheTopDigit()
        {
            // The switch setting 0xA123 must yield "A", its top hex digit. Registration must end
            // with X10 on and Y10 off.
            SimulatedUnit unit = Unit.Load("UnitNo=3", "SwitchSetting=0xA123", "G69=0x0400");
            Handler handler = OpenHandler(false);
            Assert.Equal(SUCCESS, handler.RegisterOffsetGain());
            Assert.True(unit.GetBit(SimulatedUnit.X_WORD, 10));
            Assert.False(unit.GetBit(SimulatedUnit.Y_WORD, 10));
            string switchInformation = "";
            Assert.True(handler.GetSwitchInformationData(handler.GetUnitNo(), ref switchInformation));
            Assert.Equal("A", switchInformation);
        }

        [Theory]
        [InlineData(false, new[] { 453, 454, 431, 430, 452 }, 200)]
        [InlineData(true, new[] { 1061, 1071, 1041, 1031, 1051 }, 1)]
        public void RangeModesReadEachChannelsWords(bool fx2n, int[] firstChannelWords, int step)
        {
            SimulatedUnit unit = Unit.Load();
            Handler handler = OpenHandler(fx2n);
            for (int word = 0; word < firstChannelWords.Length; word++)
            {
                // Entry w for channel 8 sits at firstChannelWords[w] + 7 * step. For example,
                // chType is at 453 + 1400 = 1853 in one mode and 1061 + 7 = 1068 in the other; the
                // values 10 to 14 show which output each word feeds.
                unit.SetWord(firstChannelWords[word] + (7 * step), (ushort)(10 + word));
            }
            short[] chType = new short[8], chTypeRange = new short[8], offsetGain = new short[8], typeRange = new short[8], temperatureUnit = new short[8];
            Assert.True(handler.GetCurrentRangeMode(ref chType, ref chTypeRange));
            Assert.True(handler.GetRangeMode(ref offsetGain, ref typeRange, ref temperatureUnit));
            Assert.Equal(new short[] { 10, 11, 12, 13, 14 }, new[] { chType[7], chTypeRange[7], offsetGain[7], typeRange[7], temperatureUnit[7] });
            // Words for channel 7 and channel 1 were never set, so zeros there show each channel
            // is read from its own words.
            Assert.Equal(new short[] { 0, 0 }, new[] { chType[6], temperatureUnit[0] });
        }

        [Fact]
        public void AUnitMissingFromTheLiveConfigurationIsRefusedWithTheAlert()
        {
            // UnitNo=16 must be refused as absent from the live configuration. The Answerer closes
            // the single alert and records its text, and word 296 must stay unwritten.
            SimulatedUnit unit = Unit.Load("UnitNo=16");
            Handler handler = OpenHandler(false);
            using (Answerer answerer = new Answerer())
            {
                Assert.Equal(Handler.OFFSETGAIN_RESULT.OFFSETGAIN_RESULT_FAILURE, handler.ShiftMode(Handler.OFFSETGAIN_MODE.OFFSETGAIN_MODE_OFFSETGAIN, 0));
                Assert.Equal(new[] { "The selected unit does not match the live configuration. Read the configuration again." }, answerer.Texts);
                Assert.Equal(0, unit.GetWord(296));
            }
        }
    }
}
