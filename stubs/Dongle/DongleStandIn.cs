// Stand-in for the USB Bluetooth LE dongle (a device; not the dongle's firmware): opens a
// pseudo-terminal, links its slave end under a port name in the working folder, and answers the
// host's command frames the way PROJECT.md's protocol facts describe.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

namespace RensaTor.Stubs.Dongle
{
    public sealed class DongleStandIn : IDisposable
    {
        #region -- consts --

        private const ushort EVT_COMMAND_STATUS = 0x047E;
        private const ushort EVT_COMMAND_COMPLETE = 0x047F;
        private const ushort EVT_GET_DEVICE_ID_RESPONSE = 0x0400;
        private const ushort CMD_GET_DEVICE_ID = 0xFC00;
        /// <summary>
        /// HCI "unknown connection identifier": what a dongle with no peer connected answers.
        /// </summary>
        private const ushort STATUS_NO_PEER = 0x0002;
        private const int POLL_TIME_MS = 50;
        private const short POLLIN = 0x0001;

        #endregion -- consts --

        #region -- libc --

        [StructLayout(LayoutKind.Sequential)]
        private struct PollFd
        {
            public int fd;
            public short events;
            public short revents;
        }

        [DllImport("libc.so.6", SetLastError = true)]
        private static extern int openpty(out int master, out int slave, IntPtr name, IntPtr termp, IntPtr winp);

        [DllImport("libc.so.6")]
        private static extern IntPtr ttyname(int fd);

        [DllImport("libc.so.6")]
        private static extern int tcgetattr(int fd, byte[] termios);

        [DllImport("libc.so.6")]
        private static extern void cfmakeraw(byte[] termios);

        [DllImport("libc.so.6")]
        private static extern int tcsetattr(int fd, int optionalActions, byte[] termios);

        [DllImport("libc.so.6", SetLastError = true)]
        private static extern int poll([In, Out] PollFd[] fds, ulong nfds, int timeout);

        [DllImport("libc.so.6", SetLastError = true)]
        private static extern IntPtr read(int fd, byte[] buffer, IntPtr count);

        [DllImport("libc.so.6", SetLastError = true)]
        private static extern IntPtr write(int fd, byte[] buffer, IntPtr count);

        [DllImport("libc.so.6")]
        private static extern int close(int fd);

        #endregion -- libc --

        #region -- member variables --

        private readonly string m_linkPath;
        private readonly uint m_deviceId;
        private readonly int m_master;
        private readonly int m_slave;
        private readonly Thread m_thread;
        private readonly List<byte> m_received = new List<byte>();
        private volatile bool m_stopped;

        #endregion -- member variables --

        #region -- ctors --

        /// <summary>
        /// Opens the pseudo-terminal, links it as portName in the working folder and starts
        /// answering. GetDeviceId is answered with deviceId.
        /// </summary>
        public DongleStandIn(string portName, uint deviceId)
        {
            m_deviceId = deviceId;
            if (openpty(out m_master, out m_slave, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero) != 0)
            {
                throw new IOException("openpty failed, errno " + Marshal.GetLastWin32Error());
            }

            // Raw mode: no echo and no line editing, so the bytes pass unchanged both ways.
            byte[] termios = new byte[256];
            tcgetattr(m_slave, termios);
            cfmakeraw(termios);
            tcsetattr(m_slave, 0, termios);

            m_linkPath = Path.GetFullPath(portName);
            File.Delete(m_linkPath);
            File.CreateSymbolicLink(m_linkPath, SlavePath);

            m_thread = new Thread(Serve) { IsBackground = true, Name = "Dongle stand-in" };
            m_thread.Start();
        }

        #endregion -- ctors --

        #region -- properties --

        public string SlavePath
        {
            get { return Marshal.PtrToStringAnsi(ttyname(m_slave)); }
        }

        /// <summary>
        /// While set, command frames are read and left unanswered, as from a dongle that hangs.
        /// </summary>
        public bool Silent { get; set; }

        #endregion -- properties --

        #region -- private methods --

        private void Serve()
        {
            byte[] buffer = new byte[1024];
            PollFd[] fds = { new PollFd { fd = m_master, events = POLLIN } };
            while (!m_stopped)
            {
                if (poll(fds, 1, POLL_TIME_MS) <= 0 || (fds[0].revents & POLLIN) == 0)
                {
                    continue;
                }
                int count = (int)read(m_master, buffer, (IntPtr)buffer.Length);
                if (count <= 0)
                {
                    continue;
                }
                for (int i = 0; i < count; i++) m_received.Add(buffer[i]);
                AnswerFrames();
            }
        }

        /// <summary>
        /// Cuts the received bytes into command frames: 0x43 0x59, opcode, payload length, payload.
        /// </summary>
        private void AnswerFrames()
        {
            while (m_received.Count >= 6)
            {
                if (m_received[0] != 0x43 || m_received[1] != 0x59)
                {
                    m_received.RemoveAt(0);
                    continue;
                }
                ushort opCode = (ushort)(m_received[2] | m_received[3] << 8);
                int length = m_received[4] | m_received[5] << 8;
                if (m_received.Count < 6 + length)
                {
                    return;
                }
                m_received.RemoveRange(0, 6 + length);
                if (!Silent)
                {
                    Answer(opCode);
                }
            }
        }

        /// <summary>
        /// A general command (FCxx) succeeds: status, its response where it has one, complete.
        /// Any other command needs a peer, and none is connected.
        /// </summary>
        private void Answer(ushort opCode)
        {
            byte[] opCodeBytes = BitConverter.GetBytes(opCode);
            if ((opCode & 0xFF00) != 0xFC00)
            {
                SendEvent(EVT_COMMAND_STATUS, opCodeBytes, BitConverter.GetBytes(STATUS_NO_PEER));
                return;
            }

            SendEvent(EVT_COMMAND_STATUS, opCodeBytes, new byte[2]);
            if (opCode == CMD_GET_DEVICE_ID)
            {
                SendEvent(EVT_GET_DEVICE_ID_RESPONSE, opCodeBytes, BitConverter.GetBytes(m_deviceId));
            }
            SendEvent(EVT_COMMAND_COMPLETE, opCodeBytes, new byte[2]);
        }

        /// <summary>
        /// Writes one event frame: 0xBD 0xA7, opcode, payload length, payload.
        /// </summary>
        private void SendEvent(ushort opCode, byte[] commandOpCode, byte[] parameters)
        {
            List<byte> frame = new List<byte> { 0xBD, 0xA7 };
            frame.AddRange(BitConverter.GetBytes(opCode));
            frame.AddRange(BitConverter.GetBytes((ushort)(commandOpCode.Length + parameters.Length)));
            frame.AddRange(commandOpCode);
            frame.AddRange(parameters);
            byte[] bytes = frame.ToArray();
            write(m_master, bytes, (IntPtr)bytes.Length);
        }

        #endregion -- private methods --

        #region -- IDisposable --

        public void Dispose()
        {
            if (m_stopped) return;
            m_stopped = true;
            m_thread.Join();
            File.Delete(m_linkPath);
            close(m_slave);
            close(m_master);
        }

        #endregion -- IDisposable --
    }
}
