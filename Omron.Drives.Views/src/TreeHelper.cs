using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Omron.Drives.Views
{
    /// <summary>
    /// Tree helper class for getting children or parent.
    /// </summary>
    public static class TreeHelper
    {
        /// <summary>
        /// Find parent with type.
        /// </summary>
        /// <param name="child">the child control</param>
        /// <typeparam name="T">Parent type to look for.</typeparam>
        public static T TryFindParent<T>(this DependencyObject child)
            where T : DependencyObject
        {
            // Passing the child itself never matches, so the search starts at the parent.
            DependencyObject parent = GetParentObject(child);
            if (parent == null)
            {
                return null;
            }

            var result = parent as T;
            if (result != null)
            {
                return result;
            }
            // Walks up one level per call until a match is found or the root is reached, where it
            // returns null.
            return TryFindParent<T>(parent);
        }

        /// <summary>
        /// Get parent dependency object.
        /// </summary>
        /// <param name="child">Child dependency object for getting parent.</param>
        /// <returns>the parent object or null if not found.</returns>
        public static DependencyObject GetParentObject(this DependencyObject child)
        {
            if (child == null)
            {
                return null;
            }

            // A ContentElement is not a Visual, so VisualTreeHelper.GetParent cannot be used on it
            // and only content or logical parents apply.
            var contentElement = child as ContentElement;

            if (contentElement != null)
            {
                DependencyObject parent = ContentOperations.GetParent(contentElement);
                if (parent != null)
                {
                    return parent;
                }
                var fce = contentElement as FrameworkContentElement;
                return fce != null ? fce.Parent : null;
            }

            var frameworkElement = child as FrameworkElement;
            if (frameworkElement != null)
            {
                // The logical parent is preferred; the visual parent is used only when there is no
                // logical one, for example inside a template.
                DependencyObject parent = frameworkElement.Parent;
                if (parent != null)
                {
                    return parent;
                }
            }

            return VisualTreeHelper.GetParent(child);
        }

        /// <summary>
        /// Find childrent with specific type.
        /// </summary>
        /// <param name="source">Parent control.</param>
        /// <typeparam name="T">Type to look for.</typeparam>
        public static IEnumerable<T> FindChildren<T>(this DependencyObject source)
            where T : DependencyObject
        {
            // The search is depth-first and pre-order, and every matching descendant is yielded,
            // including matches nested inside other matches.
            if (source != null)
            {
                foreach (DependencyObject child in GetChildObjects(source))
                {
                    if (child != null && child is T)
                    {
                        yield return (T) child;
                    }

                    foreach (T childOfChild in FindChildren<T>(child))
                    {
                        yield return childOfChild;
                    }
                }
            }
        }

        /// <summary>
        /// Get child objects
        /// </summary>
        /// <param name="parent">parent dependency.</param>
        public static IEnumerable<DependencyObject> GetChildObjects(this DependencyObject parent)
        {
            if (parent == null)
            {
                yield break;
            } 

            // Framework elements are walked through the logical tree, so children that exist only
            // in a template are not reached through them.
            if (parent is ContentElement || parent is FrameworkElement)
            {
                foreach (object obj in LogicalTreeHelper.GetChildren(parent))
                {
                    var child = obj as DependencyObject;
                    if (child != null)
                    {
                        // Non-DependencyObject logical children, such as plain strings, are
                        // skipped.
                        yield return (DependencyObject) obj;
                    }
                }
            }
            else
            {
                int count = VisualTreeHelper.GetChildrenCount(parent);
                for (int i = 0; i < count; i++)
                {
                    yield return VisualTreeHelper.GetChild(parent, i);
                }
            }
        }

        /// <summary>
        /// Find control with specifiec type from mouse point.
        /// </summary>
        /// <param name="reference"> controlt to refer.</param>
        /// <param name="point"> Point location.</param>
        /// <typeparam name="T">Type to look for.</typeparam>
        public static T TryFindFromPoint<T>(UIElement reference, Point point)
            where T : DependencyObject
        {
            // Hit-testing returns the innermost element at the point, and then the search walks up
            // to the first ancestor of type T.
            var element = reference.InputHitTest(point) as DependencyObject;
            if (element == null)
            {
                return null;
            }

            if (element is T)
            {
                return (T) element;
            }

            return TryFindParent<T>(element);
        }
    }
}
