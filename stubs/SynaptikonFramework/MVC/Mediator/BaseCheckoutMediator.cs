// Stand-in for the framework's checkout mediator base (SynaptikonFramework.Xamarin.MVC.Mediator.Checkout).
using System.Collections.Generic;
using System.Threading.Tasks;
using SynaptikonFramework.Database.Statistics;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.Interfaces.Purchase;
using SynaptikonFramework.Interfaces.System;
using SynaptikonFramework.MVC;
using SynaptikonFramework.Schedulemanager.Interfaces;
using SynaptikonFramework.Tracking;
using SynaptikonFramework.ViewManager.ValueObjects;
using SynaptikonFramework.Xamarin.Feedback;
using SynaptikonFramework.Xamarin.Interfaces.Configuration;

namespace SynaptikonFramework.Xamarin.MVC.Mediator.Checkout
{
    /// <summary>
    /// Shows the products (on start and on CheckoutReloadVO; the extra "cleanPromotedProducts" clears a
    /// store promotion first) and buys the one the user selects; the outcome goes to OnSuccess or OnError.
    /// </summary>
    public abstract class BaseCheckoutMediator<TView, TAction> : BaseXamarinUIThreadSafeMediator<TView, TAction>
    {
        protected readonly IProductManager _productManager;
        protected readonly IStatisticsUserManager _statisticsUserManager;
        protected readonly ITrackingManagerWithFacebook _trackingManager;

        protected BaseCheckoutMediator(IMVCView view, IProductManager productManager, IActionViewManager<TView, TAction> viewManager, ILogger logger, IScheduledTasksManager scheduledTasksManager, IBaseAppState appState, IUIThreadDispatcher iUIThreadDispatcher, IUserFeedbackHelper userFeedbackHelperFactory, IStatisticsUserManager statisticsUserManager, ITrackingManagerWithFacebook trackingManager, IXamarinAppConfiguration appConfiguration)
            : base(view, viewManager, logger, scheduledTasksManager, appState, iUIThreadDispatcher, userFeedbackHelperFactory)
        {
            _productManager = productManager;
            _statisticsUserManager = statisticsUserManager;
            _trackingManager = trackingManager;
        }

        /// <summary>
        /// Adjust event token sent when the user selects a package.
        /// </summary>
        protected abstract string AdjustPackageSelected { get; }

        /// <summary>
        /// Statistic recorded when a purchase starts a free trial.
        /// </summary>
        protected abstract Statistic Has7DayTrial { get; }

        protected override Task ViewStarted(Dictionary<string, string> viewExtraData)
        {
            loadProducts(viewExtraData);
            return Task.CompletedTask;
        }

        protected override async Task ProcessViewData(IViewValueObject data)
        {
            await base.ProcessViewData(data);

            if (data is CheckoutReloadVO reload)
            {
                loadProducts(reload.ExtraInfos);
            }
            else if (data is ProductSelectedVO selected)
            {
                _trackingManager?.TrackAdjustEvent(AdjustPackageSelected);
                await _productManager.PurchaseProduct(selected.Product, OnSuccess, OnError);
            }
        }

        private void loadProducts(Dictionary<string, string> extraData)
        {
            if (extraData.ContainsKey("cleanPromotedProducts"))
            {
                _productManager.ClearPromotedProducts();
            }
            _productManager.GetProductsInfo(products => UpdateView(new CheckoutProductsVO(products)), error => UpdateView(new CheckoutErrorVO(error)), "");
        }

        protected virtual void OnError(ProductError error)
        {
            _logger.LogMessage(LogLevel.Info, "purchase failed: " + error);
            UpdateView(new CheckoutErrorVO(error));
        }

        protected virtual void OnSuccess(IProduct product)
        {
            if (product.HasFreeTrialPeriod)
            {
                _statisticsUserManager.ModifyStatistic(Has7DayTrial, new StatisticValueVO("true"));
            }
            UpdateView(new CheckoutPurchasedVO());
        }
    }

    public class CheckoutProductsVO : IViewValueObject
    {
        public IProduct[] Products { get; }

        public CheckoutProductsVO(IProduct[] products)
        {
            Products = products;
        }
    }

    /// <summary>
    /// Sent by the view when the user selects a package to buy.
    /// </summary>
    public class ProductSelectedVO : IViewValueObject
    {
        public IProduct Product { get; }

        public ProductSelectedVO(IProduct product)
        {
            Product = product;
        }
    }

    public class CheckoutPurchasedVO : IViewValueObject
    {
    }

    public class CheckoutErrorVO : IViewValueObject
    {
        public ProductError Error { get; }

        public CheckoutErrorVO(ProductError error)
        {
            Error = error;
        }
    }
}
