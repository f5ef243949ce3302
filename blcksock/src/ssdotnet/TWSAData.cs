using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.System;
namespace ssdotnet
{
    /// <summary>
    /// Describes Windows Sockets API Definition.
    /// </summary>
    [System.Runtime.InteropServices.StructLayoutAttribute(LayoutKind.Sequential, Pack = 1)]
    public struct TWSAData
    {
        /// <summary>
        /// The version of the Windows Sockets specification that the Windows 
        /// Sockets DLL expects the caller to use.
        /// </summary>
        public ushort wVersion;

        /// <summary>
        /// The highest version of the Windows Sockets specification that 
        /// this DLL can support (also encoded as above)
        /// </summary>
        public ushort wHighVersion;

        /// <summary>
        ///  A null-terminated ASCII string into which the WS2_32.DLL copies to 
        ///  describe the Windows Socket implementation
        /// </summary>
        public char[] szDescription;

        /// <summary> 
        /// A null-terminated ASCII string that contains status or configuration 
        /// information that might be useful to the user or support personnel
        /// </summary>
        public char[] szSystemStatus;

        /// <summary>
        /// The maximum number of sockets that may be opened.
        /// </summary>
        public ushort iMaxSockets;

        /// <summary>
        ///  Maximum size, in bytes, that an application can send or receive 
        ///  in a single datagram (for datagram socket) using WinSock
        /// </summary>
        public ushort iMaxUdpDg;

        /// <summary>
        /// Array fields are null in a new struct, so call this first. The sizes leave room for 256
        /// and 128 characters plus a terminating null.
        /// </summary>
        public void __Initialize__()
        {
            szSystemStatus = new char[129];
            szDescription = new char[257];
        }

        /// <summary>
        /// Copying the struct shares the arrays, and this gives the copy its own buffers. It fails
        /// on null arrays, so initialize first.
        /// </summary>
        public void CloneBuffers()
        {
            szSystemStatus = (char[])szSystemStatus.Clone();
            szDescription = (char[])szDescription.Clone();
        }
    }
}
