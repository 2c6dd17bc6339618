// Stands in for the runtime library that the program calls: its text window, which this
// program never opens.
namespace Microsoft.SmallBasic.Library {
    public static class TextWindow {
        // No text window is open, so there is nothing to pause for.
        public static void PauseIfVisible() {
        }
    }
}
