/*
 * Window code-behind that only loads its XAML-defined content.
 */
using System.Windows;

namespace Valrivik.Views
{
    public partial class ShellView : Window
    {
        public ShellView()
        {
            InitializeComponent();
        }
    }
}
