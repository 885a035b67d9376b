using System;
using System.Collections;

namespace Dravenex.Windows.Forms
{
	/// <summary>
	/// SubStringCollection Collection
	/// </summary>
	public class SubStringCollection : System.Collections.CollectionBase
	{
		#region Constructor
		public SubStringCollection()
		{
		}
		#endregion

		#region Default Indexer
		/// <summary>
		/// Gets or sets SubStringCollection element at a given index
		/// </summary>
		/// <param name="index">Index of the SubString</param>
		/// <returns>SubString at given index</returns>
		public SubString this[int index]
		{
			get
			{
				return (SubString)List[index];
			}
			set
			{
				List[index] = value;
			}
		}
		/// <summary>
		/// Gets or sets SubStringCollection element whose name is passed as a parameter
		/// </summary>
		/// <param name="Name">Name of the SubString</param>
		/// <returns>SubString whose name is specified</returns>
		public SubString this[string Name]
		{
			get
			{
				for (int i = 0; i < List.Count; i++)
					if (((SubString)List[i]).Name == Name)
						return (SubString)List[i];
				return null;
			}
			set
			{
				for (int i = 0; i < List.Count; i++)
					if (((SubString)List[i]).Name == Name)
						List[i] = value;
			}
		}
		#endregion

		#region Own functions
		/// <summary>
		/// Add a SubString at the end of the collection 
		/// </summary>
		public int Add(SubString value)
		{
			return List.Add(value);
		}

		/// <summary>
		/// Get the Position of an item in a Collection 
		/// </summary>
		public int IndexOf(SubString value)
		{
			return List.IndexOf(value);
		}

		/// <summary>
		/// Insert an item at a specific position 
		/// </summary>
		public void Insert(int index, SubString value)
		{
			List.Insert(index, value);
		}

		/// <summary>
		/// Remove an item from the Collection
		/// </summary>
		public void Remove(SubString value)
		{
			List.Remove(value);
		}
		#endregion
	}
}
