// Stand-in for Prism 4 (Microsoft.Practices.Prism), written from this program's callers only.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;

namespace Microsoft.Practices.Prism.Events
{
    /// <summary>
    /// An event carrying a payload of type TPayload. Subscribers are held weakly unless asked
    /// otherwise, so a subscriber that is no longer used stops receiving the event.
    /// </summary>
    public class CompositePresentationEvent<TPayload> : EventBase
    {
        private readonly List<Subscription> subscriptions = new List<Subscription>();

        public SubscriptionToken Subscribe(Action<TPayload> action)
        {
            return Subscribe(action, ThreadOption.PublisherThread);
        }

        public SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption)
        {
            return Subscribe(action, threadOption, false, null);
        }

        public SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption, bool keepSubscriberReferenceAlive, Predicate<TPayload> filter)
        {
            if (action == null)
            {
                throw new ArgumentNullException("action");
            }
            Subscription subscription = new Subscription(action, threadOption, keepSubscriberReferenceAlive, filter);
            lock (subscriptions)
            {
                subscriptions.Add(subscription);
            }
            return subscription.Token;
        }

        public void Publish(TPayload payload)
        {
            List<Subscription> current;
            lock (subscriptions)
            {
                subscriptions.RemoveAll(s => s.GetAction() == null);
                current = new List<Subscription>(subscriptions);
            }
            // The newest subscription is called first.
            current.Reverse();
            foreach (Subscription subscription in current)
            {
                Action<TPayload> action = subscription.GetAction();
                if (action == null || (subscription.Filter != null && !subscription.Filter(payload)))
                {
                    continue;
                }
                switch (subscription.ThreadOption)
                {
                    case ThreadOption.UIThread:
                        if (SynchronizationContext != null)
                        {
                            SynchronizationContext.Post(state => action(payload), null);
                        }
                        else
                        {
                            action(payload);
                        }
                        break;
                    case ThreadOption.BackgroundThread:
                        ThreadPool.QueueUserWorkItem(state => action(payload));
                        break;
                    default:
                        action(payload);
                        break;
                }
            }
        }

        private class Subscription
        {
            private readonly Action<TPayload> strongAction;
            private readonly WeakReference weakTarget;
            private readonly MethodInfo method;

            public Subscription(Action<TPayload> action, ThreadOption threadOption, bool keepAlive, Predicate<TPayload> filter)
            {
                if (keepAlive || action.Target == null)
                {
                    strongAction = action;
                }
                else
                {
                    weakTarget = new WeakReference(action.Target);
                    method = action.Method;
                }
                ThreadOption = threadOption;
                // The filter is held strongly even when the action is held weakly, unlike Prism,
                // which holds both the same way.
                Filter = filter;
                Token = new SubscriptionToken();
            }

            public ThreadOption ThreadOption { get; private set; }

            public Predicate<TPayload> Filter { get; private set; }

            public SubscriptionToken Token { get; private set; }

            /// <summary>
            /// The subscriber's action, or null once a weakly held subscriber is gone.
            /// </summary>
            public Action<TPayload> GetAction()
            {
                if (strongAction != null)
                {
                    return strongAction;
                }
                object target = weakTarget.Target;
                return target == null ? null : (Action<TPayload>)Delegate.CreateDelegate(typeof(Action<TPayload>), target, method);
            }
        }
    }
}
