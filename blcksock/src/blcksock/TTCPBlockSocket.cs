/*
 * Declares the metaclass chain for the socket hierarchy TBlockSocket, TSocksBlockSocket,
 * TTCPBlockSocket: each nested _Class derives from its parent's _Class and points FClassParent at
 * the parent's Default instance. Both derived metaclasses override Instantiate and
 * InstantiateAlternate, so a call through a TBlockSocket._Class reference builds the most derived
 * socket type that metaclass describes. TTCPBlockSocket's metaclass adds InstantiateWithSSL, which
 * builds a socket from an SSL plugin metaclass.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Security.Permissions;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;

namespace blcksock {
/**
 *  @brief Blocking socket with SOCKS proxy support.
 */
public partial class TSocksBlockSocket : TBlockSocket
{
    [CLSCompliant(false)]
    [ComVisible(false)]
    public new partial class _Class : TBlockSocket._Class
    {
        public _Class() { FInstanceTypeHandle = typeof(TSocksBlockSocket).TypeHandle; FClassParent = TBlockSocket._Class.Default; }
        static _Class()
        {
            Default = new _Class();
            RuntimeHelpers.RunClassConstructor(typeof(TSocksBlockSocket).TypeHandle);
        }
        public override object Instantiate() { return new TSocksBlockSocket(); }
        public override object InstantiateAlternate(string Stub, [In, DefaultParameterValue((short)0)] TBlockSocket.SOCKET socket) { return new TSocksBlockSocket(Stub, socket); }
    }
}

/**
 *  @brief This class implement a TCP client and server.
 *  
 *  @details It also brings basic SSL/TLS capabilities for secure connections.
 */
public partial class TTCPBlockSocket : TSocksBlockSocket
{
    [CLSCompliant(false)]
    [ComVisible(false)]
    public new partial class _Class : TSocksBlockSocket._Class
    {
        public _Class() { FInstanceTypeHandle = typeof(TTCPBlockSocket).TypeHandle; FClassParent = TSocksBlockSocket._Class.Default; }
        static _Class()
        {
            Default = new _Class();
            RuntimeHelpers.RunClassConstructor(typeof(TTCPBlockSocket).TypeHandle);
        }
        public override object Instantiate() { return new TTCPBlockSocket(); }
        /// <summary>
        /// SSLPlugin is a metaclass such as TSSLNone._Class, passed as the TSSLClass alias; marker
        /// defaults to null.
        /// </summary>
        public virtual object InstantiateWithSSL([TAliasType(typeof(TSSLClass))] TCustomSSL._Class SSLPlugin, [In, DefaultParameterValue(null)] VCLObject marker) { return new TTCPBlockSocket(SSLPlugin, marker); }
        /// <summary>
        /// Returns a TTCPBlockSocket built from the stub and socket handle, replacing the
        /// TSocksBlockSocket result.
        /// </summary>
        public override object InstantiateAlternate(string Stub, [In, DefaultParameterValue((short)0)] TBlockSocket.SOCKET socket) { return new TTCPBlockSocket(Stub, socket); }
    }
}
}
