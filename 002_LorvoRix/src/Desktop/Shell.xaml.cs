using System.Windows;

namespace LorvoRix.Desktop
{
    /// <summary>
    /// The main window: declares every region the bootstrapper and the modules fill.
    /// </summary>
    public partial class Shell : Window
    {
        public Shell()
        {
            InitializeComponent();
        }
    }
}
