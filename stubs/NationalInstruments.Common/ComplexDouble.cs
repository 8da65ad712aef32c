// Stand-in for NationalInstruments.ComplexDouble of the Measurement Studio common assembly: a complex number of two doubles.
namespace NationalInstruments
{
	/// <summary>
	/// A complex number (as returned by the FFT).
	/// </summary>
	public struct ComplexDouble
	{
		/// <summary>
		/// Creates the number real + i * imaginary.
		/// </summary>
		/// <param name="real">The real part.</param>
		/// <param name="imaginary">The imaginary part.</param>
		public ComplexDouble(double real, double imaginary)
		{
			this.Real = real;
			this.Imaginary = imaginary;
		}

		/// <summary>
		/// Gets the real part.
		/// </summary>
		public double Real { get; }

		/// <summary>
		/// Gets the imaginary part.
		/// </summary>
		public double Imaginary { get; }
	}
}
