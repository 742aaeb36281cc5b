/*
 * Exercises every button that talks to the device, against DeviceStandIn, a collection fixture
 * that xUnit passes to the constructor and shares across the collection. Most tests send a setting
 * with one AppDriver and read it back with uiBntGetCurrentCfg in a second one, whose fields start
 * at their defaults, so a match proves the device kept the value. Others check the refusal
 * messages for unset choices, an out-of-range timeout, and key lists that are empty or too long.
 * One checks that every button reports no device while the device is stopped. State the device
 * keeps carries over from one test to the next.
 */
using Sunny.UI;
using System.Windows.Forms;
using Xunit;

namespace PresenceLock.Tests
{
    [Collection("PresenceLock")]
    public class DeviceJobTests
    {
        /// <summary>
        /// Shared by every test of the collection; stopping it affects all of them until Start
        /// runs.
        /// </summary>
        private readonly DeviceStandIn device;

        public DeviceJobTests(DeviceStandIn device)
        {
            this.device = device;
        }

        [Fact]
        public void StartShowsCentredTitledWindowWithSensorOn()
        {
            AppDriver.OnUiThread(() =>
            {
                using (AppDriver app = new AppDriver())
                {
                    Assert.Equal("PresenceLock V1.53", app.Form.Text);
                    Assert.True(app.Get<UISwitch>("uiSWOnOff").Active);
                    // The window is centred in the working area using integer division: a
                    // 1920-wide area and an 800-wide form give Left = 560.
                    Assert.Equal((SystemInformation.WorkingArea.Width - app.Form.Width) / 2, app.Form.Left);
                    Assert.Equal((SystemInformation.WorkingArea.Height - app.Form.Height) / 2, app.Form.Top);
                }
            });
        }

        [Fact]
        public void SensorSwitchStateIsHeldByTheDevice()
        {
            AppDriver.OnUiThread(() =>
            {
                using (AppDriver app = new AppDriver())
                {
                    app.Get<UISwitch>("uiSWOnOff").Active = false;
                    Assert.Equal("Success", app.Click("uiBntOnOff"));
                }
                using (AppDriver app = new AppDriver())
                {
                    Assert.Equal("Success", app.Click("uiBntGetCurrentCfg"));
                    Assert.False(app.Get<UISwitch>("uiSWOnOff").Active);
                    // Turns the sensor back on and sends it, so the shared device ends with the
                    // sensor on again for later tests.
                    app.Get<UISwitch>("uiSWOnOff").Active = true;
                    Assert.Equal("Success", app.Click("uiBntOnOff"));
                }
            });
        }
    

        [Fact]
        public void OperatingSystemIsHeldByTheDevice()
        {
            AppDriver.OnUiThread(() =>
            {
                using (AppDriver app = new AppDriver())
                {
                    app.Get<UIComboBox>("uicbOS").SelectedIndex = 2;
                    Assert.Equal("Success", app.Click("uiBntOS"));
                }
                using (AppDriver app = new AppDriver())
                {
                    app.Click("uiBntGetCurrentCfg");
                    Assert.Equal(2, app.Get<UIComboBox>("uicbOS").SelectedIndex);
                }
            });
        }

        [Fact]
        public void DistanceIsHeldByTheDeviceAndZoneFiveShowsThePlacementHint()
        {
            AppDriver.OnUiThread(() =>
            {
                using (AppDriver app = new AppDriver())
                {
                    app.Get<UIComboBox>("uicbDistance").SelectedIndex = 1;
                    Assert.Equal("Success", app.Click("uiBntDistance"));
                    app.Get<UIComboBox>("uicbDistance").SelectedIndex = 4;
                    // Zone five, at index 4, returns a placement hint instead of Success, yet the
                    // value is still stored, as the read-back below shows.
                    Assert.StartsWith("Please place your hands", app.Click("uiBntDistance"));
                }
                using (AppDriver app = new AppDriver())
                {
                    app.Click("uiBntGetCurrentCfg");
                    Assert.Equal(4, app.Get<UIComboBox>("uicbDistance").SelectedIndex);
                }
            });
        }

        [Fact]
        public void NothingChosenIsRefused()
        {
            AppDriver.OnUiThread(() =>
            {
                using (AppDriver app = new AppDriver())
                {
                    // With nothing chosen, each combo box reads -1, and every button that needs a
                    // choice refuses with the same message.
                    Assert.Equal("Please set the parameters first.", app.Click("uiBntOS"));
                    Assert.Equal("Please set the parameters first.", app.Click("uiBntDistance"));
                    Assert.Equal("Please set the parameters first.", app.Click("uiBntWriteAllCfg"));
                }
            });
        }

        [Fact]
        public void TimeoutFrom5To60IsSentAndOtherInputRefused()
        {
            AppDriver.OnUiThread(() =>
            {
                using (AppDriver app = new AppDriver())
                {
                    UITextBox timeout = app.Get<UITextBox>("uitbTimeout");
                    // An empty box gets its own message, separate from the range message.
                    Assert.Equal("Please enter a number in range", app.Click("uiBntTimeout"));
                    timeout.Text = "4";
                    Assert.Equal("The time range that can be entered is from 5 to 60 seconds", app.Click("uiBntTimeout"));
                    // A value below 5 stays in the box until the click, which refuses it and
                    // clears the box.
                    Assert.Equal("", timeout.Text);
                    timeout.Text = "61";
                    // A value above 60 is cleared as soon as the text changes, with the range tip
                    // shown, and never reaches a click.
                    Assert.Equal("", timeout.Text);
                    Assert.Equal("The time range that can be entered is from 5 to 60 seconds", AppDriver.LastTip());
                    timeout.Text = "5x";
                    // Any non-digit clears the box and shows its own tip.
                    Assert.Equal("", timeout.Text);
                    Assert.Equal("Only numbers can be entered", AppDriver.LastTip());
                    timeout.Text = "42";
                    Assert.Equal("Success", app.Click("uiBntTimeout"));
                }
                using (AppDriver app = new AppDriver())
                {
                    app.Click("uiBntGetCurrentCfg");
                    Assert.Equal("42", app.Get<UITextBox>("uitbTimeout").Text);
                }
            });
        }

        [Fact]
        public void WriteAllConfigSendsEverySetting()
        {
            AppDriver.OnUiThread(() =>
            {
                using (AppDriver app = new AppDriver())
                {
                    app.Get<UISwitch>("uiSWOnOff").Active = false;
                    app.Get<UIComboBox>("uicbOS").SelectedIndex = 1;
                    app.Get<UIComboBox>("uicbDistance").SelectedIndex = 2;
                    app.Get<UITextBox>("uitbTimeout").Text = "33";
                    app.Get<CheckBox>("cbWalkAway").Checked = true;
                    AppDriver.Press("q w");
                    app.Get<CheckBox>("cbWakeUp").Checked = true;
                    AppDriver.Press("e");
                    Assert.Equal("Success", app.Click("uiBntWriteAllCfg"));
                }
                using (AppDriver app = new AppDriver())
                {
                    Assert.Equal("Success", app.Click("uiBntGetCurrentCfg"));
                    Assert.False(app.Get<UISwitch>("uiSWOnOff").Active);
                    Assert.Equal(1, app.Get<UIComboBox>("uicbOS").SelectedIndex);
                    Assert.Equal(2, app.Get<UIComboBox>("uicbDistance").SelectedIndex);
                    Assert.Equal("33", app.Get<UITextBox>("uitbTimeout").Text);
                    // q is 0x04 + 16 = 0x14 and w is 0x04 + 22 = 0x1A; e, captured for wake-up, is
                    // 0x08.
                    Assert.Equal(new[] { 0x14, 0x1A }, app.HidCodes("hidListWalkAway"));
                    Assert.Equal(new[] { 0x08 }, app.HidCodes("hidListWakeUp"));
                }
            });
        }

        [Fact]
        public void KeyListsThatAreEmptyOrTooLongAreRefused()
        {
            AppDriver.OnUiThread(() =>
            {
                using (AppDriver app = new AppDriver())
                {
                    // Both send buttons refuse an empty list.
                    Assert.Equal("Please set the key code first.", app.Click("uiBntWalkAway"));
                    Assert.Equal("Please set the key code first.", app.Click("uiBntWakeUp"));
                    app.Get<CheckBox>("cbWakeUp").Checked = true;
                    AppDriver.Press("a b c d e f g h i j k l m n o p q r s t u v w x y z 1");
                    // All 27 keys are kept while capturing; the length limit is applied only when
                    // the list is sent.
                    Assert.Equal(27, app.HidCodes("hidListWakeUp").Count);
                    Assert.Equal("The length of the key code list is out of range.", app.Click("uiBntWakeUp"));
                }
            });
        }

        [Fact]
        public void EveryDeviceButtonWithNoDeviceSaysSo()
        {
            AppDriver.OnUiThread(() =>
            {
                device.Stop();
                try
                {
                    using (AppDriver app = new AppDriver())
                    {
                        // Every input gets a valid value first, so no parameter message can come
                        // before the one about the device.
                        app.Get<UIComboBox>("uicbOS").SelectedIndex = 0;
                        app.Get<UIComboBox>("uicbDistance").SelectedIndex = 0;
                        app.Get<UITextBox>("uitbTimeout").Text = "30";
                        app.Get<CheckBox>("cbWalkAway").Checked = true;
                        AppDriver.Press("a");
                        app.Get<CheckBox>("cbWakeUp").Checked = true;
                        AppDriver.Press("b");
                        foreach (string button in new[] { "uiBntOnOff", "uiBntOS", "uiBntDistance", "uiBntTimeout", "uiBntWalkAway", "uiBntWakeUp", "uiBntGetCurrentCfg", "uiBntWriteAllCfg" })
                        {
                            Assert.Equal("No USB device found.", app.Click(button));
                        }
                    }
                }
                finally
                {
                    // Restarted in finally, so a failing assertion still leaves the shared device
                    // running for the rest of the collection.
                    device.Start();
                }
            });
        }
    }
}
