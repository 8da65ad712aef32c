/*
 * Run wizard jobs through an engine built by the factory with stub GUI callbacks. The first
 * callback records every page list it is given. The navigation callback reports back at once with
 * NotifyNavigated from the current page, so Navigate completes synchronously. The last callback
 * counts GUI refresh requests. Group, Page and Error are plain property bags for the wizard
 * interfaces, and pages can be entered and left by default.
 */
#region using

using System.Collections.Generic;
using System.Linq;
using Omron.Common.DataModel;
using Omron.Drives.WizardEngine;
using Xunit;

#endregion

namespace DataModel.Tests
{
	/// <summary>
	/// A wizard job through the engine: the GUI callbacks stand for the wizard window, which moves
	/// to a page and reports back with NotifyNavigated.
	/// </summary>
	public class WizardEngineTests
	{
		private class Group : PropertyChangedBase, IWizardGroup
		{
			public string HelpId { get; set; }
			public string Id { get; set; }
			public string Title { get; set; }
			public bool StepGroupDisplayed { get; set; } = true;
			public bool StepGroupEnabled { get; set; } = true;
			public bool StepGroupExpanded { get; set; }
		}

		private class Page : PropertyChangedBase, IWizardPage
		{
			public Page(string title, IWizardGroup group) { this.StepTitle = title; this.Group = group; }
			public bool CanNavigateIn { get; set; } = true;
			public bool CanNavigateOut { get; set; } = true;
			public IWizardGroup Group { get; private set; }
			public string HelpId { get; set; }
			public string Id { get; set; }
			public bool StepDisplayed { get; set; } = true;
			public bool StepEnabled { get; set; } = true;
			public string StepTitle { get; set; }
			public void Dispose() { }
			public void OnParameterMonitorChanged(ICollection<ICAParameter> pars) { }
		}

		private class Error : IWizardError
		{
			public string Code { get; set; }
			public string Description { get; set; }
			public ErrorLevel ErrorLevel { get; set; }
			public string Id { get; set; }
			public IWizardPage RelatedPage { get; set; }
		}

		/// <summary>
		/// Receives the pages from the engine's first callback; the first test expects it to match
		/// Pages.
		/// </summary>
		private readonly List<IWizardPage> shown = new List<IWizardPage>();
		/// <summary>
		/// Counted through the last callback; forcing and then unforcing one button gives 2.
		/// </summary>
		private int guiUpdates;
		private IWizardEngineAll engine;

		private IWizardEngineAll CreateEngine()
		{
			this.engine = WizardEngineFactory.Instance.CreateWizardEngine(
				pages => this.shown.AddRange(pages),
				pages => { },
				page => this.engine.NotifyNavigated(this.engine.CurrentPage, page),
				(button, state) => { },
				() => this.guiUpdates++);
			return this.engine;
		}

		[Fact]
		public void NavigatesNextAndBackSkippingPagesThatCannotBeEntered()
		{
			var wizard = this.CreateEngine();
			var group = new Group();
			var first = new Page("Motor", group);
			var hidden = new Page("Encoder", group) { StepDisplayed = false };
			var last = new Page("Summary", group);
			wizard.AddPages(new IWizardPage[] { first, hidden, last });
			// A second page with an existing title is a new object, yet Pages keeps only the first
			// three.
			wizard.AddPages(new IWizardPage[] { new Page("Motor", group) });

			Assert.Equal(new IWizardPage[] { first, hidden, last }, wizard.Pages.ToArray());
			Assert.Equal(wizard.Pages.ToArray(), this.shown.ToArray());
			// A page with StepDisplayed false cannot be navigated to.
			Assert.False(wizard.CanNavigate(hidden));

			wizard.Navigate(first, NaviDirection.Direct);
			// Next skips the hidden Encoder page and lands on Summary, and Back likewise returns
			// to Motor.
			wizard.NavigateNext();
			Assert.Same(last, wizard.CurrentPage);

			wizard.NavigateBack();
			Assert.Same(first, wizard.CurrentPage);

			// Once the current page refuses to be left, CanNavigate to another page is false and
			// Next stays put.
			first.CanNavigateOut = false;
			Assert.False(wizard.CanNavigate(last));
			wizard.NavigateNext();
			Assert.Same(first, wizard.CurrentPage);
		}

		[Fact]
		public void KeepsErrorsOnceAndForcesButtonStates()
		{
			var wizard = this.CreateEngine();
			var error = new Error { Code = "E1", ErrorLevel = ErrorLevel.Error };
			wizard.AddError(error);
			// Adding the same error object twice keeps a single entry.
			wizard.AddError(error);
			Assert.Single(wizard.Errors);

			wizard.ForceNavigationButtonState(NavigationButtonType.Finish, NavigationButtonStateType.Disable);
			var state = wizard.GetNavigationButtonForceState(NavigationButtonType.Finish);
			Assert.True(state.IsForced);
			Assert.Equal(NavigationButtonStateType.Disable, state.State);
			// A button that was never forced reports IsForced false.
			Assert.True(wizard.GetNavigationButtonForceState(NavigationButtonType.Next).IsForced == false);

			wizard.UnforceNavigationButtonState(NavigationButtonType.Finish);
			// The state object returned earlier changes in place when the button is unforced.
			Assert.False(state.IsForced);
			Assert.Equal(2, this.guiUpdates);
		}

		[Fact]
		public void RemovingAllOfItsOwnPagesAndErrorsEmptiesTheEngine()
		{
			var wizard = this.CreateEngine();
			var group = new Group();
			wizard.AddPages(new IWizardPage[] { new Page("Motor", group), new Page("Encoder", group), new Page("Summary", group) });
			wizard.AddErrors(new IWizardError[] { new Error { Code = "E1" }, new Error { Code = "E2" } });
			wizard.Navigate(wizard.Pages[0], NaviDirection.Direct);

			// The engine's own read-only collections, as a wizard that closes all its pages passes them.
			wizard.RemovePages(wizard.Pages);
			wizard.RemoveErrors(wizard.Errors);

			Assert.Empty(wizard.Pages);
			Assert.Empty(wizard.Errors);
			// Removing the page that was current also clears CurrentPage.
			Assert.Null(wizard.CurrentPage);
		}
	}
}
