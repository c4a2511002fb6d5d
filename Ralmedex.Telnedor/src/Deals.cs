/*
 * Two ReaderWriterList collections of Deal items, both searched by linear scan. Deals finds a deal
 * either by DealSeq, where only deals whose Time falls on the local current date count, or by
 * ExchangeRef with no date check. HistoricDeals offers only the ExchangeRef lookups. Each search
 * walks from index 0 and acts on the first match, so these members cannot reach later entries with
 * a duplicate key.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Runtime.CompilerServices;
using Bamboo.Prevalence.Collections;

namespace Ralmedex.Telnedor
{
	[Serializable()]
   public class Deals : Bamboo.Prevalence.Collections.ReaderWriterList
	{
		public Deals() : base()
		{
		}

		/// <summary>
		/// Removes only the first deal dated today with this DealSeq, so a deal from yesterday with
		/// DealSeq 5 is untouched by Remove(5). The loop breaks right after removing, so shifted
		/// indices never matter.
		/// </summary>
		public void Remove(long Seq) 
		{
			for (int i = 0; i <= this.Count - 1; i++) {
				Deal deal = ((Deal)(base[i]));
				if (deal.DealSeq == Seq & IsToday(deal.Time)) {
                    base.Remove(deal);
					break;
				}
			}
		}

		public void Remove(string exchangeref)
		{
			for (int i = 0; i <= this.Count - 1; i++) {
				Deal deal = ((Deal)(base[i]));
				// This is a binary, case-sensitive match in which null and "" compare equal, so
				// Remove(null) takes the first deal with a null or empty ExchangeRef.
				if (Operators.CompareString(deal.ExchangeRef, exchangeref, false) == 0) {
                    base.Remove(deal);

					break;
				}
			}
		}

		/// <summary>
		/// Any exception from the base Add is swallowed and null is returned, so callers must check
		/// the result. HistoricDeals.Add lets exceptions through instead.
		/// </summary>
		public Deal Add(Deal value)
		{
				try {
                    base.Add(value);

					return value;
				} catch (Exception) {
				}

			return null;
		}


		public bool Contains(long DealSeq)
		{
			for (int i = 0; i <= this.Count - 1; i++) {
				Deal deal = ((Deal)(base[i]));
				if (deal.DealSeq == DealSeq & IsToday(deal.Time)) {
					return true;
				}
			}

			return false;
		}

		public bool Contains(string ExchangeRef)
		{
			for (int i = 0; i <= this.Count - 1; i++) {
				if (Operators.CompareString(((Deal)(base[i])).ExchangeRef, ExchangeRef, false) == 0) {
					return true;
				}
			}

			return false;
		}


		public Deal this[long DealSeq] {

			get {
				for (int i = 0; i <= this.Count - 1; i++) {
					Deal deal = ((Deal)(base[i]));
					if (deal.DealSeq == DealSeq & IsToday(deal.Time)) {
						return deal;
					}
				}
				return null;
			}
			
			// Replaces the first matching deal dated today in place. If nothing matches, the value
			// is not added and is dropped.
			set { 
				for (int i = 0; i <= this.Count - 1; i++) {
					Deal deal = ((Deal)(base[i]));
					if (deal.DealSeq == DealSeq & IsToday(deal.Time)) {
						base[i] = value;
						break;
					}
				}
			}
		}

		public Deal this[string ExchangeRef] {

			get {
				for (int i = 0; i <= this.Count - 1; i++) {
					Deal deal = ((Deal)(base[i]));
					if (Operators.CompareString(deal.ExchangeRef, ExchangeRef, false) == 0) {
						return deal;
					}
				}
				return null;
			}

			set{
				for (int i = 0; i <= this.Count - 1; i++) {
					if (Operators.CompareString(((Deal)(base[i])).ExchangeRef, ExchangeRef, false) == 0) {
						base[i] = value;
						break;
					}
				}
			}
		}


		public Deal this[int index] {
			get { return (Deal)(base[index]); }
			set { base[index] = value; }
		}

		/// <summary>
		/// Compares calendar dates only, judged by DateTime.Today when called. A Time of 23:59
		/// yesterday gives false and 00:01 today gives true.
		/// </summary>
		private bool IsToday(DateTime dt)
		{
			if (DateTime.Compare(dt.Date, DateTime.Today) == 0) {
				return true;
			} else {
				return false;
			}
		}
	}

	[Serializable()]
   public class HistoricDeals : Bamboo.Prevalence.Collections.ReaderWriterList
	{
		public HistoricDeals() : base()
		{
		}

		public void Remove(string ExchangeRef)
		{
			for (int i = 0; i <= this.Count - 1; i++) {
				Deal deal = ((Deal)(base[i]));
				if (Operators.CompareString(deal.ExchangeRef, ExchangeRef, false) == 0) {
					base.Remove(deal);
					break;
				}
			}
		}

		public Deal Add(Deal value)
		{
			base.Add(value);

			return value;
		}


		public bool Contains(string ExchangeRef)
		{
			for (int i = 0; i <= this.Count - 1; i++) {
				if (Operators.CompareString(((Deal)(base[i])).ExchangeRef, ExchangeRef, false) == 0) {
					return true;
				}
			}

			return false;
		}


		public Deal this[string ExchangeRef] {
			get {
				for (int i = 0; i <= this.Count - 1; i++) {
					Deal deal = ((Deal)(base[i]));
					if (Operators.CompareString(deal.ExchangeRef, ExchangeRef, false) == 0) {
						return deal;
					}
				}

				return null;
			}
			set {
				for (int i = 0; i <= this.Count - 1; i++) {
					if (Operators.CompareString(((Deal)(base[i])).ExchangeRef, ExchangeRef, false) == 0) {
						base[i] = value;
						break;
					}
				}
			}
		}


		public Deal this[int index] {
			get { return (Deal)(base[index]); }
			set { base[index] = value; }
		}
	}
}
