/*
 * A ReaderWriterList of Order items searched linearly by Seq. Unlike Deals, it applies no date
 * filter. Each lookup, removal or replacement acts on the first order with that Seq.
 */
using System;
using Microsoft.VisualBasic;
using System.Runtime.CompilerServices;
using Bamboo.Prevalence.Collections;

namespace Ralmedex.Telnedor
{
	[Serializable()]
   public class Orders : Bamboo.Prevalence.Collections.ReaderWriterList
	{
		public Orders() : base()
		{
		}

		/// <summary>
		/// Swallows any exception from the base Add and returns null instead of the order.
		/// </summary>
		public Order Add(Order value)
		{
				try {
                    base.Add(value);

					return value;
				} catch (Exception) {
				}

			return null;
		}

		public bool Contains(long Seq)
		{
			for (int i = 0; i <= this.Count - 1; i++) {
				if (((Order)(base[i])).Seq == Seq) {
					return true;
				}
			}

			return false;
		}

		public void Remove(long Seq)
		{
			for (int i = 0; i <= this.Count - 1; i++) {
				Order order = ((Order)(base[i]));
				if (order.Seq == Seq) {
                    base.Remove(order);

					break;
				}
			}
		}


		public Order this[long Seq] {
			get { 
				for (int i = 0; i <= this.Count - 1; i++) {
					Order order = ((Order)(base[i]));
					if (order.Seq == Seq) {
						return order;
					}
				}

				return null;
			}
			// Only replaces an existing match; an unknown Seq leaves the list unchanged.
			set { 
				for (int i = 0; i <= this.Count - 1; i++) {
					if (((Order)(base[i])).Seq == Seq) {
						base[i] = value;
						break;
					}
				}
			}
		}
	}
}
