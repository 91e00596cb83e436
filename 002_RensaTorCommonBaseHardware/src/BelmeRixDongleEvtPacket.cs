using System;
using System.Collections.Generic;
using System.Reflection;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
	/// <summary>
	/// Packet the dongle sends to the host: 0xBD 0xA7, the event's opcode, the payload length and
	/// the payload, the words little-endian.
	/// </summary>
	public class BelmeRixDongleEvtPacket : BelmeRixDonglePacket
	{
		#region -- consts --

		public static readonly byte[] EVENT_HEADER = { 0xBD, 0xA7 };

		#endregion -- consts --

		#region -- member variables --

		/// <summary>
		/// The static Create of each active event and command class, by the opcode of its
		/// [BelmeRixDongleCmd]; classes of older protocol versions are not active.
		/// </summary>
		private static readonly Dictionary<ushort, MethodInfo> s_createByOpCode = FindCreateMethods();

		#endregion -- member variables --

		#region -- constructor --

		private BelmeRixDongleEvtPacket() { }

		#endregion -- constructor --

		#region -- methods --

		/// <summary>
		/// Reads one whole event packet at index and moves index past it. False, with index
		/// unchanged, when the bytes there are not a whole event packet.
		/// </summary>
		public static bool Create(byte[] data, ref int index, out BelmeRixDongleEvtPacket obj)
		{
			obj = null;
			int next = index + EVENT_HEADER.Length;
			BelmeRixWord opCode;
			BelmeRixWord paramsLength;

			if (!BelmeRixWord.IsValidRange(data.Length, index, EVENT_HEADER.Length) ||
				data[index] != EVENT_HEADER[0] || data[index + 1] != EVENT_HEADER[1] ||
				!BelmeRixWord.Create(data, ref next, out opCode) ||
				!BelmeRixWord.Create(data, ref next, out paramsLength) ||
				!BelmeRixWord.IsValidRange(data.Length, next, paramsLength.Value))
			{
				return false;
			}

			obj = new BelmeRixDongleEvtPacket();
			obj.m_header = (byte[])EVENT_HEADER.Clone();
			obj.m_opCode = opCode;
			obj.m_paramsLength = paramsLength;
			obj.m_paramsPayload = new byte[paramsLength.Value];
			Array.Copy(data, next, obj.m_paramsPayload, 0, paramsLength.Value);
			index = next + paramsLength.Value;
			return true;
		}

		public override void GetBytes(out byte[] data)
		{
			BelmeRixDongleCmdPacket.GetFrameBytes(this, out data);
		}

		/// <summary>
		/// Turns a packet into the object of the active class for its opcode, built by that
		/// class's Create from the payload. False when no class has the opcode or Create fails.
		/// </summary>
		public static bool TryCreateEvent(BelmeRixDonglePacket packet, out BelmeRixProtocolCmdBase evt)
		{
			evt = null;
			MethodInfo create;
			if (!s_createByOpCode.TryGetValue(packet.OpCode.Value, out create))
			{
				return false;
			}

			object[] args = { packet.ParamsPayload, 0, null };
			if (!(bool)create.Invoke(null, args))
			{
				return false;
			}
			evt = (BelmeRixProtocolCmdBase)args[2];
			return true;
		}

		private static Dictionary<ushort, MethodInfo> FindCreateMethods()
		{
			Dictionary<ushort, MethodInfo> createByOpCode = new Dictionary<ushort, MethodInfo>();
			foreach (Type type in typeof(BelmeRixDonglePacket).Assembly.GetTypes())
			{
				BelmeRixDongleCmdAttribute attribute = (BelmeRixDongleCmdAttribute)Attribute.GetCustomAttribute(
					type, typeof(BelmeRixDongleCmdAttribute));
				if (attribute == null || !attribute.IsActive)
				{
					continue;
				}

				MethodInfo create = type.GetMethod("Create", BindingFlags.Public | BindingFlags.Static, null,
					new Type[] { typeof(byte[]), typeof(int).MakeByRefType(), type.MakeByRefType() }, null);
				if (create != null)
				{
					createByOpCode[attribute.OpCode] = create;
				}
			}
			return createByOpCode;
		}

		#endregion -- methods --
	}
}
