namespace Omron.Controls.TextEditor
{
/// <summary>
  /// Search scope for the Search and Replace in ContainerManager
  /// </summary>
  public enum SearchScope
  {
    /// <summary>
    /// No search scope
    /// </summary>
    None,

    /// <summary>
    /// Search in all the tabs in the container window, regardless of the sort setting
    /// </summary>
    AllTabs,

    /// <summary>
    /// Search the tabs which meet the sort filter setting, regardless of the filter setting
    /// </summary>
    FilterTabs,

    /// <summary>
    /// Search in the current tab
    /// </summary>
    CurrentTab
  }
}
