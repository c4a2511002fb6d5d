/*
 * Plain serializable data holders. DealSave stores a member, contract, price, quantity and a
 * year/month/day date, DealSaves is a ReaderWriterList for them, and RequestDealSaves carries only
 * a date.
 */
using System;
using Microsoft.VisualBasic;
using System.Runtime.CompilerServices;
using Bamboo.Prevalence.Collections;

namespace Ralmedex.Telnedor
{
	[Serializable()]
   public class DealSave
	{
		public string Member;
		public string Contract;
		public double Price;
		public int Qty;
		public int Year;
		public int Month;
		public int Day;


	}

	[Serializable()]
   public class DealSaves : Bamboo.Prevalence.Collections.ReaderWriterList
	{
		public DealSaves() : base()
		{
		}
		
	}

	[Serializable()]
   public class RequestDealSaves
	{
		public int Year;
		public int Month;
		public int Day;
	}



}
