/*
 * Configures a sensor device over USB from a WinForms window: each button sends one setting
 * through a new USB.HYHID object and reports the numeric result with showReturnMessage. Write All
 * Config sends every setting in a fixed order. Key sequences for the walk-away and wake-up actions
 * are recorded by a keyboard hook that exists only while one of the two capture checkboxes is
 * ticked. Each recorded press is turned from a scan code into a HID code and stored, with its
 * virtual-key code, in one of two lists. Those lists and the distance, timeout, switch and OS
 * controls are the shared state that the device-read, file-load and file-save paths fill or read,
 * and the save and load handlers must keep one binary file layout in step.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Text;
using USB;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Sunny.UI;

namespace PresenceLock
{
    /// <summary>
    /// Form1 的摘要说明。
    /// </summary>
    public class Form1 : Sunny.UI.UIForm
    {
        /// <summary>
        /// Shown in the title bar and written into saved config files at offset 507. The loader
        /// reads it back and only reads the trailing OS byte when it parses to 1.5 or more.
        /// </summary>
        string strVersion = "1.53";

        /// <summary>
        /// Its dic maps the combined scan code built in keyboardHook_KeyPress to the HID code that
        /// is sent to the device.
        /// </summary>
        HidConversion hidConversion = new HidConversion();

        private KeyboardHookLib _keyboardHook;
        /// <summary>
        /// HID code of the last captured key. A press with the same code as the previous one is
        /// skipped, and -1 means nothing has been captured since capture started or a list was
        /// cleared.
        /// </summary>
        private int lastHidCode = -1;
        /// <summary>
        /// Captured walk-away keys in press order. Only their hid_code values go to the device,
        /// while saved files keep both codes of each entry.
        /// </summary>
        List<CaptureKey> hidListWalkAway = new List<CaptureKey>();

        /// <summary>
        /// Captured wake-up keys, kept the same way as the walk-away list.
        /// </summary>
        List<CaptureKey> hidListWakeUp = new List<CaptureKey>();

        private Label label2;
        private Label label3;

        private RichTextBox richTextWalkAway;
        private CheckBox cbWalkAway;
        private CheckBox cbWakeUp;
        private RichTextBox richTextWakeUp;
        private Label label5;
        private Label label6;
        private Label label7;

        private Sunny.UI.UISwitch uiSWOnOff;
        private Sunny.UI.UILabel uiLabel1;
        private Sunny.UI.UISymbolButton uiBntOnOff;
        private Sunny.UI.UISymbolButton uiBntDistance;
        private Sunny.UI.UISymbolButton uiBntTimeout;
        private Sunny.UI.UIComboBox uicbDistance;
        private Sunny.UI.UITextBox uitbTimeout;
        private Sunny.UI.UISymbolButton uiBntWalkAway;
        private Sunny.UI.UISymbolButton uiBntClearWalkAway;
        private Sunny.UI.UISymbolButton uiBntClearWakeUp;
        private Sunny.UI.UISymbolButton uiBntWakeUp;
        private Sunny.UI.UISymbolButton uiBntLoadCfg;
        private Sunny.UI.UISymbolButton uiBntSaveCfg;
        private Sunny.UI.UISymbolButton uiBntGetCurrentCfg;
        private Sunny.UI.UISymbolButton uiBntWriteAllCfg;
        private Sunny.UI.UIStyleManager uiStyleManager1;
        private Label labOS;
        private Sunny.UI.UIComboBox uicbOS;
        private Sunny.UI.UISymbolButton uiBntOS;

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;

        public Form1()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
        }

        private void Form1_Load(object sender, System.EventArgs e)
        {
            // Centers the form in the primary screen's working area, which leaves out the taskbar.
            // StartPosition is set to Manual so that the assigned Location is used.
            int x = (SystemInformation.WorkingArea.Width - Size.Width) / 2;
            int y = (SystemInformation.WorkingArea.Height - Size.Height) / 2;
            this.StartPosition = FormStartPosition.Manual;
            this.Location = new Point(x, y);
            // The switch starts in the on position until a device read or a loaded file changes
            // it.
            uiSWOnOff.Active = true;
            this.Text = "PresenceLock V" + strVersion;
        }

        private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
        {

        }

        private void installKeyboardHook()
        {
            // Only one hook exists at a time; a call while one is installed does nothing.
            if (_keyboardHook == null)
            {
                _keyboardHook = new KeyboardHookLib();
                _keyboardHook.InstallHook(this.keyboardHook_KeyPress);
            }
        }

        private void disableKeyCapture()
        {
            // Unchecking a ticked box fires its CheckedChanged handler, which already uninstalls
            // the hook and nulls the field. The block below then only acts if a hook is still
            // present.
            cbWalkAway.Checked = false;
            cbWakeUp.Checked = false;
            if (_keyboardHook != null)
            {
                _keyboardHook.UninstallHook();
                _keyboardHook = null;
            }
        }


        /// <summary>
        /// Builds display text for a virtual-key code. The named cases give fixed labels, with
        /// punctuation keys showing both characters printed on the key. Anything else falls back to
        /// the Keys enum name plus two spaces; for example, 65 gives "A  ". Every result ends in a
        /// space, so appended keys stay separated in the text boxes.
        /// </summary>
        private string keyValueToString(int keyValue)
        {
            string retValue = "";
            if (keyValue == (int)VK_Code.VK_LALT)
            {
                retValue = "LAlt ";
            }
            else if (keyValue == (int)VK_Code.VK_RALT)
            {
                retValue = "RAlt ";
            }
            else if (keyValue == (int)VK_Code.VK_PGDN)
            {
                retValue = "PageDown ";
            }
            else if (keyValue == (int)VK_Code.VK_ENTER)
            {
                retValue = "Enter ";
            }
            else if (keyValue == (int)VK_Code.VK_OEM_3)
            {
                retValue = "`~ ";
            }
            else if (keyValue == (int)VK_Code.VK_OEM_MINUS)
            {
                retValue = "-_ ";
            }
            else if (keyValue == (int)VK_Code.VK_OEM_PLUS)
            {
                retValue = "=+ ";
            }
            else if (keyValue == (int)VK_Code.VK_OEM_4)
            {
                retValue = "[{ ";
            }
            else if (keyValue == (int)VK_Code.VK_OEM_6)
            {
                retValue = "]} ";
            }
            else if (keyValue == (int)VK_Code.VK_OEM_5)
            {
                retValue = "\\| ";
            }
            else if (keyValue == (int)VK_Code.VK_OEM_1)
            {
                retValue = ";: ";
            }
            else if (keyValue == (int)VK_Code.VK_OEM_7)
            {
                retValue = "'\" ";
            }
            else if (keyValue == (int)VK_Code.VK_OEM_COMMA)
            {
                retValue = ",< ";
            }
            else if (keyValue == (int)VK_Code.VK_OEM_PERIOD)
            {
                retValue = ".> ";
            }
            else if (keyValue == (int)VK_Code.VK_OEM_2)
            {
                retValue = "/? ";
            }
            else if (keyValue == (int)VK_Code.VK_0)
            {
                retValue = "0 ";
            }
            else if (keyValue == (int)VK_Code.VK_1)
            {
                retValue = "1 ";
            }
            else if (keyValue == (int)VK_Code.VK_2)
            {
                retValue = "2 ";
            }
            else if (keyValue == (int)VK_Code.VK_3)
            {
                retValue = "3 ";
            }
            else if (keyValue == (int)VK_Code.VK_4)
            {
                retValue = "4 ";
            }
            else if (keyValue == (int)VK_Code.VK_5)
            {
                retValue = "5 ";
            }
            else if (keyValue == (int)VK_Code.VK_6)
            {
                retValue = "6 ";
            }
            else if (keyValue == (int)VK_Code.VK_7)
            {
                retValue = "7 ";
            }
            else if (keyValue == (int)VK_Code.VK_8)
            {
                retValue = "8 ";
            }
            else if (keyValue == (int)VK_Code.VK_9)
            {
                retValue = "9 ";
            }
            else
            {
                // Enum.ToString returns the plain number for a value that has no name in Keys, so
                // unknown codes still show up.
                retValue = ((Keys)keyValue).ToString() + "  ";
            }

            return retValue;
        }

        /// <summary>
        /// Records each new key into whichever capture list is ticked. Both checkbox handlers keep
        /// at most one box ticked, so one list grows at a time.
        /// </summary>
        private void keyboardHook_KeyPress(KeyboardHookLib.HookStruct hookStruct, out bool handle)
        {
            // handle is set to true for every key this callback receives.
            handle = true;


            // Bit 0 of the flags marks an extended key. It is moved to bit 8, so an extended key
            // and a plain key with the same scan code get different entries in the lookup. For
            // example, scan code 0x1D with the flag set gives 0x11D.
            int scanCode = hookStruct.scanCode | ((hookStruct.flags & 1) << 8);
            // First throws InvalidOperationException when the combined code has no entry in the
            // table.
            int hidCode = hidConversion.dic.First(x => x.Key == scanCode).Value;
            // Consecutive events with the same HID code add one entry. Pressing A, A, B records A
            // then B, and auto-repeat while a key is held adds nothing more.
            if (lastHidCode != hidCode)
            {
                if (cbWalkAway.Checked == true)
                {
                    CaptureKey key = new CaptureKey();
                    key.hid_code = hidCode;
                    key.vk_code = hookStruct.vkCode;

                    hidListWalkAway.Add(key);
                    // The display text comes from the virtual-key code, while the list keeps the
                    // HID code that is later sent.
                    richTextWalkAway.AppendText(keyValueToString(key.vk_code));
                }
                if (cbWakeUp.Checked == true)
                {
                    CaptureKey key = new CaptureKey();
                    key.hid_code = hidCode;
                    key.vk_code = hookStruct.vkCode;

                    hidListWakeUp.Add(key);
                    richTextWakeUp.AppendText(keyValueToString(hookStruct.vkCode));
                }

                lastHidCode = hidCode;
            }
        }

        private void showReturnMessage(int retValue)
        {
            // Maps the device-call results to a tip: 0 is success, -1 no device, -2 send failure,
            // -3 an error reply, and anything else unknown. The key-list buttons check -4
            // themselves before calling this.
            switch (retValue)
            {
                case 0:
                    UIMessageTip.Show("Success");
                    break;
                case -1:
                    UIMessageTip.Show("No USB device found.");
                    break;
                case -2:
                    UIMessageTip.Show("Fail to send command to the device.");
                    break;
                case -3:
                    UIMessageTip.Show("Command returned an error value.");
                    break;
                default:
                    UIMessageTip.Show("Unknown Error");
                    break;
            }
        }

        private void showReturnMessage(int retValue, string prefix)
        {
            // Same mapping as the one-argument overload, with prefix put before every message so
            // the user can tell which step of a multi-step write failed.
            switch (retValue)
            {
                case 0:
                    UIMessageTip.Show(prefix + "Success");
                    break;
                case -1:
                    UIMessageTip.Show(prefix + "No USB device found.");
                    break;
                case -2:
                    UIMessageTip.Show(prefix + "Fail to send command to the device.");
                    break;
                case -3:
                    UIMessageTip.Show(prefix + "Command returned an error value.");
                    break;
                default:
                    UIMessageTip.Show(prefix + "Unknown Error");
                    break;
            }
        }

        private void cbWalkAway_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking the other box first fires its handler, which uninstalls the hook, and
            // installKeyboardHook below then installs a fresh one. In the other order, that handler
            // would remove the hook just installed.
            if (cbWakeUp.Checked == true && cbWalkAway.Checked == true)
            {
                cbWakeUp.Checked = false;
                richTextWakeUp.Enabled = false;
            }

            if (cbWalkAway.Checked == true)
            {
                richTextWalkAway.Enabled = true;
                // The reset lets the first key after capture starts be recorded even if it equals
                // the last key captured before.
                lastHidCode = -1;
                installKeyboardHook();
                this.cbWalkAway.Focus();
            }
            else
            {
                richTextWalkAway.Enabled = false;
                // Unchecking, whether by the user or by the other box's handler, removes the hook;
                // the next check installs a fresh one.
                if (_keyboardHook != null)
                {
                    _keyboardHook.UninstallHook();
                    _keyboardHook = null;
                }
                this.Focus();
            }
        }

        private void richTextWalkAway_TextChanged(object sender, EventArgs e)
        {

        }

        private void richTextWakeUp_TextChanged(object sender, EventArgs e)
        {

        }

        private void cbWakeUp_CheckedChanged(object sender, EventArgs e)
        {
            // Same order as in cbWalkAway_CheckedChanged: uncheck the other box, whose handler
            // drops the hook, before installing one here.
            if (cbWalkAway.Checked == true && cbWakeUp.Checked == true)
            {
                cbWalkAway.Checked = false;
                richTextWalkAway.Enabled = false;
            }

            if (cbWakeUp.Checked == true)
            {
                richTextWakeUp.Enabled = true;
                // Same reset as in the walk-away handler, for the same reason.
                lastHidCode = -1;
                installKeyboardHook();
                this.cbWakeUp.Focus();
            }
            else
            {
                richTextWakeUp.Enabled = false;
                if (_keyboardHook != null)
                {
                    _keyboardHook.UninstallHook();
                    _keyboardHook = null;
                }
                this.Focus();
            }
        }

        private void uiBntOnOff_Click(object sender, EventArgs e)
        {
            USB.HYHID USBCommandProccess = new USB.HYHID();
            int retValue;
            int state;
            // The switch state is sent as 1 for on and 0 for off.
            state = uiSWOnOff.Active ? 1 : 0;

            retValue = USBCommandProccess.SetSensorOnOff(state);
            showReturnMessage(retValue);
        }

        private void uiBntDistance_Click(object sender, EventArgs e)
        {
            //先取得選項值
            int selectedIndex = uicbDistance.SelectedIndex;
            // SelectedIndex is -1 when nothing is chosen, so nothing is sent until a zone is
            // picked.
            if (selectedIndex < 0)
            {
                UIMessageTip.Show("Please set the parameters first.", null, 2000);
                return;
            }

            USB.HYHID USBCommandProccess = new USB.HYHID();
            // The zone's list index, 0 to 4, is sent as the distance value, so the item order of
            // the combo box decides the value the device gets.
            int retValue = USBCommandProccess.SetDistance(selectedIndex);

            if (retValue == 0)
            {
                // Index 4, the last zone, gets a longer placement instruction instead of a plain
                // success tip.
                if (uicbDistance.SelectedIndex == 4)
                {
                    UIMessageTip.Show("Please place your hands and body one feet away from the keyboard and wait for the LED to stop flashing. Thank you!", null, 3000, false);
                }
                else
                {
                    UIMessageTip.Show("Success");
                }
            }
            else
            {
                showReturnMessage(retValue);
            }
        }

        private void uiBntTimeout_Click(object sender, EventArgs e)
        {
            //先判斷值是否合理
            int Timeout = 0;
            int retValue = 0;

            // An empty box stops here. Int32.Parse below only sees text that
            // uitbTimeout_TextChanged has already let through.
            if (uitbTimeout.Text == "")
            {
                UIMessageTip.Show("Please enter a number in range", null, 3000, false);
                return;
            }
            else
            {
                Timeout = Int32.Parse(uitbTimeout.Text);
                // The click enforces 5 to 60. For example, 3 passes the typing check but is
                // cleared here.
                if ((Timeout >= 5 && Timeout <= 60) == false)
                {
                    uitbTimeout.Text = "";
                    UIMessageTip.Show("The time range that can be entered is from 5 to 60 seconds", null, 3000, false);
                    return;
                }
                else
                {
                    USB.HYHID USBCommandProccess = new USB.HYHID();
                    retValue = USBCommandProccess.SetTimeout(Timeout);
                    showReturnMessage(retValue);
                }
            }
        }

        /// <summary>
        /// Checks each edit: empty text is allowed, numbers from 0 to 60 are kept, and anything
        /// else is cleared with a tip. Because the lower bound is 0 rather than 5, a first digit
        /// such as 4 stays while 45 is typed. The click handlers apply the 5 to 60 range.
        /// </summary>
        private void uitbTimeout_TextChanged(object sender, EventArgs e)
        {
            if (uitbTimeout.Text == "")
            {
                return;
            }
            try
            {
                int timerValue = Int32.Parse(uitbTimeout.Text);
                if ((timerValue >= 0 && timerValue <= 60) == false)
                {
                    // Clearing the text raises TextChanged again, which returns at once on the
                    // empty string.
                    uitbTimeout.Text = "";
                    UIMessageTip.Show("The time range that can be entered is from 5 to 60 seconds", null, 3000, false);
                }

            }
            catch (Exception)
            {
                // Parse failures land here, including non-digits and values too large for an int.
                uitbTimeout.Text = "";
                UIMessageTip.Show("Only numbers can be entered", null, 3000, false);

            }
        }

        private void uiBntWalkAway_Click(object sender, EventArgs e)
        {
            // An empty list is refused before any USB call.
            if (hidListWalkAway.Count == 0)
            {
                UIMessageTip.Show("Please set the key code first.", null, 3000, false);
                return;
            }

            // Unchecking stops capture through cbWalkAway_CheckedChanged, so no key pressed from
            // here on is added while the list is sent.
            cbWalkAway.Checked = false;
            int retValue = 0;
            byte[] keycode = new byte[hidListWalkAway.Count];
            for (int i = 0; i < hidListWalkAway.Count; i++)
            {
                // Only the HID code goes to the device, cut to one byte. vk_code is used only for
                // display and saved files.
                keycode[i] = (byte)hidListWalkAway[i].hid_code;
            }
            USB.HYHID USBCommandProccess = new USB.HYHID();
            retValue = USBCommandProccess.SetKeyCodeWalkAway(keycode, keycode.Length);
            // The key-list call returns -4 when the device does not accept the list's length;
            // other codes get the shared messages.
            if (retValue == -4)
            {
                UIMessageTip.Show("The length of the key code list is out of range.", null, 3000, false);
            }
            else
            {
                showReturnMessage(retValue);
            }
        }

        private void uiBntClearWalkAway_Click(object sender, EventArgs e)
        {
            //清除方塊及變數
            lastHidCode = -1;
            richTextWalkAway.Clear();
            hidListWalkAway.Clear();
        }

        private void uiBntClearWakeUp_Click(object sender, EventArgs e)
        {
            lastHidCode = -1;
            richTextWakeUp.Clear();
            hidListWakeUp.Clear();
        }

        private void uiBntWakeUp_Click(object sender, EventArgs e)
        {
            if (hidListWakeUp.Count == 0)
            {
                UIMessageTip.Show("Please set the key code first.", null, 3000, false);
                return;
            }

            // As in the walk-away button, capture stops before the list is sent.
            cbWakeUp.Checked = false;
            int retValue = 0;
            byte[] keycode = new byte[hidListWakeUp.Count];
            for (int i = 0; i < hidListWakeUp.Count; i++)
            {
                keycode[i] = (byte)hidListWakeUp[i].hid_code;

            }
            USB.HYHID USBCommandProccess = new USB.HYHID();
            retValue = USBCommandProccess.SetKeyCodeWakeUp(keycode, keycode.Length);
            if (retValue == -4)
            {
                UIMessageTip.Show("The length of the key code list is out of range.", null, 3000, false);
            }
            else
            {
                showReturnMessage(retValue);
            }
        }

        private void uiBntLoadCfg_Click(object sender, EventArgs e)
        {
            // Loads a saved file into the controls and key lists; nothing is sent to the device.
            // Capture is stopped first, so the hook cannot add keys to lists that are being
            // replaced.
            disableKeyCapture();

            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Title = "Browse config file";
            dlg.InitialDirectory = Application.StartupPath;
            dlg.Filter = "Configuration file|*.cfg|All files|*.*";

            //check whenever user select a file and press ok or cancel
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    //Use Stream to read files.
                    using (FileStream fs = new FileStream(dlg.FileName, FileMode.Open, FileAccess.Read))
                    {
                        using (var reader = new BinaryReader(fs))
                        {
                            string strSoftVer = "";
                            try
                            {
                                // The save handler writes the version with a one-byte length at
                                // 507, so its characters start at 508. A file that ends before
                                // then yields an empty string, and the OS byte is then not read.
                                fs.Seek(508, SeekOrigin.Begin);
                                strSoftVer = Encoding.ASCII.GetString(reader.ReadBytes(4));
                                fs.Seek(0, SeekOrigin.Begin);
                            }
                            catch (Exception)
                            {

                            }

                            // Header layout: byte 0 is the 0xAC marker, byte 1 the distance index,
                            // byte 2 the timeout and byte 3 the switch state. A file under four
                            // bytes throws on the index below and goes to the outer catch.
                            byte[] formatdata = reader.ReadBytes(4);
                            if (formatdata[0] != 0xAC)
                            {
                                UIMessageTip.Show("ERROR: Invalid configuration file", null, 3000, false);
                                return;
                            }

                            // 255 is how saving stores "no distance chosen", and it loads as such.
                            uicbDistance.SelectedIndex = formatdata[1] == 0xFF ? -1 : formatdata[1];
                            // 255 marks a timeout that was empty or not a byte when saved, and the
                            // box then keeps its current text. Setting Text runs
                            // uitbTimeout_TextChanged, which clears values above 60.
                            if (formatdata[2] != 0xFF)
                            {
                                uitbTimeout.Text = formatdata[2].ToString();
                            }
                            // The switch takes the file's state: 0 is off, anything else on.
                            uiSWOnOff.Active = formatdata[3] != 0;

                            // Both lists and their boxes are emptied before the keys are read, so
                            // a file replaces them rather than extending them. Unchecking the
                            // boxes runs their handlers, which also drop any hook.
                            lastHidCode = -1;
                            hidListWalkAway.Clear();
                            richTextWalkAway.Text = "";
                            richTextWalkAway.Enabled = false;
                            cbWalkAway.Checked = false;

                            hidListWakeUp.Clear();
                            richTextWakeUp.Text = "";
                            richTextWakeUp.Enabled = false;
                            cbWakeUp.Checked = false;

                            int key = 0;
                            // Entries are 8 bytes each, read until a 4-byte 255. If the file ends
                            // before the terminator, BitConverter throws. The outer catch shows
                            // the error, and fields set up to that point keep their loaded values.
                            while ((key = BitConverter.ToInt32(reader.ReadBytes(4), 0)) != 0xFF)
                            {
                                CaptureKey newKey = new CaptureKey();
                                newKey.hid_code = key;
                                newKey.vk_code = BitConverter.ToInt32(reader.ReadBytes(4), 0);
                                hidListWalkAway.Add(newKey);
                                // The shown text is derived from the HID code through
                                // HIDToKeysConverter, not from the stored vk_code.
                                richTextWalkAway.AppendText(keyValueToString(HIDToKeysConverter.HIDCodeToKey((byte)newKey.hid_code)));
                            }

                            while ((key = BitConverter.ToInt32(reader.ReadBytes(4), 0)) != 0xFF)
                            {
                                CaptureKey newKey = new CaptureKey();
                                newKey.hid_code = key;
                                newKey.vk_code = BitConverter.ToInt32(reader.ReadBytes(4), 0);
                                hidListWakeUp.Add(newKey);
                                richTextWakeUp.AppendText(keyValueToString(HIDToKeysConverter.HIDCodeToKey((byte)newKey.hid_code)));
                            }

                            // Files with no version, or a version under 1.5, have no OS byte, so
                            // the first entry is selected for them.
                            uicbOS.SelectedIndex = 0;
                            if (!strSoftVer.Equals(""))
                            {
                                if (Convert.ToSingle(strSoftVer) >= 1.5)
                                {
                                    // These four bytes follow the wake-up terminator, with the OS
                                    // index in the first one. 255 there clears the selection.
                                    formatdata = reader.ReadBytes(4);
                                    uicbOS.SelectedIndex = formatdata[0] == 0xFF ? -1 : formatdata[0];
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Shows the exception text. The header fields may already have been applied by
                    // the time the error is raised.
                    UIMessageTip.Show(String.Format("Load failed: {0}", ex.Message), null, 3000, false);
                }
            }
        }

        private void uiBntSaveCfg_Click(object sender, EventArgs e)
        {
            // Writes the current controls and key lists in the layout uiBntLoadCfg_Click reads.
            // Capture is stopped first, so the lists cannot change while they are written.
            disableKeyCapture();

            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Title = "Please select the path where you want to save the file.";
            dlg.InitialDirectory = Application.StartupPath;
            dlg.Filter = "Configuration file|*.cfg|All files|*.*";

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                String ConfigFile = dlg.FileName;
                try
                {
                    using (FileStream fs = new FileStream(ConfigFile, FileMode.Create))
                    {
                        using (var writer = new BinaryWriter(fs))
                        {
                            byte[] formatdata = new byte[4];
                            formatdata[0] = 0xac;
                            // No selection casts from -1 to 255, which the loader turns back into
                            // no selection.
                            formatdata[1] = (byte)uicbDistance.SelectedIndex;
                            try
                            {
                                // byte.Parse fails on empty text or on values over 255, and 255 is
                                // then stored as the marker for no timeout.
                                formatdata[2] = byte.Parse(uitbTimeout.Text);
                            }
                            catch (Exception)
                            {
                                formatdata[2] = 0xFF;
                            }
                            formatdata[3] = 0;
                            if (uiSWOnOff.Active)
                            {
                                formatdata[3] = 1;
                            }
                            // These four bytes are the header the loader checks, starting with
                            // 0xAC.
                            writer.Write(formatdata);
                            if (hidListWalkAway.Count > 0)
                            {
                                foreach (CaptureKey key in hidListWalkAway)
                                {
                                    // Each key is two 4-byte little-endian ints, HID code then
                                    // virtual-key code, which makes the 8-byte entries the loader
                                    // reads.
                                    writer.Write(key.hid_code);
                                    writer.Write(key.vk_code);
                                }
                            }
                            // 0xFF is an int literal, so this writes the four bytes FF 00 00 00
                            // that end the walk-away entries.
                            writer.Write(0xFF);
                            if (hidListWakeUp.Count > 0)
                            {
                                foreach (CaptureKey key in hidListWakeUp)
                                {
                                    writer.Write(key.hid_code);
                                    writer.Write(key.vk_code);
                                }
                            }
                            writer.Write(0xFF);

                            Array.Clear(formatdata, 0, formatdata.Length);
                            // The cleared array now holds the OS index in byte 0 and zeros after
                            // it. The loader reads it only for files of version 1.5 or later.
                            formatdata[0] = (byte)uicbOS.SelectedIndex;
                            writer.Write(formatdata);

                            // BinaryWriter.Write(string) puts a one-byte length before the
                            // characters, so "1.53" becomes the length 4 at 507 and the text at
                            // 508 to 511, where the loader seeks.
                            writer.Seek(507, SeekOrigin.Begin);
                            writer.Write(strVersion);
                        }
                    }
                    UIMessageTip.Show("Success");
                }
                catch (Exception)
                {
                    UIMessageTip.Show("Save failed.", null, 3000, false);
                }


            }
        }

        private void uiBntGetCurrentCfg_Click(object sender, EventArgs e)
        {
            // Reads the device's current settings with one command and fills every control and
            // both key lists from the reply. HY_CloseHID in finally runs on every exit, including
            // the early return.
            USB.HYHID USBCommandProccess = new USB.HYHID();
            try
            {
                if (USBCommandProccess.HY_InitHID_PresenceLock())
                {
                    byte[] cmd = new byte[1];
                    // Get current config
                    cmd[0] = 0x45;
                    int retValue;
                    // After a successful send, retValue is used as the count of valid bytes in
                    // rev_data and bounds both key loops.
                    if (USBCommandProccess.SendCommand(cmd, cmd.Length, out byte[] rev_data, out retValue) == false)
                    {
                        UIMessageTip.Show("Fail to send command to the device", null, 3000, false);
                        return;
                    }

                    // rev_data[1] is the status byte. Any non-zero value is shown in hex, and no
                    // control is changed.
                    if (rev_data[1] != 0x00)
                    {
                        UIMessageTip.Show(String.Format("Return:0x{0:X2}", rev_data[1]), null, 3000, false);
                    }
                    else
                    {
                        // Fixed reply offsets: 2 is the distance index, 4 the timeout and 6 the
                        // switch state, and key codes start at 8. Setting the timeout text runs
                        // the TextChanged check.
                        uicbDistance.SelectedIndex = rev_data[2];
                        uitbTimeout.Text = rev_data[4].ToString();
                        uiSWOnOff.Active = rev_data[6] != 0;

                        // WalkAway
                        richTextWalkAway.Text = "";
                        hidListWalkAway.Clear();
                        // Each list is read until a 0xFF byte, which is skipped, or until retValue
                        // bytes are used. For example, bytes from offset 8 of 04 05 FF 06 FF 00
                        // give walk-away 4 and 5, wake-up 6, and OS index 0 at offset 13.
                        int i = 8;
                        while (i < retValue)
                        {
                            if (rev_data[i] == 0xFF)
                            {
                                i++;
                                break;
                            }

                            CaptureKey newKey= new CaptureKey();
                            newKey.hid_code = rev_data[i];
                            // vk_code is the virtual-key code of the HID code, as a capture stores it.
                            newKey.vk_code = HIDToKeysConverter.HIDCodeToKey(rev_data[i]);
                            hidListWalkAway.Add(newKey);
                            richTextWalkAway.AppendText(keyValueToString(newKey.vk_code));
                            i++;
                        }

                        // WakeUp
                        richTextWakeUp.Text = "";
                        hidListWakeUp.Clear();
                        while (i < retValue)
                        {
                            if (rev_data[i] == 0xFF)
                            {
                                i++;
                                break;
                            }

                            CaptureKey newKey = new CaptureKey();
                            newKey.hid_code = rev_data[i];
                            newKey.vk_code = HIDToKeysConverter.HIDCodeToKey(rev_data[i]);
                            hidListWakeUp.Add(newKey);
                            richTextWakeUp.AppendText(keyValueToString(newKey.vk_code));
                            i++;
                        }

                        // i now points just past the wake-up terminator, where the OS index sits.
                        uicbOS.SelectedIndex = rev_data[i];

                        UIMessageTip.Show("Success");

                    }

                }
                else
                {
                    UIMessageTip.Show("No USB device found.", null, 3000, false);
                }

            }
            catch (Exception)
            {
                UIMessageTip.Show("Get config failed.", null, 3000, false);
            }
            finally
            {
                USBCommandProccess.HY_CloseHID();
            }
        }



        private void uiBntWriteAllCfg_Click(object sender, EventArgs e)
        {
            // Sends every setting in a fixed order: switch, OS, distance, timeout, walk-away keys,
            // then wake-up keys. The first non-zero result or missing value stops the sequence,
            // and the settings already sent stay written on the device. Empty key lists are
            // skipped rather than refused.
            int retValue;
            int state;
            USB.HYHID USBCommandProccess = new USB.HYHID();

            state = uiSWOnOff.Active ? 1 : 0;
            retValue = USBCommandProccess.SetSensorOnOff(state);
            if (retValue != 0)
            {
                showReturnMessage(retValue);
                return;
            }
            // A 200 ms pause between commands. It runs on the UI thread, so the form does not
            // respond until the whole sequence ends.
            Thread.Sleep(200);

            //先取得選項值
            int selectedIndex = uicbOS.SelectedIndex;
            if (selectedIndex < 0)
            {
                UIMessageTip.Show("Please set the parameters first.", null, 2000);
                return;
            }
            retValue = USBCommandProccess.SetOS(selectedIndex);
            if (retValue != 0)
            {
                showReturnMessage(retValue, "Set the operating system, ");
                return;
            }
            Thread.Sleep(200);

            selectedIndex = uicbDistance.SelectedIndex;
            if (selectedIndex < 0)
            {
                UIMessageTip.Show("Please set the parameters first.", null, 2000);
                return;
            }
            retValue = USBCommandProccess.SetDistance(selectedIndex);
            if (retValue != 0)
            {
                showReturnMessage(retValue);
                return;
            }
            Thread.Sleep(200);

            int Timeout = 0;

            // Empty text returns here, so the Length > 0 branch below always runs when it is
            // reached.
            if (uitbTimeout.Text.Length == 0)
            {
                UIMessageTip.Show("Please set the parameters first.", null, 2000);
                return;
            }
            if (uitbTimeout.Text.Length > 0)
            {
                Timeout = Int32.Parse(uitbTimeout.Text);
                if ((Timeout >= 5 && Timeout <= 60) == true)
                {
                    retValue = USBCommandProccess.SetTimeout(Timeout);
                    if (retValue != 0)
                    {
                        showReturnMessage(retValue);
                        return;
                    }
                }
                else
                {
                    uitbTimeout.Text = "";
                    UIMessageTip.Show("The time range that can be entered is from 5 to 60 seconds", null, 3000, false);
                    return;
                }
            }
            Thread.Sleep(200);

            if (hidListWalkAway.Count > 0)
            {
                byte[] keycode = new byte[hidListWalkAway.Count];
                for (int i = 0; i < hidListWalkAway.Count; i++)
                {
                    keycode[i] = (byte)hidListWalkAway[i].hid_code;
                    
                }
                retValue = USBCommandProccess.SetKeyCodeWalkAway(keycode, keycode.Length);
                if (retValue != 0)
                {
                    showReturnMessage(retValue);
                    return;
                }
            }
            Thread.Sleep(200);

            if (hidListWakeUp.Count > 0)
            {
                byte[] keycode2 = new byte[hidListWakeUp.Count];
                for (int i = 0; i < hidListWakeUp.Count; i++)
                {
                    keycode2[i] = (byte)hidListWakeUp[i].hid_code;

                }
                retValue = USBCommandProccess.SetKeyCodeWakeUp(keycode2, keycode2.Length);
                if (retValue != 0)
                {
                    showReturnMessage(retValue);
                    return;
                }
            }

            UIMessageTip.Show("Success");
            // Capture is stopped only after a full success; an early return leaves both boxes as
            // they were.
            cbWakeUp.Checked = false;
            cbWalkAway.Checked = false;
        }

        private void uiBntOS_Click(object sender, EventArgs e)
        {
            //先取得選項值
            if (uicbOS.SelectedIndex < 0)
            {
                UIMessageTip.Show("Please set the parameters first.", null, 2000);
                return;
            }

            USB.HYHID USBCommandProccess = new USB.HYHID();
            // The combo box's item position is sent as is: 0 for Windows, 1 for macOS and 2 for
            // Android.
            int retValue = USBCommandProccess.SetOS(uicbOS.SelectedIndex);

            if (retValue == 0)
            {
                UIMessageTip.Show("Success");
            }
            else
            {
                showReturnMessage(retValue);
            }
        }




        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components holds the style manager created with it, so disposing the container
                // also disposes the manager.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.richTextWalkAway = new System.Windows.Forms.RichTextBox();
            this.cbWalkAway = new System.Windows.Forms.CheckBox();
            this.cbWakeUp = new System.Windows.Forms.CheckBox();
            this.richTextWakeUp = new System.Windows.Forms.RichTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.uiSWOnOff = new Sunny.UI.UISwitch();
            this.uiLabel1 = new Sunny.UI.UILabel();
            this.uiBntOnOff = new Sunny.UI.UISymbolButton();
            this.uiBntDistance = new Sunny.UI.UISymbolButton();
            this.uiBntTimeout = new Sunny.UI.UISymbolButton();
            this.uicbDistance = new Sunny.UI.UIComboBox();
            this.uitbTimeout = new Sunny.UI.UITextBox();
            this.uiBntWalkAway = new Sunny.UI.UISymbolButton();
            this.uiBntClearWalkAway = new Sunny.UI.UISymbolButton();
            this.uiBntClearWakeUp = new Sunny.UI.UISymbolButton();
            this.uiBntWakeUp = new Sunny.UI.UISymbolButton();
            this.uiBntLoadCfg = new Sunny.UI.UISymbolButton();
            this.uiBntSaveCfg = new Sunny.UI.UISymbolButton();
            this.uiBntGetCurrentCfg = new Sunny.UI.UISymbolButton();
            this.uiBntWriteAllCfg = new Sunny.UI.UISymbolButton();
            this.uiStyleManager1 = new Sunny.UI.UIStyleManager(this.components);
            this.labOS = new System.Windows.Forms.Label();
            this.uicbOS = new Sunny.UI.UIComboBox();
            this.uiBntOS = new Sunny.UI.UISymbolButton();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(32, 139);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(155, 25);
            this.label2.TabIndex = 2;
            this.label2.Text = "Time out(5~60S)";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(32, 45);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(73, 25);
            this.label3.TabIndex = 6;
            this.label3.Text = "Sensor";
            // 
            // richTextWalkAway
            // 
            this.richTextWalkAway.Enabled = false;
            this.richTextWalkAway.Location = new System.Drawing.Point(36, 217);
            this.richTextWalkAway.Name = "richTextWalkAway";
            this.richTextWalkAway.Size = new System.Drawing.Size(358, 59);
            this.richTextWalkAway.TabIndex = 9;
            this.richTextWalkAway.Text = "";
            this.richTextWalkAway.TextChanged += new System.EventHandler(this.richTextWalkAway_TextChanged);
            // 
            // cbWalkAway
            // 
            this.cbWalkAway.AutoSize = true;
            this.cbWalkAway.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbWalkAway.Location = new System.Drawing.Point(37, 189);
            this.cbWalkAway.Name = "cbWalkAway";
            this.cbWalkAway.Size = new System.Drawing.Size(135, 21);
            this.cbWalkAway.TabIndex = 10;
            this.cbWalkAway.Text = "Start Capture Keys";
            this.cbWalkAway.UseVisualStyleBackColor = true;
            this.cbWalkAway.CheckedChanged += new System.EventHandler(this.cbWalkAway_CheckedChanged);
            // 
            // cbWakeUp
            // 
            this.cbWakeUp.AutoSize = true;
            this.cbWakeUp.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbWakeUp.Location = new System.Drawing.Point(37, 296);
            this.cbWakeUp.Name = "cbWakeUp";
            this.cbWakeUp.Size = new System.Drawing.Size(135, 21);
            this.cbWakeUp.TabIndex = 23;
            this.cbWakeUp.Text = "Start Capture Keys";
            this.cbWakeUp.UseVisualStyleBackColor = true;
            this.cbWakeUp.CheckedChanged += new System.EventHandler(this.cbWakeUp_CheckedChanged);
            // 
            // richTextWakeUp
            // 
            this.richTextWakeUp.Enabled = false;
            this.richTextWakeUp.Location = new System.Drawing.Point(36, 322);
            this.richTextWakeUp.Name = "richTextWakeUp";
            this.richTextWakeUp.Size = new System.Drawing.Size(358, 59);
            this.richTextWakeUp.TabIndex = 22;
            this.richTextWakeUp.Text = "";
            this.richTextWakeUp.TextChanged += new System.EventHandler(this.richTextWakeUp_TextChanged);
            // 
            // label5
            // 
            this.label5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label5.Location = new System.Drawing.Point(36, 179);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(355, 3);
            this.label5.TabIndex = 30;
            this.label5.Text = "label5";
            // 
            // label6
            // 
            this.label6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label6.Location = new System.Drawing.Point(35, 285);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(360, 3);
            this.label6.TabIndex = 31;
            this.label6.Text = "label6";
            // 
            // label7
            // 
            this.label7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label7.Location = new System.Drawing.Point(34, 391);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(360, 3);
            this.label7.TabIndex = 32;
            this.label7.Text = "label7";
            // 
            // uiSWOnOff
            // 
            this.uiSWOnOff.ActiveColor = System.Drawing.Color.LimeGreen;
            this.uiSWOnOff.ActiveText = "On";
            this.uiSWOnOff.Font = new System.Drawing.Font("PMingLiU", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.uiSWOnOff.InActiveColor = System.Drawing.Color.Brown;
            this.uiSWOnOff.InActiveText = "OFF";
            this.uiSWOnOff.Location = new System.Drawing.Point(210, 45);
            this.uiSWOnOff.MinimumSize = new System.Drawing.Size(1, 1);
            this.uiSWOnOff.Name = "uiSWOnOff";
            this.uiSWOnOff.Size = new System.Drawing.Size(60, 21);
            this.uiSWOnOff.TabIndex = 35;
            this.uiSWOnOff.Text = "uiSwitch1";
            // 
            // uiLabel1
            // 
            this.uiLabel1.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.uiLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.uiLabel1.Location = new System.Drawing.Point(31, 102);
            this.uiLabel1.Name = "uiLabel1";
            this.uiLabel1.Size = new System.Drawing.Size(95, 33);
            this.uiLabel1.TabIndex = 36;
            this.uiLabel1.Text = "Distance";
            this.uiLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiBntOnOff
            // 
            this.uiBntOnOff.Cursor = System.Windows.Forms.Cursors.Hand;
            this.uiBntOnOff.Font = new System.Drawing.Font("PMingLiU", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.uiBntOnOff.Location = new System.Drawing.Point(337, 45);
            this.uiBntOnOff.MinimumSize = new System.Drawing.Size(1, 1);
            this.uiBntOnOff.Name = "uiBntOnOff";
            this.uiBntOnOff.Size = new System.Drawing.Size(49, 25);
            this.uiBntOnOff.Symbol = 61465;
            this.uiBntOnOff.SymbolSize = 29;
            this.uiBntOnOff.TabIndex = 37;
            this.uiBntOnOff.TipsFont = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.uiBntOnOff.Click += new System.EventHandler(this.uiBntOnOff_Click);
            // 
            // uiBntDistance
            // 
            this.uiBntDistance.Cursor = System.Windows.Forms.Cursors.Hand;
            this.uiBntDistance.Font = new System.Drawing.Font("PMingLiU", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.uiBntDistance.Location = new System.Drawing.Point(337, 108);
            this.uiBntDistance.MinimumSize = new System.Drawing.Size(1, 1);
            this.uiBntDistance.Name = "uiBntDistance";
            this.uiBntDistance.Size = new System.Drawing.Size(49, 25);
            this.uiBntDistance.Symbol = 61465;
            this.uiBntDistance.SymbolSize = 29;
            this.uiBntDistance.TabIndex = 38;
            this.uiBntDistance.TipsFont = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.uiBntDistance.Click += new System.EventHandler(this.uiBntDistance_Click);
            // 
            // uiBntTimeout
            // 
            this.uiBntTimeout.Cursor = System.Windows.Forms.Cursors.Hand;
            this.uiBntTimeout.Font = new System.Drawing.Font("PMingLiU", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.uiBntTimeout.Location = new System.Drawing.Point(336, 140);
            this.uiBntTimeout.MinimumSize = new System.Drawing.Size(1, 1);
            this.uiBntTimeout.Name = "uiBntTimeout";
            this.uiBntTimeout.Size = new System.Drawing.Size(49, 25);
            this.uiBntTimeout.Symbol = 61465;
            this.uiBntTimeout.SymbolSize = 29;
            this.uiBntTimeout.TabIndex = 39;
            this.uiBntTimeout.TipsFont = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.uiBntTimeout.Click += new System.EventHandler(this.uiBntTimeout_Click);
            // 
            // uicbDistance
            // 
            this.uicbDistance.DataSource = null;
            this.uicbDistance.DropDownStyle = Sunny.UI.UIDropDownStyle.DropDownList;
            this.uicbDistance.FillColor = System.Drawing.Color.White;
            this.uicbDistance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.uicbDistance.ItemHoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(155)))), ((int)(((byte)(200)))), ((int)(((byte)(255)))));
            this.uicbDistance.Items.AddRange(new object[] {
            "ZONE 1",
            "ZONE 2",
            "ZONE 3",
            "ZONE 4",
            "ZONE 5"});
            this.uicbDistance.ItemSelectForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(243)))), ((int)(((byte)(255)))));
            this.uicbDistance.Location = new System.Drawing.Point(210, 106);
            this.uicbDistance.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.uicbDistance.MinimumSize = new System.Drawing.Size(63, 0);
            this.uicbDistance.Name = "uicbDistance";
            this.uicbDistance.Padding = new System.Windows.Forms.Padding(0, 0, 30, 2);
            this.uicbDistance.Radius = 8;
            this.uicbDistance.Size = new System.Drawing.Size(97, 26);
            this.uicbDistance.SymbolSize = 24;
            this.uicbDistance.TabIndex = 40;
            this.uicbDistance.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.uicbDistance.Watermark = "";
            // 
            // uitbTimeout
            // 
            this.uitbTimeout.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.uitbTimeout.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.uitbTimeout.Location = new System.Drawing.Point(210, 140);
            this.uitbTimeout.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.uitbTimeout.MinimumSize = new System.Drawing.Size(1, 16);
            this.uitbTimeout.Name = "uitbTimeout";
            this.uitbTimeout.Padding = new System.Windows.Forms.Padding(5);
            this.uitbTimeout.Radius = 8;
            this.uitbTimeout.ShowText = false;
            this.uitbTimeout.Size = new System.Drawing.Size(97, 27);
            this.uitbTimeout.TabIndex = 41;
            this.uitbTimeout.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.uitbTimeout.Watermark = "";
            this.uitbTimeout.TextChanged += new System.EventHandler(this.uitbTimeout_TextChanged);
            // 
            // uiBntWalkAway
            // 
            this.uiBntWalkAway.Cursor = System.Windows.Forms.Cursors.Hand;
            this.uiBntWalkAway.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.uiBntWalkAway.Location = new System.Drawing.Point(209, 186);
            this.uiBntWalkAway.MinimumSize = new System.Drawing.Size(1, 1);
            this.uiBntWalkAway.Name = "uiBntWalkAway";
            this.uiBntWalkAway.Size = new System.Drawing.Size(114, 27);
            this.uiBntWalkAway.Symbol = 61465;
            this.uiBntWalkAway.SymbolOffset = new System.Drawing.Point(0, 2);
            this.uiBntWalkAway.SymbolSize = 26;
            this.uiBntWalkAway.TabIndex = 42;
            this.uiBntWalkAway.Text = "Walk Away";
            this.uiBntWalkAway.TipsFont = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.uiBntWalkAway.Click += new System.EventHandler(this.uiBntWalkAway_Click);
            // 
            // uiBntClearWalkAway
            // 
            this.uiBntClearWalkAway.Cursor = System.Windows.Forms.Cursors.Hand;
            this.uiBntClearWalkAway.Font = new System.Drawing.Font("PMingLiU", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.uiBntClearWalkAway.Location = new System.Drawing.Point(336, 187);
            this.uiBntClearWalkAway.MinimumSize = new System.Drawing.Size(1, 1);
            this.uiBntClearWalkAway.Name = "uiBntClearWalkAway";
            this.uiBntClearWalkAway.Size = new System.Drawing.Size(49, 27);
            this.uiBntClearWalkAway.Symbol = 57386;
            this.uiBntClearWalkAway.SymbolOffset = new System.Drawing.Point(0, 2);
            this.uiBntClearWalkAway.SymbolSize = 26;
            this.uiBntClearWalkAway.TabIndex = 43;
            this.uiBntClearWalkAway.TipsFont = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.uiBntClearWalkAway.Click += new System.EventHandler(this.uiBntClearWalkAway_Click);
            // 
            // uiBntClearWakeUp
            // 
            this.uiBntClearWakeUp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.uiBntClearWakeUp.Font = new System.Drawing.Font("PMingLiU", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.uiBntClearWakeUp.Location = new System.Drawing.Point(337, 291);
            this.uiBntClearWakeUp.MinimumSize = new System.Drawing.Size(1, 1);
            this.uiBntClearWakeUp.Name = "uiBntClearWakeUp";
            this.uiBntClearWakeUp.Size = new System.Drawing.Size(49, 27);
            this.uiBntClearWakeUp.Symbol = 57386;
            this.uiBntClearWakeUp.SymbolOffset = new System.Drawing.Point(0, 2);
            this.uiBntClearWakeUp.SymbolSize = 26;
            this.uiBntClearWakeUp.TabIndex = 44;
            this.uiBntClearWakeUp.TipsFont = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.uiBntClearWakeUp.Click += new System.EventHandler(this.uiBntClearWakeUp_Click);
            // 
            // uiBntWakeUp
            // 
            this.uiBntWakeUp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.uiBntWakeUp.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.uiBntWakeUp.Location = new System.Drawing.Point(209, 291);
            this.uiBntWakeUp.MinimumSize = new System.Drawing.Size(1, 1);
            this.uiBntWakeUp.Name = "uiBntWakeUp";
            this.uiBntWakeUp.Size = new System.Drawing.Size(114, 27);
            this.uiBntWakeUp.Symbol = 61465;
            this.uiBntWakeUp.SymbolOffset = new System.Drawing.Point(0, 2);
            this.uiBntWakeUp.SymbolSize = 26;
            this.uiBntWakeUp.TabIndex = 45;
            this.uiBntWakeUp.Text = "Wake Up    ";
            this.uiBntWakeUp.TipsFont = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.uiBntWakeUp.Click += new System.EventHandler(this.uiBntWakeUp_Click);
            // 
            // uiBntLoadCfg
            // 
            this.uiBntLoadCfg.Cursor = System.Windows.Forms.Cursors.Hand;
            this.uiBntLoadCfg.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.uiBntLoadCfg.Location = new System.Drawing.Point(34, 401);
            this.uiBntLoadCfg.MinimumSize = new System.Drawing.Size(1, 1);
            this.uiBntLoadCfg.Name = "uiBntLoadCfg";
            this.uiBntLoadCfg.Size = new System.Drawing.Size(122, 27);
            this.uiBntLoadCfg.Symbol = 57438;
            this.uiBntLoadCfg.SymbolOffset = new System.Drawing.Point(0, 2);
            this.uiBntLoadCfg.SymbolSize = 26;
            this.uiBntLoadCfg.TabIndex = 46;
            this.uiBntLoadCfg.Text = "Load Config";
            this.uiBntLoadCfg.TipsFont = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.uiBntLoadCfg.Click += new System.EventHandler(this.uiBntLoadCfg_Click);
            // 
            // uiBntSaveCfg
            // 
            this.uiBntSaveCfg.Cursor = System.Windows.Forms.Cursors.Hand;
            this.uiBntSaveCfg.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.uiBntSaveCfg.Location = new System.Drawing.Point(34, 434);
            this.uiBntSaveCfg.MinimumSize = new System.Drawing.Size(1, 1);
            this.uiBntSaveCfg.Name = "uiBntSaveCfg";
            this.uiBntSaveCfg.Size = new System.Drawing.Size(122, 27);
            this.uiBntSaveCfg.Symbol = 557697;
            this.uiBntSaveCfg.SymbolOffset = new System.Drawing.Point(0, 2);
            this.uiBntSaveCfg.SymbolSize = 28;
            this.uiBntSaveCfg.TabIndex = 47;
            this.uiBntSaveCfg.Text = "Save Config ";
            this.uiBntSaveCfg.TipsFont = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.uiBntSaveCfg.Click += new System.EventHandler(this.uiBntSaveCfg_Click);
            // 
            // uiBntGetCurrentCfg
            // 
            this.uiBntGetCurrentCfg.Cursor = System.Windows.Forms.Cursors.Hand;
            this.uiBntGetCurrentCfg.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.uiBntGetCurrentCfg.Location = new System.Drawing.Point(226, 401);
            this.uiBntGetCurrentCfg.MinimumSize = new System.Drawing.Size(1, 1);
            this.uiBntGetCurrentCfg.Name = "uiBntGetCurrentCfg";
            this.uiBntGetCurrentCfg.Size = new System.Drawing.Size(159, 27);
            this.uiBntGetCurrentCfg.Symbol = 61587;
            this.uiBntGetCurrentCfg.SymbolOffset = new System.Drawing.Point(0, 2);
            this.uiBntGetCurrentCfg.SymbolSize = 26;
            this.uiBntGetCurrentCfg.TabIndex = 48;
            this.uiBntGetCurrentCfg.Text = "Get Current Config";
            this.uiBntGetCurrentCfg.TipsFont = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.uiBntGetCurrentCfg.Click += new System.EventHandler(this.uiBntGetCurrentCfg_Click);
            // 
            // uiBntWriteAllCfg
            // 
            this.uiBntWriteAllCfg.Cursor = System.Windows.Forms.Cursors.Hand;
            this.uiBntWriteAllCfg.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.uiBntWriteAllCfg.Location = new System.Drawing.Point(227, 434);
            this.uiBntWriteAllCfg.MinimumSize = new System.Drawing.Size(1, 1);
            this.uiBntWriteAllCfg.Name = "uiBntWriteAllCfg";
            this.uiBntWriteAllCfg.Size = new System.Drawing.Size(159, 27);
            this.uiBntWriteAllCfg.Symbol = 61465;
            this.uiBntWriteAllCfg.SymbolOffset = new System.Drawing.Point(0, 2);
            this.uiBntWriteAllCfg.SymbolSize = 26;
            this.uiBntWriteAllCfg.TabIndex = 49;
            this.uiBntWriteAllCfg.Text = "Write All Config     ";
            this.uiBntWriteAllCfg.TipsFont = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.uiBntWriteAllCfg.Click += new System.EventHandler(this.uiBntWriteAllCfg_Click);
            // 
            // uiStyleManager1
            // 
            this.uiStyleManager1.DPIScale = true;
            // 
            // labOS
            // 
            this.labOS.AutoSize = true;
            this.labOS.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            this.labOS.Location = new System.Drawing.Point(31, 75);
            this.labOS.Name = "labOS";
            this.labOS.Size = new System.Drawing.Size(75, 25);
            this.labOS.TabIndex = 50;
            this.labOS.Text = "System";
            // 
            // uicbOS
            // 
            this.uicbOS.DataSource = null;
            this.uicbOS.DropDownStyle = Sunny.UI.UIDropDownStyle.DropDownList;
            this.uicbOS.FillColor = System.Drawing.Color.White;
            this.uicbOS.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.uicbOS.ItemHoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(155)))), ((int)(((byte)(200)))), ((int)(((byte)(255)))));
            this.uicbOS.Items.AddRange(new object[] {
            "Windows",
            "macOS",
            "Android"});
            this.uicbOS.ItemSelectForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(243)))), ((int)(((byte)(255)))));
            this.uicbOS.Location = new System.Drawing.Point(209, 75);
            this.uicbOS.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.uicbOS.MinimumSize = new System.Drawing.Size(63, 0);
            this.uicbOS.Name = "uicbOS";
            this.uicbOS.Padding = new System.Windows.Forms.Padding(0, 0, 30, 2);
            this.uicbOS.Radius = 8;
            this.uicbOS.Size = new System.Drawing.Size(97, 26);
            this.uicbOS.SymbolSize = 24;
            this.uicbOS.TabIndex = 41;
            this.uicbOS.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.uicbOS.Watermark = "";
            // 
            // uiBntOS
            // 
            this.uiBntOS.Cursor = System.Windows.Forms.Cursors.Hand;
            this.uiBntOS.Font = new System.Drawing.Font("PMingLiU", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.uiBntOS.Location = new System.Drawing.Point(337, 76);
            this.uiBntOS.MinimumSize = new System.Drawing.Size(1, 1);
            this.uiBntOS.Name = "uiBntOS";
            this.uiBntOS.Size = new System.Drawing.Size(49, 25);
            this.uiBntOS.Symbol = 61465;
            this.uiBntOS.SymbolSize = 29;
            this.uiBntOS.TabIndex = 51;
            this.uiBntOS.TipsFont = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.uiBntOS.Click += new System.EventHandler(this.uiBntOS_Click);
            // 
            // Form1
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.ClientSize = new System.Drawing.Size(427, 484);
            this.ControlBoxFillHoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(171)))), ((int)(((byte)(160)))));
            this.Controls.Add(this.uiBntOS);
            this.Controls.Add(this.uicbOS);
            this.Controls.Add(this.labOS);
            this.Controls.Add(this.uiBntWriteAllCfg);
            this.Controls.Add(this.uiBntGetCurrentCfg);
            this.Controls.Add(this.uiBntSaveCfg);
            this.Controls.Add(this.uiBntLoadCfg);
            this.Controls.Add(this.uiBntWakeUp);
            this.Controls.Add(this.uiBntClearWakeUp);
            this.Controls.Add(this.uiBntClearWalkAway);
            this.Controls.Add(this.uiBntWalkAway);
            this.Controls.Add(this.uicbDistance);
            this.Controls.Add(this.uiBntTimeout);
            this.Controls.Add(this.uiBntDistance);
            this.Controls.Add(this.uiBntOnOff);
            this.Controls.Add(this.uiLabel1);
            this.Controls.Add(this.uiSWOnOff);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cbWakeUp);
            this.Controls.Add(this.richTextWakeUp);
            this.Controls.Add(this.uitbTimeout);
            this.Controls.Add(this.cbWalkAway);
            this.Controls.Add(this.richTextWalkAway);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Font = new System.Drawing.Font("SimSun", 14F);
            this.Name = "Form1";
            this.Padding = new System.Windows.Forms.Padding(0, 29, 0, 0);
            this.RectColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(150)))), ((int)(((byte)(136)))));
            this.ShowIcon = false;
            this.Style = Sunny.UI.UIStyle.Custom;
            this.Text = "";
            this.TitleColor = System.Drawing.SystemColors.ActiveCaption;
            this.TitleHeight = 29;
            this.ZoomScaleRect = new System.Drawing.Rectangle(15, 15, 451, 415);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion




    }
}
