using Borland.Delphi;
using Borland.Vcl;

namespace blcksock {
public partial class TSocksBlockSocket
{
    public new partial class _Class
    {
        public static new _Class Default;
    }

    public TSocksBlockSocket() { }
    public TSocksBlockSocket(string Stub, SOCKET socket) : base(Stub, socket) { }
}

public partial class TTCPBlockSocket
{
    public new partial class _Class
    {
        public static new _Class Default;
    }

    private TCustomSSL FSSL;

    public TTCPBlockSocket() { FSSL = new TSSLNone(this); }
    public TTCPBlockSocket(string Stub, SOCKET socket) : base(Stub, socket) { FSSL = new TSSLNone(this); }

    /// <summary>
    /// Builds its SSL plugin from the plugin's factory, bound to this socket. The marker only
    /// tells this constructor from the others.
    /// </summary>
    public TTCPBlockSocket(TCustomSSL._Class SSLPlugin, VCLObject marker) { FSSL = (TCustomSSL)SSLPlugin.Instantiate(this); }

    public TCustomSSL SSL { get { return FSSL; } }
}
}
