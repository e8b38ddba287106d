// Stand-in for RSG promises (namespace RSG): a value or an error that arrives once, handed on through Then and Catch.
using System;
using System.Collections.Generic;

namespace RSG
{
    public interface IPromise
    {
        IPromise Catch(Action<Exception> onRejected);
    }

    public interface IPromise<PromisedT>
    {
        IPromise<ConvertedT> Then<ConvertedT>(Func<PromisedT, IPromise<ConvertedT>> onResolved);
        IPromise Then(Action<PromisedT> onResolved);
        IPromise<PromisedT> Catch(Action<Exception> onRejected);
    }

    /// <summary>Settles once; handlers added before or after settling run with its outcome.</summary>
    public class Promise<PromisedT> : IPromise<PromisedT>
    {
        readonly List<Action> waiting = new List<Action>();
        bool settled;
        PromisedT value;
        Exception error;

        public void Resolve(PromisedT result) { Settle(result, null); }
        public void Reject(Exception ex) { Settle(default(PromisedT), ex); }

        void Settle(PromisedT result, Exception ex)
        {
            // A second Resolve or Reject is ignored here, unlike RSG, which throws a
            // PromiseStateException when an already settled promise is settled again.
            if (settled) return;
            settled = true;
            value = result;
            error = ex;
            foreach (Action handler in waiting) handler();
            waiting.Clear();
        }

        void OnSettled(Action handler)
        {
            if (settled) handler(); else waiting.Add(handler);
        }

        public IPromise<ConvertedT> Then<ConvertedT>(Func<PromisedT, IPromise<ConvertedT>> onResolved)
        {
            Promise<ConvertedT> next = new Promise<ConvertedT>();
            OnSettled(() =>
            {
                if (error != null) { next.Reject(error); return; }
                try
                {
                    onResolved(value).Then(v => next.Resolve(v)).Catch(e => next.Reject(e));
                }
                catch (Exception ex) { next.Reject(ex); }
            });
            return next;
        }

        public IPromise Then(Action<PromisedT> onResolved)
        {
            Promise next = new Promise();
            OnSettled(() =>
            {
                if (error != null) { next.Reject(error); return; }
                try { onResolved(value); next.Resolve(); }
                catch (Exception ex) { next.Reject(ex); }
            });
            return next;
        }

        public IPromise<PromisedT> Catch(Action<Exception> onRejected)
        {
            Promise<PromisedT> next = new Promise<PromisedT>();
            OnSettled(() =>
            {
                // If onRejected throws, the exception escapes to whoever settled this promise,
                // while RSG catches it and rejects the returned promise with it.
                if (error != null) { onRejected(error); next.Resolve(default(PromisedT)); }
                else next.Resolve(value);
            });
            return next;
        }
    }

    /// <summary>A promise without a value.</summary>
    public class Promise : IPromise
    {
        readonly Promise<bool> inner = new Promise<bool>();
        public void Resolve() { inner.Resolve(true); }
        public void Reject(Exception ex) { inner.Reject(ex); }

        public IPromise Catch(Action<Exception> onRejected)
        {
            Promise next = new Promise();
            inner.Catch(onRejected).Then(v => next.Resolve());
            return next;
        }
    }
}
