using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Unity;
using LorvoRix.Common;
using LorvoRix.Common.Interfaces;
using System.Windows.Controls;

namespace LorvoRix.Modules.UserAccess
{
  /**
   * Purpose: Allows loading of this module on demand so the user must login before using 
   * the rest of the UI.
   */
  [Module(ModuleName = "UserManagementModule", OnDemand = true)]
  public class UserManagementModule : IModule
  {
    private IUnityContainer _container;
    private IRegionManager _regionManager;

    public UserManagementModule(IUnityContainer container, IRegionManager regionManager)
    {
      _container = container;
      _regionManager = regionManager;

    }

    public void Initialize()
    {
      _container.RegisterType<IAuthentication, AuthenticationService>();
    }
  }

}
