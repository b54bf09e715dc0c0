/*
 * Lets a click on empty data grid space clear a single selected row by keeping the row selected
 * only while the mouse is over it.
 */
namespace EmergencyShutdown.UI.MVVM.Views.Navigation
{
    using System.Windows.Controls;
    using System.Windows.Input;

    public class Helper
    {
        public static void UnselectDataGridRowIfClickedOnWhiteArea(object sender, MouseButtonEventArgs e)
        {
            if (sender == null)
            {
                return;
            }

            DataGrid dataGrid = sender as DataGrid;
            // Multiple or empty selections are left alone.
            if ((dataGrid != null) && (dataGrid.SelectedItems != null) && dataGrid.SelectedItems.Count == 1)
            {
                // ContainerFromItem yields null for a row without a generated container, and the
                // click then changes nothing.
                DataGridRow visual = dataGrid.ItemContainerGenerator.ContainerFromItem(dataGrid.SelectedItem) as DataGridRow;
                if (visual != null)
                {
                    visual.IsSelected = visual.IsMouseOver; // so that if the user clicks on the white space, this should set it to false
                }
            }
        }
    }
}
