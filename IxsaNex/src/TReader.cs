/*
 * A thin wrapper over a StreamReader opened on a path in the constructor. At end of file,
 * readaline returns null and peek returns -1.
 */
using System;
using System.IO;



namespace IxsaNex
{
	/// <summary>
	/// Summary description for TReader.
	/// </summary>
	public class TReader
	{

		private TextReader tr;

		public TReader(String pathname)
		{

		   tr = new StreamReader(pathname);
		}

		public String readaline()
		{
			return tr.ReadLine();
		}

		public int peek()
		{
			return tr.Peek();
		}

		public String readtoend()
		{
			return tr.ReadToEnd();
		}

		public void close()
		{
			tr.Close();
		}



	}
}
