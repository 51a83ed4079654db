/*
 * Hosts the change comparer's XAML view and binds it to the view model that Unity injects into the
 * constructor. Setting ViewModel stores it as the DataContext, so the XAML bindings resolve
 * against it. Reading ViewModel casts the DataContext back to IChangeViewModel.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Win32;
using LorvoRix.Common;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Enumerations;
using LorvoRix.Common.Interfaces;
using LorvoRix.Common.Resources.LanguageStrings;
using LorvoRix.Modules.ChangeComparer.Interfaces;

namespace LorvoRix.Modules.ChangeComparer.Views
{
    /// <summary>
    /// Interaction logic for ChangeView.xaml
    /// </summary>
    public partial class ChangeView : UserControl, IChangeView
    {
        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public ChangeView(IChangeViewModel viewModel)
        {
            InitializeComponent();
            
            ViewModel = viewModel;
        }
        #endregion

        #region IChangeView Members
        public IViewModel ViewModel
        {
            get
            {
                // A DataContext that is not null and is not an IChangeViewModel makes this cast
                // throw InvalidCastException.
                return (IChangeViewModel)this.DataContext;
            }
            set
            {
                this.DataContext = value;
            }
        }

        #endregion

    }
}
