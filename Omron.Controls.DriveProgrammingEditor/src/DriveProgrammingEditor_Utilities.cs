/*
 * Provides WPF helpers for dialogs, visual-tree searches and image bindings. SetWindowOwner
 * attaches a new window to whatever hosts a given visual, and falls back to the native handle when
 * no WPF Window contains it. Both FindChild overloads walk VisualTreeHelper children depth-first,
 * matching on the exact runtime type. The list overload collects every match, and the other stops
 * at the first match and can also filter by Name. ImageTemplateTextEditorConverter turns a boolean
 * into one of two packaged bitmaps and works only from source to target.
 */
using System;
using System.Collections.Generic;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Globalization;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Controls;

namespace Omron.Controls.DriveProgrammingEditor
{
    public static class UIHelper
    {
        /// <summary>
        /// Set the Owner of the Window
        /// </summary>
        /// <param name="visual">visual</param>
        /// <param name="window">window</param>
        public static void SetWindowOwner(Visual visual, Window window)
        {
            // Window.GetWindow gives null when the visual sits outside a WPF Window, for example
            // inside an HwndSource hosted through interop.
            Window windowOwner = Window.GetWindow(visual);
            if(windowOwner != null)
            {
                window.Owner = windowOwner;
            }
            else
            {
                // In the fallback, setting the native owner handle keeps the dialog tied to the
                // hosting HWND in place of a WPF owner window.
                HwndSource hwndSource = (HwndSource)PresentationSource.FromVisual(visual);
                if(hwndSource != null)
                {
                    WindowInteropHelper helper = new WindowInteropHelper(window);
                    helper.Owner = hwndSource.Handle;
                }
            }
        }

        /// <summary>
        /// Find Child
        /// </summary>
        /// <param name="reference">reference</param>
        /// <param name="childType">childType</param>
        /// <param name="list">list</param>
        public static void FindChild(this DependencyObject reference, Type childType, List<DependencyObject> list)
        {
            // A null reference adds nothing, so the recursion can be handed Items entries that are
            // not DependencyObjects.
            if(reference != null)
            {
                int count = VisualTreeHelper.GetChildrenCount(reference);
                for (int i = 0; i < count; i++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(reference, i);
                    // An ItemsControl is never matched itself, even when it is of childType, and
                    // its visual children are not searched; only its Items entries are.
                    ItemsControl itemsSource = child as ItemsControl;
                    if (itemsSource != null)
                    {
                        // Items holds data objects as well as elements, so a non-DependencyObject
                        // item is passed on as null and skipped. The item containers generated for data items
                        // are not visited.
                        foreach (object collection in itemsSource.Items)
                            FindChild(collection as DependencyObject, childType, list);
                    }
                    else if(child.GetType() != childType)
                    {
                        // The comparison uses the exact type, so a subclass of childType does not
                        // match and is searched further down instead.
                        FindChild(child, childType, list);
                    }
                    else
                    {
                        // The search does not go below a match, so a match nested inside another
                        // match is never added.
                        list.Add(child);
                    }
                }
            }

        }

        /// <summary>
        /// Find Child
        /// </summary>
        /// <param name="reference">reference</param>
        /// <param name="childName">childName</param>
        /// <param name="childType">childType</param>
        /// <returns>returns dependencyobject</returns>
        public static DependencyObject FindChild(this DependencyObject reference, string childName, Type childType)
        {
            // The result is the first match in depth-first order, or null when nothing matches or
            // reference is null.
            DependencyObject foundChild = null;

            if (reference != null)
            {
                int count = VisualTreeHelper.GetChildrenCount(reference);
                for (int i = 0; i < count; i++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(reference, i);
                    // A child of another type is only searched recursively; the first hit found
                    // beneath it ends the loop.
                    if(child.GetType() != childType)
                    {
                        foundChild = FindChild(child, childName, childType);
                        if(foundChild == null)
                        {
                            continue;
                        }
                        else
                        {
                            break;                     
                        }
                        
                    }
                    
                    // With a null or empty name, the first child of the exact type is returned.
                    if (!string.IsNullOrEmpty(childName))
                    {
                        FrameworkElement frameworkElement = child as FrameworkElement;
                        // A child of the right type with another name is not returned, but the
                        // search continues beneath it for a same-typed descendant.
                        if (frameworkElement == null || frameworkElement.Name != childName)
                        {                           
                            foundChild = FindChild(child, childName, childType);
                            if (foundChild == null)
                            {
                                continue;
                            }
                            break;
                        }
                        else
                        {
                            // The child matches on both type and Name.
                            foundChild = child;
                            break;
                        }

                    }
                    else
                    {
                        foundChild = child;
                        break;
                    }
                }
            }

            return foundChild;

        }
    }

    /// <summary>
    /// ImageTemplateTextEditorConverter
    /// </summary>
    [ValueConversion(typeof(bool), typeof(ImageSource))]
    public class ImageTemplateTextEditorConverter : IValueConverter
    {
        /// <summary>
        /// Convert
        /// </summary>
        /// <param name="value">value</param>
        /// <param name="targetType">targetType</param>
        /// <param name="parameter">parameter</param>
        /// <param name="culture">culture</param>
        /// <returns>object</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {

            Uri bitMapSource = null;
            // The value is unboxed directly, so a null or non-boolean value throws rather than
            // picking an image.
            if ((bool)value)
            {
                bitMapSource = new Uri("pack://application:,,,/Omron.Controls.DriveProgrammingEditor;component/Properties/Images/NewSubText.png", UriKind.RelativeOrAbsolute);
            }
            else
            {
                bitMapSource = new Uri("pack://application:,,,/Omron.Controls.DriveProgrammingEditor;component/Properties/Images/NewTaskText.png", UriKind.RelativeOrAbsolute);
            }
            // Each conversion builds a new BitmapImage, which loads the image from the assembly
            // resource named by the pack URI.
            return new BitmapImage(bitMapSource);
        }

        /// <summary>
        /// ConvertBack
        /// </summary>
        /// <param name="value">value</param>
        /// <param name="targetType">targetType</param>
        /// <param name="parameter">parameter</param>
        /// <param name="culture">culture</param>
        /// <returns>object</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The converter works one way only, so a TwoWay binding that writes back through it
            // would throw here.
            throw new NotImplementedException();
        }
    }
}
