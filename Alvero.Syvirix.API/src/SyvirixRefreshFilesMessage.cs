/*
 * Groups the deals, positions, orders, clients, members, dealers and report-only deals of a
 * refresh into a message numbered File. The number's setter ignores its value, and Read and Write
 * do nothing, so nothing passes through the binary methods.
 */
using Alvero.Syvirix.API;
using System.IO;

namespace Alvero.Syvirix.API
{
	public class SyvirixRefreshFilesMessage : IRequest, IMessage 
	{
		private Deals deals;
		public Deals Deals {
			get { return this.deals; }
			set { this.deals = value; }
		}

		private Positions positions;
		public Positions Positions {
			get { return this.positions; }
			set { this.positions = value; }
		}

		private Orders orders;
		public Orders Orders {
			get { return this.orders; }
			set { this.orders = value; }
		}

		public ClientDatas Clients { get; set; }

		public Members Members { get; set; }

		public Dealers Dealers { get; set; }

		public ReportOnlyDeals ReportOnlyDeals { get; set; }

		public void Write(BinaryWriter bw)
		{
		}

		public void Read(BinaryReader br) 
		{
		}

		public SyvirixMessageNumber MessageNumber 
		{
			get
			{
				return SyvirixMessageNumber.File;
			}
			set { }
		}
	}
}
