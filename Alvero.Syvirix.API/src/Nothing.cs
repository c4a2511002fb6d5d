/*
 * Defines a message with the number Nothing whose Read and Write consume and emit no bytes. It
 * only carries the file-request settings Action, ReRequest, LastRecord and DataType as plain
 * stored values for other code to read. None of these settings is checked or defaulted here, so
 * each keeps its type default until assigned.
 */
using System;
using System.IO;

namespace Alvero.Syvirix.API
{
	public class Nothing : IFileMessage, IMessage
	{
		private SyvirixMessageNumber messagenumber;

		private FileActions action;

		private bool rerequest;

		private int lastrecord;

		private DataDownloadType datatype;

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

		public Nothing()
		{
			this.messagenumber = SyvirixMessageNumber.Nothing;
		}

		public FileActions Action
		{
			get
			{
				return this.action;
			}
			set
			{
				this.action = value;
			}
		}

		public void Read(BinaryReader br)
		{
		}

		public void Write(BinaryWriter bw)
		{
        }

		public bool ReRequest
		{
			get
			{
				return this.rerequest;
			}
			set
			{
				this.rerequest = value;
			}
		}

		public int LastRecord
		{
			get
			{
				return this.lastrecord;
			}
			set
			{
				this.lastrecord = value;
			}
		}

		public DataDownloadType DataType
		{
			get
			{
				return this.datatype;
			}
			set
			{
				this.datatype = value;
			}
		}
	}
}
