/*
 * Walks up the WPF visual tree from an element and returns the nearest ancestor of type T, or null
 * when none exists; the starting element itself is never tested.
 */
using System.Windows;
using System.Windows.Media;

namespace PokeRclock
{
    class VisualTreeFinder
    {
        public static T FindParentControl<T>(DependencyObject outerDepObj) where T : DependencyObject
        {
            DependencyObject dObjParent = VisualTreeHelper.GetParent(outerDepObj);
            if (dObjParent == null) return null;

            if (dObjParent is T)
                return dObjParent as T;

            while (dObjParent != null)
            {
                if (dObjParent is T)
                    return dObjParent as T;

                dObjParent = VisualTreeHelper.GetParent(dObjParent);
            }

            return null;
        }
    }
}
