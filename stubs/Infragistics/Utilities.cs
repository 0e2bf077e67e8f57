// Stand-in for the commercial WPF control library's helpers (Infragistics.Windows): only the
// members the pages call.
using System;
using System.Windows;
using System.Windows.Media;

namespace Infragistics.Windows
{
    /// <summary>
    /// Element-tree searches: up the logical tree first, down the visual tree.
    /// </summary>
    public static class Utilities
    {
        /// <summary>
        /// Walks up from the element's parent (the logical one, so a tab item's page reaches its tab
        /// item; else the visual one) and returns the first ancestor of the type (or, with
        /// allowSubclasses, of a type derived from it); null when there is none.
        /// </summary>
        public static DependencyObject GetAncestorFromType(DependencyObject descendant, Type type, bool allowSubclasses)
        {
            DependencyObject current = descendant == null ? null : GetParent(descendant);
            while (current != null)
            {
                if (IsOfType(current, type, allowSubclasses))
                {
                    return current;
                }
                current = GetParent(current);
            }
            return null;
        }

        /// <summary>
        /// Searches the element's visual children breadth first and returns the first one of the
        /// type; null when there is none.
        /// </summary>
        public static DependencyObject GetDescendantFromType(DependencyObject ancestor, Type type, bool allowSubclasses)
        {
            if (ancestor == null)
            {
                return null;
            }
            System.Collections.Generic.Queue<DependencyObject> pending = new System.Collections.Generic.Queue<DependencyObject>();
            pending.Enqueue(ancestor);
            while (pending.Count > 0)
            {
                DependencyObject current = pending.Dequeue();
                int count = (current is Visual) ? VisualTreeHelper.GetChildrenCount(current) : 0;
                for (int i = 0; i < count; i++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(current, i);
                    if (IsOfType(child, type, allowSubclasses))
                    {
                        return child;
                    }
                    pending.Enqueue(child);
                }
            }
            return null;
        }

        private static bool IsOfType(DependencyObject element, Type type, bool allowSubclasses)
        {
            return allowSubclasses ? type.IsInstanceOfType(element) : element.GetType() == type;
        }

        private static DependencyObject GetParent(DependencyObject element)
        {
            DependencyObject parent = LogicalTreeHelper.GetParent(element);
            if (parent == null && element is Visual)
            {
                parent = VisualTreeHelper.GetParent(element);
            }
            return parent;
        }
    }
}
