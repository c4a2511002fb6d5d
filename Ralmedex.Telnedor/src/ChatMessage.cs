using System;
using Bamboo.Prevalence;
using Bamboo.Prevalence.Collections;
namespace Ralmedex.Telnedor{
	/// <summary>
	/// Summary description for ChatMessage.
	/// </summary>
	[Serializable] public class ChatMessage
	{
		/// <summary>
		/// Time is kept as text and is not parsed.
		/// </summary>
		public string Member;
		public string Time;
		public string Text;
	}
	
	/// <summary>
	/// Summary description for ChatMessages.
	/// </summary>
	[System.Serializable]public class ChatMessages : ReaderWriterList
	{
		
		public ChatMessages()
		{
		}
		
		/// <summary>
		/// Returns the message so the call can be chained. Nothing limits how many messages the
		/// list can grow to.
		/// </summary>
		public ChatMessage Add(ChatMessage value)
		{
			base.Add(value);
			return value;
		}
	}
}
