// Stand-in for the host part that Mono lacks: raising SerialPort.DataReceived (stubs/run.sh).
using System;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Launcher
{
    /// <summary>
    /// Stand-in for the part of the .NET Framework host that Mono lacks (used by stubs/run.sh):
    /// Mono never raises SerialPort.DataReceived. This runs VALSALIO.exe's own entry point and, on
    /// a thread of its own, raises DataReceived through Mono's internal OnDataReceived for every
    /// open SerialPort held in a field of an open form, whenever that port has bytes to read.
    /// </summary>
    static class Program
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        [STAThread]
        static void Main()
        {
            var poller = new Thread(RaiseDataReceived) { IsBackground = true };
            poller.Start();
            typeof(VALSALIO.Form1).Assembly.EntryPoint.Invoke(null, null);
        }

        static void RaiseDataReceived()
        {
            MethodInfo raise = typeof(SerialPort).GetMethod("OnDataReceived", BindingFlags.Instance | BindingFlags.NonPublic, null,
                new[] { typeof(SerialDataReceivedEventArgs) }, null);
            object chars = Activator.CreateInstance(typeof(SerialDataReceivedEventArgs), Fields, null,
                new object[] { SerialData.Chars }, null);
            while (true)
            {
                Thread.Sleep(20);
                try
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        for (Type type = form.GetType(); type != null; type = type.BaseType)
                        {
                            foreach (FieldInfo field in type.GetFields(Fields).Where(f => f.FieldType == typeof(SerialPort)))
                            {
                                var port = (SerialPort)field.GetValue(form);
                                if (port != null && port.IsOpen && port.BytesToRead > 0)
                                {
                                    raise.Invoke(port, new[] { chars });
                                }
                            }
                        }
                    }
                }
                catch (InvalidOperationException)
                {
                    // The list of open forms changed while it was copied; the next round reads it again.
                }
            }
        }
    }
}
