/*
 * Holds the per-dataset options for a plot: its name and display name, the target plot index,
 * whether results and raw data are written and to which files, whether data output gets a
 * date-time appended, and free-text device name and comments. The three shorter constructors chain
 * into the eight-argument one, filling the options they omit with false and empty strings. Being a
 * struct, it is copied on assignment, so setting a property on a copy leaves the original
 * unchanged.
 */
namespace DataTypes
{
	/// <summary>
	/// Settings for a dataset on a plot
	/// </summary>
	public struct GraphDataSettings
	{
		#region " Declarations "

		/// <summary>
		/// The name is fixed at construction; Name is the only property without a setter.
		/// </summary>
		private string _name, _display_name;
		private string _res_file_name, _data_file_name;
		private string _device_name, _comments;
		private int _plot_index;
		private bool _res_output_enable, _data_output_enable;
		private bool _data_append_date_time;

		#endregion
		#region " Constructors "

		/// <summary>
		/// The display name defaults to the name, both outputs are off and both file names are
		/// empty.
		/// </summary>
		public GraphDataSettings(string name, int plot_index)
			:
			this(name, name, plot_index, false, "", false, "", false)
		{
		}

		public GraphDataSettings(string name, string display_name, int plot_index)
			:
			this(name, display_name, plot_index, false, "", false, "", false)
		{
		}

		/// <summary>
		/// Turns on only the results output; data output stays off with an empty file name.
		/// </summary>
		public GraphDataSettings(string name, int plot_index, bool res_output_enable, string res_file_name)
			:
			this(name, name, plot_index, res_output_enable, res_file_name, false, "", false)
		{
		}

		public GraphDataSettings(
			string name, string display_name, int plot_index, 
			bool res_output_enable, string res_file_name,
			bool data_output_enable, string data_file_name, bool data_append_date_time
		) {
			this._name = name;
			this._display_name = display_name;
			this._plot_index = plot_index;
			this._res_output_enable = res_output_enable;
			this._res_file_name = res_file_name;
			this._data_output_enable = data_output_enable;
			this._data_file_name = data_file_name;
			this._data_append_date_time = data_append_date_time;

			// Device name and comments are not constructor parameters, so they start as empty
			// strings rather than null; default(GraphDataSettings) skips every constructor and
			// leaves all strings null.
			this._device_name = "";
			this._comments = "";
		}

		#endregion
		#region " Public Functions "

		public string Name { get { return this._name; } }

		public string DisplayName
		{
			get { return this._display_name; }
			set { this._display_name = value; }
		}

		public string DeviceName
		{
			get { return this._device_name; }
			set { this._device_name = value; }
		}

		public string Comments
		{
			get { return this._comments; }
			set { this._comments = value; }
		}

		public int PlotIndex
		{
			get { return this._plot_index; }
			set { this._plot_index = value; }
		}

		public bool ResultsOutputEnable
		{
			get { return this._res_output_enable; }
			set { this._res_output_enable = value; }
		}

		public string ResultsFileName
		{
			get { return this._res_file_name; }
			set { this._res_file_name = value; }
		}

		public bool DataOutputEnable
		{
			get { return this._data_output_enable; }
			set { this._data_output_enable = value; }
		}

		public string DataFileName
		{
			get { return this._data_file_name; }
			set { this._data_file_name = value; }
		}

		public bool DataAppendDateTime
		{
			get { return this._data_append_date_time; }
			set { this._data_append_date_time = value; }
		}

		#endregion

	}

}
