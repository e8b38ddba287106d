// Stand-in for UniRx (UniRx.Unit, UniRx.Disposable): the empty value and the do-nothing subscription.
using System;

namespace UniRx
{
    public struct Unit : IEquatable<Unit>
    {
        public static readonly Unit Default = new Unit();

        public bool Equals(Unit other)
        {
            return true;
        }

        public override bool Equals(object obj)
        {
            return obj is Unit;
        }

        public override int GetHashCode()
        {
            return 0;
        }

        public override string ToString()
        {
            return "()";
        }
    }

    public static class Disposable
    {
        public static readonly IDisposable Empty = new EmptyDisposable();

        class EmptyDisposable : IDisposable
        {
            public void Dispose()
            {
            }
        }
    }
}
