/*
 * Declares output formats and a CSV writer that saves everything, data only or results (optionally
 * appended), returning bool.
 */
namespace DataTypes
{
    public enum OutputFormat{csv, xml};

	public interface ICsvFileWriter
	{
		bool WriteCsvAll(string file_name, GraphDataSettings data_settings);
		bool WriteCsvData(string file_name);
		bool WriteCsvResults(string file_name, GraphDataSettings data_settings, bool append);
	}
}
