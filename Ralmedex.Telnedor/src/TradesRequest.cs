/*
 * Serializable request naming a contract and a From date for trades.
 */
using System;
using Bamboo.Prevalence.Collections;
using Microsoft.VisualBasic;
using Bamboo.Prevalence;

namespace Ralmedex.Telnedor
{
	/// <summary>
	/// Summary description for TradesRequest.
	/// </summary>
	[Serializable]
	public class TradesRequest
	{
		public string Contract;
		public DateTime From;

		public TradesRequest()
		{
		}
	}
}
