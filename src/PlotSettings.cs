/*
 * Holds the display options for one plot: a fixed name, switches for highlights, labels and a
 * circle, and an integer radius. The one constructor sets all of them, and every one except the
 * name can be changed later.
 */
namespace DataTypes
{
	/// <summary>
	/// Settings for a plot
	/// </summary>
	public struct PlotSettings
	{
		#region " Declarations "

		private string _name;
		private bool _show_highlights, _show_labels, _show_circle;
		private int _radius;

		#endregion
		#region " Constructors "

		/// <summary>
		/// default(PlotSettings) bypasses this constructor and leaves the name null, every flag
		/// false and the radius 0.
		/// </summary>
		public PlotSettings(string name, bool show_highlights, bool show_labels, bool show_circle, int radius)
		{
			this._name = name;
			this._show_highlights = show_highlights;
			this._show_labels = show_labels;
			this._show_circle = show_circle;
			this._radius = radius;
		}

		#endregion
		#region " Public Functions "

		public string Name { get { return this._name; } }

		public bool ShowHighlights
		{
			get { return this._show_highlights; }
			set { this._show_highlights = value; }
		}

		public bool ShowLabels
		{
			get { return this._show_labels; }
			set { this._show_labels = value; }
		}

		public bool ShowCircle
		{
			get { return this._show_circle; }
			set { this._show_circle = value; }
		}

		public int Radius
		{
			get { return this._radius; }
			set { this._radius = value; }
		}

		#endregion

	}

}
