// Stands in for the runtime library that the program calls: a timer that ticks on the
// window's thread, so a tick never runs beside a key handler.
namespace Microsoft.SmallBasic.Library {
    public static class Timer {
        internal static SmallBasicCallback Handler;

        public static Primitive Interval {
            set { GraphicsWindow.Run(() => GraphicsWindow.Ticker.Interval = (int)value.Number); }
        }

        // Each handler added replaces the one before it.
        public static event SmallBasicCallback Tick {
            add {
                Handler = value;
                GraphicsWindow.Run(GraphicsWindow.Ticker.Start);
            }
            remove { if (Handler == value) Handler = null; }
        }
    }
}
