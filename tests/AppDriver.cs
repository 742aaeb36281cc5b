using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using PresenceLock;
using Sunny.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PresenceLock.Tests
{
    /// <summary>
    /// Shows Form1 and works it as a user would: clicks its buttons, answers its file dialogs and
    /// presses keys on the X display, and reads its controls and the tips it shows.
    /// </summary>
    public sealed class AppDriver : IDisposable
    {
        private static readonly BlockingCollection<Action> uiWork = new BlockingCollection<Action>();

        public readonly Form1 Form = new Form1();

        static AppDriver()
        {
            // Mono's X input method crashes the test host on keys pressed after a file dialog.
            Environment.SetEnvironmentVariable("MONO_WINFORMS_XIM_STYLE", "disabled");
            Thread ui = new Thread(() =>
            {
                foreach (Action work in uiWork.GetConsumingEnumerable())
                {
                    work();
                }
            });
            ui.IsBackground = true;
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
        }

        /// <summary>
        /// Runs a test on the one thread that shows every form, as the program has one UI thread.
        /// </summary>
        public static void OnUiThread(Action test)
        {
            Exception failure = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                uiWork.Add(() =>
                {
                    try
                    {
                        test();
                    }
                    catch (Exception e)
                    {
                        failure = e;
                    }
                    done.Set();
                });
                done.Wait();
            }
            if (failure != null)
            {
                ExceptionDispatchInfo.Capture(failure).Throw();
            }
        }

        public AppDriver()
        {
            Form.Show();
            Form.Activate();
            Pump(200);
        }

        public T Get<T>(string field)
        {
            return (T)typeof(Form1).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        }

        /// <summary>
        /// Clicks a button and returns the text of the tip it shows, or null.
        /// </summary>
        public string Click(string button)
        {
            CloseTips();
            Get<Button>(button).PerformClick();
            Pump(100);
            return LastTip();
        }

        /// <summary>
        /// The text of the newest tip still open, or null.
        /// </summary>
        public static string LastTip()
        {
            return Application.OpenForms.OfType<UIMessageTip>().Select(tip => tip.Text).LastOrDefault();
        }

        /// <summary>
        /// Clicks a button that opens a file dialog, types the file name into it and presses Enter.
        /// </summary>
        public string ClickAndAnswer(string button, string dialogTitle, string fileName)
        {
            Task user = Task.Run(() =>
            {
                Run("xdotool", "search --sync --name \"" + dialogTitle + "\"");
                Thread.Sleep(500);
                Run("xdotool", "type --delay 20 " + fileName);
                Run("xdotool", "key Return");
            });
            string tip = Click(button);
            user.Wait();
            return tip;
        }

        /// <summary>
        /// Presses keys on the X display (xdotool key names) and lets the hook deliver them.
        /// </summary>
        public static void Press(string keys)
        {
            Run("xdotool", "key --delay 50 " + keys);
            Pump(1000);
        }

        public List<int> HidCodes(string list)
        {
            return Get<IEnumerable>(list).Cast<object>()
                .Select(key => (int)key.GetType().GetProperty("hid_code").GetValue(key)).ToList();
        }

        private static void CloseTips()
        {
            foreach (UIMessageTip tip in Application.OpenForms.OfType<UIMessageTip>().ToList())
            {
                tip.Close();
            }
        }

        public static void Pump(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            do
            {
                Application.DoEvents();
                Thread.Sleep(10);
            } while (DateTime.Now < end);
        }

        public static void Run(string program, string arguments)
        {
            using (Process process = Process.Start(new ProcessStartInfo(program, arguments) { UseShellExecute = false }))
            {
                process.WaitForExit();
            }
        }

        public void Dispose()
        {
            // Stops a capture left running, which would otherwise keep the hook on the closed form.
            Get<CheckBox>("cbWalkAway").Checked = false;
            Get<CheckBox>("cbWakeUp").Checked = false;
            CloseTips();
            Form.Close();
            Form.Dispose();
        }
    }

    /// <summary>
    /// Runs the device stand-in from stubs/bin at the DevicePath setting.
    /// </summary>
    public sealed class DeviceStandIn : IDisposable
    {
        private static readonly string Program = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/bin/presencelock-device");
        private static readonly string DevicePath = ConfigurationManager.AppSettings["DevicePath"];
        private Process process;

        public DeviceStandIn()
        {
            Start();
        }

        public void Start()
        {
            process = Process.Start(new ProcessStartInfo(Program, DevicePath) { UseShellExecute = false });
            while (!File.Exists(DevicePath))
            {
                Thread.Sleep(20);
            }
        }

        public void Stop()
        {
            process.Kill();
            process.WaitForExit();
            File.Delete(DevicePath);
        }

        public void Dispose()
        {
            Stop();
        }
    }

    [CollectionDefinition("PresenceLock")]
    public class PresenceLockCollection : ICollectionFixture<DeviceStandIn>
    {
    }
}
