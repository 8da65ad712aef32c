/*
 * Connects a WPF wizard view to a wizard engine so that the two stay in step. The constructor
 * hooks the view's Loaded, button and frame events, then creates the engine through a factory. It
 * passes the engine callbacks (AddPages, RemovePages, Navigate,
 * SetNavigationButtonStateWithoutForce, UpdateNavigationGui) that the engine uses to change the
 * view. Each page gets a step button inside a per-group Expander in the steps pane; the Expander's
 * Tag holds the group and each button's Tag holds its page, and every later lookup relies on that.
 * Clicks go to the engine, and a frame navigation, a page change or a group change redraws the
 * steps pane and the navigation buttons. Dispose detaches the view handlers that the constructor
 * attached.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Navigation;
using Omron.Common.DataModel;
using Omron.Drives.WizardEngine;
using Omron.Common.Resources;

namespace Omron.Controls.WpfBaseWizard
{
	/// <summary>
	/// The button label properties read from the resource table each time they are read, and
	/// raising PropertyChanged for them makes bindings fetch them again.
	/// </summary>
	internal class WpfBaseWizardController: INotifyPropertyChangedEx
	{
		#region Public Events

		/// <summary>
		/// Raised only through NotifyOfPropertyChange, so it stays silent while IsNotifying is
		/// false.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		#endregion Public Events

		#region Constructors

		/// <summary>
		/// Throws ArgumentNullException for a null view before any state is touched. The wizard
		/// engine is created last, because the callbacks handed to it use the view and its
		/// handlers.
		/// </summary>
		public WpfBaseWizardController(WpfBaseWizardControl view)
		{
			CheckNullArgument(view, "view");

			// Notifications are switched on here so that Refresh, which runs on every Loaded, can
			// push the button labels to bindings.
			IsNotifying = true;

			this.view = view;

			// unregister events from the view
			this.view.Loaded -= OnLoaded;
			// Removing a delegate that was never added does nothing in .NET, so this
			// detach-then-attach order leaves this instance with exactly one subscription per
			// event.
			this.view.backButton.Click -= OnClickBackButton;
			this.view.nextButton.Click -= OnClickNextButton;
			this.view.cancelButton.Click -= OnClickCancelButton;
			this.view.finishButton.Click -= OnClickFinishButton;
			this.view.wizardPageFrame.Navigated -= OnWizardPageFrameNavigated;

			// register events from the view
			this.view.Loaded += OnLoaded;
			// Loaded is the first point where the view's resources can be looked up, so styling
			// and layout wait for OnLoaded rather than running in the constructor.
			this.view.backButton.Click += OnClickBackButton;
			this.view.nextButton.Click += OnClickNextButton;
			this.view.cancelButton.Click += OnClickCancelButton;
			this.view.finishButton.Click += OnClickFinishButton;
			this.view.wizardPageFrame.Navigated += OnWizardPageFrameNavigated;

			// create wizard engine
			WizardEngine = WizardEngineFactory.Instance.CreateWizardEngine(
				new AddPages(AddPages),
				new RemovePages(RemovePages),
				new Navigate(Navigate),
				new SetNavigationButtonStateWithoutForce(SetNavigationButtonStateWithoutForce),
				new UpdateNavigationGui(UpdateNavigationGui));
		}

		#endregion Constructors

		#region Public Properties

		/// <summary>
		/// Each getter returns the current resource string, so Refresh only has to raise change
		/// notifications for bindings to show new text.
		/// </summary>
		public string BackButtonContent { get { return Resources.Controls_Wizard_WizardActionBack; } }
		public string NextButtonContent { get { return Resources.Controls_Wizard_WizardActionNext; } }
		public string CancelButtonContent { get { return Resources.Controls_Wizard_WizardActionCancel; } }
		public string FinishButtonContent { get { return Resources.Controls_Wizard_WizardActionFinish; } }
		/// <summary>
		/// Null until Initialize runs on the first Loaded. UpdateStepButtonAppearance reassigns it
		/// to every step button on each GUI update.
		/// </summary>
		public Style StepButtonStyle { get; set; }
		public Style CurrentStepButtonStyle { get; set; }

		#endregion Public Properties

		#region INotifyPropertyChangedEx interface implementation

		public bool IsNotifying { get; set; }

		/// <summary>
		/// Skips the event when notifications are off, when there are no subscribers, or when the
		/// name is null or empty.
		/// </summary>
		public void NotifyOfPropertyChange(string propertyName)
		{
			if (IsNotifying && PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion INotifyPropertyChangedEx interface implementation

		#region Public Methods

		/// <summary>
		/// The labels are announced before the redraw, so bound text and the steps and buttons
		/// state are refreshed in one call.
		/// </summary>
		public void Refresh()
		{
			// first notify of property change
			NotifyOfPropertyChange("BackButtonContent");
			NotifyOfPropertyChange("NextButtonContent");
			NotifyOfPropertyChange("CancelButtonContent");
			NotifyOfPropertyChange("FinishButtonContent");

			// then update Gui
			UpdateNavigationGui();
		}

		/// <summary>
		/// The cast needs the engine to implement IDisposable. The engine is disposed before the
		/// view handlers are removed.
		/// </summary>
		public void Dispose()
		{
			// dispose the wizard engine
			((IDisposable)WizardEngine).Dispose();

			// unregister events from the view
			view.Loaded -= OnLoaded;
			view.backButton.Click -= OnClickBackButton;
			view.nextButton.Click -= OnClickNextButton;
			view.cancelButton.Click -= OnClickCancelButton;
			view.finishButton.Click -= OnClickFinishButton;
			view.wizardPageFrame.Navigated -= OnWizardPageFrameNavigated;
		}

		#endregion Public Methods

		#region Private Static Methods

		private static void CheckNullArgument(object argument, string argumentName)
		{
			if (argument == null)
				throw new ArgumentNullException(argumentName);
		}

		/// <summary>
		/// Adds the button only when the Expander's content is a StackPanel, as CreateGroupExpander
		/// sets it; otherwise the button is not shown at all.
		/// </summary>
		private static void SetStepButtonToGroupExpander(Button stepButton, Expander groupExpander)
		{
			StackPanel groupExpanderContentStackPanel = groupExpander.Content as StackPanel;

			if (groupExpanderContentStackPanel != null)
			{
				groupExpanderContentStackPanel.Children.Add(stepButton);
				groupExpander.InvalidateVisual();
			}
		}

		/// <summary>
		/// Copies the group's title, displayed, enabled and expanded flags onto the Expander. An
		/// Expander without a group Tag is left unchanged. A group that is not displayed is
		/// Collapsed, so it takes no layout space.
		/// </summary>
		private static void UpdateGroupExpanderAppearance(Expander groupExpander)
		{
			if (groupExpander != null)
			{
				IWizardGroup wizardGroup = groupExpander.Tag as IWizardGroup;

				if (wizardGroup != null)
				{
					// update header name
					TextBlock groupHeaderTextBlock = new TextBlock();
					groupHeaderTextBlock.Text = wizardGroup.Title;
					groupExpander.Header = groupHeaderTextBlock;

					// update visibility
					if (wizardGroup.StepGroupDisplayed)
						groupExpander.Visibility = Visibility.Visible;
					else
						groupExpander.Visibility = Visibility.Collapsed;

					// update enabled
					groupExpander.IsEnabled = wizardGroup.StepGroupEnabled;

					// update expanded
					groupExpander.IsExpanded = wizardGroup.StepGroupExpanded;

					// refresh expander
					groupExpander.InvalidateVisual();
				}
			}
		}

		/// <summary>
		/// Writes the user's expand or collapse action back to the group, which keeps the group's
		/// flag in line with the UI. If the group then raises PropertyChanged, the redraw sets
		/// IsExpanded to the same value, so the two do not fight.
		/// </summary>
		private static void UpdateWizardGroupExpandedState(object sender, bool expanded)
		{
			Expander expander = sender as Expander;

			if (expander != null)
			{
				IWizardGroup wizardGroup = expander.Tag as IWizardGroup;

				if (wizardGroup != null)
				{
					wizardGroup.StepGroupExpanded = expanded;
				}
			}
		}

		/// <summary>
		/// Collapsed maps to Hidden and enabled, so the button still keeps its layout slot and the
		/// remaining buttons do not shift. Disabled shows a greyed button. Any other enum value
		/// leaves the button unchanged.
		/// </summary>
		private static void SetNavigationButtonState(Button button, NavigationButtonStateType state)
		{
			if (button != null)
			{
				switch (state)
				{
					case NavigationButtonStateType.Collapsed:
						button.IsEnabled = true;
						button.Visibility = Visibility.Hidden;
						break;

					case NavigationButtonStateType.Disabled:
						button.IsEnabled = false;
						button.Visibility = Visibility.Visible;
						break;

					case NavigationButtonStateType.Enabled:
						button.IsEnabled = true;
						button.Visibility = Visibility.Visible;
						break;
				}
			}
		}

		#endregion Private Static Methods

		#region Private Methods

		/// <summary>
		/// Runs once, guarded by the initialized flag in OnLoaded. FindResource throws when a key
		/// is missing, so both step styles must be defined in the view's resource scope.
		/// </summary>
		private void Initialize()
		{
			// overwrite the system styles for steps buttons
			StepButtonStyle = view.FindResource("DefaultStepButtonStyle") as Style;
			CurrentStepButtonStyle = view.FindResource("DefaultCurrentStepButtonStyle") as Style;

			view.rootGrid.VerticalAlignment = VerticalAlignment.Stretch;
			view.rootGrid.HorizontalAlignment = HorizontalAlignment.Stretch;

			view.rightDockPanel.VerticalAlignment = VerticalAlignment.Stretch;
			view.rightDockPanel.HorizontalAlignment = HorizontalAlignment.Stretch;

			view.naviButtonsGrid.VerticalAlignment = VerticalAlignment.Stretch;
			view.naviButtonsGrid.HorizontalAlignment = HorizontalAlignment.Stretch;

			view.stepsPaneBorder.VerticalAlignment = VerticalAlignment.Stretch;
			view.stepsPaneBorder.HorizontalAlignment = HorizontalAlignment.Stretch;
			view.stepsPaneBorder.MinHeight = 30;
			view.stepsPaneBorder.BorderThickness = new Thickness(2, 2, 2, 2);

			view.pagePaneBorder.VerticalAlignment = VerticalAlignment.Stretch;
			view.pagePaneBorder.HorizontalAlignment = HorizontalAlignment.Stretch;
			view.pagePaneBorder.MinHeight = 30;
			view.pagePaneBorder.BorderThickness = new Thickness(2, 2, 2, 1);

			view.naviButtonsPaneBorder.VerticalAlignment = VerticalAlignment.Stretch;
			view.naviButtonsPaneBorder.HorizontalAlignment = HorizontalAlignment.Stretch;
			view.naviButtonsPaneBorder.MinHeight = 30;
			view.naviButtonsPaneBorder.BorderThickness = new Thickness(2, 1, 2, 2);

			view.stepsStackPanel.VerticalAlignment = VerticalAlignment.Stretch;
			view.stepsStackPanel.HorizontalAlignment = HorizontalAlignment.Stretch;
			view.stepsStackPanel.Orientation = Orientation.Vertical;

			view.wizardPageFrame.VerticalAlignment = VerticalAlignment.Stretch;
			view.wizardPageFrame.HorizontalAlignment = HorizontalAlignment.Stretch;
			view.wizardPageFrame.NavigationUIVisibility = NavigationUIVisibility.Hidden;

			view.centerSplitter.VerticalAlignment = VerticalAlignment.Stretch;
			view.centerSplitter.HorizontalAlignment = HorizontalAlignment.Stretch;
			// The later Center assignment is the one that takes effect, so the 3-pixel splitter
			// sits centred in its column.
			view.centerSplitter.HorizontalAlignment = HorizontalAlignment.Center;
			view.centerSplitter.Width = 3;
		}

		/// <summary>
		/// The group is stored in Tag, which is what GetGroupExpander,
		/// UpdateGroupExpanderAppearance and UpdateWizardGroupExpandedState use to find it again.
		/// TryFindResource returns null when a key is missing, so the style and text brush are
		/// optional here, unlike in Initialize.
		/// </summary>
		private Expander CreateGroupExpander(IWizardGroup wizardGroup)
		{
			// create stack panel
			StackPanel stackPanel = new StackPanel();
			stackPanel.HorizontalAlignment = HorizontalAlignment.Stretch;

			// create expander
			Expander expander = new Expander();
			expander.Content = stackPanel;
			expander.Tag = wizardGroup;

			// register events for the new expander
			expander.Expanded += OnGroupExpanderExpanded;
			expander.Collapsed += OnGroupExpanderCollapsed;

			// create header
			TextBlock headerTextBlock = new TextBlock();
			headerTextBlock.Text = wizardGroup.Title;
			expander.Header = headerTextBlock;

			// set expander style
			object subsectionExpanderStyle = view.TryFindResource("nex_ConfigSubsectionExpanderStyle");

			if (subsectionExpanderStyle != null && subsectionExpanderStyle is Style)
			{
				expander.Style = subsectionExpanderStyle as Style;
			}

			object textBrush = view.TryFindResource("TextBrush");

			if (textBrush != null && textBrush is Brush)
			{
				expander.Foreground = textBrush as Brush;
				headerTextBlock.Foreground = textBrush as Brush;
			}

			return expander;
		}

		/// <summary>
		/// The style is whatever StepButtonStyle holds at creation time. It may still be null
		/// before Loaded, until the next GUI update sets it.
		/// </summary>
		private Button CreateStepButton(IWizardPage wizardPage)
		{
			Button stepButton = new Button();

			stepButton.Style = StepButtonStyle;
			stepButton.Content = wizardPage.StepTitle;
			stepButton.Tag = wizardPage;
			stepButton.Click += OnClickWizardStepButton;

			return stepButton;
		}

		/// <summary>
		/// Does a linear scan of the steps pane, comparing each Expander's Tag with Equals. A null
		/// group returns null. The direct cast assumes every Expander child carries an IWizardGroup
		/// Tag.
		/// </summary>
		private Expander GetGroupExpander(IWizardGroup group)
		{
			Expander groupExpander = null;

			if (group != null)
			{
				foreach (var child in view.stepsStackPanel.Children)
				{
					Expander expander = child as Expander;

					if (expander != null && ((IWizardGroup)expander.Tag).Equals(group))
					{
						groupExpander = expander;
						break;
					}
				}
			}

			return groupExpander;
		}

		/// <summary>
		/// Walks two levels, group Expanders and then the step buttons inside them. Other kinds of
		/// children are skipped.
		/// </summary>
		private void UpdateStepsPaneAppearance()
		{
			foreach (var child in view.stepsStackPanel.Children)
			{
				// handle group expanders
				Expander expander = child as Expander;

				if (expander != null)
				{
					UpdateGroupExpanderAppearance(expander);

					// handle step buttons
					StackPanel groupExpanderContentStackPanel = expander.Content as StackPanel;

					if (groupExpanderContentStackPanel != null)
					{
						foreach (var grandchild in groupExpanderContentStackPanel.Children)
						{
							Button stepButton = grandchild as Button;

							if (stepButton != null)
							{
								UpdateStepButtonAppearance(stepButton, expander);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// A step is visible only when both its group and its page are displayed. It is enabled
		/// only when the group is enabled, the page is enabled and CanNavigateIn is true. For
		/// example, an enabled page in an enabled group whose CanNavigateIn is false shows but
		/// cannot be clicked. Only the button whose page equals the engine's current page gets the
		/// current-step style.
		/// </summary>
		private void UpdateStepButtonAppearance(Button stepButton, Expander parentExpander)
		{
			if (stepButton != null && parentExpander != null)
			{
				IWizardGroup wizardGroup = parentExpander.Tag as IWizardGroup;

				if (wizardGroup != null)
				{
					IWizardPage wizardPage = stepButton.Tag as IWizardPage;

					if (wizardPage != null)
					{
						// update step title
						stepButton.Content = wizardPage.StepTitle;

						// update visibility
						if (wizardGroup.StepGroupDisplayed && wizardPage.StepDisplayed)
							stepButton.Visibility = Visibility.Visible;
						else
							stepButton.Visibility = Visibility.Collapsed;

						// update enabled
						stepButton.IsEnabled = wizardGroup.StepGroupEnabled && wizardPage.StepEnabled && wizardPage.CanNavigateIn;

						// update current step
						if (WizardEngine.CurrentPage != null)
						{
							if (wizardPage.Equals(WizardEngine.CurrentPage))
								stepButton.Style = CurrentStepButtonStyle;
							else
								stepButton.Style = StepButtonStyle;
						}
						else
						{
							stepButton.Style = StepButtonStyle;
						}
					}
				}
			}
		}

		/// <summary>
		/// Cancel and Finish are updated after Back and Next. Each method asks the engine
		/// separately whether its button is forced.
		/// </summary>
		private void UpdateNavigationButtonsAppearance()
		{
			UpdateBackButtonAppearance();
			UpdateNextButtonAppearance();
			UpdateCancelButtonAppearance();
			UpdateFinishButtonAppearance();
		}

		/// <summary>
		/// A forced state from the engine always wins. Otherwise Back is enabled exactly when the
		/// engine reports a navigable previous page, and disabled when there is none.
		/// </summary>
		private void UpdateBackButtonAppearance()
		{
			var isForcedInfo = WizardEngine.GetNavigationButtonForceState(NavigationButtonType.Back);

			if (isForcedInfo.IsForced)
			{
				SetNavigationButtonState(NavigationButtonType.Back, isForcedInfo.State);
			}
			else
			{
				if (WizardEngine.NavigablePreviousPage == null)
				{
					SetNavigationButtonState(NavigationButtonType.Back, NavigationButtonStateType.Disabled);
				}
				else
				{
					SetNavigationButtonState(NavigationButtonType.Back, NavigationButtonStateType.Enabled);
				}
			}
		}

		/// <summary>
		/// Mirrors the Back logic, using NavigableNextPage instead.
		/// </summary>
		private void UpdateNextButtonAppearance()
		{
			var isForcedInfo = WizardEngine.GetNavigationButtonForceState(NavigationButtonType.Next);

			if (isForcedInfo.IsForced)
			{
				SetNavigationButtonState(NavigationButtonType.Next, isForcedInfo.State);
			}
			else
			{
				if (WizardEngine.NavigableNextPage == null)
				{
					SetNavigationButtonState(NavigationButtonType.Next, NavigationButtonStateType.Disabled);
				}
				else
				{
					SetNavigationButtonState(NavigationButtonType.Next, NavigationButtonStateType.Enabled);
				}
			}
		}

		/// <summary>
		/// Cancel is only changed when the engine forces a state. Otherwise it keeps whatever state
		/// it last had, including one set through SetNavigationButtonStateWithoutForce.
		/// </summary>
		private void UpdateCancelButtonAppearance()
		{
			var isForcedInfo = WizardEngine.GetNavigationButtonForceState(NavigationButtonType.Cancel);

			if (isForcedInfo.IsForced)
				SetNavigationButtonState(NavigationButtonType.Cancel, isForcedInfo.State);
		}

		/// <summary>
		/// When not forced, Finish is enabled only if the final page and its group are displayed
		/// and enabled and the page can be navigated into. If any of these five checks is false,
		/// Finish is disabled. With no final page, the button keeps its previous state.
		/// </summary>
		private void UpdateFinishButtonAppearance()
		{
			var isForcedInfo = WizardEngine.GetNavigationButtonForceState(NavigationButtonType.Finish);

			if (isForcedInfo.IsForced)
			{
				SetNavigationButtonState(NavigationButtonType.Finish, isForcedInfo.State);
			}
			else
			{
				IWizardPage finalPage = WizardEngine.FinalPage;

				if (finalPage != null)
				{
					if (finalPage.CanNavigateIn && finalPage.StepDisplayed && finalPage.StepEnabled &&
						finalPage.Group.StepGroupDisplayed && finalPage.Group.StepGroupEnabled)
						SetNavigationButtonState(NavigationButtonType.Finish, NavigationButtonStateType.Enabled);
					else
						SetNavigationButtonState(NavigationButtonType.Finish, NavigationButtonStateType.Disabled);
				}
			}
		}

		/// <summary>
		/// Resolves the enum to the view's button and applies the state. An unmapped type leads to
		/// a null button, and the call does nothing.
		/// </summary>
		private void SetNavigationButtonState(NavigationButtonType buttonType, NavigationButtonStateType state)
		{
			Button button = GetNavigationButton(buttonType);

			if (button != null)
				SetNavigationButtonState(button, state);
		}

		/// <summary>
		/// Returns null for any NavigationButtonType that is not one of the four buttons.
		/// </summary>
		private Button GetNavigationButton(NavigationButtonType buttonType)
		{
			Button button = null;

			switch (buttonType)
			{
				case NavigationButtonType.Back:
					button = view.backButton;
					break;

				case NavigationButtonType.Next:
					button = view.nextButton;
					break;

				case NavigationButtonType.Cancel:
					button = view.cancelButton;
					break;

				case NavigationButtonType.Finish:
					button = view.finishButton;
					break;
			}
			return button;
		}

		#endregion Private Methods

		#region Event Handlers

		/// <summary>
		/// WPF can raise Loaded more than once, for example when the control is added to the visual
		/// tree again. The flag keeps Initialize to a single run, while Refresh runs on every load.
		/// </summary>
		private void OnLoaded(object sender, RoutedEventArgs e)
		{
			if (!initialized)
			{
				Initialize();
				initialized = true;
			}

			Refresh();
		}

		/// <summary>
		/// NaviDirection.Any lets the engine jump to any step in either direction. The page comes
		/// from the button's Tag, which CreateStepButton sets.
		/// </summary>
		private void OnClickWizardStepButton(object sender, RoutedEventArgs e)
		{
			Button clickedButton = sender as Button;

			if (clickedButton != null)
			{
				IWizardPage wizardPage = clickedButton.Tag as IWizardPage;

				if (wizardPage != null)
				{
					WizardEngine.Navigate(wizardPage, NaviDirection.Any);
				}
			}
		}

		/// <summary>
		/// Only delegates to the engine. Its navigation reaches the frame through the Navigate
		/// callback, and the redraw happens in OnWizardPageFrameNavigated.
		/// </summary>
		private void OnClickBackButton(object sender, RoutedEventArgs e)
		{
			WizardEngine.NavigateBack();
		}

		private void OnClickNextButton(object sender, RoutedEventArgs e)
		{
			WizardEngine.NavigateNext();
		}

		/// <summary>
		/// Only notifies the engine; the view itself is not closed or changed here.
		/// </summary>
		private void OnClickCancelButton(object sender, RoutedEventArgs e)
		{
			WizardEngine.NotifyCancelRequested();
		}

		private void OnClickFinishButton(object sender, RoutedEventArgs e)
		{
			WizardEngine.NotifyFinishRequested();
		}

		/// <summary>
		/// Content that is not an IWizardPage is ignored, including the empty navigation that
		/// RemovePages performs when the current page is removed. The engine's CurrentPage is
		/// passed as the first argument and the arriving page as the second. The arriving page's
		/// group is then expanded so its step is visible.
		/// </summary>
		private void OnWizardPageFrameNavigated(object sender, NavigationEventArgs e)
		{
			IWizardPage wizardPage = e.Content as IWizardPage;

			if (wizardPage != null)
			{
				// notify the new page about navigation
				WizardEngine.NotifyNavigated(WizardEngine.CurrentPage, wizardPage);

				// expand the group of the navigated page
				if (!wizardPage.Group.StepGroupExpanded)
					wizardPage.Group.StepGroupExpanded = true;

				// Redraws after the expanded flag is set, so the new current step is shown inside
				// an open group.
				UpdateNavigationGui();
			}
		}

		/// <summary>
		/// Any property change on any registered group redraws the whole steps pane and all
		/// navigation buttons.
		/// </summary>
		private void OnWizardGroupPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			UpdateNavigationGui();
		}

		private void OnWizardPagePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			UpdateNavigationGui();
		}

		/// <summary>
		/// The Expander's own state has already changed by the time this runs, so only the group
		/// model needs updating.
		/// </summary>
		private void OnGroupExpanderExpanded(object sender, RoutedEventArgs e)
		{
			UpdateWizardGroupExpandedState(sender, true);
		}

		private void OnGroupExpanderCollapsed(object sender, RoutedEventArgs e)
		{
			UpdateWizardGroupExpandedState(sender, false);
		}

		#endregion Event Handlers

		#region Wizard Engine Methods

		/// <summary>
		/// Throws ArgumentNullException for a null sequence, and InvalidOperationException for the
		/// first item that is not a Page. Items before that item stay added. Pages whose Id is
		/// already in the dictionary are skipped, so adding the same page twice creates only one
		/// button. A group's Expander is created, and the group's handler subscribed, only once,
		/// when the first page of that group arrives, so groups appear in first-seen order.
		/// </summary>
		private void AddPages(IEnumerable<IWizardPage> wizardPages)
		{
			CheckNullArgument(wizardPages, "wizardPages");

			foreach (var wizardPage in wizardPages)
			{
				Page page = wizardPage as Page;

				if (page == null)
					throw new InvalidOperationException("wizardPage must be inherited from System.Windows.Controls.Page");

				// add to dictionary
				if (!wizardPageDictionary.ContainsKey(wizardPage.Id))
				{
					wizardPageDictionary.Add(wizardPage.Id, wizardPage);

					// register for property change
					((INotifyPropertyChanged)wizardPage).PropertyChanged += OnWizardPagePropertyChanged;

					// get group expander, create if doesn't exist
					Expander groupExpander = GetGroupExpander(wizardPage.Group);

					if (groupExpander == null)
					{
						// register for property change
						((INotifyPropertyChanged)wizardPage.Group).PropertyChanged += OnWizardGroupPropertyChanged;

						// create expander and add to the frame
						groupExpander = CreateGroupExpander(wizardPage.Group);

						if (groupExpander != null)
						{
							view.stepsStackPanel.Children.Add(groupExpander);
						}
					}

					if (groupExpander != null)
					{
						// create step button and add to the group expander
						Button stepButton = CreateStepButton(wizardPage);

						if (stepButton != null)
						{
							SetStepButtonToGroupExpander(stepButton, groupExpander);
						}
					}
				}
			}
		}

		/// <summary>
		/// The page must be a WPF Page for the frame to show it. The visible switch happens later,
		/// when the frame raises Navigated.
		/// </summary>
		private void Navigate(IWizardPage wizardPage)
		{
			CheckNullArgument(wizardPage, "wizardPage");

			Page page = wizardPage as Page;

			if (page == null)
				throw new InvalidOperationException("wizardPage must be inherited from System.Windows.Controls.Page");

			view.wizardPageFrame.Navigate(page);
		}

		/// <summary>
		/// Ids not in the dictionary are skipped. If the removed page is current, the frame is
		/// navigated to a null Uri to clear it. The page's PropertyChanged handler is detached only
		/// when its button is found. When the last button leaves a group, the Expander is removed
		/// and the group's handler is detached. For example, removing both pages of a two-page
		/// group removes its Expander on the second removal.
		/// </summary>
		private void RemovePages(IEnumerable<IWizardPage> wizardPages)
		{
			CheckNullArgument(wizardPages, "wizardPages");

			foreach (var wizardPage in wizardPages)
			{
				if (wizardPageDictionary.ContainsKey(wizardPage.Id))
				{
					// check if page is current, if so clear navigation frame
					if (WizardEngine.CurrentPage != null && WizardEngine.CurrentPage.Equals(wizardPage))
						view.wizardPageFrame.Navigate((Uri)null);

					Expander groupExpander = GetGroupExpander(wizardPage.Group);

					if (groupExpander != null)
					{
						StackPanel groupExpanderContentStackPanel = groupExpander.Content as StackPanel;

						if (groupExpanderContentStackPanel != null)
						{
							Button button = null;

							// find and remove associated button belonging to this wizard page

							foreach (var child in groupExpanderContentStackPanel.Children)
							{
								Button stepButton = child as Button;

								if (stepButton != null)
								{
									IWizardPage page = stepButton.Tag as IWizardPage;

									if (page != null && page.Equals(wizardPage))
									{
										// unregister handler
										((INotifyPropertyChanged)page).PropertyChanged -= OnWizardPagePropertyChanged;
										button = stepButton;
										break;
									}
								}
							}

							if (button != null)
							{
								// unregister handler
								button.Click -= OnClickWizardStepButton;

								//remove button from single pane
								groupExpanderContentStackPanel.Children.Remove(button);

								// if there isn't any button inside, remove group expander from stackpanel
								if (groupExpanderContentStackPanel.Children.Count == 0)
								{
									// The parent is the steps StackPanel that AddPages added the
									// Expander to.
									StackPanel parentStackPanel = groupExpander.Parent as StackPanel;

									if (parentStackPanel != null)
									{
										// unregister property change handler for group expander
										IWizardGroup group = groupExpander.Tag as IWizardGroup;

										if (group != null)
										{
											((INotifyPropertyChanged)group).PropertyChanged -= OnWizardGroupPropertyChanged;
										}

										// remove group expander
										parentStackPanel.Children.Remove(groupExpander);
									}
								}
							}
						}
						// dictionary
						wizardPageDictionary.Remove(wizardPage.Id);
					}
				}
			}
		}

		/// <summary>
		/// Any request is applied except enabling Back or Next when the engine has no navigable
		/// previous or next page. For example, asking to enable Next on the last reachable page is
		/// ignored, while asking to disable it goes through. Requests for Cancel and Finish are
		/// always applied.
		/// </summary>
		private void SetNavigationButtonStateWithoutForce(NavigationButtonType buttonType, NavigationButtonStateType state)
		{
			bool applyState = true;

			switch (buttonType)
			{
				case NavigationButtonType.Back:
					if (state == NavigationButtonStateType.Enabled && WizardEngine.NavigablePreviousPage == null)
						applyState = false;
					break;

				case NavigationButtonType.Next:
					if (state == NavigationButtonStateType.Enabled && WizardEngine.NavigableNextPage == null)
						applyState = false;
					break;
			}

			if (applyState)
				SetNavigationButtonState(buttonType, state);
		}

		/// <summary>
		/// Called by the engine, by Refresh, and by page, group and frame events. The steps pane is
		/// redrawn before the buttons.
		/// </summary>
		private void UpdateNavigationGui()
		{
			UpdateStepsPaneAppearance();
			UpdateNavigationButtonsAppearance();
		}

		#endregion Wizard Engine Methods

		#region Private Fields

		/// <summary>
		/// Keyed by page Id. It guards against duplicate adds and decides whether a page is known
		/// when pages are removed.
		/// </summary>
		private IDictionary<string, IWizardPage> wizardPageDictionary = new Dictionary<string, IWizardPage>();
		private WpfBaseWizardControl view;
		/// <summary>
		/// Set by OnLoaded after the first Initialize call and never reset.
		/// </summary>
		private bool initialized = false;

		#endregion Private Fields

		#region Properties

		/// <summary>
		/// Assigned once in the constructor. Most private methods dereference it, so it must not be
		/// replaced after that.
		/// </summary>
		public IWizardEngineAll WizardEngine { get; private set; }

		#endregion Properties
	}
}
