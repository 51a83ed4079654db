using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace LorvoRix.Common.Entities
{
    /// <summary>
    /// A node of the site tree (site, engine, device). Children know their parent, so a device
    /// finds its engine and site.
    /// </summary>
    [DataContract]
    public abstract class SiteObject : INotifyPropertyChanged
    {
        private string _name;
        private SiteObject _parent;
        private ObservableCollection<SiteObject> _siteObjects = new ObservableCollection<SiteObject>();

        [DataMember]
        public string Name
        {
            get { return _name; }
            set { _name = value; OnPropertyChanged("Name"); }
        }

        [DataMember]
        public SiteObject Parent
        {
            get { return _parent; }
            set { _parent = value; OnPropertyChanged("Parent"); }
        }

        [DataMember]
        public ObservableCollection<SiteObject> SiteObjects
        {
            get { return _siteObjects; }
            set { _siteObjects = value; OnPropertyChanged("SiteObjects"); }
        }

        /// <summary>
        /// The site at the root of this node's tree, or null while the node is not attached.
        /// </summary>
        public Site Site
        {
            get
            {
                SiteObject node = this;
                while (node != null && !(node is Site))
                {
                    node = node.Parent;
                }
                return (Site)node;
            }
        }

        public void AddSiteObject(SiteObject siteObject)
        {
            siteObject.Parent = this;
            SiteObjects.Add(siteObject);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
