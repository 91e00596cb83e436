using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    /// <summary>
    /// Dongle packet containing inforrmation on op code etc.
    /// </summary>
    public abstract class BelmeRixDonglePacket
    {
        #region -- protected members --

        /// <summary>
        /// The base constructor leaves all four fields null; derived packet types fill them.
        /// </summary>
        protected byte[] m_header;
        protected BelmeRixWord m_opCode;
        protected BelmeRixWord m_paramsLength;
        /// <summary>
        /// The properties return these arrays themselves, not copies, so changes made by callers
        /// show up in the packet.
        /// </summary>
        protected byte[] m_paramsPayload;    // Dynamically allocated
        #endregion -- protected members --

        #region -- public properties --

        /// <summary>
        /// Response Header.
        /// </summary>
        public byte[] Header { get { return m_header; } }

        /// <summary>
        /// Response OpCode.
        /// </summary>
        public BelmeRixWord OpCode { get { return m_opCode; } }

        /// <summary>
        /// Response Length field.
        /// </summary>
        public BelmeRixWord ParamsLength { get { return m_paramsLength; } }

        /// <summary>
        /// Response Data payload.
        /// </summary>
        public byte[] ParamsPayload { get { return m_paramsPayload; } }

        #endregion -- public properties --

        #region -- constructor --

        /// <summary>
        /// Protected so only derived packet types can be built.
        /// </summary>
        protected BelmeRixDonglePacket() { }

        #endregion -- constructor --

        #region -- Abstract methods --

        /// <summary>
        /// Returns the byte level array of the entire packet.
        /// </summary>
        /// <param name="data">return byte array data</param>
        public abstract void GetBytes( out byte[] data );

        #endregion -- Abstract methods --
    }
}
