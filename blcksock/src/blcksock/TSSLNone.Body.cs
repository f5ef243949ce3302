namespace blcksock {
public partial class TCustomSSL
{
    /// <summary>
    /// The class reference that TSSLClass stands for: the factory of TCustomSSL or of a plugin
    /// class derived from it, which builds a plugin bound to a socket.
    /// </summary>
    public interface CustomSslType
    {
        object Instantiate(TTCPBlockSocket Value);
    }

    public partial class _Class : CustomSslType
    {
        public static _Class Default;
    }

    private readonly TTCPBlockSocket FSocket;

    public TCustomSSL(TTCPBlockSocket Value) { FSocket = Value; }

    /// <summary>
    /// The socket that the plugin is bound to.
    /// </summary>
    public TTCPBlockSocket Socket { get { return FSocket; } }
}

public partial class TSSLNone
{
    public new partial class _Class
    {
        public static new _Class Default;
    }

    public TSSLNone(TTCPBlockSocket Value) : base(Value) { }
}
}
