/*
 * Provides metaclass objects for the SSL plugin base TCustomSSL and its no-SSL variant TSSLNone,
 * each building a plugin bound to the TTCPBlockSocket passed in. TSSLNone's metaclass derives from
 * TCustomSSL's and links FClassParent to that parent's Default instance. Because it overrides
 * Instantiate, code holding a TCustomSSL._Class reference gets whichever plugin type the reference
 * actually describes.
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
 *  @brief Base class for SSL Plugin support.
 */
public partial class TCustomSSL
{
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class _Class : VCLClass
    {
        public _Class() { FInstanceTypeHandle = typeof(TCustomSSL).TypeHandle; }
        static _Class()
        {
            Default = new _Class();
            RuntimeHelpers.RunClassConstructor(typeof(TCustomSSL).TypeHandle);
        }
        public virtual object Instantiate([In] TTCPBlockSocket Value) { return new TCustomSSL(Value); }
    }
}

/**
 *  @brief Class Plugin for none SSL support.
 *  @details This plugin class not supports SSL connections.
 */
public partial class TSSLNone : TCustomSSL
{
    [CLSCompliant(false)]
    [ComVisible(false)]
    public new partial class _Class : TCustomSSL._Class
    {
        public _Class() { FInstanceTypeHandle = typeof(TSSLNone).TypeHandle; FClassParent = TCustomSSL._Class.Default; }
        static _Class()
        {
            Default = new _Class();
            RuntimeHelpers.RunClassConstructor(typeof(TSSLNone).TypeHandle);
        }
        /// <summary>
        /// Overrides the base factory, so the socket is handed to the TSSLNone constructor instead
        /// of the TCustomSSL one.
        /// </summary>
        public override object Instantiate([In] TTCPBlockSocket Value) { return new TSSLNone(Value); }
    }
}

}
