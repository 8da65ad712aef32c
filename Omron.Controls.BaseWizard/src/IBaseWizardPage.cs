namespace Omron.Controls.BaseWizard
{
    using System.Windows.Controls;

    /// <summary>
    /// Interface for a Base Wizard Page.  This is the main interface between a Base Wizard and the pages.
    /// </summary>
    public interface IBaseWizardPage
    {
        #region Public Properties

        /// <summary>
        /// This is the globally unique Id for this page in this wizard.
        /// </summary>
        string Id { get; }
        /// <summary>
        /// Page group
        /// </summary>
        string PageGroup { get; }
        /// <summary>
        /// Page title
        /// </summary>
        string PageTitle { get; }
        /// <summary>
        /// Manager
        /// </summary>
        IBaseWizardManager Manager { get; }
        /// <summary>
        /// Next button
        /// </summary>
        Button NextButton { get; }
        /// <summary>
        /// Back button
        /// </summary>
        Button BackButton { get; }

        /// <summary>
        /// The language in which the wizard page is to be filled.
        /// </summary>
        int Language { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this page is visible.
        /// </summary>
        /// <value><c>true</c> if visible; otherwise, <c>false</c>.</value>
        bool Visible { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance is first page.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is first page; otherwise, <c>false</c>.
        /// </value>
        bool IsFirstPage { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is last page.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is last page; otherwise, <c>false</c>.
        /// </value>
        bool IsLastPage { get; }

        #endregion

        #region Methods

        /// <summary>
        /// This method initializes the wizard page.  It will be called once when 
        /// the page is first shown.
        /// </summary>
        /// <param name="manager">A reference to the wizard that controls this page.</param>
        void Initialize(IBaseWizardManager manager);

        /// <summary>
        /// This code is called when the page is visible.
        /// </summary>
        void Activate();

        /// <summary>
        /// This code is called when the page is no longer the selected page.
        /// </summary>
        void Deactivate();

        /// <summary>
        /// Called when the page can be closed.
        /// </summary>
        void Close();

        /// <summary>
        /// Applies the changes made in the current page.
        /// </summary>
        void ApplyChanges();
        #endregion
    } 
}
