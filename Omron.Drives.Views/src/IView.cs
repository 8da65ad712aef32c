using System;

namespace Omron.Drives.Views
{
    /// <summary>
    /// View interface.
    /// </summary>
	public interface IView : IDisposable
	{
        /// <summary>
        /// Unique identifier.
        /// </summary>
		string Id {get;}

        /// <summary>
        /// Caption.
        /// </summary>
		string Caption {get;}

        /// <summary>
        /// Initialize with context.
        /// </summary>
        /// <param name="context">Context to initialize</param>
		void Initialize(IContext context);

        /// <summary>
        /// Open.
        /// </summary>
		void Open();

        /// <summary>
        /// Close.
        /// </summary>
        /// <returns>true if closed, otherwise false.</returns>
		bool Close();
	};
}
