/*
 * Gives TBlockSocket and ESynapseError nested metaclass objects derived from VCLClass, which
 * record the outer type's handle and build instances through virtual Instantiate methods. Each
 * metaclass's static constructor stores a new instance in Default and then forces the outer type's
 * own static constructor to run, so the described type is initialized once its metaclass is first
 * used. Derived metaclasses override these factory methods to return their own types.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Security.Permissions;
using Borland.Delphi;
using Borland.Vcl;

namespace blcksock {
/**
 *  @brief Basic blocking socket.
 */
public partial class TBlockSocket : IDisposable
{
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class _Class : VCLClass
    {
        public _Class() { FInstanceTypeHandle = typeof(TBlockSocket).TypeHandle; }
        static _Class()
        {
            Default = new _Class();
            // RunClassConstructor runs TBlockSocket's static constructor at most once, so later
            // first uses of the metaclass add no further setup.
            RuntimeHelpers.RunClassConstructor(typeof(TBlockSocket).TypeHandle);
        }
        public virtual object Instantiate() { return new TBlockSocket(); }
        /// <summary>
        /// The socket argument defaults to a zero SOCKET value; derived metaclasses override this
        /// to build their own socket type.
        /// </summary>
        public virtual object InstantiateAlternate(string Stub, [In, DefaultParameterValue((short)0)] TBlockSocket.SOCKET socket) { return new TBlockSocket(Stub, socket); }
    }
}

/**
 *  @brief Exception mostly throwned by Synapse library
 *  
 *  Exception throwned by Synapse Blocking socket component.
 */
public partial class ESynapseError : Exception
{
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class _Class : VCLClass
    {
        public _Class() { FInstanceTypeHandle = typeof(ESynapseError).TypeHandle; }
        static _Class()
        {
            Default = new _Class();
            RuntimeHelpers.RunClassConstructor(typeof(ESynapseError).TypeHandle);
        }
        public virtual object Instantiate() { return new ESynapseError(); }
        public virtual object Instantiate(string message) { return new ESynapseError(message); }
        public virtual object Instantiate(string message, System.Exception innerException) { return new ESynapseError(message, innerException); }
    }
}
}
