/*
 * Holds the progress of a physical count loop, namely its range, position, text and abort request,
 * so that a progress window can be attached or detached at any time. Each update is stored under
 * lockObj and then passed on to the window if one is attached. When a window is attached through
 * the property setter, the stored range, position and text are replayed to it. If an abort was
 * already requested, the window is aborted instead. The count loop polls IsAborting, and another
 * thread can set the flag through Abort.
 */
using System.Threading;

namespace RetailMobile {
    /// <summary>
    /// Records the progress of the count loop for PI 
    /// and allows attaching a ProgressForm to a central monitor
    /// so that the progress can be reported.   
    /// <br>
    /// Thread Use: call from PI loop; 
    /// </summary>
    public class ProgressState : ProgressCallback {

        protected int min = 0;
        protected int max = 0;
        protected int val = 0;
        protected string text = "";      // string displayed in progress window
        protected bool timerStarted=false;
        
        /// <summary>
        /// True only while a window is attached; it does not reflect whether that window is
        /// actually on screen.
        /// </summary>
        public bool Visible {
            get {
                return ProgressWindow != null;
            }
        }

        protected ProgressWindow progressWindow;
        public ProgressWindow ProgressWindow {
            get {
                return progressWindow;
            }
            set {
                // The window is assigned and brought up to date under the same lock, so an update
                // from the count loop cannot fall between the two steps.
                lock (lockObj) {
                    progressWindow = value;
                    if (IsAborting) {
                        if (progressWindow != null)
                            ProgressWindow.Abort();
                    } else {
                        // Replays the stored range, position and text, so a window attached in the
                        // middle of a count shows the current step instead of starting empty.
                        SetRange(min,max);
                        StepTo(val);
                        SetText(text);
                    }
                }
            }
        }

        protected bool isAborting = false;
        /// <summary>
        /// Public, so callers can hold it across several calls; every update except Abort and Reset
        /// takes it.
        /// </summary>
        public object lockObj = new object();

        /// <summary>
        /// Stores the range and passes it to the window's ranged Begin; SetRange makes the same
        /// window call.
        /// </summary>
        public void Begin(int min, int max) {
            lock (lockObj) {
                this.min = min;
                this.max = max;
                if (ProgressWindow != null) {
                    ProgressWindow.Begin(min, max);
                }
            }
        }

        /// <summary>
        /// The overload without arguments keeps the stored range and only forwards Begin to the
        /// window.
        /// </summary>
        public void Begin() {
            lock (lockObj) {
                if (ProgressWindow != null) {
                    ProgressWindow.Begin();
                }
            }
        }

        public void SetRange(int min, int max) {
            lock (lockObj) {
                this.min = min;
                this.max = max;
                if (ProgressWindow != null) {
                    ProgressWindow.Begin(min, max);
                }
            }
        }

        public void SetText(string text) {
            lock (lockObj) {
                this.text = text;
                if (ProgressWindow != null) {
                    ProgressWindow.SetText(text);
                }
            }
        }

        public void StepTo(int val) {
            lock (lockObj) {
                this.val = val;
                if (ProgressWindow != null) {
                    ProgressWindow.StepTo(val);
                }
            }
        }

        /// <summary>
        /// val is a delta here: it is added to the stored position, and the same delta is passed to
        /// the window.
        /// </summary>
        public void Increment(int val) {
            lock (lockObj) {
                this.val += val;
                if (ProgressWindow != null) {
                    ProgressWindow.Increment(val);
                }
            }
        }

        public bool IsAborting { 
            get {
                lock (lockObj) {
                    // Combines the request made through Abort with any abort raised by the
                    // attached window itself.
                    return isAborting || (ProgressWindow != null && ProgressWindow.IsAborting);
                }
            }
        }

        public void End() {
            lock (lockObj) {
                if (ProgressWindow != null) {
                    ProgressWindow.End();
                }
            }
        }

        public void StopTimer() {
            lock (lockObj) {
                timerStarted = false;
                if (ProgressWindow != null) {
                    ProgressWindow.StopTimer();
                }
            }
        }

        public void StartTimer(string text) {
            lock (lockObj) {
                this.text = text;
                timerStarted = true;
                if (ProgressWindow != null) {
                    ProgressWindow.StartTimer(text);
                }
            }
        }

        /// <summary>
        /// Sets the flag without the lock, so a call from the UI thread never waits on the count
        /// loop.
        /// </summary>
        public void Abort() {
            // Can be called on main thread
            // Set abort flag that can be polled
            isAborting = true;
        }

        /// <summary>
        /// Clears all stored state and the abort flag without the lock; an attached window is not
        /// notified.
        /// </summary>
        public void Reset() {
            isAborting = false;
            min = max = 0;
            text = "";
            val = 0;
            timerStarted = false;
        }
    }
    
}
