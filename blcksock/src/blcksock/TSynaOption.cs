/*
 * Holds one option record: which option it is, whether it is on, and an integer value. It also
 * carries object-style members that all forward to TObjectHelper. Instance members pass this
 * object itself. The static class methods take a SynaOptionClass, cast it to
 * __na21253d601aa31a4612b438b and then forward it, so their results come entirely from
 * TObjectHelper.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;

namespace blcksock
{
    /// <summary>
    ///  TSynaOption object.
    /// </summary>
    public partial class TSynaOption
    {
        /// <summary>
        /// The three fields are plain public data with no validation here, so any combination of
        /// values can be stored.
        /// </summary>
        public TSynaOptionType Option;
        public bool Enabled;
        public int Value;
        /// <summary>
        /// Free has no logic of its own; releasing this instance is delegated to TObjectHelper.
        /// </summary>
        public void Free()
        { TObjectHelper.Free(this); }
        [return: TAliasType(typeof(TClass))]
        public __na21253d601aa31a4612b438b ClassType()
        { return TObjectHelper.ClassType(this); }
		/// <summary> Class methods </summary>
		public static string ClassName(SynaOptionClass Self)
		{
			// Each static method below repeats this cast of Self and passes its other arguments
			// through unchanged.
			return TObjectHelper.ClassName((__na21253d601aa31a4612b438b)Self);
		}
		/// <summary> Class methods </summary>
		public static bool ClassNameIs(SynaOptionClass Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs((__na21253d601aa31a4612b438b)Self, Name);
		}
		/// <summary> Class methods </summary>
		[return: TAliasType(typeof(TClass))]
		public static __na21253d601aa31a4612b438b ClassParent(SynaOptionClass Self)
		{
			return TObjectHelper.ClassParent((__na21253d601aa31a4612b438b)Self);
		}
		/// <summary> Class methods </summary>
		public static Type ClassInfo(SynaOptionClass Self)
		{
			return TObjectHelper.ClassInfo((__na21253d601aa31a4612b438b)Self);
		}
		/// <summary> Class methods </summary>
		public static bool InheritsFrom(SynaOptionClass Self, __na21253d601aa31a4612b438b AClass)
		{
			return TObjectHelper.InheritsFrom((__na21253d601aa31a4612b438b)Self, AClass);
		}
		/// <summary> Class methods </summary>
		public static System.Reflection.MemberInfo MethodAddress(SynaOptionClass Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress((__na21253d601aa31a4612b438b)Self, AName);
		}
		/// <summary> Class methods </summary>
		public static string MethodName(SynaOptionClass Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName((__na21253d601aa31a4612b438b)Self, ACode);
		}
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
    }
}
