/*
 * Physical host dialog over the shared WindowPhysicalHostViewModel. Its UPS list cannot bind a
 * multi-selection, so the constructor selects the model's UPS entries. Every SelectionChanged
 * replaces SelectedUpses with the full current selection.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ViewModelLocator;

namespace EmergencyShutdown.UI.MVVM.Views.Windows
{
    public partial class PhysicalHostView : Window
    {
        public PhysicalHostView()
        {
            InitializeComponent();
            var viewModel = ViewModelLocatorResource.WindowPhysicalHostViewModel;
            DataContext = viewModel;
            foreach (var ups in viewModel.SelectedUpses.ToList())
            {
                UpsList.SelectedItems.Add(ups);
            }
        }

        private void UpsList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ViewModelLocatorResource.WindowPhysicalHostViewModel.SelectedUpses = UpsList.SelectedItems.Cast<KeyValuePair<string, int>>().ToList();
        }
    }
}
