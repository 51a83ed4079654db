using System.Windows;

namespace LorvoRix.Desktop
{
    /// <summary>
    /// The main window: declares the menu, status bar and content regions the bootstrapper fills.
    /// </summary>
    public partial class Shell : Window
    {
        public Shell()
        {
            InitializeComponent();
        }
    }
}
