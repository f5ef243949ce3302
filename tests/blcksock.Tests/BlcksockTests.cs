/*
 * Checks the socket library through its class references, the _Class.Default objects that build
 * instances, answer class-name and method lookups, and link to their parent class references. It
 * also checks the error class's factory and the TWSAData struct. That struct's character buffers
 * must be created by __Initialize__ before CloneBuffers can give a copy arrays of its own.
 */
using System;
using blcksock;
using Borland.Delphi;
using ssdotnet;
using Xunit;

/// <summary>
/// The library's jobs, through its class references as a caller reaches them.
/// </summary>
public class BlcksockTests
{
    [Fact]
    public void EachFactoryBuildsItsOwnSocketPlainAndAroundAHandle()
    {
        // ClassInfo gives the Type each factory builds, and both ways of building yield exactly
        // that type. Instantiate leaves the socket handle at 0, while InstantiateAlternate keeps
        // the handle it is given, 42 here.
        foreach (TBlockSocket._Class factory in new TBlockSocket._Class[] { TBlockSocket._Class.Default, TSocksBlockSocket._Class.Default, TTCPBlockSocket._Class.Default })
        {
            Type built = TObjectHelper.ClassInfo(factory);
            TBlockSocket plain = (TBlockSocket)factory.Instantiate();
            TBlockSocket wrapped = (TBlockSocket)factory.InstantiateAlternate("stub", new TBlockSocket.SOCKET(42));
            Assert.Equal(built, plain.GetType());
            Assert.Equal(built, wrapped.GetType());
            Assert.Equal(0, plain.Socket.Handle);
            Assert.Equal(42, wrapped.Socket.Handle);
        }
    }

    [Fact]
    public void ATcpSocketBuildsItsPluginFromTheFactoryBoundToItself()
    {
        // The SSL plugin made from the given factory points back to the socket that made it. A
        // plain Instantiate still gets a TSSLNone plugin bound the same way.
        TTCPBlockSocket secure = (TTCPBlockSocket)TTCPBlockSocket._Class.Default.InstantiateWithSSL(TSSLNone._Class.Default, null);
        Assert.IsType<TSSLNone>(secure.SSL);
        Assert.Same(secure, secure.SSL.Socket);
        TTCPBlockSocket plain = (TTCPBlockSocket)TTCPBlockSocket._Class.Default.Instantiate();
        Assert.IsType<TSSLNone>(plain.SSL);
        Assert.Same(plain, plain.SSL.Socket);
    }

    [Fact]
    public void TheOptionsClassReferenceGivesItsClassMethods()
    {
        SynaOptionClass option = TSynaOption._Class.Default;
        Assert.Equal("TSynaOption", TSynaOption.ClassName(option));
        // ClassNameIs ignores case, so TSYNAOPTION matches while a longer name does not.
        // TSynaOption has no parent class reference.
        Assert.True(TSynaOption.ClassNameIs(option, "TSYNAOPTION"));
        Assert.False(TSynaOption.ClassNameIs(option, "TSynaOptions"));
        Assert.Null(TSynaOption.ClassParent(option));
        Assert.Equal(typeof(TSynaOption), TSynaOption.ClassInfo(option));
        Assert.Same(TSynaOption._Class.Default, new TSynaOption().ClassType());
        // MethodAddress finds the public Free method regardless of case and returns null for a
        // name the class lacks. MethodName gives an empty string for a method of another class.
        System.Reflection.MemberInfo free = TSynaOption.MethodAddress(option, "free");
        Assert.Equal(typeof(TSynaOption).GetMethod("Free"), free);
        Assert.Equal("Free", TSynaOption.MethodName(option, free));
        Assert.Null(TSynaOption.MethodAddress(option, "Connect"));
        Assert.Equal("", TSynaOption.MethodName(option, typeof(TBlockSocket).GetMethod("Dispose")));
    }

    [Fact]
    public void InheritsFromFollowsTheParentLinksOnly()
    {
        // The chain runs from TTCPBlockSocket to TSocksBlockSocket to TBlockSocket. InheritsFrom
        // walks only upward, so a base never inherits from its descendant, and separate chains
        // such as the SSL and option classes never meet the socket chain.
        Assert.Same(TSocksBlockSocket._Class.Default, TObjectHelper.ClassParent(TTCPBlockSocket._Class.Default));
        Assert.Same(TBlockSocket._Class.Default, TObjectHelper.ClassParent(TSocksBlockSocket._Class.Default));
        Assert.True(TObjectHelper.InheritsFrom(TTCPBlockSocket._Class.Default, TBlockSocket._Class.Default));
        Assert.False(TObjectHelper.InheritsFrom(TBlockSocket._Class.Default, TTCPBlockSocket._Class.Default));
        Assert.True(TObjectHelper.InheritsFrom(TSSLNone._Class.Default, TCustomSSL._Class.Default));
        Assert.False(TSynaOption.InheritsFrom(TSynaOption._Class.Default, TBlockSocket._Class.Default));
        Assert.False(TObjectHelper.InheritsFrom(TSSLNone._Class.Default, TBlockSocket._Class.Default));
    }

    [Fact]
    public void TheErrorFactoryKeepsTheMessageAndTheInnerException()
    {
        TimeoutException cause = new TimeoutException("timed out");
        // Instantiate takes either a message alone or a message with an inner exception, which is
        // kept as the same object.
        ESynapseError error = (ESynapseError)ESynapseError._Class.Default.Instantiate("connection refused");
        ESynapseError wrapped = (ESynapseError)ESynapseError._Class.Default.Instantiate("send failed", cause);
        Assert.Equal("connection refused", error.Message);
        Assert.Equal("send failed", wrapped.Message);
        Assert.Same(cause, wrapped.InnerException);
    }

    [Fact]
    public void WsaDataBuffersAreSizedAndACloneGetsItsOwn()
    {
        TWSAData data = new TWSAData();
        data.__Initialize__();
        Assert.Equal(257, data.szDescription.Length);
        Assert.Equal(129, data.szSystemStatus.Length);
        // The assignment copies the struct, so both values share the arrays until CloneBuffers
        // gives the copy fresh ones. After that, a write to the copy leaves the original's buffer
        // at '\0'.
        TWSAData copy = data;
        copy.CloneBuffers();
        copy.szDescription[0] = 'W';
        Assert.Equal('\0', data.szDescription[0]);
        Assert.NotSame(data.szSystemStatus, copy.szSystemStatus);
    }

    [Fact]
    public void CloneBuffersBeforeInitializeFails()
    {
        TWSAData data = new TWSAData();
        // Without __Initialize__ the buffers are null, so cloning them throws.
        Assert.Throws<NullReferenceException>(() => data.CloneBuffers());
    }
}
