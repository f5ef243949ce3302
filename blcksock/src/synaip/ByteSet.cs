/*
 * Marks internal ByteSet, via TSetElementType, as a set of Byte.
 */
using System;
using Borland.Delphi;
using Borland.Delphi.System;
namespace synaip
{
	[TSetElementType(typeof(Borland.Delphi.System.Byte))]
	internal class ByteSet : Borland.Delphi.System.TUniqueTypeModifier
	{
	}
}
