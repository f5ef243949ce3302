/*
 * Uses the library's class references as factories and prints one aligned line per result. For
 * three socket classes it builds a socket with no arguments and one around handle 42, then builds
 * a TCP socket with the TSSLNone plugin and checks whether that plugin points back at it. It then
 * queries TSynaOption's class reference for its name, parent, type info and a method, and walks
 * TTCPBlockSocket's parent chain. Last, it builds two ESynapseError values and checks whether
 * CloneBuffers gives a copied TWSAData arrays of its own.
 */
using System;
using blcksock;
using Borland.Delphi;
using ssdotnet;

/// <summary>
/// Creates sockets, errors and options through the library's class references and prints what
/// each gives.
/// </summary>
class Program
{
    /// <summary>
    /// Pads the label to 48 characters so the values line up in one column; PadRight never cuts a
    /// longer label, so its value is just pushed further right.
    /// </summary>
    static void Show(string label, object value)
    {
        Console.WriteLine(label.PadRight(48) + value);
    }

    static void Main()
    {
        // All three references are typed as the base TBlockSocket._Class, so the reference alone
        // decides which concrete type each call builds, and the printed GetType name shows it.
        foreach (TBlockSocket._Class factory in new TBlockSocket._Class[] { TBlockSocket._Class.Default, TSocksBlockSocket._Class.Default, TTCPBlockSocket._Class.Default })
        {
            TBlockSocket plain = (TBlockSocket)factory.Instantiate();
            // InstantiateAlternate gets a string and a SOCKET built from 42; the printed handle
            // shows whether the resulting object holds that value.
            TBlockSocket wrapped = (TBlockSocket)factory.InstantiateAlternate("stub", new TBlockSocket.SOCKET(42));
            Show(TObjectHelper.ClassName(factory) + " factory, plain:", plain.GetType().Name + ", handle " + plain.Socket.Handle);
            Show(TObjectHelper.ClassName(factory) + " factory, around handle 42:", wrapped.GetType().Name + ", handle " + wrapped.Socket.Handle);
        }
        // The check below compares references, so it prints "bound to this socket" only when the
        // plugin's Socket is this very object.
        TTCPBlockSocket tcp = (TTCPBlockSocket)TTCPBlockSocket._Class.Default.InstantiateWithSSL(TSSLNone._Class.Default, null);
        Show("TTCPBlockSocket factory, SSL plugin TSSLNone:", tcp.GetType().Name + ", plugin " + tcp.SSL.GetType().Name
            + (tcp.SSL.Socket == tcp ? ", bound to this socket" : ", bound to another socket"));

        // TSynaOption's class queries are static methods that take the class reference as their
        // first argument.
        SynaOptionClass option = TSynaOption._Class.Default;
        Show("TSynaOption ClassName:", TSynaOption.ClassName(option));
        // The lowercase spelling tests whether ClassNameIs ignores case, and the printed bool
        // gives the answer.
        Show("TSynaOption ClassNameIs \"tsynaoption\":", TSynaOption.ClassNameIs(option, "tsynaoption"));
        Show("TSynaOption ClassParent:", TSynaOption.ClassParent(option) == null ? "none" : "a parent");
        Show("TSynaOption InheritsFrom TSynaOption:", TSynaOption.InheritsFrom(option, TSynaOption._Class.Default));
        Show("TSynaOption ClassInfo:", TSynaOption.ClassInfo(option).FullName);
        // The member found for "free" is passed back to MethodName, so the two lines show whether
        // lookup by name and lookup by member agree.
        System.Reflection.MemberInfo free = TSynaOption.MethodAddress(option, "free");
        Show("TSynaOption MethodAddress \"free\":", free);
        Show("TSynaOption MethodName of that:", TSynaOption.MethodName(option, free));

        string chain = "";
        // Follows ClassParent from TTCPBlockSocket until it yields null; each step adds a space
        // and a name, so for classes A, B, C the string is " A B C", and Trim drops the leading
        // space.
        for (__na21253d601aa31a4612b438b link = TTCPBlockSocket._Class.Default; link != null; link = TObjectHelper.ClassParent(link))
        {
            chain += " " + TObjectHelper.ClassName(link);
        }
        Show("TTCPBlockSocket class chain:", chain.Trim());
        Show("TTCPBlockSocket InheritsFrom TBlockSocket:", TObjectHelper.InheritsFrom(TTCPBlockSocket._Class.Default, TBlockSocket._Class.Default));

        ESynapseError error = (ESynapseError)ESynapseError._Class.Default.Instantiate("connection refused");
        // This overload keeps the TimeoutException as InnerException, whose own message is printed
        // after the outer one.
        ESynapseError inner = (ESynapseError)ESynapseError._Class.Default.Instantiate("send failed", new TimeoutException("timed out"));
        Show("ESynapseError with a message:", error.Message);
        Show("ESynapseError with an inner exception:", inner.Message + ", inner: " + inner.InnerException.Message);

        TWSAData data = new TWSAData();
        data.__Initialize__();
        // The != compares array references: "buffers of its own" means CloneBuffers gave the copy
        // a different szDescription array, "shared buffers" means both still point at one array.
        TWSAData copy = data;
        copy.CloneBuffers();
        Show("TWSAData after __Initialize__:", "szDescription " + data.szDescription.Length + ", szSystemStatus " + data.szSystemStatus.Length);
        Show("TWSAData copy after CloneBuffers:", copy.szDescription != data.szDescription ? "buffers of its own" : "shared buffers");
    }
}
