/*
 * Writes text lines to a file that is created or overwritten at construction. Lines are buffered
 * until close flushes them and releases the file.
 */
using System;
using System.IO;

namespace IxsaNex
{
	/// <summary>
	/// Summary description for TWriter.
	/// </summary>
	public class TWriter
	{

		private TextWriter tw;


		public TWriter(String pathname)
		{

		   tw = new StreamWriter(pathname);
		}

		public void writealine( String text)
		{
			tw.WriteLine(text);
		}

		public void close()
		{
			tw.Close();
		}
	}
}
