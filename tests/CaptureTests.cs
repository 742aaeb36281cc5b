/*
 * Checks key capture on the main window. While a capture check box is ticked, simulated key
 * presses are recorded as key names in a text box and as HID codes in a list, and only one capture
 * area is active at a time. Two tests send a capture to the device and read it back with a fresh
 * AppDriver, so the names shown then must come from what the device returns. Each body runs
 * through AppDriver.OnUiThread, and the shared collection keeps xUnit from running these classes
 * in parallel.
 */
using System.Windows.Forms;
using Xunit;

namespace PresenceLock.Tests
{
    [Collection("PresenceLock")]
    public class CaptureTests
    {
        [Fact]
        public void WalkAwayCaptureRecordsEachKeyOnceAndClearEmptiesIt()
        {
            AppDriver.OnUiThread(() =>
            {
                using (AppDriver app = new AppDriver())
                {
                    app.Get<CheckBox>("cbWalkAway").Checked = true;
                    // The second a stands for the auto-repeat of a held key.
                    AppDriver.Press("a a Alt_L Next 1");
                    // The repeated key adds nothing. The names are compared with their exact
                    // separators, so any change in spacing fails the test.
                    Assert.Equal("A  LAlt PageDown 1 ", app.Get<RichTextBox>("richTextWalkAway").Text);
                    // Codes keep press order. Next arrives as 0x4E, which HIDCodeToKey turns back
                    // into VK_PGDN.
                    Assert.Equal(new[] { 0x04, 0xE2, 0x4E, 0x1E }, app.HidCodes("hidListWalkAway"));
                    Assert.Empty(app.HidCodes("hidListWakeUp"));

                    app.Click("uiBntClearWalkAway");
                    Assert.Equal("", app.Get<RichTextBox>("richTextWalkAway").Text);
                    Assert.Empty(app.HidCodes("hidListWalkAway"));
                }
            });
        }

        [Fact]
        public void WakeUpCaptureTakesOverFromWalkAwayAndStopsWhenUnchecked()
        {
            AppDriver.OnUiThread(() =>
            {
                using (AppDriver app = new AppDriver())
                {
                    app.Get<CheckBox>("cbWalkAway").Checked = true;
                    AppDriver.Press("s");
                    app.Get<CheckBox>("cbWakeUp").Checked = true;
                    // Ticking one capture box unticks the other, so the d pressed below goes only
                    // to the wake-up list.
                    Assert.False(app.Get<CheckBox>("cbWalkAway").Checked);
                    AppDriver.Press("d");
                    Assert.Equal(new[] { 0x16 }, app.HidCodes("hidListWalkAway"));
                    Assert.Equal("D  ", app.Get<RichTextBox>("richTextWakeUp").Text);
                    // 0x07 is 0x04 + 3, the fourth letter.
                    Assert.Equal(new[] { 0x07 }, app.HidCodes("hidListWakeUp"));

                    app.Click("uiBntClearWakeUp");
                    Assert.Equal("", app.Get<RichTextBox>("richTextWakeUp").Text);
                    Assert.Empty(app.HidCodes("hidListWakeUp"));
                    app.Get<CheckBox>("cbWakeUp").Checked = false;
                    AppDriver.Press("f");
                    // With both boxes unticked, a key press is recorded nowhere.
                    Assert.Empty(app.HidCodes("hidListWakeUp"));
                }
            });
        }

        [Fact]
        public void SentKeysReadBackWithTheirCapturedNames()
        {
            AppDriver.OnUiThread(() =>
            {
                string captured;
                using (AppDriver app = new AppDriver())
                {
                    app.Get<CheckBox>("cbWalkAway").Checked = true;
                    // 105 is the X keycode of right Ctrl, an extended key.
                    AppDriver.Press("a 1 minus Alt_L Return Next 105");
                    // Right Ctrl arrives as 0xE4, distinct from left Ctrl at 0xE0, and Return
                    // arrives as 0x28.
                    Assert.Equal(new[] { 0x04, 0x1E, 0x2D, 0xE2, 0x28, 0x4E, 0xE4 }, app.HidCodes("hidListWalkAway"));
                    captured = app.Get<RichTextBox>("richTextWalkAway").Text;
                    Assert.Equal("Success", app.Click("uiBntWalkAway"));
                }
                using (AppDriver app = new AppDriver())
                {
                    Assert.Equal("Success", app.Click("uiBntGetCurrentCfg"));
                    // The second driver starts with empty fields, so matching text shows that each
                    // HID code read from the device converts back to the name it had when
                    // captured.
                    Assert.Equal(captured, app.Get<RichTextBox>("richTextWalkAway").Text);
                }
            });
        }

        [Fact]
        public void WakeUpKeysAreHeldByTheDevice()
        {
            AppDriver.OnUiThread(() =>
            {
                using (AppDriver app = new AppDriver())
                {
                    app.Get<CheckBox>("cbWakeUp").Checked = true;
                    AppDriver.Press("Super_L l");
                    Assert.Equal("Success", app.Click("uiBntWakeUp"));
                }
                using (AppDriver app = new AppDriver())
                {
                    app.Click("uiBntGetCurrentCfg");
                    // Left Windows is 0xE3, and l is 0x04 + 11.
                    Assert.Equal(new[] { 0xE3, 0x0F }, app.HidCodes("hidListWakeUp"));
                    Assert.Equal("LWin  L  ", app.Get<RichTextBox>("richTextWakeUp").Text);
                }
            });
        }
    }
}
