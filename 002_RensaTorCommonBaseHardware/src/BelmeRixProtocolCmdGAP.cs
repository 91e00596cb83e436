/*
 * Three GAP dongle commands, each moving a fixed list of fields both ways: the public constructor
 * stores the values to send, GetBytes appends each field's bytes in order through the base
 * ArrayResizeAndCopy, and the static Create reads the same fields in the same order from a buffer
 * at a caller-held index. Create uses the private parameterless constructor to make an empty
 * object whose fields it then fills directly through out arguments. Each class carries a command
 * code, two version strings and a request timeout setting as attributes.
 */
using RensaTor.Common.Base.Datatypes;
using System;
using System.Text;

namespace RensaTor.Common.Base.Hardware
{
	/// <summary>
	/// The command code lives only in this attribute; GetBytes writes the parameters alone and
	/// never includes it.
	/// </summary>
	[BelmeRixDongleCmd("FE84", "1.0", "1.1")]
	[BelmeRixDongleCmdRequestTimeout("True", "5000")]
	public class BelmeRixCmdGetPeerBDAddr_V1_0 : BelmeRixProtocolCmdBase
	{
		/// <summary>
		/// Set once, by the public constructor or by Create, and never changed afterwards.
		/// </summary>
		private BelmeRixWord m_connectionHandle;

		public BelmeRixCmdGetPeerBDAddr_V1_0(BelmeRixWord connectionHandle)
			: base("CMD_GET_PEER_BLUETOOTH_DEVICE_ADDRESS", "GAP")
		{
			this.m_connectionHandle = connectionHandle;
		}

		/// <summary>
		/// Used only by Create, which fills m_connectionHandle itself through an out argument.
		/// </summary>
		private BelmeRixCmdGetPeerBDAddr_V1_0()
			: base("CMD_GET_PEER_BLUETOOTH_DEVICE_ADDRESS", "GAP")
		{
		}

		public BelmeRixWord ConnectionHandle
		{
			get
			{
				return m_connectionHandle;
			}
		}

		/// <summary>
		/// Reads one BelmeRixWord at data[index]. On success obj holds the handle and index sits
		/// wherever BelmeRixWord.Create left it. On a false result or any exception the method
		/// returns false and the finally block sets obj to null.
		/// </summary>
		public static bool Create(byte[] data, ref int index, out BelmeRixCmdGetPeerBDAddr_V1_0 obj)
		{
			bool status = false;
			obj = null;
			try
			{
				obj = new BelmeRixCmdGetPeerBDAddr_V1_0();
				status = BelmeRixWord.Create(data, ref index, out obj.m_connectionHandle);
				if (!status)
				{
					// Returning from inside the try still runs the finally block, so obj is
					// cleared before the caller sees it.
					return status;
				}
				status = true;
			}
			catch (System.Exception)
			{
				status = false;
			}
			finally
			{
				if (!status)
				{
					obj = null;
				}
			}
			return status;
		}

		public override void GetBytes(out byte[] bytes)
		{
			int index = 0;
			// Starts as an empty array that ArrayResizeAndCopy grows by b.Length; index ends equal
			// to the new length.
			bytes = new byte[] { };

			byte[] b = null;
			m_connectionHandle.GetBytes(out b);
			// The payload is just the connection handle, in whatever byte layout
			// BelmeRixWord.GetBytes produces.
			ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);
		}
	}

	[BelmeRixDongleCmdRequestTimeout("True", "5000")]
	[BelmeRixDongleCmd("FE8D", "1.0", "1.1")]
	public class BelmeRixCmdSetLocalDeviceSecurity_V1_0 : BelmeRixProtocolCmdBase
	{
		/// <summary>
		/// Kept in wire order: Create reads them and GetBytes writes them as security level,
		/// bonding, encryption key size, then authentication response.
		/// </summary>
		private BelmeRixByte m_securityLevel;
		private BelmeRixByte m_bonding;
		private BelmeRixByte m_encryptionKeySize;
		private BelmeRixByte m_authenticationResponse;

		public BelmeRixCmdSetLocalDeviceSecurity_V1_0(BelmeRixByte securityLevel, BelmeRixByte bonding,
			BelmeRixByte encryptionKeySize, BelmeRixByte authenticationResponse)
			: base("CMD_SET_LOCAL_DEVICE_SECURITY", "GAP")
		{
			this.m_securityLevel = securityLevel;
			this.m_bonding = bonding;
			this.m_encryptionKeySize = encryptionKeySize;
			this.m_authenticationResponse = authenticationResponse;
		}

		private BelmeRixCmdSetLocalDeviceSecurity_V1_0()
			: base("CMD_SET_LOCAL_DEVICE_SECURITY", "GAP")
		{

		}

		public BelmeRixByte SecurityLevel
		{
			get
			{
				return m_securityLevel;
			}
		}

		public BelmeRixByte Bonding
		{
			get
			{
				return m_bonding;
			}
		}

		public BelmeRixByte EncryptionKeySize
		{
			get
			{
				return m_encryptionKeySize;
			}
		}

		public BelmeRixByte AuthenticationResponse
		{
			get
			{
				return m_authenticationResponse;
			}
		}

		/// <summary>
		/// Reads the four fields one after another from data, starting at index, and stops at the
		/// first one that fails. A failure on a later field still returns false with obj null, but
		/// index is never restored here, so it may already be past the fields that were read.
		/// </summary>
		public static bool Create(byte[] data, ref int index, out BelmeRixCmdSetLocalDeviceSecurity_V1_0 obj)
		{
			bool status = false;
			obj = null;
			try
			{
				obj = new BelmeRixCmdSetLocalDeviceSecurity_V1_0();
				status = BelmeRixByte.Create(data, ref index, out obj.m_securityLevel);
				if (!status)
				{
					return status;
				}
				status = BelmeRixByte.Create(data, ref index, out obj.m_bonding);
				if (!status)
				{
					return status;
				}
				status = BelmeRixByte.Create(data, ref index, out obj.m_encryptionKeySize);
				if (!status)
				{
					return status;
				}
				status = BelmeRixByte.Create(data, ref index, out obj.m_authenticationResponse);
				if (!status)
				{
					return status;
				}
				status = true;
			}
			catch (System.Exception)
			{
				status = false;
			}
			finally
			{
				if (!status)
				{
					obj = null;
				}
			}
			return status;
		}

		/// <summary>
		/// Serializes the four fields in the same order that Create reads them, which gives a
		/// 4-byte payload if each BelmeRixByte yields one byte.
		/// </summary>
		public override void GetBytes(out byte[] bytes)
		{
			// index tracks the write position; after each append it equals bytes.Length, so each
			// field lands right after the previous one.
			int index = 0;
			bytes = new byte[] { };

			byte[] b = null;
			m_securityLevel.GetBytes(out b);
			ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);

			m_bonding.GetBytes(out b);
			ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);

			m_encryptionKeySize.GetBytes(out b);
			ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);

			m_authenticationResponse.GetBytes(out b);
			ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);
		}
	}

	[BelmeRixDongleCmdRequestTimeout("True", "5000")]
	[BelmeRixDongleCmd("FE8E", "1.0", "1.1")]
	public class BelmeRixCmdGetPeerDeviceSecurity_V1_0 : BelmeRixProtocolCmdBase
	{
		private BelmeRixWord m_connectionHandle;

		public BelmeRixCmdGetPeerDeviceSecurity_V1_0(BelmeRixWord connectionHandle)
			: base("CMD_GET_PEER_DEVICE_SECURITY", "GAP")
		{
			this.m_connectionHandle = connectionHandle;
		}

		private BelmeRixCmdGetPeerDeviceSecurity_V1_0()
			: base("CMD_GET_PEER_DEVICE_SECURITY", "GAP")
		{
		}

		public BelmeRixWord ConnectionHandle
		{
			get
			{
				return m_connectionHandle;
			}
		}

		/// <summary>
		/// This has the same layout and failure rules as BelmeRixCmdGetPeerBDAddr_V1_0.Create: a
		/// single connection handle, obj set to null on failure, and index possibly advanced.
		/// </summary>
		public static bool Create(byte[] data, ref int index, out BelmeRixCmdGetPeerDeviceSecurity_V1_0 obj)
		{
			bool status = false;
			obj = null;
			try
			{
				obj = new BelmeRixCmdGetPeerDeviceSecurity_V1_0();
				status = BelmeRixWord.Create(data, ref index, out obj.m_connectionHandle);
				if (!status)
				{
					return status;
				}
				status = true;
			}
			catch (System.Exception)
			{
				status = false;
			}
			finally
			{
				if (!status)
				{
					obj = null;
				}
			}
			return status;
		}

		/// <summary>
		/// Writes only the connection handle, exactly as BelmeRixCmdGetPeerBDAddr_V1_0.GetBytes
		/// does.
		/// </summary>
		public override void GetBytes(out byte[] bytes)
		{
			int index = 0;
			bytes = new byte[] { };

			byte[] b = null;
			m_connectionHandle.GetBytes(out b);
			ArrayResizeAndCopy(b, 0, ref bytes, ref index, b.Length);
		}
	}
}
