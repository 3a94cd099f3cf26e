using System;
using System.Collections;

namespace DataTypes
{
	/// <summary>
	/// Stack of UserAction objects
	/// </summary>
	public class UserActionStack : CollectionBase
	{
		#region " Local Declarations "

		private int mCapacity;

		#endregion

		#region " Constructors "

		/// <summary>
		/// Constructor creates UserActionStack with no capacity limit on stack.
		/// </summary>
		/// <remarks>
		/// If a capacity limit is not imposed, insure that memory used by this stack is frequently freed by 
		/// calling UserActionStack.Clear() so that you do not take up too much memory.
		/// </remarks>
		public UserActionStack() : this(-1) {}
		/// <summary>
		/// Constructor creates UserActionStack object and limits the amount of objects that can be pushed 
		/// onto the stack, 0 or negative number creates a stack with no maximum size.
		/// </summary>
		/// <param name="Capacity">Maximum number of objects that can be contained by this object</param>
		/// <remarks>
		/// When the maximum capacity is reached, the oldest objects are "lost" to make room for new objects.
		/// </remarks>
		public UserActionStack(int Capacity)
		{
			// Zero is stored as -1, so both zero and negative values mean no limit; Push checks
			// only for a positive capacity.
			this.mCapacity = (Capacity == 0) ? -1 : Capacity;
		}
		#endregion

		#region " Public Properties / Implemented Interface Properties "

		/// <summary>
		/// Determines whether the stack can be shared across different threads.
		/// </summary>
		public bool IsSynchronized { get { return this.List.IsSynchronized; } }
		/// <summary>
		/// Gets the synchronization root for this stack.
		/// </summary>
		public object SyncRoot { get { return this.List.SyncRoot; } }

		/// <summary>
		/// Returns true if the requested object is in the stack.
		/// </summary>
		public bool Contains(IUserAction value) { return this.List.Contains(value); }
		/// <summary>
		/// Copies UserAction objects contained in the stack to an array, starting at the particular index
		/// of the array.
		/// </summary>
		public void CopyTo(Array array, int index) { this.List.CopyTo(array, index); }
		/// <summary>
		/// Returns the index of the requested object in the array.
		/// </summary>
		public int IndexOf(IUserAction value) { return this.List.IndexOf(value); }

        /// <summary>
        /// Returns top IUserAction object from the stack without removing it from the stack
        /// </summary>
        /// <returns>Top IUserAction object from the stack</returns>
		public IUserAction Peek() { 
			// Index Count - 1 is the top of the stack; an empty stack gives null.
			object value = null;
	  
			// Return the item at the end of the stack, or null
			// if the stack is empty.
			if (this.Count > 0) {
				value = this.List[this.Count - 1]; 
			} 
	  
			return (IUserAction)value; 
		}

        /// <summary>
        /// Returns the top IUserAction object from the stack and removes it from the stack
        /// </summary>
        /// <returns>Top IUserAction from the stack</returns>
		public IUserAction Pop() {
			object value = null;
	  
			// Remove the item at the end of the stack. This method
			// returns null if the stack is empty.
			if (this.Count > 0) {
				// Copy the item from the end of the stack.
				value = this.List[this.Count - 1]; 
		 
				// Remove the item from the end of the stack.
				this.List.RemoveAt(this.Count - 1);
				// Raised only when something was actually removed, not on a Pop of an empty stack.
				OnItemPopped(new EventArgs());
			} 
	  
			return (IUserAction)value; 
		}

		// Adds an item to the end of the stack.
		/// <summary>
		/// Pushes a IUserAction object onto the top of the stack.
		/// </summary>
		public void Push(IUserAction value) {
			// Ensure the stack does not exceed a maximum
			// specified capacity.
			if(this.mCapacity > 0 && this.Count == this.mCapacity){
				// Because this stack is implemented using a
				// list object, the item at index 0 is the
				// bottom of the stack or the oldest item.
				this.List.RemoveAt(0); 
			}
	
			// Add the item to the end of the stack.
			this.List.Add(value);   

			// Raised after the add, including when the oldest item was dropped to make room; no
			// separate event marks the drop.
			OnItemPushed(new EventArgs());
		}


		public event ItemPoppedEventHandler ItemPopped
		{
			add { this.ItemPoppedEvent +=value; }
			remove { this.ItemPoppedEvent -=value; }
		}

		public event ItemPushedEventHandler ItemPushed
		{
			add { this.ItemPushedEvent+=value; }
			remove { this.ItemPushedEvent -=value; }
		}

		#endregion

		#region " Public Events "

		public delegate void ItemPoppedEventHandler(object sender, EventArgs e);
		private ItemPoppedEventHandler ItemPoppedEvent;

		public delegate void ItemPushedEventHandler(object sender, EventArgs e);
		private ItemPushedEventHandler ItemPushedEvent;

		#endregion

		#region " OnItemPushed / Popped Methods "

		protected virtual void OnItemPopped(EventArgs e) 
		{
			if (this.ItemPoppedEvent !=null) this.ItemPoppedEvent(this, e);
		}
		
		protected virtual void OnItemPushed(EventArgs e)
		{
			if (this.ItemPushedEvent !=null) this.ItemPushedEvent(this, e);
		}

		#endregion

	}
}
