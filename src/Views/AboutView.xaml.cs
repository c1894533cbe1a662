/*
 * WPF user control whose code only loads its XAML-defined content.
 */
namespace Valrivik.Views {
    public partial class AboutView : System.Windows.Controls.UserControl {
        public AboutView() {
            // Named XAML elements are null until this call runs.
            InitializeComponent();
        }
    }
}
