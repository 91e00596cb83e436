// Stand-in for the USB Bluetooth LE dongle, as a console program:
//   Dongle [portName (COM46)] [deviceId (1)]
// serves portName in the working folder until Ctrl+C or a termination signal.
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace RensaTor.Stubs.Dongle
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string portName = args.Length > 0 ? args[0] : "COM46";
            uint deviceId = args.Length > 1 ? uint.Parse(args[1]) : 1;
            ManualResetEvent stop = new ManualResetEvent(false);

            using (DongleStandIn dongle = new DongleStandIn(portName, deviceId))
            {
                Action<PosixSignalContext> onSignal = context => { context.Cancel = true; stop.Set(); };
                using PosixSignalRegistration interrupt = PosixSignalRegistration.Create(PosixSignal.SIGINT, onSignal);
                using PosixSignalRegistration terminate = PosixSignalRegistration.Create(PosixSignal.SIGTERM, onSignal);
                Console.WriteLine("Dongle stand-in serving {0} ({1}), device id {2}", portName, dongle.SlavePath, deviceId);
                stop.WaitOne();
            }
        }
    }
}
