/*
 * Builds a request to exercise or abandon an option position and serialises it with Write; Read
 * takes nothing. Setting Action also switches the message number between OptionExercise and
 * OptionAbandon. A caller that also assigns MessageNumber directly must therefore do so after
 * Action if it wants that value kept.
 */
using System;
using System.IO;

namespace Alvero.Syvirix.API
{
	public class OptionExerciseAbandon : IMessage
	{
		private SyvirixMessageNumber messagenumber;

		private double quantity;

		private string dealer;

		private string userreference;

		private string principal;

		private string safexsymbol;
		
		private OptionExerciseAbandonAction action;

		public SyvirixMessageNumber MessageNumber
		{
			get
			{
				return this.messagenumber;
			}
			set
			{
				this.messagenumber = value;
			}
		}

		public OptionExerciseAbandon()
		{
			// Assumes exercise until Action is assigned, while the action field keeps its enum
			// default, which Write still sends.
			this.messagenumber = SyvirixMessageNumber.OptionExercise;
		}

		public double Quantity
		{
			get
			{
				return this.quantity;
			}
			set
			{
				this.quantity = value;
			}
		}

		public string Dealer
		{
			get
			{
				return this.dealer;
			}
			set
			{
				this.dealer = value;
			}
		}

		public string UserReference
		{
			get
			{
				return this.userreference;
			}
			set
			{
				this.userreference = value;
			}
		}

		public string Principal
		{
			get
			{
				return this.principal;
			}
			set
			{
				this.principal = value;
			}
		}

		public string SyvirixSymbol
		{
			get
			{
				return this.safexsymbol;
			}
			set
			{
				this.safexsymbol = value;
			}
		}

		public OptionExerciseAbandonAction Action
		{
			get
			{
				return this.action;
			}
			set
			{
				this.action = value;
				// Any value other than Exercise selects OptionAbandon.
				if (this.action == OptionExerciseAbandonAction.Exercise)
				{
					this.messagenumber = SyvirixMessageNumber.OptionExercise;
				}
				else
				{
					this.messagenumber = SyvirixMessageNumber.OptionAbandon;
				}
			}
		}

		public void Read(BinaryReader br)
		{
		}

		public void Write(BinaryWriter bw)
		{
			// Quantity goes out as an 8-byte double and the action as a 2-byte short at the end.
			// The principal here is 8 wide, not 7 as in the edit messages.
			bw.Write(this.quantity);
			Helper.WriteString(bw, this.dealer, 4);
			if (Helper.Exchange != OrionExchange.GardeVex)
			{
				Helper.WriteString(bw, this.userreference, 10);
			}
			else
			{
				Helper.WriteString(bw, this.userreference, 25);
			}
			Helper.WriteString(bw, this.principal, 8);
			Helper.WriteString(bw, this.safexsymbol, 20);
			bw.Write((short)this.action);
		}
	}
}
