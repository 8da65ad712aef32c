namespace Omron.Controls.BaseWizard
{
    using System.ComponentModel;
    

    /// <summary>
    /// NavButton defines a button and its behavior for navigating through pages.
    /// </summary>
    [TypeConverter(typeof(NavButtonConverter))]
    public class NavButton
    {
        private bool isDynamic;
        private string pageName;

        /// <summary>
        /// Initializes a new instance of the <see cref="NavButton"/> class.
        /// </summary>
        public NavButton()
        { 
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NavButton"/> class.
        /// </summary>
        /// <param name="dynamic">if set to <c>true</c> [dynamic].</param>
        public NavButton(bool @dynamic)
        {
            // The page name stays null with this constructor.
            this.isDynamic = @dynamic; 
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="NavButton"/> class.
        /// </summary>
        /// <param name="pageName">Name of the page.</param>
        public NavButton(string pageName)
        {
            // The dynamic flag stays false with this constructor.
            this.PageName = pageName;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NavButton"/> class.
        /// </summary>
        /// <param name="pageName">Name of the page.</param>
        /// <param name="isDynamic">if set to <c>true</c> [is dynamic].</param>
        public NavButton(string pageName, bool isDynamic)
        {
            // Both fields are set directly, as CreateInstance in NavButtonConverter requires.
            this.pageName = pageName;
            this.isDynamic = isDynamic;
        }

        /// <summary>
        /// Gets or sets if this nav button is dynamic. If a button is dynamic, the page name is ignored.  The Base Wizard Container will handle the 
        /// next and previous buttons based on its own navigation stacking.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(false)]
        [NotifyParentProperty(true)]
        public bool IsDynamic
        {
            // When true, PageName is ignored and the container chooses next and back itself.
            get { return this.isDynamic; }
            set { this.isDynamic = value; }
        }      

        /// <summary>
        /// If the button is a static button, the page name property will contain a page to navigate to when the user
        /// clicks the button.  The Base Wizard Container will handle the next and previous buttons based on its own navigation stacking.
        /// </summary>
        [NotifyParentProperty(true)]
        [DefaultValue("")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public string PageName
        {
            // Used only when IsDynamic is false.
            get { return this.pageName; }
            set { this.pageName = value; }
        }      
    }
}
