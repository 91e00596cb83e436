using System;
using System.ComponentModel;

namespace RensaTor.Common.Base.Hardware
{
	/// <summary>
	/// Base class for all dongle commands
	/// </summary>
	public abstract class BelmeRixProtocolCmdBase : IBelmeRixProtocolCmd
	{
		#region Private Properties
		/// <summary>
		/// Both fields are set only in the constructors and never change afterwards.
		/// </summary>
		private string m_commandName;
		private string m_category;
		#endregion

		#region Constructors
		/// <summary>
		/// The constructor creates the object and sets the command name.
		/// </summary>
		/// <param name="commandName">The command name</param>
		protected BelmeRixProtocolCmdBase(string commandName, string category)
		{
			this.m_commandName = commandName;
			this.m_category = category;
		}

		/// <summary>
		/// Commands built without a name report "Internal" as both their name and their category,
		/// so their FullName is "Internal.Internal".
		/// </summary>
		protected BelmeRixProtocolCmdBase()
			: this("Internal", "Internal")
		{

		}

		#endregion

		#region Public Properties

		public string Name
		{
			get
			{
				// ToString is called on the stored string, so a null name throws here instead of
				// returning null. The same applies to Category below.
				return m_commandName.ToString();
			}
		}

		public string Category
		{
			get
			{
				return m_category.ToString();
			}
		}

		public string FullName
		{
			get
			{
				// For example, category "GAP" and name "CMD_SET_LOCAL_DEVICE_SECURITY" give
				// "GAP.CMD_SET_LOCAL_DEVICE_SECURITY".
				return string.Format("{0}.{1}", Category, Name);
			}

		}

		#endregion

		#region Public Methods
		/// <summary>
		/// Returns an array of bytes that encapsulates the command
		/// </summary>
		/// <param name="bytes">An array of bytes that encapsulates the command</param>
		public virtual void GetBytes(out byte[] bytes)
		{
			// By default a command has an empty payload. Subclasses override this to serialize
			// their fields.
			bytes = new byte[] { };
		}
		#endregion

		#region Internal Methods
		/// <summary>
		/// Appends len bytes from srcArray to the end of destArray and advances destIndex by len.
		/// destIndex is expected to equal the old length of destArray, otherwise Array.Copy writes
		/// into the wrong slot or throws.
		/// </summary>
		public static void ArrayResizeAndCopy(byte[] srcArray, int srcIndex, ref byte[] destArray, ref int destIndex, int len)
		{
			// The resize happens before the copy because Array.Copy does not grow the destination.
			Array.Resize(ref destArray, len + destArray.Length);
			Array.Copy(srcArray, srcIndex, destArray, destIndex, len);
			destIndex = destIndex + len;
		}
		#endregion
	}
}
