/*
 * Stores named application settings. ApplicationSetting pairs a name with a value of any type, and
 * ApplicationSettings keeps these pairs in a ReaderWriterList. Each lookup is a linear,
 * case-sensitive scan of Name. Add does no duplicate check, so when names repeat, Contains, Remove
 * and the string indexer all act on the first match in list order.
 */
using System;
using Microsoft.VisualBasic.CompilerServices;
using Bamboo.Prevalence.Collections;


namespace Ralmedex.Telnedor
{
    [Serializable()]
    public class ApplicationSetting
    {

        private string _Name;
        /// <summary>
        /// Typed as object, so any value can be held, and readers must cast it back.
        /// </summary>
        private object _Value;

        public ApplicationSetting() : base()
        {
		}

        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }

        public object Value
        {
            get
            {
                return _Value;
            }
            set
            {
                _Value = value;
            }
        }
		
    }

    [Serializable()]
	public class ApplicationSettings:ReaderWriterList
	{

		public ApplicationSettings() : base()
		{
		}

		public ApplicationSetting Add(ApplicationSetting value)
		{
			base.Add(value);

            return value;

		}

		public bool Contains(string Name)
		{
			int i;

			for (i = 0; i <= this.Count - 1; i++)
			{
                ApplicationSetting ApplS = (ApplicationSetting)this[i];
                // Operators.CompareString with false compares binary text, so case matters; it
                // treats null and an empty string as equal.
                if (Operators.CompareString(ApplS.Name, Name, false) == 0)
                    return true;
			}

			return false;

		}

		public void Remove(string Name)
		{
			int i;

			for (i = 0; i <= this.Count - 1; i++)
			{
                ApplicationSetting ApplS = (ApplicationSetting)this[i];
                if (Operators.CompareString(ApplS.Name, Name, false) == 0)
                {
                    // ApplS is an ApplicationSetting, not a string, so this calls the base
                    // Remove(object) rather than this method again; the break ends the scan once
                    // the list has changed.
                    this.Remove(ApplS);
                    break;
                }
			}
		}

        public ApplicationSetting this[string Name]
        {
            get
            {
                int i;

                for (i = 0; i <= this.Count - 1; i++)
                {
                    ApplicationSetting ApplS = (ApplicationSetting)this[i];
                    if (Operators.CompareString(ApplS.Name, Name, false) == 0)
                        return ApplS;
                }
                return null;
            }
            set
            {
                int i;

                for (i = 0; i <= this.Count - 1; i++)
                {
                    if (Operators.CompareString(((ApplicationSetting)(this[i])).Name, Name, false) == 0)
                    {
                        // Replaces the first match in place; with no match the setter does
                        // nothing, so it never adds a setting.
                        this[i] = value;
                        break;
                    }
                }
            }
        }
		
		

	}

}
