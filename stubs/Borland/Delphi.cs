// Stand-in for the Borland Delphi for .NET runtime (Borland.Delphi, Borland.Delphi.System,
// Borland.Vcl and Borland.Vcl.SysUtils), which NuGet does not serve. It holds only what the
// blcksock files use: the class references with their parent links, the alias and set types,
// and TObjectHelper, whose class methods work from the class-reference chain and reflection.
using System;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Borland.Delphi
{
    /// <summary>
    /// The class-reference type: a value of it stands for a class. Its name hides its real one.
    /// </summary>
    public abstract class __na21253d601aa31a4612b438b
    {
    }

    /// <summary>
    /// The class methods of every object, given the object or its class reference.
    /// </summary>
    public static class TObjectHelper
    {
        private const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        public static void Free(object Self)
        {
            IDisposable disposable = Self as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
        }

        /// <summary>
        /// The class reference of the object's class: the Default of the nearest _Class factory
        /// on its class chain, or null where no class on it has one.
        /// </summary>
        public static __na21253d601aa31a4612b438b ClassType(object Self)
        {
            for (Type type = Self.GetType(); type != null; type = type.BaseType)
            {
                Type factory = type.GetNestedType("_Class");
                if (factory != null)
                {
                    RuntimeHelpers.RunClassConstructor(factory.TypeHandle);
                    return (__na21253d601aa31a4612b438b)factory.GetField("Default").GetValue(null);
                }
            }
            return null;
        }

        public static string ClassName(__na21253d601aa31a4612b438b Self)
        {
            return ClassInfo(Self).Name;
        }

        /// <summary>
        /// Compares the class name without regard to case, as Delphi does.
        /// </summary>
        public static bool ClassNameIs(__na21253d601aa31a4612b438b Self, string Name)
        {
            return string.Equals(ClassName(Self), Name, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The parent link of the class reference, null at the root of its chain.
        /// </summary>
        public static __na21253d601aa31a4612b438b ClassParent(__na21253d601aa31a4612b438b Self)
        {
            return ((Borland.Vcl.VCLClass)Self).FClassParent;
        }

        public static Type ClassInfo(__na21253d601aa31a4612b438b Self)
        {
            return Type.GetTypeFromHandle(((Borland.Vcl.VCLClass)Self).FInstanceTypeHandle);
        }

        /// <summary>
        /// True when AClass is the class itself or stands on its chain of parent links.
        /// </summary>
        public static bool InheritsFrom(__na21253d601aa31a4612b438b Self, __na21253d601aa31a4612b438b AClass)
        {
            for (__na21253d601aa31a4612b438b link = Self; link != null; link = ClassParent(link))
            {
                if (link == AClass)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The class's method of that name, without regard to case, or null.
        /// </summary>
        public static MemberInfo MethodAddress(__na21253d601aa31a4612b438b Self, string AName)
        {
            foreach (MethodInfo method in ClassInfo(Self).GetMethods(Members))
            {
                if (string.Equals(method.Name, AName, StringComparison.OrdinalIgnoreCase))
                {
                    return method;
                }
            }
            return null;
        }

        /// <summary>
        /// The name of a method of the class, or "" for a method that the class doesn't have.
        /// </summary>
        public static string MethodName(__na21253d601aa31a4612b438b Self, MemberInfo ACode)
        {
            if (ACode == null || ACode.DeclaringType == null || !ACode.DeclaringType.IsAssignableFrom(ClassInfo(Self)))
            {
                return "";
            }
            return ACode.Name;
        }

        /// <summary>
        /// The object's field of that name, without regard to case, or null.
        /// </summary>
        public static object FieldAddress(object Self, string AName)
        {
            foreach (FieldInfo field in Self.GetType().GetFields(Members))
            {
                if (string.Equals(field.Name, AName, StringComparison.OrdinalIgnoreCase))
                {
                    return field;
                }
            }
            return null;
        }

        /// <summary>
        /// Hands the message to the object's DefaultHandler(ref object), where it has one.
        /// </summary>
        public static void Dispatch(object Self, ref object Message)
        {
            MethodInfo handler = Self.GetType().GetMethod("DefaultHandler", Members, null, new Type[] { typeof(object).MakeByRefType() }, null);
            if (handler != null)
            {
                object[] arguments = { Message };
                handler.Invoke(Self, arguments);
                Message = arguments[0];
            }
        }
    }
}

namespace Borland.Delphi.System
{
    /// <summary>
    /// Base of a type that stands for another type under a name of its own.
    /// </summary>
    public class TAliasTypeBase
    {
    }

    /// <summary>
    /// TClass, the class reference of any class, stands for __na21253d601aa31a4612b438b.
    /// </summary>
    public class TClass : TAliasTypeBase
    {
    }

    /// <summary>
    /// Marks a parameter, field or return value whose declared type is the alias AliasType.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Field | AttributeTargets.Property)]
    public class TAliasTypeAttribute : Attribute
    {
        public readonly Type AliasType;

        public TAliasTypeAttribute(Type AliasType)
        {
            this.AliasType = AliasType;
        }
    }

    /// <summary>
    /// Marks a set type with the type of its elements.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class TSetElementTypeAttribute : Attribute
    {
        public readonly Type ElementType;

        public TSetElementTypeAttribute(Type ElementType)
        {
            this.ElementType = ElementType;
        }
    }

    /// <summary>
    /// Base of a type that Delphi declares as a distinct type of its own, such as a set type.
    /// </summary>
    public class TUniqueTypeModifier
    {
    }

    /// <summary>
    /// Delphi's one-byte character.
    /// </summary>
    public struct AnsiChar
    {
        public byte Value;
    }

    /// <summary>
    /// Delphi's unsigned one-byte integer.
    /// </summary>
    public struct Byte
    {
        public byte Value;
    }
}

namespace Borland.Vcl
{
    /// <summary>
    /// Base of every class's _Class factory: the class that it builds and the factory of that
    /// class's parent, null at the root of a chain.
    /// </summary>
    public class VCLClass : Borland.Delphi.__na21253d601aa31a4612b438b
    {
        public RuntimeTypeHandle FInstanceTypeHandle;
        public VCLClass FClassParent;
    }

    /// <summary>
    /// Base of the VCL's own objects.
    /// </summary>
    public class VCLObject
    {
    }
}

namespace Borland.Vcl.SysUtils
{
    /// <summary>
    /// The blcksock files import this namespace and use none of it; this keeps it in being.
    /// </summary>
    internal static class NamespaceMarker
    {
    }
}
