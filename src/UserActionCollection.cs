using System;
using System.Collections;

namespace DataTypes
{
	/// <summary>
	/// Collection of IUserAction objects
	/// </summary>
	public class UserActionCollection : CollectionBase
	{

	    #region " Public Methods, Properties, Implemented Interfaces "

		/// <summary>
		/// Copies IUserAction collection to a specified array. 
		/// </summary>
		/// <param name="array">Destination array</param>
		/// <param name="index">Starting index to copy to</param>
		public void CopyTo(Array array, int index) { this.List.CopyTo(array, index); }

		/// <summary>
		/// Determines whether the collection can be shared across different threads.
		/// </summary>
		public bool IsSynchronized { get { return this.List.IsSynchronized; } }
		/// <summary>
		/// Gets the synchronization root for this collection.
		/// </summary>
		public object SyncRoot { get { return this.List.SyncRoot;} }

		/// <summary>
		/// Adds an item to the collection at the end of the collection.
		/// </summary>
		/// <param name="value">IUserAction to append to collection</param>
		/// <returns>Index of the item added to the collection.</returns>
		public int Add(IUserAction value) { return this.List.Add(value); }
		/// <summary>
		/// Checks to see if the specified value is contained in the collection.
		/// </summary>
		/// <param name="value">IUserAction value to search for</param>
		/// <returns>True if the item is contained in the collection.</returns>
		public bool Contains(IUserAction value) { return this.List.Contains(value); }
		/// <summary>
		/// Gets the index of the specified item.
		/// </summary>
		/// <param name="value">IUserAction value to find index of</param>
		/// <returns>Index of the specified value, -1 if no match found.</returns>
		public int IndexOf(IUserAction value) { return this.List.IndexOf(value); }
		/// <summary>
		/// Inserts an item into the collection at the specified index.
		/// </summary>
		/// <param name="index">Zero-based index to place value</param>
		/// <param name="value">IUserAction value to insert</param>
		public void Insert(int index, IUserAction value) { this.List.Insert(index, value); }
		/// <summary>
		/// Determines whether there is a fixed size for the collection.
		/// </summary>
		public bool IsFixedSize { get { return this.List.IsFixedSize; } }
		/// <summary>
		/// Determines whether the collection is read only.
		/// </summary>
		public bool IsReadOnly { get { return this.List.IsReadOnly; } }
	    /// <summary>
	    /// Gets or sets the IUserAction value at the specified index in the collection.
	    /// </summary>
		public IUserAction this[int index]  
		{
			// The cast throws if something other than an IUserAction was placed in the list.
			get  { return ((IUserAction)List[index]); }
			set  { List[index] = value; }
		}
		/// <summary>
		///Removes the first occurrence of a specific IUserAction value from the collection.
		/// </summary>
		public void Remove(IUserAction value) { this.List.Remove(value); }

		#endregion

	}
}
