/*
 * Aliases TSSLClass to TCustomSSL.CustomSslType, which GetOriginalType returns as the underlying
 * type.
 */
using System;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;

namespace blcksock
{
    /// <summary>
    /// TSSLClass type.
    /// </summary>
    public class TSSLClass : TAliasTypeBase
    {
		public Type GetOriginalType()
		{
			return typeof(TCustomSSL.CustomSslType);
		}
    }
}
