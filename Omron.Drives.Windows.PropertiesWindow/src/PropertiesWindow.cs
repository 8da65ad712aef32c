/*
 * Shows and edits the arguments of the block selected in the active view. When a view with a
 * device becomes active, the window moves its PropertyChanged subscription to that view. On a
 * "SelectedBlocks" change it clears the property control and loads the first selected block's
 * arguments and long description. Edits made in the control are passed back to the view as a
 * one-block change list, but only if that view implements IBlockListener. Initialize must run
 * first, because it sets the display language from the context.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Omron.Common.CXDrive.Resources;
using Omron.Common.DataModel;
using Omron.Controls;
using Omron.Drives.Views;

namespace Omron.Drives.Windows.PropertiesWindow
{
	public partial class PropertiesWindow : UserControl, IWindow, IViewChangedListener
	{
		private IContext context;
		/// <summary>
		/// Set from the sender of the latest property change, so it is null when that sender does
		/// not implement IBlockListener.
		/// </summary>
		private IBlockListener listener;
		/// <summary>
		/// Holds the first block of the latest non-empty selection.
		/// </summary>
		private ICAAtomicBlock selectedBlock;
		private INotifyPropertyChanged activeView;
		private bool windowVisible;
		private int languageId;

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertiesWindow"/> class.
		/// </summary>
		public PropertiesWindow()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.Control"/> and its child controls and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			this.context = null;

			if (this.m_propertyControl != null)
			{
				this.m_propertyControl.Language = Language.English;
				this.m_propertyControl.BlockArgumentChanged -= new EventHandler<BlockArgumentChangedEventArgs>(this.OnPropertyControlBlockArgumentChanged);
				this.m_propertyControl.Dispose();
			}

			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		/// <summary>
		/// Gets a value indicating whether [window visible].
		/// </summary>
		/// <value><c>true</c> if [window visible]; otherwise, <c>false</c>.</value>
		public bool WindowVisible
		{
			get
			{
				return this.windowVisible;
			}
		}


		#region IWindow Implementation


		public string Id
		{
			get { return "Omron.Drives.Windows.PropertiesWindow"; }
		}

		public string Caption
		{
			get { return StringResources.FlowChartEditor_Properties; }
		}

		public void Initialize(IContext context)
		{
			this.context = context;

			// The context's "Language" property must hold a boxed int, or this cast throws; the
			// value is then cast to the Language enum.
			this.languageId = (int)this.context.Properties["Language"];
			this.m_propertyControl.Language = (Language)this.languageId;
		}

		public void Open()
		{

		}

		public bool Close()
		{
			return true;
		}


		/// <summary>
		/// Views without a device are ignored, so the window keeps its previous view subscription.
		/// </summary>
		public void OnActiveViewChanged(IView view, bool hasDevice)
		{
			if (hasDevice)
			{
				this.OnActiveViewChanged(view);
			}
		}

		public void OnActiveViewChanged(IView view)
		{
			this.windowVisible = true;

			INotifyPropertyChanged npc = view as INotifyPropertyChanged;
			// The old view is unsubscribed first so that only the current view's events reach the
			// handler.
			if (null != this.activeView)
			{
				this.activeView.PropertyChanged -= new PropertyChangedEventHandler(this.OnFlowchartViewPropertyChanged);
			}
			this.activeView = npc;
			if (null != npc)
			{
				try
				{
					// Removing before adding prevents a double subscription when the same view is
					// activated again.
					npc.PropertyChanged -= new PropertyChangedEventHandler(this.OnFlowchartViewPropertyChanged);
				}
				catch
				{
				}
				npc.PropertyChanged += new PropertyChangedEventHandler(this.OnFlowchartViewPropertyChanged);
			}
		}

		#endregion


		#region Property Changed Handler

		private void OnFlowchartViewPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			this.listener = sender as IBlockListener;
			System.Reflection.PropertyInfo pi = sender.GetType().GetProperty(e.PropertyName);
			// Only SelectedBlocks triggers a refresh; other property names are ignored.
			if (e.PropertyName == "SelectedBlocks")
			{
				this.SuspendLayout();
				this.m_propertyControl.MouseSoundHack(false);
				// The control is cleared even when the new selection is empty, which leaves the
				// panel blank.
				this.m_propertyControl.RemoveAllParameters();
				this.m_propertyControl.ShowHelp(string.Empty);
				ICollection<ICAAtomicBlock> selectedBlocks = pi.GetValue(sender, null) as ICollection<ICAAtomicBlock>;
				if (selectedBlocks != null && selectedBlocks.Count > 0)
				{
					foreach (var atomicBlock in selectedBlocks)
					{
						this.m_propertyControl.AddParameter(atomicBlock.Arguments);
						this.selectedBlock = atomicBlock;
                        this.m_propertyControl.ShowHelp(atomicBlock.Descriptor.LongDescription);
						// Only the first block's arguments and help are shown, even when several
						// blocks are selected.
						break;
					}
				}
				this.m_propertyControl.MouseSoundHack(true);
				this.ResumeLayout();
			}
		}

		#endregion

		private void OnPropertyControlBlockArgumentChanged(object sender, BlockArgumentChangedEventArgs e)
		{
			if (this.listener != null)
			{
				List<ICABlock> changedBlocks = new List<ICABlock>();
				// Reports the stored selected block wrapped in a one-element list; the event
				// arguments are not used.
				changedBlocks.Add(this.selectedBlock);

				this.listener.OnBlockChanged(changedBlocks);
			}
		}
	}
}
