using System;
using Borland.Delphi;
using Borland.Vcl;

namespace blcksock {
public partial class TBlockSocket
{
    /// <summary>
    /// A socket handle. A short converts to it, so that a handle parameter can default to 0.
    /// </summary>
    public struct SOCKET
    {
        public readonly int Handle;

        public SOCKET(int Handle) { this.Handle = Handle; }

        public static implicit operator SOCKET(short Handle) { return new SOCKET(Handle); }
    }

    public partial class _Class
    {
        public static _Class Default;
    }

    private SOCKET FSocket;

    public TBlockSocket() { }

    /// <summary>
    /// Builds the socket around an existing handle, which it keeps.
    /// </summary>
    public TBlockSocket(string Stub, SOCKET socket) { FSocket = socket; }

    public SOCKET Socket { get { return FSocket; } }

    /// <summary>
    /// Lets go of the handle.
    /// </summary>
    public void Dispose() { FSocket = new SOCKET(0); }
}

public partial class ESynapseError
{
    public partial class _Class
    {
        public static _Class Default;
    }

    public ESynapseError() { }
    public ESynapseError(string message) : base(message) { }
    public ESynapseError(string message, Exception innerException) : base(message, innerException) { }
}
}
