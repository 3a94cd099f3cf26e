/*
 * Declares sample data: a sample frequency set or read in chosen units or directly, complex
 * samples by long index, all samples, and their count.
 */
using DotNETRoutines;

namespace DataTypes
{
	/// <summary>
	/// Summary description for SampleDataInterface.
	/// </summary>
	public interface ISampleData
	{
		double get_SampleFreq(Constants.FreqUnits funits);
		void set_SampleFreq(Constants.FreqUnits funits, double value);
		double SampleFreq {get; set;}
		
		Complex get_Sample(long index);
		void set_Sample(long index, Complex value);
		Complex[] Samples {get;}
		
		long SampleCount {get;}
	}
}
