using System;
using Omron.Common.DataModel;

namespace Omron.Drives.Views.CopySets
{
	/// <summary>
	/// Factory class to create specific CopySets objects depending on the C1000 series
	/// 
	/// </summary>
	public static class CopySetsFactory
	{
		/// <summary>
		/// Creates a CopySets Manager following the factory pattern depending on the series of the device.
		/// </summary>
		/// <param name="device"></param>
		/// <returns>
		/// Returns the CopySets manager with the devices associated to the device series or null if the series does not support
		/// this feature.
		/// </returns>
		public static ICACopySetsManager Create( ICADevice device )
		{
			// A null device is reported as an ArgumentException rather than ArgumentNullException,
			// so callers catching the latter will not see it.
			if( device == null )
			{
				throw new ArgumentException( "CopySetsFactory::Create -- Device is null" );
			}

			string deviceSeries = device.Connection.Firmware.Model.Family.Series;

			// Only the "SX" series gets a manager; any other series yields null, and callers must
			// treat null as "copy sets not supported".
			switch( deviceSeries )
			{
				case "SX":
					return new SolraliaCopySetsManager( device );
				default:
					return null;
			}
		}
	}
}
