/*
 * Backs the dialog for choosing up to five values to plot from a device's symbols, one instance
 * per plot region. Incoming events are ignored until RegionId is set and unless their key equals
 * it; the device event fills AvailableValues, the previous-selection event refills UsedValues, and
 * the Add, Remove and OK commands move symbols between the lists and publish copies of the chosen
 * ones. IsNotUsed on each available symbol tracks whether a symbol with the same Name is in
 * UsedValues, and the Filter text drives IsVisible.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity.Utility;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using LorvoRix.Common;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.Plotter.Events;
using LorvoRix.Modules.Plotter.Interfaces;
using LorvoRix.Modules.Plotter.PlotSymbols;

namespace LorvoRix.Modules.Plotter.ViewModels
{
    public class PlotValuesSelecterViewModel : ViewModelBase, IPlotValuesSelecterViewModel
    {
        private IEventAggregator _eventAggregator;
        private ICommunicationService _communicationService;
        private Device _device;

        public DelegateCommand AddUsedValueCommand { get; set; }
        public DelegateCommand RemoveUsedValueCommand { get; set; }
        public DelegateCommand OkCommand { get; set; }

        private string _RegionId;
        public string RegionId
        {
            get { return _RegionId; }
            set 
            { _RegionId = value;
                // Every assignment, even of the same value, publishes the loaded flag keyed by the
                // new id.
                _eventAggregator.GetEvent<PlotValueSelectedLoadedEvent>().Publish(new Pair<string, bool>(RegionId, true));
            }
        }
      
        /// <summary>
        /// Both subscriptions are made before RegionId has a value, which is why each handler
        /// checks RegionId for null first.
        /// </summary>
        public PlotValuesSelecterViewModel(EventAggregator eventAggregator, ICommunicationService communicationService)
        {
            _eventAggregator = eventAggregator;
            _communicationService = communicationService;

            AddUsedValueCommand = new DelegateCommand(AddUsedValue);
            RemoveUsedValueCommand = new DelegateCommand(RemoveUsedValue);
            OkCommand = new DelegateCommand(OkBtnPressed);

            AvailableValues = new ObservableCollection<PlotSymbol>();
            UsedValues = new ObservableCollection<PlotSymbol>();

            _eventAggregator.GetEvent<LoadDeviceUsedInPlotEvent>().Subscribe(SetLines);
            _eventAggregator.GetEvent<LoadPrevUsedSelectedValues>().Subscribe(LoadPrevUsedValues);
        }

        /// <summary>
        /// Rebuilds UsedValues as new wrappers around the same underlying Symbols, so scale,
        /// selection and other settings of the incoming objects are not carried over.
        /// AvailableValues is not touched here, so its IsNotUsed flags reflect these values only if
        /// the device event arrives afterwards.
        /// </summary>
        private void LoadPrevUsedValues(Pair<string, List<PlotSymbol>> arg)
        {
            string RId = arg.First;
            if (this.RegionId != null && RId.Equals(RegionId))
            {
                List<PlotSymbol> usedSymbols = arg.Second;

                try
                {
                    this.UsedValues = new ObservableCollection<PlotSymbol>();
                    for (int i = 0; i < usedSymbols.Count; i++)
                    {
                        PlotSymbol psb = usedSymbols[i];

                        UsedValues.Add(new PlotSymbol(psb.Symbol));
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Wraps every Symbol of the device's calibration items followed by its operation items,
        /// marking a wrapper used when a UsedValues entry has the same Name. A null device leaves
        /// AvailableValues as it was. The new wrappers start visible, whatever the current Filter
        /// text.
        /// </summary>
        public void SetLines(Pair<string, Device> arg)
        {
            string RId = arg.First;
            if (this.RegionId != null && RId.Equals(RegionId))
            {
                _device = arg.Second;
                ObservableCollection<PlotSymbol> lst = new ObservableCollection<PlotSymbol>();
                if (_device != null)
                {
                    List<Item> items = _device.GetCalibrationItems();
                    items.AddRange(_device.GetOperationItems());

                    foreach (Item item in items.ToArray())
                    {
                        foreach (Symbol sub in item)
                        {
                            PlotSymbol ps = new PlotSymbol(sub);

                            for (int i = 0; i < UsedValues.Count; i++)
                            {
                                PlotSymbol usedPS = UsedValues[i];

                                if (ps.Name == usedPS.Name)
                                {
                                    ps.IsNotUsed = false;
                                }
                            }

                            lst.Add(ps);
                        }
                    }

                    AvailableValues = lst;
                }
            }
        }

        /// <summary>
        /// Selected entries are gathered first so removing them does not shift the indices being
        /// walked. Entries are matched to AvailableValues by Name rather than by reference because
        /// values loaded by LoadPrevUsedValues are separate wrappers; for values added through
        /// AddUsedValue, both flag updates hit the same object.
        /// </summary>
        private void RemoveUsedValue()
        {
            List<PlotSymbol> remLst = new List<PlotSymbol>();

            for (int i = 0; i < UsedValues.Count; i++)
            {
                PlotSymbol sym = UsedValues[i];
                if (sym.IsSelected)
                    remLst.Add(sym);
            }

            for (int i = 0; i < remLst.Count; i++)
            {
                PlotSymbol remSym = remLst[i];
                for (int j = 0; j < AvailableValues.Count; j++)
                {
                    PlotSymbol availableSymbol = AvailableValues[j];

                    if (availableSymbol.Name == remSym.Name)
                    {
                        availableSymbol.IsNotUsed = true;
                        break;
                    }
                }
                remSym.IsNotUsed = true;

                UsedValues.Remove(remSym);
            }

        }

        /// <summary>
        /// Adds the very instances AvailableValues holds, so their flags are shared between the
        /// lists. The cap ends the whole pass: with four values used and three selected, only the
        /// first selected one is added.
        /// </summary>
        private void AddUsedValue()
        {
            for (int i = 0; i < AvailableValues.Count; i++)
			{
			    PlotSymbol availableSymbol = AvailableValues[i];

                if (availableSymbol.IsSelected && availableSymbol.IsNotUsed)
                {
                    if (UsedValues.Count == 5)
                        return;

                    UsedValues.Add(availableSymbol);

                    availableSymbol.IsNotUsed = false;
                }
			}
        }

        /// <summary>
        /// Publishes fresh wrappers of the underlying Symbols keyed by RegionId, so receivers get
        /// the default transform and flags rather than this list's objects.
        /// </summary>
        private void OkBtnPressed()
        {
            List<PlotSymbol> lst = new List<PlotSymbol>();

            for (int i = 0; i < UsedValues.Count; i++)
            {
                PlotSymbol ps = UsedValues[i];
                lst.Add(new PlotSymbol(ps.Symbol));
            }

            _eventAggregator.GetEvent<SelectedValuesChanged>().Publish(new Pair<string, List<PlotSymbol>>(RegionId, lst));
        }

        /// <summary>
        /// Case-insensitive substring match on Name: the filter "tEmp" keeps "Temperature" visible;
        /// an empty filter shows everything.
        /// </summary>
        private void UpdateFilter(string filterText)
        {
            if (filterText == string.Empty)
            {
                for (int i = 0; i < AvailableValues.Count; i++)
                {
                    PlotSymbol ps = AvailableValues[i];
                    ps.IsVisible = true;
                }
            }
            else
            {
                for (int i = 0; i < AvailableValues.Count; i++)
                {
                    PlotSymbol ps = AvailableValues[i];

                    if (ps.Name.ToLower().Contains(filterText.ToLower()))
                    {
                        ps.IsVisible = true;
                    }
                    else
                    {
                        ps.IsVisible = false;
                    }
                }
            }
        }

        private string _filter;
        public string Filter
        {
            get
            {
                return _filter;
            }
            set
            {
                _filter = value;
                // The filter is applied to the current AvailableValues before the change is
                // announced.
                UpdateFilter(value);
                OnPropertyChanged("Filter");
            }
        }

        private ObservableCollection<PlotSymbol> _availableValues;
        public ObservableCollection<PlotSymbol> AvailableValues
        {
            get
            {
                return _availableValues;
            }
            set
            {
                _availableValues = value;
                OnPropertyChanged("AvailableValues");
            }
        }

        private ObservableCollection<PlotSymbol> _usedValues;
        public ObservableCollection<PlotSymbol> UsedValues
        {
            get
            {
                return _usedValues;
            }
            set
            {
                _usedValues = value;
                OnPropertyChanged("UsedValues");
            }
        }
    }
}
