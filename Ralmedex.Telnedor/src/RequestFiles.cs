/*
 * Carries a file request: a RequestFileType, an All flag, an account count and an ArrayList of
 * accounts that the constructor creates empty.
 */
using System;

namespace Ralmedex.Telnedor
{
	/// <summary>
	/// Summary description for RequestFiles.
	/// </summary>
	public class RequestFiles
	{
        public RequestFileType Type;
        public bool All;
        public short NoOfAccounts;
        public System.Collections.ArrayList Accounts;

        public RequestFiles()
		{
            this.Accounts = new System.Collections.ArrayList();
		}
	}
}
