using System;
using System.Windows;
using System.Windows.Controls;
using Omron.Drives.WizardEngine;
using System.Windows.Controls.Primitives;
using Omron.Common.DataModel;

namespace Omron.Controls.WpfBaseWizard
{
	/// <summary>
	/// Wizard to be used in WPF projects (VS 2010, and later versions).
	/// 
	/// This wizard is capable of executing whatever wizard controlled by IWizardEngine.
	/// Thus, the user will only need to implement the procedures specific to its product. 
	/// </summary>
	public sealed partial class WpfBaseWizardControl : UserControl, IDisposable
	{
		/// <summary>
		/// Base constructor.
		/// </summary>
		public WpfBaseWizardControl()
		{
			InitializeComponent();

			// Created after InitializeComponent so the named elements from the XAML already exist.
			controller = new WpfBaseWizardController(this);
			// Bindings in the XAML resolve against the controller, not against this control.
			DataContext = controller;
		}

		/// <summary>
		/// Current culture used by this wizard.
		/// </summary>
		/// <remarks>
		/// Update it before initializing the wizard (IWizardEngine).
		/// </remarks>
		public System.Globalization.CultureInfo CurrentCulture
		{
			get { return Omron.Common.Resources.Resources.Culture; }
			set
			{
				// The culture is a static setting on the shared resources, so changing it affects
				// every user of those resources, not just this wizard.
				Omron.Common.Resources.Resources.Culture = value;
				// Redraws the texts in the new language, because the displayed strings do not
				// update on their own.
				controller.Refresh();
			}
		}

		/// <summary>
		/// Engine controlling this wizard.
		/// </summary>
		/// <remarks>
		/// Read Only. Automatically managed by this control.
		/// </remarks>
		public IWizardEngine WizardEngine { get { return controller.WizardEngine; } }

		/// <summary>
		/// Style for step buttons.
		/// </summary>
		public Style StepButtonStyle
		{
			// The style is held by the controller, which applies it to the step buttons.
			get { return controller.StepButtonStyle; }
			set { controller.StepButtonStyle = value; }
		}

		/// <summary>
		/// Style for step button that indicates the current step.
		/// </summary>
		public Style CurrentStepButtonStyle
		{
			get { return controller.CurrentStepButtonStyle; }
			set { controller.CurrentStepButtonStyle = value; }
		}

		/// <summary>
		/// Refresh display as reflected by IWizardEngine.
		/// </summary>
		public void Refresh() { controller.Refresh(); }

		#region IDisposable Members

		/// <summary>
		/// Methods that should be called before termination of this wizard. 
		/// </summary>
		public void Dispose() { controller.Dispose(); }

		#endregion

		/// <summary>
		/// This method is to add other resource dictionary to this control.
		/// This enables the developers to style the GUI elements which are named in this dictionary.
		/// </summary>
		public void AddResourceDictionary(ResourceDictionary resourceDictionary)
		{
			// A null dictionary is ignored without an error.
			if (resourceDictionary != null)
			{
				// A dictionary added later takes precedence over earlier ones for the same key.
				this.Resources.MergedDictionaries.Add(resourceDictionary);
			}
		}

		private WpfBaseWizardController controller;
	}
}
