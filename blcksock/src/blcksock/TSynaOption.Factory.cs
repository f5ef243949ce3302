/*
 * Supplies TSynaOption's metaclass object: it records TSynaOption's type handle and keeps a
 * singleton in Default. It also forces TSynaOption's static constructor to run once the metaclass
 * is first used, and creates instances through the parameterless Instantiate.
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
public partial class TSynaOption
{
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class _Class : VCLClass
    {
        public _Class() { FInstanceTypeHandle = typeof(TSynaOption).TypeHandle; }
        static _Class()
        {
            Default = new _Class();
            RuntimeHelpers.RunClassConstructor(typeof(TSynaOption).TypeHandle);
        }
        public virtual object Instantiate() { return new TSynaOption(); }
    }
}
}
