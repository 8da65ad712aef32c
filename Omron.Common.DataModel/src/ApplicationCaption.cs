namespace Omron.Common.DataModel
{
	/// <summary>
	/// Caption of message boxes shown for a host application.
	/// </summary>
	public static class ApplicationCaption
	{
		/// <summary>
		/// The application's name, or an empty caption when none is given.
		/// </summary>
		public static string GetApplicationCaption(ApplicationType application)
		{
			return application == ApplicationType.NotSpecified ? string.Empty : application.ToString();
		}
	}
}
