/*
 * A serial port that behaves like SerialPort, except that after the base port opens, Open removes
 * the port's underlying stream from finalization and swallows any error from that step.
 */
using System;
using System.IO.Ports;
using System.ComponentModel;


namespace RensaTor.Common.Base
{
    public class CySerialPort : SerialPort
    {
        public CySerialPort ()
            : base ()
        { }

        public CySerialPort (IContainer container)
            : base (container)
        { }

        public CySerialPort (string portName)
            : base (portName)
        { }

        public CySerialPort (string portName, int baudRate)
            : base (portName, baudRate)
        { }

        public CySerialPort (string portName, int baudRate, Parity parity)
            : base (portName, baudRate, parity)
        { }

        public CySerialPort (string portName, int baudRate, Parity parity, int dataBits)
            : base (portName, baudRate, parity, dataBits)
        { }

        public CySerialPort (string portName, int baudRate, Parity parity, int dataBits, StopBits stopBits)
            : base (portName, baudRate, parity, dataBits, stopBits)
        { }


        /// <summary>
        /// This method hides SerialPort.Open rather than overriding it, so the extra step runs only
        /// when the call is made through a CySerialPort reference. Because the stream's own
        /// finalizer no longer runs, release the port with Close or Dispose.
        /// </summary>
        public new void Open ()
        {
            base.Open ();

            try { GC.SuppressFinalize (this.BaseStream); }
            catch (Exception) { }
        }

    }
}
