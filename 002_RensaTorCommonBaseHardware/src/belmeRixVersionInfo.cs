/*
 * Holds a four-part version number of 16-bit components and formats and compares it through
 * System.Version. CreateVersionInfo parses dotted text into the fields, and ToString joins them as
 * Major.Minor.Revision.Build. ToString(int) and CompareTo rebuild a Version from that text, so
 * Revision, the third part, outranks BuildNumber.
 */
using System;

namespace RensaTor.Common.Base.Hardware
{
    public class BelmeRixVersionInfo : IComparable<BelmeRixVersionInfo>
    {

        #region Properties
        /// <summary>
        /// Major version
        /// </summary>
        public UInt16 MajorVersion { get; private set; }
        /// <summary>
        /// Minor Version
        /// </summary>
        public UInt16 MinorVersion { get; private set; }
        /// <summary>
        /// Optional build number
        /// </summary>
        public UInt16 BuildNumber { get; private set; }

        /// <summary>
        /// Third component in text and comparison order, ahead of BuildNumber.
        /// </summary>
        public UInt16 Revision { get; private set; }

        #endregion Properties

        #region Constructors
        public BelmeRixVersionInfo(UInt16 major, UInt16 minor)
            : this(major, minor, 0, 0)
        { }
        public BelmeRixVersionInfo(UInt16 major, UInt16 minor, UInt16 build)
            : this(major, minor, 0, build)
        { }
        public BelmeRixVersionInfo(UInt16 major, UInt16 minor, UInt16 revision, UInt16 build)
        {
            MajorVersion = major;
            MinorVersion = minor;
            BuildNumber = build;
            Revision = revision;
        }

        /// <summary>
        /// Returns null for null or empty text, for text made only of dots, and whenever a trimmed
        /// token fails UInt16.Parse (non-digits or a value above 65535), since that exception is
        /// swallowed. Empty tokens are dropped, so "1..2" reads as 1.2.0.0. The third token becomes
        /// the revision, the fourth the build, and tokens beyond four are ignored.
        /// </summary>
        public static BelmeRixVersionInfo CreateVersionInfo(string versionText)
        {
            BelmeRixVersionInfo obj = null;
            if (!string.IsNullOrEmpty(versionText))
            {
                var tokens = versionText.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
                if (tokens != null && tokens.Length > 0)
                {
                    try
                    {
                        UInt16 major = 0;
                        UInt16 minor = 0;
                        UInt16 build = 0;
                        UInt16 revision = 0;
                        var len = tokens.Length;
                        if (len >= 1)
                        {
                            major = UInt16.Parse(tokens[0].Trim());
                        }
                        if (len >= 2)
                        {
                            minor = UInt16.Parse(tokens[1].Trim());
                        }
                        if (len >= 3)
                        {
                            revision = UInt16.Parse(tokens[2].Trim());
                        }
                        if (len >= 4)
                        {
                            build = UInt16.Parse(tokens[3].Trim());
                        }
                        obj = new BelmeRixVersionInfo(major, minor, revision, build);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return obj;
        }
        #endregion Constructors
        #region Base Class Overrides
        public override string ToString()
        {
            return string.Format("{0}.{1}.{2}.{3}", this.MajorVersion, this.MinorVersion, this.Revision, this.BuildNumber);
        }
        /// <param name="fieldCount">Specifies the number of components to return.</param>
        public string ToString(int fieldCount)
        {
            Version verInfo = new Version(this.ToString());
            return verInfo.ToString(fieldCount);
        }
        #endregion Base Class Overrides

        #region CompareTo
        public int CompareTo(BelmeRixVersionInfo other)
        {
            var thisInfo = new Version(this.ToString());
            Version otherInfo = null;
            if (other != null)
            {
                otherInfo = new Version(other.ToString());
            }
            return thisInfo.CompareTo(otherInfo);
        }
        #endregion CompareTo
    }
}
