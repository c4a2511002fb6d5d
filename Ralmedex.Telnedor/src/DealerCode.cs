/*
 * Defines a serializable record with an int field e and UserName, and a ReaderWriterList
 * collection for it.
 */
using System;
using Microsoft.VisualBasic;

using Bamboo.Prevalence.Collections;


namespace Ralmedex.Telnedor
{
	[Serializable()]
	public class DealerCode
	{

		public int e;

		public string UserName;

	}

	[Serializable()]
	public class DealerCodes : ReaderWriterList
	{

		public DealerCodes() : base()
		{
		}

	}

}
