/*
 * Edits the engine type and cylinder layout of whichever engine is announced through
 * EngineNodeSelectedEvent. On selection it points two collection views at the engine: one over its
 * configuration items with cylinders filtered out, and one over its cylinders. Four commands move
 * the selected cylinder's output channel or firing order up or down by one, trading with whichever
 * other cylinder holds the target number. Changing NumberOfCylinders writes the target symbol and,
 * when the validator accepts the value, rebuilds the cylinder list from scratch. An engine must be
 * selected before a cylinder is selected or any command runs.
 */
using System;
using System.Linq;
using System.Windows.Data;
using LorvoRix.Common;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Interfaces;
using LorvoRix.Common.Validation;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using LorvoRix.Modules.Common.DranoTix.Interfaces.EngineSetup;
using LorvoRix.Modules.Common.DranoTix.Items;

namespace LorvoRix.Modules.Target.DranoTixStandAlone.ViewModels.EngineSetup
{
    public class TypeViewModel : ViewModelBase, ITypeViewModel
    {
        private CollectionViewSource _cylindersViewSource;
        private IEventAggregator _eventAggregator;
        private Engine _selectedEngine;
        private Cylinder _selectedCylinder;
        /// <summary>
        /// This comes from the selected engine. While it is null, setting NumberOfCylinders neither
        /// rebuilds the cylinders nor raises a notification.
        /// </summary>
        private IntValidator _numberOfCylindersValidator;
        private CollectionViewSource _typeItemsViewSource;

        public IntValidator NumberOfCylindersValidator
        {
            get { return _numberOfCylindersValidator; }
            set
            {
                _numberOfCylindersValidator = value;
                OnPropertyChanged("NumberOfCylindersValidator");
            }
        }

        public TypeViewModel(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
            _eventAggregator.GetEvent<EngineNodeSelectedEvent>().Subscribe(EngineNodeSelected);

            TypeItemsViewSource = new CollectionViewSource();

            CylindersViewSource = new CollectionViewSource();

            // The commands are created here and must exist before SelectedCylinder is ever set,
            // because its setter re-raises all four.
            OutputOrderUpCommand = new DelegateCommand(OutputOrderUp, CanOutputOrderUp);
            OutputOrderDownCommand = new DelegateCommand(OutputOrderDown, CanOutputOrderDown);
            FiringOrderUpCommand = new DelegateCommand(FiringOrderUp, CanFiringOrderUp);
            FiringOrderDownCommand = new DelegateCommand(FiringOrderDown, CanFiringOrderDown);
        }

        private void OutputOrderUp()
        {
            // Example: with four cylinders and the selection on channel 2, the target is 3. The
            // cylinder on channel 3 receives the selection's output object and the selection takes
            // channel 3's, so the two channel numbers trade places.
            int newChannelNumber = SelectedCylinder.Output.ChannelNumber + 1;

            // SingleOrDefault returns null when no other cylinder has the target channel and
            // throws if more than one does, so channel numbers are expected to be unique.
            var upperCylinder = _selectedEngine.CylinderConfiguration == null ? null : 
                _selectedEngine.CylinderConfiguration.Cylinders
                    .Where(c => c.Output != SelectedCylinder.Output && c.Output.ChannelNumber == newChannelNumber)
                    .SingleOrDefault();

            if(upperCylinder != null)
            {
                var outputItem = upperCylinder.Output as OutputChannelItem;
                upperCylinder.Output = SelectedCylinder.Output;
                SelectedCylinder.Output = outputItem;
            }
            // This runs whether or not a swap happened. Only the two output-order commands are
            // re-evaluated here.
            SelectedEngine.CylinderConfiguration.UpdateItems();
            OutputOrderUpCommand.RaiseCanExecuteChanged();
            OutputOrderDownCommand.RaiseCanExecuteChanged();
        }

        private bool CanOutputOrderUp()
        {
            // When a cylinder is selected, _selectedEngine is read without a null check, so an
            // engine must already be selected.
            bool canOutputOrderUp = false;
            if (SelectedCylinder != null && _selectedEngine.CylinderConfiguration != null)
            {
                // The upper bound is the cylinder count, so channels 1 to N are assumed. With N
                // cylinders, channel N cannot move up.
                canOutputOrderUp = SelectedCylinder.Output.ChannelNumber < _selectedEngine.CylinderConfiguration.Cylinders.Count();
            }
            return canOutputOrderUp;
        }

        private bool CanOutputOrderDown()
        {
            bool canOutputOrderDown = false;
            if (SelectedCylinder != null && _selectedEngine.CylinderConfiguration != null)
            {
                canOutputOrderDown = SelectedCylinder.Output.ChannelNumber > 1;
            }
            return canOutputOrderDown;
        }

        private void OutputOrderDown()
        {
            // This mirrors OutputOrderUp: a selection on channel 3 swaps output objects with the
            // cylinder on channel 2.
            int newChannelNumber = SelectedCylinder.Output.ChannelNumber - 1;

            var lowerCylinder = _selectedEngine.CylinderConfiguration == null ? null : 
                _selectedEngine.CylinderConfiguration.Cylinders
                    .Where(c => c.Output != SelectedCylinder.Output && c.Output.ChannelNumber == newChannelNumber)
                    .SingleOrDefault();

            if(lowerCylinder != null)
            {
                var outputItem = lowerCylinder.Output as OutputChannelItem;
                lowerCylinder.Output = SelectedCylinder.Output;
                SelectedCylinder.Output = outputItem;
                
            }
            SelectedEngine.CylinderConfiguration.UpdateItems();
            OutputOrderUpCommand.RaiseCanExecuteChanged();
            OutputOrderDownCommand.RaiseCanExecuteChanged();
        }

        private void FiringOrderUp()
        {
            // Firing orders are exchanged as numbers on the output objects, not by swapping the
            // objects. Example: with the selection at 2 and another output at 3, the other becomes
            // 2 and the selection becomes 3.
            int newFiringOrder = SelectedCylinder.Output.FiringOrder + 1;

            var laterFiringCylinder = _selectedEngine.CylinderConfiguration == null ? null :
                            _selectedEngine.CylinderConfiguration.Cylinders
                                .Where(c => c.Output != SelectedCylinder.Output && c.Output.FiringOrder == newFiringOrder)
                                .Select(c => c.Output)
                                .SingleOrDefault();

            // If no other output holds the new order, the selection still takes it and its old
            // number goes unused.
            if(laterFiringCylinder != null)
            {
                laterFiringCylinder.FiringOrder = SelectedCylinder.Output.FiringOrder;
            }
            SelectedCylinder.Output.FiringOrder = newFiringOrder;

            SelectedEngine.CylinderConfiguration.UpdateItems();

            FiringOrderUpCommand.RaiseCanExecuteChanged();
            FiringOrderDownCommand.RaiseCanExecuteChanged();
        }

        private void FiringOrderDown()
        {
            // Example: with the selection at 3 and another output at 2, the other becomes 3 and
            // the selection becomes 2.
            int newFiringOrder = SelectedCylinder.Output.FiringOrder - 1;
            
            var earlierFiringCylinder = _selectedEngine.CylinderConfiguration == null ? null : 
                            _selectedEngine.CylinderConfiguration.Cylinders
                                .Where(c => c.Output != SelectedCylinder.Output && c.Output.FiringOrder == newFiringOrder)
                                .Select(c => c.Output)
                                .SingleOrDefault();

            if(earlierFiringCylinder != null)
            {
                    earlierFiringCylinder.FiringOrder = SelectedCylinder.Output.FiringOrder;
            }
            SelectedCylinder.Output.FiringOrder = newFiringOrder;

            SelectedEngine.CylinderConfiguration.UpdateItems();

            FiringOrderUpCommand.RaiseCanExecuteChanged();
            FiringOrderDownCommand.RaiseCanExecuteChanged();
        }

        private bool CanFiringOrderUp()
        {
            bool canFiringOrderUp = false;
            if (SelectedCylinder != null && _selectedEngine.CylinderConfiguration != null)
            {
                // This uses the same 1-to-N range as channels. With 6 cylinders, order 6 cannot
                // move up, and CanFiringOrderDown keeps order 1 from moving down.
                canFiringOrderUp = SelectedCylinder.Output.FiringOrder < _selectedEngine.CylinderConfiguration.Cylinders.Count();
            }
            return canFiringOrderUp;
        }

        private bool CanFiringOrderDown()
        {
            bool canFiringOrderDown = false;
            if (SelectedCylinder != null && _selectedEngine.CylinderConfiguration != null)
            {
                canFiringOrderDown = SelectedCylinder.Output.FiringOrder > 1;
            }
            return canFiringOrderDown;
        }

        public Cylinder SelectedCylinder
        {
            get { return _selectedCylinder; }
            set
            {
                // All four CanExecuteChanged events are raised so the command buttons follow the
                // new selection. A null selection disables all of them.
                _selectedCylinder = value;
                OnPropertyChanged("SelectedCylinder");
                OutputOrderUpCommand.RaiseCanExecuteChanged();
                OutputOrderDownCommand.RaiseCanExecuteChanged();
                FiringOrderUpCommand.RaiseCanExecuteChanged();
                FiringOrderDownCommand.RaiseCanExecuteChanged();
            }
        }

        public CollectionViewSource CylindersViewSource
        {
            get { return _cylindersViewSource; }
            set
            {
                _cylindersViewSource = value;
                OnPropertyChanged("CylindersViewSource");
            }
        }

        public DelegateCommand FiringOrderDownCommand
        {
            get;
            private set;
        }

        public DelegateCommand FiringOrderUpCommand
        {
            get;
            private set;
        }

        public int NumberOfCylinders
        {
            get 
            {
                // Returns 0 before any engine is selected, so bindings can read the property
                // without an engine.
                if (SelectedEngine == null)
                    return 0;

                return SelectedEngine.EngineTypeItem.NumberOfCylinders.TargetSymbol.Value;
                
            }
            set 
            {
                // The value is stored before validation, so an invalid entry still reaches the
                // target symbol. Only the cylinder rebuild depends on the validator.
                SelectedEngine.EngineTypeItem.NumberOfCylinders.TargetSymbol.Value = value;

                if (NumberOfCylindersValidator != null)
                {
                    // Validate takes the text form of the value and returns null when it is valid,
                    // otherwise a message. The indexer below reports the same message.
                    if (NumberOfCylindersValidator.Validate(value.ToString()) == null)
                    {
                        ArrangeCylinders();
                        OnPropertyChanged("NumberOfCylinders");
                    }
                    else
                    {
                        // The property is announced even on failure, so bound views re-read the
                        // stored value.
                        OnPropertyChanged("NumberOfCylinders");
                    }
                }
            }
        }

        public DelegateCommand OutputOrderDownCommand
        {
            get;
            private set;
        }

        public DelegateCommand OutputOrderUpCommand
        {
            get;
            private set;
        }

        public Engine SelectedEngine
        {
            get { return this._selectedEngine; }
            set
            {
                this._selectedEngine = value;
                OnPropertyChanged("SelectedEngine");
            }
        }
        public CollectionViewSource TypeItemsViewSource
        {
            get { return _typeItemsViewSource; }
            set
            {
                _typeItemsViewSource = value;
                OnPropertyChanged("TypeItemsViewSource");
            }
        }

        private void ArrangeCylinders()
        {
            // Without a cylinder configuration, nothing is rebuilt.
            if (SelectedEngine.CylinderConfiguration != null)
            {
                // Existing cylinders and their channel and firing settings are discarded. Example:
                // a target value of 4 yields new cylinders named "1" through "4".
                SelectedEngine.CylinderConfiguration.Cylinders.Clear();
                for (Int16 i = 1; i <= SelectedEngine.EngineTypeItem.NumberOfCylinders.TargetSymbol.Value; i++)
                {
                    SelectedEngine.CylinderConfiguration.Cylinders.Add(new Cylinder() { Name = i.ToString() });
                }
                // Default output channels are assigned only after every cylinder has been added.
                SelectedEngine.CylinderConfiguration.AssignDefaultOutputChannels();
                SelectedEngine.CylinderConfiguration.UpdateCylinders();
            }
        }

        /// <summary>
        /// This is the filter for the cylinders view; it passes only Cylinder instances.
        /// </summary>
        private bool CylindersFilter(object item)
        {
            if(item as Cylinder != null) 
                return true;
            
            return false;
        }

        private void EngineNodeSelected(Engine selectedEngine)
        {
            SelectedEngine = selectedEngine;

            // A CollectionViewSource exposes its View only once Source is set, so the filter is
            // attached after the source and the view is then refreshed.
            TypeItemsViewSource.Source = _selectedEngine.EngineTypeItem.ConfigurationItems;
            TypeItemsViewSource.View.Filter = TypeItemsFilter;
            TypeItemsViewSource.View.Refresh();
       
            // The cylinder view is rebound only when the engine has a cylinder configuration.
            if (_selectedEngine.CylinderConfiguration != null)
            {
                CylindersViewSource.Source = _selectedEngine.CylinderConfiguration.Cylinders;
                CylindersViewSource.View.Filter = CylindersFilter;
                CylindersViewSource.View.Refresh();
            }

            // The validator is taken from the new engine before NumberOfCylinders is announced, so
            // a re-read value is checked against that engine's rules.
            NumberOfCylindersValidator = selectedEngine.NumberOfCylindersValidator;
            OnPropertyChanged("NumberOfCylinders");
        }

        /// <summary>
        /// This is the complement of CylindersFilter: it hides Cylinder instances so the type list
        /// shows only the other configuration items.
        /// </summary>
        private bool TypeItemsFilter(object item)
        {
            if (item as Cylinder != null) 
                return false;
            else
                return true; 
        }
    
        /// <summary>
        /// Always null; error messages come only from the per-property indexer.
        /// </summary>
        public string Error { get { return null; } }

        /// <summary>
        /// Returns the validator's message for NumberOfCylinders. Any other property name, or a
        /// missing validator, yields null.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                string validationMessage = null;
                if ((columnName == "NumberOfCylinders") && (NumberOfCylindersValidator != null))
                {
                    validationMessage = NumberOfCylindersValidator.Validate(NumberOfCylinders.ToString());
                }
                return validationMessage;
            }
        }
    }
}
