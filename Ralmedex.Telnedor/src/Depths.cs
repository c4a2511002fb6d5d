/*
 * Keeps Depth objects addressed by contract name through linear, case-sensitive scans. Lookup
 * returns null when the contract is absent, Remove drops only the first match, and the string
 * indexer's setter replaces the first match in place but adds nothing for an unknown contract; Add
 * does not check for duplicates.
 */
using Bamboo.Prevalence ;
using Bamboo.Prevalence.Collections;
namespace Ralmedex.Telnedor
{
	[System.Serializable]
	public class Depths : ReaderWriterList
	{
		
		public Depths()
		{
		}
		
		public Depth Add(Depth value)
		{
			base.Add(value);
			return value;
		}
		
		public bool Contains(string Contract)
		{
			int nIndex = 0;

			for (; nIndex <= this.Count-1; nIndex++)
				if (((Depth) this[nIndex]).Contract == Contract)
					return true;
			return false;
		}
		
		public void Remove(string Contract)
		{
			int nIndex = 0;

			for (; nIndex <= this.Count-1; nIndex++)
			{
				Depth oadepth = (Depth) this[nIndex];

				if (oadepth.Contract == Contract)
				{
					base.Remove(oadepth);
					break;
				}
			}
		}
		
		public Depth this[string Contract]
		{
			get
			{
				int nIndex=0;

				for(; nIndex <= this.Count-1; nIndex++)
					if (((Depth) this[nIndex]).Contract == Contract)
						return ((Depth) this[nIndex]);
				return null;
			}
			set
			{
				int nIndex;

				for(nIndex=0; nIndex <= this.Count-1; nIndex++)
					if (((Depth) this[nIndex]).Contract == Contract)
					{
						this[nIndex] = value;
						break;
					}
			}
		}
	}
}
