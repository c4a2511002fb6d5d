/*
 * ReportParams is a ReaderWriterList of ReportParam entries, each a Name, an object Value and a
 * ParamType, plus a ReportType field; lookup, removal and replacement scan linearly and match Name
 * exactly.
 */
using System;
using Bamboo.Prevalence.Collections;
using Microsoft.VisualBasic;
using Bamboo.Prevalence;

namespace Ralmedex.Telnedor
{
	/// <summary>
	/// Summary description for ReportParams.
	/// </summary>
	[Serializable]
	public class ReportParams : ReaderWriterList 
	{			
		public ReportType ReportType;

		public ReportParams():base()
		{
		}
		
		public ReportParam Add(ReportParam value)
		{
			base.Add(value);
			return value;
		}

		public bool Contains(string Key)
		{
			for(int i = 0; i <= base.Count-1; i++)
			{
				if(((ReportParam)base[i]).Name == Key)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Removes only the first entry with that Name.
		/// </summary>
		public void Remove(string Key)
		{
			for(int i = 0; i <= base.Count -1; i++)
			{
				ReportParam report = (ReportParam)base[i];
				if(report.Name==Key)
				{
					base.Remove (report);
					return;
				}
			}
		}

		public ReportParam this[string Key]
		{
			get
			{
				for(int i = 0; i <= base.Count-1; i++)
				{
					ReportParam search = (ReportParam)base[i];
					if(search.Name==Key)
						return search;
				}
				// Null when no Name matches, so callers must check before use.
				return null;
			}

			// Only replaces an entry that already has this Name; an unknown Key leaves the list
			// unchanged, so Add is needed to insert.
			set
			{
				for(int i = 0; i <= base.Count-1; i++)
				{
					if(((ReportParam)base[i]).Name==Key)
					{
						base[i]=value;
						break;
					}
				}
			}

		}
	}

	[Serializable]
	public class ReportParam
	{
		public string Name;
		public object Value;
		public ParamType Type;
		public ReportParam()
		{}
	}

}
