/*
 * A Filter pairs a display Description, which ToString returns so combo boxes show it, with a
 * comma-separated pattern Value and an optional Name. FilterCollection is a typed CollectionBase
 * list of filters. Its name indexer returns the first Filter with that Name or null; the matching
 * setter replaces every entry with that Name and does nothing when none matches.
 */
using System;
using System.Collections;
 
namespace Dravenex.Windows.Forms
{
	public class Filter
	{
		public String Name;
		public String Description;
		public String Value;
		public Filter()
		{			
		}
		public override string ToString()
		{
			return this.Description;
		}
	}

	
	public class FilterCollection : CollectionBase
	{
		public Filter this[int index]
		{
			get
			{
				return (Filter) List[index];
			}

			set
			{
				List[index] = value;
			}
		}
		public Filter this[string Name]
		{
			get
			{
				for(int i = 0 ; i < List.Count ; i++)
				{
					if(((Filter) List[i]).Name == Name)
					{
						return (Filter) List[i];
					}
				}
				return null;
			}
			set
			{
				for(int i = 0 ; i < List.Count ; i++)
				{
					if(((Filter) List[i]).Name == Name)
					{
						List[i] = value;
					}
				}				
			}
		}


		public int Add(Filter value)
		{
			return List.Add(value);
		}
		public int IndexOf(Filter value)
		{
			return List.IndexOf(value);
		}
		public void Insert(int index, Filter value)
		{
			List.Insert(index, value);
		}
		public void Remove(Filter value)
		{
			List.Remove(value);
		}
	}
}
