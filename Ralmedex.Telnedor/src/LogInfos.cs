/*
 * A serializable ReaderWriterList of LogInfo items whose Add returns the item it stored, with no
 * checks.
 */
using System;
using Microsoft.VisualBasic;
using System.Runtime.CompilerServices;
using Bamboo.Prevalence.Collections;

namespace Ralmedex.Telnedor
{
	[Serializable()]
   public class LogInfos : Bamboo.Prevalence.Collections.ReaderWriterList
	{
		public LogInfos()
		{
		}
		
		public LogInfo Add(LogInfo value)
		{
			base.Add(value);
			return value;
		}

	}
	
}
