/*
 * Holds two settable integer codes for one key, hid_code and vk_code.
 */
using System.Windows.Forms;

namespace PresenceLock
{
    internal class CaptureKey
    {
        public int hid_code { get; set; }

        public int vk_code { get; set; }
    }
}
