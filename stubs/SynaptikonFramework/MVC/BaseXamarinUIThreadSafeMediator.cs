// Stand-in for the framework's mediator base (SynaptikonFramework.Xamarin.MVC).
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.Interfaces.System;
using SynaptikonFramework.MVC;
using SynaptikonFramework.Schedulemanager.Interfaces;
using SynaptikonFramework.Xamarin.Feedback;

namespace SynaptikonFramework.Xamarin.MVC
{
    /// <summary>
    /// Takes the view's value objects through SetData, queues them and hands them to ProcessViewData one at a
    /// time (an item set while another is processed waits its turn); sends value objects to the view on the
    /// UI thread.
    /// </summary>
    public abstract class BaseXamarinUIThreadSafeMediator<TView, TAction> : IMediator, IDisposable
    {
        protected readonly IMVCView _view;
        protected readonly IViewManager<TView> _viewManager;
        protected readonly IActionViewManager<TView, TAction> _actionViewManager;
        protected readonly ILogger _logger;
        protected readonly IScheduledTasksManager _scheduledTasksManager;
        protected readonly IBaseAppState _appState;
        protected readonly IUIThreadDispatcher _iUIThreadDispatcher;
        protected readonly IUserFeedbackHelper _userFeedbackHelper;
        protected bool _isDisposed;

        private readonly Queue<IViewValueObject> _pending = new Queue<IViewValueObject>();
        private bool _processing;

        protected BaseXamarinUIThreadSafeMediator(IMVCView view, IViewManager<TView> viewManager, ILogger logger, IScheduledTasksManager scheduledTasksManager, IBaseAppState appState, IUIThreadDispatcher iUIThreadDispatcher, IUserFeedbackHelper userFeedbackHelperFactory)
        {
            _view = view;
            _viewManager = viewManager;
            _actionViewManager = viewManager as IActionViewManager<TView, TAction>;
            _logger = logger;
            _scheduledTasksManager = scheduledTasksManager;
            _appState = appState;
            _iUIThreadDispatcher = iUIThreadDispatcher;
            _userFeedbackHelper = userFeedbackHelperFactory;
        }

        public void SetData(IViewValueObject data)
        {
            lock (_pending)
            {
                _pending.Enqueue(data);
                if (_processing)
                {
                    return;
                }
                _processing = true;
            }
            processPending();
        }

        private async void processPending()
        {
            while (true)
            {
                IViewValueObject data;
                lock (_pending)
                {
                    if (_pending.Count == 0 || _isDisposed)
                    {
                        _pending.Clear();
                        _processing = false;
                        return;
                    }
                    data = _pending.Dequeue();
                }

                try
                {
                    await ProcessViewData(data);
                }
                catch (Exception e)
                {
                    _logger?.LogMessage(LogLevel.Error, GetType().Name + " failed on " + data?.GetType().Name + ": " + e);
                }
            }
        }

        /// <summary>
        /// A ViewStartedVO makes this the current mediator and leads to ViewStarted; a RatingInputVO goes to
        /// the feedback helper; anything else is ignored here.
        /// </summary>
        protected virtual async Task ProcessViewData(IViewValueObject data)
        {
            if (data is ViewStartedVO started)
            {
                if (_appState != null)
                {
                    _appState.CurrentMediator = this;
                }
                await ViewStarted(started.ExtraData ?? new Dictionary<string, string>());
            }
            else if (data is RatingInputVO rating && _userFeedbackHelper != null)
            {
                await _userFeedbackHelper.SendUserFeedback(rating.SelectedRating, rating.Feedback);
            }
        }

        protected virtual Task ViewStarted(Dictionary<string, string> viewExtraData)
        {
            return Task.CompletedTask;
        }

        void IMediator.UpdateView(IViewValueObject data)
        {
            UpdateView(data);
        }

        protected void UpdateView(IViewValueObject data)
        {
            if (_isDisposed || _view == null)
            {
                return;
            }
            if (_iUIThreadDispatcher == null)
            {
                _view.UpdateView(data);
                return;
            }
            _iUIThreadDispatcher.Invoke(() =>
            {
                if (!_isDisposed)
                {
                    _view.UpdateView(data);
                }
            });
        }

        public virtual void Dispose()
        {
            _isDisposed = true;
            if (_appState != null && _appState.CurrentMediator == this)
            {
                _appState.CurrentMediator = null;
            }
        }
    }
}
