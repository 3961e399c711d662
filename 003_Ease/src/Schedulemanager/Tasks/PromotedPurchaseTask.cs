/*
 * Sends a non-premium user who has picked a promoted product to the checkout view. A view change
 * to the session overview arms the task: AsyncEvaluateTrigger fixes the target view to Checkout
 * and reports true, and Run jumps there after checking premium status and the selected product.
 * With no such trigger, Run acts on whichever mediator is current. The _isCompleted flag stops
 * repeated work, but it is cleared when no fitting screen was found so a later Run can retry.
 */
using SynaptikonFramework.Schedulemanager;
using SynaptikonFramework.Schedulemanager.Enums;
using SynaptikonFramework.MVC;
using SynaptikonFramework.Schedulemanager.Triggers;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.Schedulemanager.Interfaces;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Ease.Model;
using Ease.Mediator.Checkout;
using Ease.Mediator.Session;
using SynaptikonFramework.ViewManager.ValueObjects;
using Ease.Interface;
using SynaptikonFramework.Interfaces.Purchase;
using Ease.Mediator;
using SynaptikonFramework.Interfaces.User;
using SynaptikonFramework.Interfaces.Inventory;

namespace Ease.Schedulemanager.Tasks
{
  public class PromotedPurchaseTask : GenericScheduledTask
  {

    private readonly IProductManager _productManager;
    private readonly IEaseViewManager _viewManager;
    private ViewEnumeration _targetView;
    private readonly IBaseAppState _appState;
    private readonly IInventoryManager _inventoryManager;

    public delegate PromotedPurchaseTask Factory();

    public PromotedPurchaseTask(
      IBaseAppState appState,
      IEaseViewManager viewManager,
      IProductManager productManager,
      ILogger logger,
      IScheduledTasksManagerStorage managerStorage,
      IUserManager userManager, 
      IInventoryManager inventoryManager)
      : base(logger, managerStorage, userManager, ScheduledTaskMode.Session, Int32.MaxValue, 0, new IScheduleTaskTrigger[0])
    {
      _appState = appState;
      _viewManager = viewManager;
      _targetView = ViewEnumeration.Unknown;
      _inventoryManager = inventoryManager;
      _productManager = productManager;
    }

    public async override Task<bool> AsyncEvaluateTrigger(IScheduleTaskTrigger value)
    {
      if(value is ViewChangedTrigger<ViewEnumeration>){
        var viewList = (ViewChangedTrigger<ViewEnumeration>)value;
        // A change to the session overview triggers the task without consulting the base, after a
        // 100 ms pause. It also sets the target to Checkout, and nothing in this class sets it
        // back to Unknown.
        if (viewList.View == ViewEnumeration.SessionOverview)
        {
          bool shouldTriggerTask = true;
          await Task.Delay(100);
          _targetView = ViewEnumeration.Checkout;
          return shouldTriggerTask;
        }
      }

      var shouldBaseTask = await base.AsyncEvaluateTrigger(value);

      return shouldBaseTask;
    }

    public async override void Run()
    {
     
      if(!_isCompleted)
      {
        base.Run();
      }

      // If the flag is set, whether by an earlier Run or during base.Run, the task disposes itself
      // instead of acting again.
      if(_isCompleted)
      {
        Dispose();
        this._logger.LogMessage(LogLevel.Verbose, "PromotedPurchaseTask was completed");
        return;
      }

      // The flag is set before the premium check awaits, so a second Run arriving meanwhile takes
      // the dispose path.
      _isCompleted = true;

      var isPremium = await _inventoryManager.IsUserHavingStatus(InventoryEnums.UserStatus.Premium);


      // For premium users or when no promoted product is selected nothing is shown, and the flag
      // stays set.
      if(!isPremium && _productManager.PromotedProductSelected != null )
      {
        if (_targetView == ViewEnumeration.Unknown)
        {
          performActionIfTargetViewIsUnknown();
        }
        else
        {
          var viewManager = _viewManager as IViewManager<ViewEnumeration>;
          viewManager?.JumpToView(_targetView, ViewMangerTansition.FadingScaleTransition, new Dictionary<string, string>() {{EaseExtraDataNames.CLEAR_PROMOTED_PRODUCTS, ""}});
        }
          
      }


    }

    private void performActionIfTargetViewIsUnknown()
    {
      // On the checkout screen itself, the mediator reloads with the clear-promoted-products extra
      // instead of jumping.
      if (_appState.CurrentMediator is CheckoutViewMediator)
      {
        var mediator = _appState.CurrentMediator;
        if (mediator == null)
          return;

        var extraInfos = new Dictionary<string, string>() { {EaseExtraDataNames.CLEAR_PROMOTED_PRODUCTS, ""} };

        mediator.SetData(new CheckoutReloadVO(extraInfos));
        return;
      }
    


      if (_appState.CurrentMediator is SessionOverviewMediator)
      {
        var viewManager = _viewManager as IViewManager<ViewEnumeration>;
        if (viewManager == null)
          return;
        viewManager.JumpToView(ViewEnumeration.Checkout, ViewMangerTansition.FadingScaleTransition, new Dictionary<string, string>() {{EaseExtraDataNames.CLEAR_PROMOTED_PRODUCTS, ""}});
        return;
      }

      // Neither checkout nor session overview is current, so the flag is cleared and a later Run
      // can try again.
      _isCompleted = false;
    }

  }
}
