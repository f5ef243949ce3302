using Borland.Delphi;

namespace blcksock
{
    /// <summary>
    /// The socket options that a TSynaOption can describe.
    /// </summary>
    public enum TSynaOptionType
    {
        SOT_Linger, SOT_RecvBuff, SOT_SendBuff, SOT_NonBlock, SOT_RecvTimeout, SOT_SendTimeout,
        SOT_Reuse, SOT_TTL, SOT_Broadcast
    }

    /// <summary>
    /// The class reference of TSynaOption: it holds TSynaOption's factory and converts to the
    /// general class reference that TObjectHelper takes.
    /// </summary>
    public struct SynaOptionClass
    {
        private readonly TSynaOption._Class FClass;

        private SynaOptionClass(TSynaOption._Class AClass) { FClass = AClass; }

        public static implicit operator SynaOptionClass(TSynaOption._Class AClass) { return new SynaOptionClass(AClass); }

        public static explicit operator __na21253d601aa31a4612b438b(SynaOptionClass Self) { return Self.FClass; }
    }

    public partial class TSynaOption
    {
        public partial class _Class
        {
            public static _Class Default;
        }
    }
}
