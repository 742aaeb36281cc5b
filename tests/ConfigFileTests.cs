/*
 * Tests the Save and Load configuration buttons, whose file dialogs ClickAndAnswer answers with a
 * path in the temp folder. One round trip must restore the OS and distance choices, the timeout,
 * the sensor switch and both key lists with their names. A file saved with no choices must load
 * back to no choices, even while another stream has it open for reading. A file whose first byte
 * is not 0xAC must be refused with an error message.
 */
using System.IO;
using System.Windows.Forms;
using Sunny.UI;
using Xunit;

namespace PresenceLock.Tests
{
    [Collection("PresenceLock")]
    public class ConfigFileTests
    {
        /// <summary>
        /// Titles of the open and save dialogs, passed to ClickAndAnswer together with the path to
        /// give.
        /// </summary>
        private const string LoadTitle = "Browse config file";
        private const string SaveTitle = "Please select the path where you want to save the file.";

        [Fact]
        public void SavedConfigLoadsBackEveryField()
        {
            AppDriver.OnUiThread(() =>
            {
                // A random name keeps one run from meeting a file left by another.
                string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".cfg");
                using (AppDriver app = new AppDriver())
                {
                    app.Get<UIComboBox>("uicbOS").SelectedIndex = 1;
                    app.Get<UIComboBox>("uicbDistance").SelectedIndex = 3;
                    app.Get<UITextBox>("uitbTimeout").Text = "25";
                    app.Get<CheckBox>("cbWalkAway").Checked = true;
                    AppDriver.Press("Control_L Alt_L Delete");
                    app.Get<CheckBox>("cbWakeUp").Checked = true;
                    // slash is HID 0x38, and F5 is 0x3A + 4 = 0x3E.
                    AppDriver.Press("slash F5");
                    Assert.Equal("Success", app.ClickAndAnswer("uiBntSaveCfg", SaveTitle, file));

                    // Every field is moved away from its saved value, so each assertion after
                    // loading can pass only if the file restored it.
                    app.Get<UIComboBox>("uicbOS").SelectedIndex = 0;
                    app.Get<UIComboBox>("uicbDistance").SelectedIndex = 0;
                    app.Get<UITextBox>("uitbTimeout").Text = "";
                    app.Get<UISwitch>("uiSWOnOff").Active = false;
                    app.Click("uiBntClearWalkAway");
                    app.Click("uiBntClearWakeUp");

                    app.ClickAndAnswer("uiBntLoadCfg", LoadTitle, file);
                    Assert.Equal(1, app.Get<UIComboBox>("uicbOS").SelectedIndex);
                    Assert.Equal(3, app.Get<UIComboBox>("uicbDistance").SelectedIndex);
                    Assert.Equal("25", app.Get<UITextBox>("uitbTimeout").Text);
                    // The switch was never changed before saving, so the loaded true is the state
                    // the form started with.
                    Assert.True(app.Get<UISwitch>("uiSWOnOff").Active);
                    Assert.Equal(new[] { 0xE0, 0xE2, 0x4C }, app.HidCodes("hidListWalkAway"));
                    Assert.Equal("LControlKey  LAlt Delete  ", app.Get<RichTextBox>("richTextWalkAway").Text);
                    Assert.Equal(new[] { 0x38, 0x3E }, app.HidCodes("hidListWakeUp"));
                    Assert.Equal("/? F5  ", app.Get<RichTextBox>("richTextWakeUp").Text);
                }
                File.Delete(file);
            });
        }

        [Fact]
        public void ConfigSavedWithNothingChosenLoadsWhileOpenForReadingElsewhere()
        {
            AppDriver.OnUiThread(() =>
            {
                string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".cfg");
                using (AppDriver app = new AppDriver())
                {
                    app.Get<UITextBox>("uitbTimeout").Text = "30";
                    app.Get<UISwitch>("uiSWOnOff").Active = false;
                    Assert.Equal("Success", app.ClickAndAnswer("uiBntSaveCfg", SaveTitle, file));

                    app.Get<UITextBox>("uitbTimeout").Text = "";
                    app.Get<UISwitch>("uiSWOnOff").Active = true;
                    using (new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        // The held stream lets other openers only read, so loading passes only if
                        // it opens the file read-only and shares read access.
                        Assert.Null(app.ClickAndAnswer("uiBntLoadCfg", LoadTitle, file));
                    }
                    // Combo boxes left unchosen when saving stay at -1 after loading, rather than
                    // taking the first item.
                    Assert.Equal(-1, app.Get<UIComboBox>("uicbOS").SelectedIndex);
                    Assert.Equal(-1, app.Get<UIComboBox>("uicbDistance").SelectedIndex);
                    Assert.Equal("30", app.Get<UITextBox>("uitbTimeout").Text);
                    Assert.False(app.Get<UISwitch>("uiSWOnOff").Active);
                }
                File.Delete(file);
            });
        }

        [Fact]
        public void FileNotStartingWith0xACIsRefused()
        {
            AppDriver.OnUiThread(() =>
            {
                string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".cfg");
                // The first byte is 0xAB rather than the 0xAC the loader requires, which is enough
                // for the file to be refused.
                File.WriteAllBytes(file, new byte[] { 0xAB, 0, 10, 1, 0xFF, 0, 0, 0 });
                using (AppDriver app = new AppDriver())
                {
                    Assert.Equal("ERROR: Invalid configuration file", app.ClickAndAnswer("uiBntLoadCfg", LoadTitle, file));
                }
                File.Delete(file);
            });
        }
    }
}
