// Stand-in for UniRx: hands its timer on to System.Reactive.
using System;

namespace UniRx
{
    public static class Observable
    {
        public static IObservable<long> Timer(TimeSpan dueTime) => System.Reactive.Linq.Observable.Timer(dueTime);
    }
}
