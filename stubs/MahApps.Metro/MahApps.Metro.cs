// Stand-in for the MahApps.Metro package, which no registry here serves: a plain stand-in with
// the members the program's views set. MetroWindow is a plain Window that keeps its flyouts
// without showing them; FlipView shows only its selected item.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://metro.mahapps.com/winfx/xaml/controls", "MahApps.Metro.Controls")]

namespace MahApps.Metro.Controls
{
    public class MetroWindow : Window
    {
        public bool ShowTitleBar { get; set; } = true;
        public bool ShowCloseButton { get; set; } = true;
        public bool ShowMaxRestoreButton { get; set; } = true;
        public bool ShowMinButton { get; set; } = true;
        public bool IsWindowDraggable { get; set; } = true;
        public FlyoutsControl? Flyouts { get; set; }
    }

    public class FlyoutsControl : ItemsControl
    {
    }

    public enum Position { Left, Right, Top, Bottom }

    public enum FlyoutTheme { Adapt, Inverse, Dark, Light, Accent }

    public class Flyout : HeaderedContentControl
    {
        public Position Position { get; set; }
        public FlyoutTheme Theme { get; set; }
        public bool IsAutoCloseEnabled { get; set; }
        public bool IsModal { get; set; }
        public bool IsOpen { get; set; }
        public bool IsPinned { get; set; }
    }

    public class FlipView : Selector
    {
        static FlipView()
        {
            ItemsPanelProperty.OverrideMetadata(typeof(FlipView),
                new FrameworkPropertyMetadata(new ItemsPanelTemplate(new FrameworkElementFactory(typeof(Grid)))));
        }

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            Show(element, item);
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            foreach (object item in Items)
                Show(ItemContainerGenerator.ContainerFromItem(item), item);
        }

        private void Show(DependencyObject? container, object item)
        {
            if (container is UIElement element)
                element.Visibility = Equals(item, SelectedItem) ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}

namespace MahApps.Metro.Controls.Dialogs
{
    // Only the namespace is needed: the views map it, and nothing in it is used.
    internal static class DialogNamespace
    {
    }
}
