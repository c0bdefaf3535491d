// Replacement of the maker's library (functional part, logger and Rect utilities), written from
// this project's callers with only the members they call.
using System;
using UnityEngine;

namespace com.tinylabproductions.TLPLib.Functional {
    public struct Option<A> {
        readonly bool isSome;
        readonly A value;

        internal Option(A value) {
            isSome = true;
            this.value = value;
        }

        public void each(Action<A> action) { if (isSome) action(value); }
    }

    public static class F {
        public static Option<A> some<A>(A value) { return new Option<A>(value); }
        public static Option<A> none<A>() { return new Option<A>(); }

        public static Try doTry(Action action) {
            try {
                action();
                return new Try(none<Exception>());
            } catch (Exception e) {
                return new Try(some(e));
            }
        }
    }

    /// <summary>What F.doTry gives: the exception that the action threw, if any.</summary>
    public class Try {
        public readonly Option<Exception> exception;
        public Try(Option<Exception> exception) { this.exception = exception; }
    }

    /// <summary>A value that may come: onSuccess runs at once when it is there, never when it failed.</summary>
    public class Future<A> {
        readonly Option<A> value;
        public Future(Option<A> value) { this.value = value; }
        public void onSuccess(Action<A> action) { value.each(action); }
    }
}

namespace com.tinylabproductions.TLPLib.Logger {
    public static class Log {
        public static void error(Exception e) { Console.Error.WriteLine("error: " + e); }
    }
}

namespace com.tinylabproductions.TLPLib.Utilities {
    public static class RectExts {
        /// <summary>A copy with its left and top edges moved; the size is kept.</summary>
        public static Rect with(this Rect rect, float left, float top) {
            return new Rect(left, top, rect.width, rect.height);
        }
    }
}
