/*
 * Wraps Control.Invoke and Control.BeginInvoke so a worker thread can run a delegate on the thread
 * that owns a control. There are overloads for no argument, one argument and an argument array,
 * each with or without a result. Every method rejects a null control or delegate with
 * ArgumentNullException first. The BeginInvoke overloads always queue the call and return at once,
 * while the Invoke overloads block until the call has run and hand back its result.
 */
using System;
using System.Windows.Forms;

namespace RetailMobileLib.Util
{
    public static class XThreadOp // Invoke, BegininInvoke methods of Control are too long.
    {
        public delegate void Func();
        /// <summary>
        /// Always posts to the control's message queue, even from the control's own thread, so the
        /// delegate runs later; the returned IAsyncResult can be passed to the control's EndInvoke.
        /// </summary>
        public static IAsyncResult BeginInvoke(Control resource, Func del)
        {
            if (resource == null) throw new ArgumentNullException("resource");
            if (del == null) throw new ArgumentNullException("del");
            return resource.BeginInvoke(del);
        }
        public static void Invoke(Control resource, Func del)
        {
            if (resource == null) throw new ArgumentNullException("resource");
            if (del == null) throw new ArgumentNullException("del");
            // Off the control's thread the call is marshalled across and waits; on the control's
            // thread the delegate is simply called in place.
            if (resource.InvokeRequired)
                resource.Invoke(del);
            else
                del();
        }

        public delegate TResult Func<TResult>();
        public static IAsyncResult BeginInvoke<TResult>(Control resource, Func<TResult> del)
        {
            if (resource == null) throw new ArgumentNullException("resource");
            if (del == null) throw new ArgumentNullException("del");
            return resource.BeginInvoke(del);
        }
        public static TResult Invoke<TResult>(Control resource, Func<TResult> del)
        {
            if (resource == null) throw new ArgumentNullException("resource");
            if (del == null) throw new ArgumentNullException("del");
            // Control.Invoke returns the delegate's result as object, so it is cast back to
            // TResult here.
            if (resource.InvokeRequired)
                return (TResult)resource.Invoke(del);
            else
                return del();
        }

        // one argument
        public delegate void Func1<TArg>(TArg arg);
        public static IAsyncResult BeginInvoke<TArg>(Control resource, Func1<TArg> del, TArg arg)
        {
            if (resource == null) throw new ArgumentNullException("resource");
            if (del == null) throw new ArgumentNullException("del");
            return resource.BeginInvoke(del, arg);
        }
        public static void Invoke<TArg>(Control resource, Func1<TArg> del, TArg arg)
        {
            if (resource == null) throw new ArgumentNullException("resource");
            if (del == null) throw new ArgumentNullException("del");
            if (resource.InvokeRequired)
                resource.Invoke(del, arg);
            else
                del(arg);
        }

        public delegate TResult Func1<TResult, TArg>(TArg arg);
        public static IAsyncResult BeginInvoke<TResult, TArg>(Control resource, Func1<TResult, TArg> del, TArg arg)
        {
            if (resource == null) throw new ArgumentNullException("resource");
            if (del == null) throw new ArgumentNullException("del");
            return resource.BeginInvoke(del, arg);
        }
        public static TResult Invoke<TResult, TArg>(Control resource, Func1<TResult, TArg> del, TArg arg)
        {
            if (resource == null) throw new ArgumentNullException("resource");
            if (del == null) throw new ArgumentNullException("del");
            if (resource.InvokeRequired)
                return (TResult)resource.Invoke(del, arg);
            else
                return del(arg);
        }

        // more arguments
        public delegate TResult FuncN<TResult>(object[] args);
        public static IAsyncResult BeginInvoke<TResult>(Control resource, FuncN<TResult> del, object[] args)
        {
            if (resource == null) throw new ArgumentNullException("resource");
            if (del == null) throw new ArgumentNullException("del");
            // Control.BeginInvoke takes its arguments as a params object array, so the caller's
            // array is wrapped in a one-element array. Passed bare, args = {1, "a"} would be
            // spread into two parameters instead of reaching FuncN as its single object[]
            // argument.
            return resource.BeginInvoke(del, new object[] { args });
        }
        public static TResult Invoke<TResult>(Control resource, FuncN<TResult> del, object[] args)
        {
            if (resource == null) throw new ArgumentNullException("resource");
            if (del == null) throw new ArgumentNullException("del");
            if (resource.InvokeRequired)
                return (TResult)resource.Invoke(del, new object[] { args });
            else
                return del(args);
        }
    }
}
