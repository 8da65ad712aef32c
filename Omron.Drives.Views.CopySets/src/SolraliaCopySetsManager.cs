using Omron.Common.DataModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Omron.Drives.Views.CopySets
{
	/// <summary>
	/// Implementation CopySets Manager for device from the subseries C1000. 
    /// Only has into account the slot assign to set`s number
	/// </summary>
	public class SolraliaCopySetsManager : CopySetsManager
	{
		#region Constants

		/// <summary>
		/// Online progress is reported as two steps on this scale: 50 after starting, then 100 when
		/// the write is done.
		/// </summary>
		private const int TotalCopyOnline = 100;

		private const string CopySetsParameterRole = "COPYSETS_PARAM";

		#endregion

		#region Enums

		/// <summary>
		/// Enum for Solralia Sets.
		/// </summary>
		private enum SolraliaSets
		{
			/// <summary>
			/// The enum names are the suffixes of parameter indexes, for example "-A"; renaming a
			/// member breaks index matching.
			/// </summary>
			A = 0,
			B,
			C,
			D
		}

		#endregion

		#region Private Members

		private SolraliaSets sourceSet;
		private SolraliaSets targetSet;

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="device">Associate Device.</param>
		public SolraliaCopySetsManager( ICADevice device )
			: base( device )
		{
		}

		#endregion

		#region Internal Methods

		/// <summary>
		/// Do the copyParameter action offline and online for
		/// the new C1000 series, depending on the CopyValue choose by the user.
		/// </summary>
		/// <param name="copyValue">Value of choose by the user, it represent a position on CopyOptions property.</param>
		/// <param name="monitor">Monitor of execution used for the device if the device is online.</param>
		/// <returns>Status of execution. True is fine, False is cancel.</returns>
		public override bool DoCopyParameters( int copyValue, ICAProgressMonitor monitor, System.ComponentModel.BackgroundWorker worker )
		{
			// A worker is needed on both paths, because progress and cancellation always go
			// through it.
			if( worker == null )
			{
				throw new ArgumentException( "SolraliaCopySetsManager::DoCopyParameters -- Worker is null" );
			}

			bool ret = true;
			Monitor = monitor;
			Worker = worker;

			// Both online and offline use sourceSet and targetSet, so they are refreshed before
			// the branch.
			LoadRelatedSets( copyValue );

			if( IsOnline )
			{
				ret = DoCopyOnline( copyValue );
			}
			else
			{
				ret = DoCopyOffline();
			}

			return ret;
		}

		/// <summary>
		/// Execute the reading of the parameter from the device when the copyValue changes for the new device series.
		/// </summary>
		/// <param name="copyValue">Value of choose by the user, it represent a position on CopyOptions property.</param>
		public override void ReadParametersSetChanged( int copyValue )
		{
			if( IsOnline )                           // reads parameters 
			{
				LoadRelatedSets( copyValue );

				List<string> indexes;
				// Only the target set is read back, so the view shows the values that the copy
				// will overwrite.
				GetParametersSets( targetSet, out indexes );

                try
                {
                    if (indexes != null)
                    {
                        Device.ParameterManager.UploadParameter(indexes.ToArray(), null);
                    }
                }
                catch (CAException)
                {
                    // do nothing
                }
			}
		}

		/// <summary>
		/// Load the CopySetsParameter associated to the View, depending on the device selected.
		/// </summary>
		protected override void LoadCopyParameters()
		{
			// DefaultIfEmpty(null) makes First return null instead of throwing when no parameter
			// has the role.
			CopySetsParameter = Device.ParameterManager.FindParametersByRole( CopySetsParameterRole ).DefaultIfEmpty( null ).First();
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Do the copyParameter actions online for the C1000 Solralia Series.
		/// </summary>
		/// <param name="value">Value of choose by the user, it represent a position on CopyOptions property.</param>
		/// <returns>Status of execution. True is fine, False is cancel.</returns>
		private bool DoCopyOnline( int value )
		{
			if( CopySetsParameter != null )
			{
				if( Monitor != null )
				{
					Monitor.BeginTask( string.Empty, TotalCopyOnline );
				}

				Worker.ReportProgress( TotalCopyOnline / 2 );

				// Online, the device does the copy itself: writing the option value to the
				// copy-sets parameter starts it.
				CopySetsParameter.CurrentValue = value;

				// With AutoDownload on, setting CurrentValue already sends the value; otherwise it
				// is downloaded here explicitly.
				if( !Device.ParameterManager.AutoDownload )
				{
					Device.ParameterManager.DownloadParameter( new string[] { CopySetsParameter.Index }, null );
				}

				Worker.ReportProgress( TotalCopyOnline );
			}

			return true;
		}

		/// <summary>
		/// Do the copyParameter actions offline for the C1000 Solralia Series.
		/// </summary>
		/// <returns>Status of execution. True is fine, False is cancel.</returns>
		private bool DoCopyOffline()
		{
			bool ret = true;
			List<string> indexList;
			var sourceSetValues = GetParametersSets( sourceSet, out indexList );

			if( Monitor != null )
			{
				Monitor.BeginTask( string.Empty, sourceSetValues.Count );
			}

			int progressCounter = 0;
			// Progress is reported about every twentieth of the parameters; the minimum of 1
			// avoids a modulo by zero for sets of fewer than 20. For example, 45 parameters give a
			// step of 2.
			int progressCheck = Math.Max( 1, sourceSetValues.Count / 20 );

			ICAParameter targetparameter = null;
			string targetparameterIndex;

			foreach( var sourceParameter in sourceSetValues )
			{
				// Cancelling stops the loop and leaves the values copied so far in the target set.
				if( Worker.CancellationPending )
				{
					ret = false;
					break;
				}

				// The base index before the '-' is kept and the set letter is replaced. For
				// example, "P1-A" becomes "P1-B" when the target is B.
				targetparameterIndex = sourceParameter.Index.Split( '-' )[0] + '-' + Enum.GetName( typeof( SolraliaSets ), targetSet );

				// A sub-index after a '.' in the set part is carried over, so "P1-A.2" maps to
				// "P1-B.2".
				if( sourceParameter.Index.Split( '-' )[1].Contains( '.' ) )
				{
					targetparameterIndex += '.' + sourceParameter.Index.Split( '.' )[1];
				}

                Device.Parameters.TryGetValue(targetparameterIndex, out targetparameter);

				// A source parameter with no matching target index is skipped without an error.
				if( targetparameter != null)
				{
					try
					{
						targetparameter.CurrentValue = sourceParameter.CurrentValue;
					}
					catch
					{
						// Any failed assignment ends the copy at once and returns false, as for a
						// cancel, with no final progress report.
						return false;
					}
				}

				if( progressCounter % progressCheck == 0 )
				{
					// Each report passes the step size rather than a running total, so the
					// receiver has to add the values up.
					Worker.ReportProgress( progressCheck );
				}

				++progressCounter;
			}

			Worker.ReportProgress( progressCounter - ((progressCounter % progressCheck) * progressCheck) );

			return ret;
		}

		/// <summary>
		/// Gets the value parameters that belong to a data set.
		/// </summary>
		/// <param name="set">Set number to obtain the related parameters.</param>
		/// <param name="indexesList">Indexes of the related parameters.</param>
		/// <returns>List of related parameters.</returns>
		private List<ICAParameter> GetParametersSets( SolraliaSets set, out List<string> indexesList )
		{
			// Matching uses Contains, so "-A" matches anywhere in a key, not only at the end.
			var setToSearch = '-' + Enum.GetName( typeof( SolraliaSets ), set );

			var parameters = Device.Parameters.Where( p => p.Key.Contains( setToSearch ) && p.Value.Type == ParameterType.Value )
															  .Select( p => p.Value );

			indexesList = Device.Parameters.Where(p => p.Key.Contains(setToSearch) && p.Value.Type == ParameterType.Value)
															  .Select(p => p.Key).ToList<string>();
			 
			return parameters.ToList();
		}

		/// <summary>
		/// For one selection of copy value, from the combo, does a set
		/// a related sets where copy and paste values.
		/// </summary>
		/// <param name="optionSelected">Option selected from the combo.</param>
		private void LoadRelatedSets( int optionSelected )
		{
			// The options are ordered by source set, then by each remaining target in A to D
			// order. Any other value leaves the previous pair unchanged, and before any valid
			// value both sets are A.
			switch( optionSelected )
			{
				case 0:
					sourceSet = SolraliaSets.A;
					targetSet = SolraliaSets.B;
					break;
				case 1:
					sourceSet = SolraliaSets.A;
					targetSet = SolraliaSets.C;
					break;
				case 2:
					sourceSet = SolraliaSets.A;
					targetSet = SolraliaSets.D;
					break;
				case 3:
					sourceSet = SolraliaSets.B;
					targetSet = SolraliaSets.A;
					break;
				case 4:
					sourceSet = SolraliaSets.B;
					targetSet = SolraliaSets.C;
					break;
				case 5:
					sourceSet = SolraliaSets.B;
					targetSet = SolraliaSets.D;
					break;
				case 6:
					sourceSet = SolraliaSets.C;
					targetSet = SolraliaSets.A;
					break;
				case 7:
					sourceSet = SolraliaSets.C;
					targetSet = SolraliaSets.B;
					break;
				case 8:
					sourceSet = SolraliaSets.C;
					targetSet = SolraliaSets.D;
					break;
				case 9:
					sourceSet = SolraliaSets.D;
					targetSet = SolraliaSets.A;
					break;
				case 10:
					sourceSet = SolraliaSets.D;
					targetSet = SolraliaSets.B;
					break;
				case 11:
					sourceSet = SolraliaSets.D;
					targetSet = SolraliaSets.C;
					break;
				default:
					break;
			}
		}
		#endregion
	}
}
