using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Omron.Common.DataModel;
using Omron.Common.CXDrive.Resources;
using Omron.Controls.CopySets;

namespace Omron.Drives.Views.CopySets
{
    /// <summary>
    /// CopySets view
    /// </summary>
    public class CopySetsView : UserControl, IView
    {
        #region Constants

        /// <summary>
        /// Unique ID for the drive views.
        /// </summary>
        private const string ID = "Omron.Drives.Views.CopySets";

        #endregion

        #region Members

        /// <summary>
        /// CopySets control used for management UI.
        /// </summary>
        private CopySetsControl copySetsControl;
        
        /// <summary>
        /// Context for views
        /// </summary>
        private IContext context = null;

        /// <summary>
        /// CopySets manager to do back-end work on copy sets.
        /// </summary>
        private ICACopySetsManager manager = null;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Language
        /// </summary>
        private int language;

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // In this class components is never assigned, so the null check is what keeps this
            // from throwing. Child controls such as copySetsControl are disposed by the base class
            // through the Controls collection.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.copySetsControl = new CopySetsControl();
            this.SuspendLayout();
            // 
            // copySetsControl
            // 
            this.copySetsControl.Dock = DockStyle.Fill;
            this.copySetsControl.Language = 0;
            this.copySetsControl.Location = new Point(0, 0);
            this.copySetsControl.MinimumSize = new Size(433, 265);
            this.copySetsControl.Name = "copySetsControl";
            this.copySetsControl.Padding = new Padding(10);
            this.copySetsControl.Size = new Size(479, 265);
            this.copySetsControl.TabIndex = 0;
            // 
            // CopySetsView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(copySetsControl);
            this.Name = "CopySetsView";
            this.Size = new Size(479, 258);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        public CopySetsView()
        {
            InitializeComponent();
        }

        #region IView Members

        /// <summary>
        /// Language
        /// </summary>
        [Browsable(false)]
        public int Language
        {
            get
            {
                return this.language;
            }
            set
            {
                this.language = value;

                // The control gets the raw number, including values the switch below does not
                // recognise.
                copySetsControl.Language = language;

                // StringResources.Culture is static, so this changes the resource culture for
                // every reader of StringResources, not just this view.
                switch (this.language)
                {
                    case (int)LanguageConst.Eng:
                        StringResources.Culture = CultureInfo.CreateSpecificCulture("en");
                        break;

                    case (int)LanguageConst.Fra:
                        StringResources.Culture = CultureInfo.CreateSpecificCulture("fr");
                        break;

                    case (int)LanguageConst.Spn:
                        StringResources.Culture = CultureInfo.CreateSpecificCulture("es");
                        break;

                    case (int)LanguageConst.Ger:
                        StringResources.Culture = CultureInfo.CreateSpecificCulture("de");
                        break;

                    case (int)LanguageConst.Ita:
                        StringResources.Culture = CultureInfo.CreateSpecificCulture("it");
                        break;

                    case (int)LanguageConst.Jpn:
                        StringResources.Culture = CultureInfo.CreateSpecificCulture("ja");
                        break;

                    case (int)LanguageConst.Rus:
                        StringResources.Culture = CultureInfo.CreateSpecificCulture("ru");
                        break;

                    case (int)LanguageConst.Tur:
                        StringResources.Culture = CultureInfo.CreateSpecificCulture("tr");
                        break;

                    // Unrecognised language values fall back to English instead of failing.
                    default:
                        StringResources.Culture = CultureInfo.CreateSpecificCulture("en");
                        break;
                }
            }
        }

        /// <summary>
        /// Unique ID.
        /// </summary>
        public string Id
        {
            get { return ID; }
        }

        /// <summary>
        /// Caption for view.
        /// </summary>
        public string Caption
        {
            // Read on each call, so the caption follows whichever culture the Language setter
            // applied most recently.
            get { return StringResources.ViewsCopySets_Caption; }
        }

        /// <summary>
        /// Initializes the view with the necessary context.
        /// </summary>
        /// <param name="context">Context for view to initialize for.</param>
        public void Initialize(IContext context)
        {
            if (context == null)
            {
                throw new ArgumentException("CopySetsView::Initialize -- context is null");
            }

            // Store the context first, because GetCopyManager reads this.context.Device. The
            // language is then applied before the manager and control are initialized, and
            // Initialize expects the "Language" property to hold a boxed int, since any other type
            // fails the cast.
            this.context = context;

            // Get copy sets manager; the factory gives none for a series without copy sets.
            this.manager = GetCopyManager();
            if (this.manager == null)
            {
                throw new NotSupportedException("CopySetsView::Initialize -- copy sets are not supported by this device");
            }

            // Select language
            Language = (int)context.Properties["Language"];

            // Initialize copy sets manager.
            this.manager.Initialize();

            // Initialize copy sets view.
            this.copySetsControl.Initialize(this.manager);
        }

        /// <summary>
        /// Opens the view.
        /// </summary>
        public void Open()
        {
        }

        /// <summary>
        /// Close view and save any unsaved changes.
        /// </summary>
        /// <returns>true indicates view was closed.</returns>
        public bool Close()
        {            
            // The control decides whether to ask about unsaved changes. A false result means the
            // view should stay open.
            return this.copySetsControl.OnClose();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Gets a copy set back-end manager for the given drive model.
        /// </summary>
        /// <returns>ICACopySetsManager to manage copy set data for the given drive model.</returns>
        private ICACopySetsManager GetCopyManager()
        {
            // The factory picks the manager from the connected device, so this must run after the
            // context is stored.
            return CopySetsFactory.Create(this.context.Device);
        }

        #endregion
    }
}
