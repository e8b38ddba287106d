// Stand-in for UniRx's observable interfaces: declared in the global namespace so that files importing both System and UniRx see one IObservable/IObserver.
using System;

public interface IObservable<out T>
{
    IDisposable Subscribe(IObserver<T> observer);
}

public interface IObserver<in T>
{
    void OnNext(T value);
    void OnError(Exception error);
    void OnCompleted();
}
