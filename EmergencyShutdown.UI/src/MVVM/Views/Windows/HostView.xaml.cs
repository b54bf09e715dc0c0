/*
 * Code-behind for the host dialog over the shared WindowHostViewModel. The UPS list is a
 * multi-selection that does not bind, so the constructor preselects the model's UPS entries and
 * SelectionChanged writes the whole selection back.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ViewModelLocator;

namespace EmergencyShutdown.UI.MVVM.Views.Windows
{
    public partial class HostView : Window
    {
        public HostView()
        {
            InitializeComponent();
            var viewModel = ViewModelLocatorResource.WindowHostViewModel;
            DataContext = viewModel;
            // A PasswordBox does not bind; it shows the stored password and writes back each change.
            PasswordInput.Password = viewModel.CurrentHostModel.DecryptedPassword ?? "";
            // Each Add raises SelectionChanged, which replaces SelectedUpses with the items
            // selected so far, so the loop works on a copy taken before.
            foreach (var ups in viewModel.SelectedUpses.ToList())
            {
                UpsList.SelectedItems.Add(ups);
            }
        }

        private void PasswordInput_PasswordChanged(object sender, RoutedEventArgs e)
        {
            ViewModelLocatorResource.WindowHostViewModel.CurrentHostModel.DecryptedPassword = PasswordInput.Password;
        }

        private void UpsList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ViewModelLocatorResource.WindowHostViewModel.SelectedUpses = UpsList.SelectedItems.Cast<KeyValuePair<string, int>>().ToList();
        }
    }
}
