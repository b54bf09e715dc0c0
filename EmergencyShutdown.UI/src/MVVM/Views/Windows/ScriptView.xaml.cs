/*
 * Script window whose bindings all go to the one shared WindowScriptViewModel instance.
 */
using System.Windows;
using ViewModelLocator;

namespace EmergencyShutdown.UI.MVVM.Views.Windows
{
    public partial class ScriptView : Window
    {
        public ScriptView()
        {
            InitializeComponent();
            DataContext = ViewModelLocatorResource.WindowScriptViewModel;
        }
    }
}
