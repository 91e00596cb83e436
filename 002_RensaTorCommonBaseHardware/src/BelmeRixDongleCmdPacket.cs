using System;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
	/// <summary>
	/// Packet the host sends to the dongle: 0x43 0x59, the command's opcode from its
	/// [BelmeRixDongleCmd], the payload length and the command's bytes, the words little-endian.
	/// </summary>
	public class BelmeRixDongleCmdPacket : BelmeRixDonglePacket
	{
		#region -- consts --

		public static readonly byte[] COMMAND_HEADER = { 0x43, 0x59 };

		#endregion -- consts --

		#region -- constructor --

		public BelmeRixDongleCmdPacket(BelmeRixProtocolCmdBase command)
		{
			BelmeRixDongleCmdAttribute attribute = (BelmeRixDongleCmdAttribute)Attribute.GetCustomAttribute(
				command.GetType(), typeof(BelmeRixDongleCmdAttribute));

			m_header = (byte[])COMMAND_HEADER.Clone();
			m_opCode = new BelmeRixWord(attribute.OpCode);
			command.GetBytes(out m_paramsPayload);
			m_paramsLength = new BelmeRixWord((ushort)m_paramsPayload.Length);
		}

		#endregion -- constructor --

		#region -- methods --

		public override void GetBytes(out byte[] data)
		{
			GetFrameBytes(this, out data);
		}

		/// <summary>
		/// Header, opcode, length and payload of any dongle packet, in wire order.
		/// </summary>
		internal static void GetFrameBytes(BelmeRixDonglePacket packet, out byte[] data)
		{
			int index = 0;
			data = new byte[0];
			byte[] temp;
			BelmeRixProtocolCmdBase.ArrayResizeAndCopy(packet.Header, 0, ref data, ref index, packet.Header.Length);
			packet.OpCode.GetBytes(out temp);
			BelmeRixProtocolCmdBase.ArrayResizeAndCopy(temp, 0, ref data, ref index, temp.Length);
			packet.ParamsLength.GetBytes(out temp);
			BelmeRixProtocolCmdBase.ArrayResizeAndCopy(temp, 0, ref data, ref index, temp.Length);
			BelmeRixProtocolCmdBase.ArrayResizeAndCopy(packet.ParamsPayload, 0, ref data, ref index, packet.ParamsPayload.Length);
		}

		#endregion -- methods --
	}
}
