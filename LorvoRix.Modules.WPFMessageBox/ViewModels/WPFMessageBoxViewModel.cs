/*
 * Backs a message box window. The second constructor fills in the title, message and details,
 * picks which buttons and which icon are shown, and wires the button commands. Each command writes
 * a result onto the view and then closes it. Both constructors subscribe to a progress event
 * through the event aggregator, so a progress-bar box moves from indeterminate to a numeric value
 * on the first update. Every setter raises a change notification so the view's bindings refresh.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using System;
namespace LorvoRix.Modules.WPFMessageBox.ViewModels
{
    using Interfaces;
    using Views;
    using Common;
    using Common.Interfaces;
    using Enums;
    public class WPFMessageBoxViewModel : ViewModelBase, IWPFMessageBoxViewModel,IViewModel
    {
        /// <summary>
        /// The window whose Result is set and which is closed by each button handler. It is
        /// assigned only in the second constructor, so the handlers depend on that constructor
        /// having been used.
        /// </summary>
        private Views.WPFMessageBoxView _View;
        private IEventAggregator _eventAggregator;
        private ICommunicationService _communicationService;
        #region "View Properties"
        private string _Title;
        public string Title
        {
            get { return _Title; }
            set { _Title = value; OnPropertyChanged("Title"); }
        }
        private string _MessageImageSource;
        public string MessageImageSource
        {
            get { return _MessageImageSource; }
            set { _MessageImageSource = value; OnPropertyChanged("MessageImageSource"); }
        }
        private string _Message;
        public string Message
        {
            get { return _Message; }
            set { _Message = value; OnPropertyChanged("Message"); }
        }
        private string _InnerMessageDetails;
        public string InnerMessageDetails
        {
            get { return _InnerMessageDetails; }
            set { _InnerMessageDetails = value; OnPropertyChanged("InnerMessageDetails"); }
        }
        /// <summary>
        /// Derived rather than passed in: SetButtonVisibility sets it true when InnerMessageDetails
        /// is neither null nor empty.
        /// </summary>
        private bool _ShowDetails;
        public bool ShowDetails
        {
            get { return _ShowDetails; }
            set { _ShowDetails = value; OnPropertyChanged("ShowDetails"); }
        }
        /// <summary>
        /// False only when the image option maps to no icon: Default, Hourglass or any other
        /// unmatched value.
        /// </summary>
        private bool _IsImageVisible;
        public bool IsImageVisible
        {
            get { return _IsImageVisible; }
            set { _IsImageVisible = value; OnPropertyChanged("IsImageVisible"); }
        }

        /// <summary>
        /// One flag drives both the Yes and the No button.
        /// </summary>
        private bool _YesNoVisibility;
        public bool YesNoVisibility
        {
            get { return _YesNoVisibility; }
            set { _YesNoVisibility = value; OnPropertyChanged("YesNoVisibility"); }
        }
        private bool _CancelVisibility;
        public bool CancelVisibility
        {
            get { return _CancelVisibility; }
            set { _CancelVisibility = value; OnPropertyChanged("CancelVisibility"); }
        }
        private bool _OkVisibility;
        public bool OkVisibility
        {
            get { return _OkVisibility; }
            set { _OkVisibility = value; OnPropertyChanged("OkVisibility"); }
        }
        private bool _CloseVisibility;
        public bool CloseVisibility
        {
            get { return _CloseVisibility; }
            set { _CloseVisibility = value; OnPropertyChanged("CloseVisibility"); }
        }
        private bool _ProgressBarVisibility;
        public bool ProgressBarVisibility
        {
            get { return _ProgressBarVisibility; }
            set { _ProgressBarVisibility = value; OnPropertyChanged("ProgressBarVisibility"); }
        }
        private int _ProgressBarValue;
        public int ProgressBarValue
        {
            get { return _ProgressBarValue; }
            set { _ProgressBarValue = value; OnPropertyChanged("ProgressBarValue"); }
        }
        /// <summary>
        /// Starts true in the second constructor when an aggregator is given, and turns false on
        /// the first progress event. The bar stays indeterminate until a number arrives.
        /// </summary>
        private bool _IsUnknownProgress;
        public bool IsUnknownProgress
        {
            get { return _IsUnknownProgress; }
            set { _IsUnknownProgress = value; OnPropertyChanged("IsUnknownProgress"); }
        }

        #endregion "View Properties"
        #region "Button Commands"
        /// <summary>
        /// These commands are created only by the second constructor; the first constructor leaves
        /// them null.
        /// </summary>
        public DelegateCommand YesCommand { get; private set; }
        public DelegateCommand NoCommand { get; private set; }
        public DelegateCommand CancelCommand { get; private set; }
        public DelegateCommand OkCommand { get; private set; }
        public DelegateCommand CloseCommand { get; private set; }
        #endregion "Button Commands"
        /// <summary>
        /// Used when the container builds the view model. It keeps the services and subscribes to
        /// progress updates, but sets no text, buttons, image, view or commands.
        /// </summary>
        public WPFMessageBoxViewModel(IEventAggregator eventAggregator, ICommunicationService communicationService)
        {
            this._eventAggregator = eventAggregator;
            this._communicationService = communicationService;
            this._eventAggregator.GetEvent<ProgressBarChangedEvent>().Subscribe(ProgressBarChanged);

        }
        /// <summary>
        /// Builds a fully configured box for a given view. The aggregator may be null; then no
        /// progress subscription is made and IsUnknownProgress keeps its default of false.
        /// </summary>
        public WPFMessageBoxViewModel(WPFMessageBoxView view, string title, string message, string innerMessage, WPFMessageBoxButtons buttonOption, WPFMessageBoxImage image, IEventAggregator eventAggregator)
        {


            Title = title;
            Message = message;
            // InnerMessageDetails must be set before SetButtonVisibility, because that method
            // reads it to decide ShowDetails. Swapping these two lines would leave the details
            // always hidden, since the field would still be null.
            InnerMessageDetails = innerMessage;
            SetButtonVisibility(buttonOption);
            SetImageSource(image);
            this._View = view;
            YesCommand = new DelegateCommand(YesBtn);
            NoCommand = new DelegateCommand(NoBtn);
            CancelCommand = new DelegateCommand(CancelBtn);
            OkCommand = new DelegateCommand(OkBtn);
            CloseCommand = new DelegateCommand(CloseBtn);
            this._eventAggregator = eventAggregator;
            if (this._eventAggregator != null)
            {
                this._eventAggregator.GetEvent<ProgressBarChangedEvent>().Subscribe(ProgressBarChanged);
                IsUnknownProgress = true;
            }
        }

        /// <summary>
        /// Runs on each ProgressBarChangedEvent. The value is stored as given, so an event carrying
        /// 42 sets ProgressBarValue to 42 and switches the bar to determinate.
        /// </summary>
        private void ProgressBarChanged(int progress)
        {
            IsUnknownProgress = false;
            ProgressBarValue = progress;
        }


        public void dynamicUpdate()
        {
        }

        /// <summary>
        /// Maps the image option to a pack URI in the LorvoRix.Common assembly. Warning and
        /// Exclamation share Alert's enum value, so they land in the Alert case and get Alert.png.
        /// </summary>
        private void SetImageSource(WPFMessageBoxImage image)
        {
            string imagePath = string.Empty;
            IsImageVisible = true;
            switch (image)
            {
                case WPFMessageBoxImage.Information:
                    {
                        imagePath = @"/LorvoRix.Common;component/Resources/Images/info-icon.png";
                        break;
                    }
                case WPFMessageBoxImage.Question:
                    {
                        imagePath = @"/LorvoRix.Common;component/Resources/Images/help-icon.png";
                        break;
                    }
                case WPFMessageBoxImage.Error:
                    {
                        imagePath = @"/LorvoRix.Common;component/Resources/Images/error-icon.png";
                        break;
                    }
                case WPFMessageBoxImage.OK:
                    {
                        imagePath = @"/LorvoRix.Common;component/Resources/Images/OK-icon.png";
                        break;
                    }
                case WPFMessageBoxImage.Alert:
                    {
                        imagePath = @"/LorvoRix.Common;component/Resources/Images/Alert.png";
                        break;
                    }
                // Default, Hourglass and any unlisted value hide the image and leave the path
                // empty.
                case WPFMessageBoxImage.Default:
                default:
                    {
                        IsImageVisible = false;
                        break;
                    }
            }
            MessageImageSource = imagePath;
        }
        /// <summary>
        /// Sets all five visibility flags for the chosen option. Aliases share their target's value
        /// and hit the same case: RetryCancel shows Ok and Cancel, and NoYesCancel shows Yes, No
        /// and Cancel.
        /// </summary>
        private void SetButtonVisibility(WPFMessageBoxButtons buttonOption)
        {
            switch (buttonOption)
            {
                case WPFMessageBoxButtons.YesNo:
                    {
                        YesNoVisibility = true;
                        CancelVisibility = CloseVisibility = OkVisibility =ProgressBarVisibility= false;
                        break;
                    }
                case WPFMessageBoxButtons.YesNoCancel:
                    {
                        CancelVisibility = YesNoVisibility = true;
                        CloseVisibility = OkVisibility = ProgressBarVisibility = false;
                        break;
                    }
                case WPFMessageBoxButtons.OKClose:
                    {
                        OkVisibility = CloseVisibility = true;
                        CancelVisibility = YesNoVisibility = ProgressBarVisibility = false;
                        break;
                    }
                case WPFMessageBoxButtons.OK:
                    {
                        OkVisibility = true;
                        CancelVisibility = YesNoVisibility = CloseVisibility=ProgressBarVisibility = false;
                        break;
                    }
                case WPFMessageBoxButtons.OKCancel:
                    {

                        OkVisibility = CancelVisibility = true;
                        CloseVisibility = YesNoVisibility = ProgressBarVisibility = false;
                        break;
                    }
                case WPFMessageBoxButtons.None:
                    {
                        OkVisibility = CancelVisibility = CloseVisibility = YesNoVisibility = ProgressBarVisibility = false;
                        break;
                    }
                case WPFMessageBoxButtons.Progressbar:
                    {
                        OkVisibility = CancelVisibility = CloseVisibility = YesNoVisibility = false;
                        ProgressBarVisibility = true;
                        break;
                    }
                // Reached by Close and by any unlisted value: only the Close button is shown.
                default:
                    {
                        YesNoVisibility = OkVisibility = CancelVisibility = ProgressBarVisibility = false;
                        CloseVisibility = true;
                        break;
                    }
            }
            // Evaluated after the button switch for every option, including None and Progressbar.
            if (string.IsNullOrEmpty(InnerMessageDetails))
            {
                ShowDetails = false;
            }
            else
            {
                ShowDetails = true;
            }
        }
        /// <summary>
        /// Each handler records the result on the view before closing it, so code reading Result
        /// once the window has closed sees the button that was pressed.
        /// </summary>
        private void YesBtn()
        {
            _View.Result = WPFMessageBoxResult.Yes; _View.Close();
        }
        private void NoBtn()
        {
            _View.Result = WPFMessageBoxResult.No; _View.Close();
        }
        private void CancelBtn()
        {
            _View.Result = WPFMessageBoxResult.Cancel; _View.Close();

        }
        private void OkBtn()
        {
            _View.Result = WPFMessageBoxResult.Ok; _View.Close();
        }
        private void CloseBtn()
        {
            _View.Result = WPFMessageBoxResult.Close; _View.Close();
        }
        /// <summary>
        /// Closes the box from code with the same effect as pressing Close, so the result reads
        /// Close.
        /// </summary>
        public void CloseWindow()
        {
            CloseBtn();
        }
    }
}
