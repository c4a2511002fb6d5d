/*
 * Password pairs a user name with the string d and a numeric PasswordID; Passwords keeps such
 * entries in a ReaderWriterList and finds them by linear scans.
 */
using System;
using Bamboo.Prevalence.Collections;
using Microsoft.VisualBasic;
using Bamboo.Prevalence;

namespace Ralmedex.Telnedor
{
	#region Password Class
	/// <summary>
	/// Summary description for Password.
	/// </summary>
	[Serializable]
	public class Password
	{			
		public string UserName;
		public string d;
		public int PasswordID;
		public string PasswordError;
		public Password()
		{}
	}
	#endregion

	#region Passwords Collection
	[Serializable]
	public class Passwords : ReaderWriterList 
	{			
		public Passwords():base()
		{
		}
		
		public Password Add(Password value)
		{
			base.Add(value);
			return value;
		}

		public bool Contains(Password pass)
		{
			for(int i = 0; i <= base.Count-1; i++)
			{
				Password p = (Password)base[i];
				if(p.UserName == pass.UserName & p.d ==pass.d)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Stops after the first match, so any other entries with this user name remain.
		/// </summary>
		public void Remove(string UserName)
		{
			for(int i = 0; i <= base.Count -1; i++)
			{
				Password search = (Password)base[i];
				if(search.UserName==UserName)
				{
					base.Remove (search);
					return;
				}
			}
		}

		[System.Runtime.CompilerServices.IndexerName("GetLastPassword")]
		public string this[string username]
		{
			get
			{
				int max = 0;
				string pass = "";
				for(int i = 0; i <= base.Count-1; i++)
				{
					Password search = (Password)base[i];
					// Only IDs above 0 can win and ties keep the earlier entry; with IDs 3 and 7
					// it returns the d of ID 7, and with no match an empty string.
					if(search.UserName==username && search.PasswordID > max)
					{
						max = search.PasswordID;
						pass = search.d;
					}
				}
				return pass;
			}
		}
	}
	#endregion
}
