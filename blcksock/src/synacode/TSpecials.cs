/*
 * Marks TSpecials, via TSetElementType, as a set type whose elements are AnsiChar.
 */
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;
using Borland.Vcl.SysUtils;
namespace synacode
{
	[TSetElementType(typeof(Borland.Delphi.System.AnsiChar))]
	public class TSpecials : Borland.Delphi.System.TUniqueTypeModifier
	{
	}
}
