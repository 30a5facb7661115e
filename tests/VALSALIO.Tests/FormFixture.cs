using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VALSALIO.Tests
{
    /// <summary>
    /// A Form1 made by its constructor and shown, so that its Load has run; each test gets its own.
    /// </summary>
    public abstract class FormFixture : IDisposable
    {
        protected readonly Form1 Form = new Form1();

        protected FormFixture()
        {
            Form.Show();
        }

        public void Dispose()
        {
            Form.Dispose();
        }

        protected T Find<T>(string name) where T : Control
        {
            return (T)Form.Controls.Find(name, true).Single();
        }

        /// <summary>Runs the private handler of the given timer or control event.</summary>
        protected void Run(string handler)
        {
            typeof(Form1).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(Form, new object[] { Form, EventArgs.Empty });
        }

        protected void ShowTick()
        {
            Run("Timer2Show_Tick");
        }

        protected void Select(string page)
        {
            var tabs = Find<TabControl>("tabControl");
            tabs.SelectedTab = tabs.TabPages[page];
        }

        /// <summary>A frame as the device sends it, with its checksum worked out here.</summary>
        protected static byte[] Frame(int rw, int code, params byte[] data)
        {
            var frame = new byte[] { 0xfe, 0xef, 0xff, (byte)rw, (byte)code, data[0], data[1], data[2], data[3], 0, 0 };
            int crc = 0xff;
            for (int i = 2; i < 9; i++)
            {
                crc ^= frame[i];
            }
            frame[10] = (byte)(crc ^ 0xa1);
            return frame;
        }

        /// <summary>Hands received bytes to Data_procces as SpCom_DataReceived does.</summary>
        protected void Feed(params byte[] received)
        {
            Form.Data_procces(Process.ByteToHexStr(received));
            Form.Communicate_Fail_Cnt = 0;
        }

        /// <summary>Feeds the device's reply to a read of code with value.</summary>
        protected void Reply(int code, int value)
        {
            Feed(Frame(Form1.READ, code, BitConverter.GetBytes(value)));
        }

        /// <summary>The pending write frame as bytes, or null when none waits.</summary>
        protected byte[] Sent()
        {
            return Form.boolsendcmd ? Form.cmd2send.Select(s => Convert.ToByte(s, 16)).ToArray() : null;
        }

        protected void AssertWrite(int code, params byte[] data)
        {
            Assert.Equal(Frame(Form1.WRITE, code, data), Sent());
        }

        protected void AssertWrite(int code, int value)
        {
            AssertWrite(code, BitConverter.GetBytes(value));
        }

        protected T Field<T>(string name)
        {
            return (T)typeof(Form1).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form);
        }

        protected void Login(string word)
        {
            Find<TextBox>("TbPassword_administier").Text = word;
            Press("BtEngineerLogin");
        }

        protected string[] TabCaptions()
        {
            return Find<TabControl>("tabControl").TabPages.Cast<TabPage>().Select(p => p.Text).ToArray();
        }

        protected void Press(string button)
        {
            Find<Button>(button).PerformClick();
        }

        /// <summary>
        /// Does act and answers every message box it shows with the named button (OK where the box
        /// has no such button); returns the boxes' texts in order.
        /// </summary>
        protected static List<string> Answer(string button, Action act)
        {
            var texts = new List<string>();
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (var box in Application.OpenForms.Cast<Form>().Where(f => !(f is Form1)).ToArray())
                {
                    texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box));
                    var buttons = box.Controls.OfType<Button>().ToArray();
                    (buttons.FirstOrDefault(b => b.Text == button) ?? buttons.First(b => b.Text == "OK")).PerformClick();
                }
            };
            timer.Start();
            act();
            timer.Dispose();
            return texts;
        }
    }
}
