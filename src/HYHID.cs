using System;
using System.Configuration;
using System.IO;
using System.Threading.Tasks;

namespace USB
{
    /// <summary>
    /// Talks to the PresenceLock sensor, a USB HID device, through its device node, whose path is
    /// the DevicePath setting. A command goes out as one report: report ID 0, then 64 bytes, of
    /// which byte 0 is the command code and the rest its data. The reply is one 64-byte report:
    /// byte 0 the number of bytes the device filled, counting byte 0, and byte 1 the status, where
    /// 0 is success.
    ///
    /// Commands:  0x41 sensor on/off (1 byte: 0 off, 1 on)   0x42 OS (1 byte: index)
    ///            0x43 distance (1 byte: index)              0x44 timeout (1 byte: seconds)
    ///            0x45 get current config (no data)
    ///            0x46 walk-away keys, 0x47 wake-up keys (1 byte: count, then one HID code a key)
    /// The reply to 0x45 holds, after the status: byte 2 distance index, byte 4 timeout, byte 6
    /// sensor state, from byte 8 the walk-away keys ended by 0xFF, the wake-up keys ended by 0xFF,
    /// then the OS index.
    /// </summary>
    public class HYHID
    {
        /// <summary>
        /// Keys a list may hold, so that the 0x45 reply with both lists full fits one report:
        /// 8 + (26 + 1) * 2 + 1 = 63 bytes.
        /// </summary>
        public const int MaxKeyCount = 26;

        private const int ReportSize = 64;
        private const int ReplyTimeout = 1000;

        private FileStream device;

        public bool HY_InitHID_PresenceLock()
        {
            try
            {
                device = new FileStream(ConfigurationManager.AppSettings["DevicePath"], FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void HY_CloseHID()
        {
            if (device != null)
            {
                device.Dispose();
                device = null;
            }
        }

        public bool SendCommand(byte[] cmd, int len, out byte[] rev_data, out int retValue)
        {
            rev_data = new byte[ReportSize];
            retValue = 0;
            byte[] report = new byte[ReportSize + 1];
            Array.Copy(cmd, 0, report, 1, len);
            try
            {
                device.Write(report, 0, report.Length);
                device.Flush();
                int received = 0;
                while (received < ReportSize)
                {
                    Task<int> read = device.ReadAsync(rev_data, received, ReportSize - received);
                    if (!read.Wait(ReplyTimeout) || read.Result == 0)
                    {
                        return false;
                    }
                    received += read.Result;
                }
            }
            catch (Exception)
            {
                return false;
            }
            retValue = rev_data[0];
            return true;
        }

        public int SetSensorOnOff(int state)
        {
            return Send(0x41, (byte)state);
        }

        public int SetOS(int index)
        {
            return Send(0x42, (byte)index);
        }

        public int SetDistance(int index)
        {
            return Send(0x43, (byte)index);
        }

        public int SetTimeout(int seconds)
        {
            return Send(0x44, (byte)seconds);
        }

        public int SetKeyCodeWalkAway(byte[] keys, int len)
        {
            return SendKeys(0x46, keys, len);
        }

        public int SetKeyCodeWakeUp(byte[] keys, int len)
        {
            return SendKeys(0x47, keys, len);
        }

        private int SendKeys(byte command, byte[] keys, int len)
        {
            if (len < 1 || len > MaxKeyCount)
            {
                return -4;
            }
            byte[] cmd = new byte[len + 2];
            cmd[0] = command;
            cmd[1] = (byte)len;
            Array.Copy(keys, 0, cmd, 2, len);
            return Send(cmd);
        }

        /// <summary>
        /// Opens the device, sends one command, reads the reply and closes the device.
        /// </summary>
        private int Send(params byte[] cmd)
        {
            if (!HY_InitHID_PresenceLock())
            {
                return -1;
            }
            try
            {
                if (!SendCommand(cmd, cmd.Length, out byte[] rev_data, out _))
                {
                    return -2;
                }
                return rev_data[1] == 0 ? 0 : -3;
            }
            finally
            {
                HY_CloseHID();
            }
        }
    }
}
