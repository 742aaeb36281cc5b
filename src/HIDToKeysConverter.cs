/*
 * Turns a USB HID keyboard usage ID into the virtual-key code of the same key. Four runs of
 * consecutive HID codes (letters, digits 1 to 9, F1 to F12, keypad 1 to 9) are computed as an
 * offset from the first key of the run. That arithmetic needs the matching VK_Code members to be
 * consecutive as well. Every other key is looked up in the switch, and anything left over gives 0.
 */
namespace PresenceLock
{
    /// <summary>
    /// USB HID usage ID -> the virtual-key code a low-level keyboard hook reports for the same key,
    /// so that a key read back shows the same name as when it was captured.
    /// </summary>
    public static class HIDToKeysConverter
    {
        /// <summary>
        /// Returns 0 for a HID code that is not a key of the table in HidConversion.
        /// </summary>
        public static int HIDCodeToKey(byte hidCode)
        {
            // 26 letters: 0x04 gives VK_A, and 0x07 gives VK_A + 3, the D key.
            if (hidCode >= 0x04 && hidCode <= 0x1D)
            {
                return (int)VK_Code.VK_A + hidCode - 0x04;
            }
            // Digits 1 to 9 only: 0x20 gives VK_1 + 2, the 3 key. HID places 0 after 9, while
            // among the virtual keys 0 comes before 1, so 0x27 is handled in the switch.
            if (hidCode >= 0x1E && hidCode <= 0x26)
            {
                return (int)VK_Code.VK_1 + hidCode - 0x1E;
            }
            // Twelve codes, F1 to F12; for example 0x3E gives VK_F1 + 4, which is F5.
            if (hidCode >= 0x3A && hidCode <= 0x45)
            {
                return (int)VK_Code.VK_F1 + hidCode - 0x3A;
            }
            // Keypad 1 to 9. Keypad 0 follows them at 0x62 and sits in the switch for the same
            // reason as the main 0.
            if (hidCode >= 0x59 && hidCode <= 0x61)
            {
                return (int)VK_Code.VK_NUMPAD1 + hidCode - 0x59;
            }
            switch (hidCode)
            {
                case 0x27: return (int)VK_Code.VK_0;
                case 0x28: return (int)VK_Code.VK_ENTER;
                case 0x29: return (int)VK_Code.VK_ESCAPE;
                case 0x2A: return (int)VK_Code.VK_BACK;
                case 0x2B: return (int)VK_Code.VK_TAB;
                case 0x2C: return (int)VK_Code.VK_SPACE;
                case 0x2D: return (int)VK_Code.VK_OEM_MINUS;
                case 0x2E: return (int)VK_Code.VK_OEM_PLUS;
                case 0x2F: return (int)VK_Code.VK_OEM_4;
                case 0x30: return (int)VK_Code.VK_OEM_6;
                case 0x31: return (int)VK_Code.VK_OEM_5;
                case 0x33: return (int)VK_Code.VK_OEM_1;
                case 0x34: return (int)VK_Code.VK_OEM_7;
                case 0x35: return (int)VK_Code.VK_OEM_3;
                case 0x36: return (int)VK_Code.VK_OEM_COMMA;
                case 0x37: return (int)VK_Code.VK_OEM_PERIOD;
                case 0x38: return (int)VK_Code.VK_OEM_2;
                case 0x39: return (int)VK_Code.VK_CAPITAL;
                case 0x46: return (int)VK_Code.VK_SNAPSHOT;
                case 0x47: return (int)VK_Code.VK_SCROLL;
                case 0x48: return (int)VK_Code.VK_PAUSE;
                case 0x49: return (int)VK_Code.VK_INSERT;
                case 0x4A: return (int)VK_Code.VK_HOME;
                case 0x4B: return (int)VK_Code.VK_PGUP;
                case 0x4C: return (int)VK_Code.VK_DELETE;
                case 0x4D: return (int)VK_Code.VK_END;
                case 0x4E: return (int)VK_Code.VK_PGDN;
                case 0x4F: return (int)VK_Code.VK_RIGHT;
                case 0x50: return (int)VK_Code.VK_LEFT;
                case 0x51: return (int)VK_Code.VK_DOWN;
                case 0x52: return (int)VK_Code.VK_UP;
                case 0x53: return (int)VK_Code.VK_NUMLOCK;
                case 0x54: return (int)VK_Code.VK_DIVIDE;
                case 0x55: return (int)VK_Code.VK_MULTIPLY;
                case 0x56: return (int)VK_Code.VK_SUBTRACT;
                case 0x57: return (int)VK_Code.VK_ADD;
                // Keypad Enter gives the same VK_ENTER as the main Enter at 0x28, so the two are
                // not told apart after conversion.
                case 0x58: return (int)VK_Code.VK_ENTER;
                case 0x62: return (int)VK_Code.VK_NUMPAD0;
                case 0x63: return (int)VK_Code.VK_DECIMAL;
                case 0x65: return (int)VK_Code.VK_APPS;
                // 0xE0 to 0xE7 are the modifiers: left Control, Shift, Alt and Windows first, then
                // the right ones.
                case 0xE0: return (int)VK_Code.VK_LCONTROL;
                case 0xE1: return (int)VK_Code.VK_LSHIFT;
                case 0xE2: return (int)VK_Code.VK_LALT;
                case 0xE3: return (int)VK_Code.VK_LWIN;
                case 0xE4: return (int)VK_Code.VK_RCONTROL;
                case 0xE5: return (int)VK_Code.VK_RSHIFT;
                case 0xE6: return (int)VK_Code.VK_RALT;
                case 0xE7: return (int)VK_Code.VK_RWIN;
                // Gaps such as 0x00 to 0x03, 0x32, 0x64, 0x66 to 0xDF and anything above 0xE7 all
                // give 0.
                default: return 0;
            }
        }
    }
}
