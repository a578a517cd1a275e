/*
 * Drives OffsetGainDlg against SimulatedUnit the way the host starts it. Each test loads a unit
 * through Unit.Load, where a line "Gn=v" sets buffer word n as in SimulatedUnit's file format. The
 * test then opens the dialog with TestDlg.Open and checks the unit's words and X/Y bits. Answerer
 * records the text of each message box and, in these tests, answers the boxes in turn with the
 * results it was given. Changes made on the unit side reach the dialog only while messages are
 * pumped, so those tests wait with Unit.PumpUntil bounded by WATCH.
 */
using System.Linq;
using System.Windows.Forms;
using Mileria.GXW3.Dialog.UnitTool.UnitToolOperation.Managed.UnitToolGroup.OffsetGainMITypeFXV;
using Mileria.GXW3.Dialog.UnitTool.UnitToolOperation.Managed.UnitToolGroup.UnitToolCommonOperationControllerFXV;
using Xunit;

namespace OffsetGainTests
{
    /// <summary>The dialog's jobs as the host starts it, on the simulated unit.</summary>
    public class DialogTests
    {
        private const string NO_CHANGE = "No settings were changed.";
        private const string CONFIRM = "The settings were changed. Do you want to register them in the unit?";
        /// <summary>
        /// This is the upper bound handed to each Unit.PumpUntil wait for the dialog to react to
        /// the unit.
        /// </summary>
        private const int WATCH = 7000;

        [Fact]
        public void OpensOnlyOnAListedUnitAndShowsItsName()
        {
            // 0x61E1 is not accepted by the dialog's unit selection, so Initialize returns false
            // and nothing is shown.
            Unit.Load("ProperCode=0x61E1");
            Assert.False(new OffsetGainDlg().Initialize(0));
            // 0x61E4 equals SimulatedUnit's FX2N proper code. That makes AnswerY read the two mode
            // codes from words 126 and 127 instead of 296 and 297.
            SimulatedUnit unit = Unit.Load("ProperCode=0x61E4");
            using (Answerer answerer = new Answerer())
            using (TestDlg dlg = TestDlg.Open())
            {
                Assert.Equal(unit.UnitName, dlg.UnitName.Text);
                // FX2N allocation: the mode codes went to words 126 and 127, and the unit is in offset/gain mode.
                Assert.True(unit.GetBit(SimulatedUnit.X_WORD, 10));
                Assert.False(unit.GetBit(SimulatedUnit.X_WORD, 0));
                // Close() raises FormClosing just as the button does, so the only message box is
                // the no-change notice.
                dlg.Close();
                Assert.Equal(new[] { NO_CHANGE }, answerer.Texts);
            }
        }

        /// <summary>
        /// With UnitNo=16 the stubbed I/O module information returns no entries (it covers only
        /// units 0 to 15), so the unit cannot be found in the configuration. That gives the
        /// mismatch message and then the failed mode shift message.
        /// </summary>
        [Theory]
        [InlineData("G60=3", new[] { "Because it is the Equal - Intelli Offset is unavailable in 2 channel common use model." })]
        [InlineData("UnitNo=16", new[] { "The selected unit does not match the live configuration. Read the configuration again.", "Offset or Gain mode shift failed." })]
        public void AModeErrorShiftsNothingAndLeavesOnlyClose(string unitLine, string[] messages)
        {
            SimulatedUnit unit = Unit.Load(unitLine);
            using (Answerer answerer = new Answerer())
            using (TestDlg dlg = TestDlg.Open())
            {
                // The mode error is reported while the dialog opens, before any button is pressed.
                Assert.Equal(messages, answerer.Texts);
                Assert.False(dlg.OffsetSetting.Enabled || dlg.GainSetting.Enabled || dlg.ErrClear.Enabled);
                Assert.True(dlg.CloseButton.Enabled);
                dlg.CloseButton.PerformClick();
                Assert.True(dlg.IsDisposed);
                // Closing after a mode error adds no message, not even the no-change notice.
                Assert.Equal(messages, answerer.Texts);
                // X0 still being ON shows that no switch to offset/gain mode ever reached the
                // unit.
                Assert.True(unit.GetBit(SimulatedUnit.X_WORD, 0));
            }
        }

        [Fact]
        public void TheWatchShowsTheErrorCodeAndClearsAnInputTypeMismatchAtOnce()
        {
            // For this non-FX2N unit the error code sits in word 0, which is also the word AnswerY
            // zeroes on an error clear.
            SimulatedUnit unit = Unit.Load("G0=0x1D80");
            using (Answerer answerer = new Answerer())
            using (TestDlg dlg = TestDlg.Open())
            {
                Assert.False(dlg.ErrClear.Enabled);
                // Only X15 turning ON makes the dialog show the code. Word 0 already holds it, yet
                // the error clear button is still off before this line.
                unit.SetBit(SimulatedUnit.X_WORD, 15, true);
                Unit.PumpUntil(() => dlg.ErrClear.Enabled, WATCH);
                Assert.Equal("1D80", dlg.ErrCode.Text);
                Assert.True(dlg.ErrDetails.Enabled);

                // The test name treats 0x1EF3 as an input type mismatch. The dialog clears it
                // without a click: AnswerY's Y15 rise turns X15 off and writes 0 to word 0.
                unit.SetWord(0, 0x1EF3);
                Unit.PumpUntil(() => !dlg.ErrClear.Enabled, WATCH);
                Assert.Equal("", dlg.ErrCode.Text);
                Assert.False(unit.GetBit(SimulatedUnit.X_WORD, 15));
                Assert.Equal(0, unit.GetWord(0));
                dlg.Close();
                Assert.Equal(new[] { NO_CHANGE }, answerer.Texts);
            }
        }

        [Fact]
        public void ErrorClearClearsTheUnitAndATimeoutSaysSo()
        {
            // 0x8001 sets bits 15 and 0 of the X word, so the unit starts with X15 (error) and X0
            // both ON.
            SimulatedUnit unit = Unit.Load("G0=0x1D80", "G69=0x8001");
            using (Answerer answerer = new Answerer())
            using (TestDlg dlg = TestDlg.Open())
            {
                Unit.PumpUntil(() => dlg.ErrClear.Enabled, WATCH);
                // The click raises Y15. The simulated unit answers by turning X15 off and zeroing
                // word 0, and the dialog then blanks the code and disables the button.
                dlg.ErrClear.PerformClick();
                Assert.Equal("", dlg.ErrCode.Text);
                Assert.False(dlg.ErrClear.Enabled);
                Assert.False(unit.GetBit(SimulatedUnit.X_WORD, 15));

                // Y15 left ON: the unit sees no new request, so X15 stays ON.
                unit.SetBit(SimulatedUnit.Y_WORD, 15, true);
                unit.SetBit(SimulatedUnit.X_WORD, 15, true);
                // With X15 and the code set again, the next click gets no answer from the unit.
                // The dialog times out, says so, and keeps showing "1D80".
                unit.SetWord(0, 0x1D80);
                Unit.PumpUntil(() => dlg.ErrClear.Enabled, WATCH);
                dlg.ErrClear.PerformClick();
                Assert.Equal(new[] { "The unit error could not be cleared. Stop the program and clear the error again." }, answerer.Texts);
                Assert.Equal("1D80", dlg.ErrCode.Text);
                Assert.True(unit.GetBit(SimulatedUnit.X_WORD, 15));
                dlg.Close();
            }
        }

        [Theory]
        [InlineData("0x0A10", "0A10|The input value went over the upper alarm limit.|Check the input value and the alarm limits.")]
        [InlineData("0x1234", "1234|No details are available for this code.|No solution is available for this code.")]
        public void ErrorDetailShowsTheProfileEntryOrSaysThereIsNone(string code, string detail)
        {
            // 0x0A10 has an entry in the device model's profile and 0x1234 has none. The expected
            // text lists the detail dialog's code, content and disposal fields, with fallback
            // wording when no entry exists.
            Unit.Load("G0=" + code, "G69=0x8001");
            using (Answerer answerer = new Answerer())
            using (TestDlg dlg = TestDlg.Open())
            {
                Unit.PumpUntil(() => dlg.ErrDetails.Enabled, WATCH);
                dlg.ErrDetails.PerformClick();
                Assert.Equal(new[] { detail }, answerer.Texts);
                dlg.Close();
            }
        }

        /// <summary>
        /// 0x1000 sets only bit 12 of the switch setting. With that bit set, closing leaves the
        /// unit in offset/gain mode; without it, the unit returns to standard mode.
        /// </summary>
        [Theory]
        [InlineData("SwitchSetting=0x0000", false)]
        [InlineData("SwitchSetting=0x1000", true)]
        public void CloseWithoutChangesSaysSoAndReturnsToStandardModeWhereTheSwitchAllows(string switchLine, bool staysInOffsetGain)
        {
            SimulatedUnit unit = Unit.Load(switchLine);
            using (Answerer answerer = new Answerer())
            using (TestDlg dlg = TestDlg.Open())
            {
                Assert.True(unit.GetBit(SimulatedUnit.X_WORD, 10));
                dlg.CloseButton.PerformClick();
                Assert.True(dlg.IsDisposed);
                Assert.Equal(new[] { NO_CHANGE }, answerer.Texts);
                Assert.Equal(staysInOffsetGain, unit.GetBit(SimulatedUnit.X_WORD, 10));
                Assert.Equal(!staysInOffsetGain, unit.GetBit(SimulatedUnit.X_WORD, 0));
            }
        }

        [Fact]
        public void OffsetOnTwoChannelsIsWrittenAndCloseAsksToSave()
        {
            SimulatedUnit unit = Unit.Load();
            using (Answerer answerer = new Answerer(DialogResult.Cancel, DialogResult.Yes))
            using (TestDlg dlg = TestDlg.Open())
            {
                // Channel index n uses word 4132 + 2n as its offset flag and 4133 + 2n as its gain
                // flag, so indexes 1 and 4 are checked at 4134/4135 and 4140/4141. Index 0 stays 0
                // at 4132.
                dlg.Channel[1].Checked = true;
                dlg.Channel[4].Checked = true;
                dlg.TempVal[4].Text = "-25";
                dlg.OffsetSetting.PerformClick();
                Assert.Equal(new ushort[] { 0, 1, 0, 1, 0 }, new[] { 4132, 4134, 4135, 4140, 4141 }.Select(unit.GetWord));
                // The offset value of channel index n goes to word 562 + 200n: index 1 → 762 and
                // index 4 → 1362. The empty box of index 1 is sent as 0, and -25 is stored as its
                // 16-bit two's complement.
                Assert.Equal(new ushort[] { 0, unchecked((ushort)-25) }, new[] { 762, 1362 }.Select(unit.GetWord));

                // The first confirmation is answered Cancel, so the dialog stays open. The second
                // is answered Yes, so the settings are registered and the dialog closes.
                dlg.CloseButton.PerformClick();
                Assert.False(dlg.IsDisposed);
                dlg.CloseButton.PerformClick();
                Assert.True(dlg.IsDisposed);
                Assert.Equal(new[] { CONFIRM, CONFIRM }, answerer.Texts);
                Assert.True(unit.GetBit(SimulatedUnit.X_WORD, 0));
                // After the Yes, the unit is back in standard mode (X0 ON) and the registration
                // request Y10 has been released.
                Assert.False(unit.GetBit(SimulatedUnit.Y_WORD, 10));
            }
        }

        [Fact]
        public void GainIsWrittenAndYesWaitsForTheRegistration()
        {
            SimulatedUnit unit = Unit.Load();
            using (Answerer answerer = new Answerer(DialogResult.Yes, DialogResult.OK, DialogResult.No))
            using (TestDlg dlg = TestDlg.Open())
            {
                dlg.Channel[7].Checked = true;
                dlg.TempVal[7].Text = "300";
                dlg.GainSetting.PerformClick();
                // The gain value of channel index n goes to word 564 + 200n, so index 7 writes 300
                // to 1964. Its gain flag 4147 is 1 and its offset flag 4146 is 0.
                Assert.Equal(new ushort[] { 0, 0, 1, 300 }, new[] { 4132, 4146, 4147, 1964 }.Select(unit.GetWord));

                // Y10 left ON: the unit sees no registration request, and X10 stays ON.
                unit.SetBit(SimulatedUnit.Y_WORD, 10, true);
                unit.SetBit(SimulatedUnit.X_WORD, 10, true);
                dlg.CloseButton.PerformClick();
                Assert.False(dlg.IsDisposed);
                dlg.CloseButton.PerformClick();
                Assert.True(dlg.IsDisposed);
                // The answers are used in order. Yes starts the registration, OK dismisses the
                // timeout message while the dialog stays open, and No on the second confirmation
                // closes without registering.
                Assert.Equal(new[] { CONFIRM, "The unit did not answer in time.", CONFIRM }, answerer.Texts);
                Assert.True(unit.GetBit(SimulatedUnit.X_WORD, 0));
            }
        }

        [Theory]
        [InlineData(false, "", "Execute offset/gain function, please select an channel.")]
        [InlineData(true, "40000", "入力値エラー")]
        public void NothingIsSentWithoutAChannelOrWithABadValue(bool check, string value, string message)
        {
            // Word 4132 starts at 7, so any write to channel index 0's offset flag would show up
            // in the assertion.
            SimulatedUnit unit = Unit.Load("G4132=7");
            using (Answerer answerer = new Answerer())
            using (TestDlg dlg = TestDlg.Open())
            {
                dlg.Channel[0].Checked = check;
                dlg.TempVal[0].Text = value;
                // Either no channel is selected, or the value 40000 is rejected as an input error.
                // In both cases nothing is written, and the close that follows still reports no
                // change.
                dlg.OffsetSetting.PerformClick();
                Assert.Equal(7, unit.GetWord(4132));
                dlg.Close();
                Assert.Equal(new[] { message, NO_CHANGE }, answerer.Texts);
            }
        }
    }
}
