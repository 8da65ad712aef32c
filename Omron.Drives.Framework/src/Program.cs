namespace Omron.Drives.Framework
{
	#region using

	using System;
	using System.Windows.Forms;

	#endregion

	public static class Program
	{
		/// <summary>
		/// Starts the main window with the settings of the program's configuration file.
		/// </summary>
		[STAThread]
		public static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			var form = new MainForm(ShellSettings.FromConfiguration());
			Application.ThreadException += (s, e) => form.ShowError(e.Exception);
			Application.Run(form);
		}
	}
}
