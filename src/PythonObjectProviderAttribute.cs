namespace DataTypes
{
	/// <summary>
	/// Marks assembly as providing generic objects that will be shared between different code pieces.
	/// </summary>
	[System.AttributeUsage(System.AttributeTargets.All, Inherited=false)]
	public class PythonObjectProviderAttribute : System.Attribute {

		/// <summary>
		/// Denotes an object in the code that gets the Python Object Provider
		/// </summary>
		public PythonObjectProviderAttribute() {}

	}
}
