// Stands in for the runtime library that the program calls: the bracket around a program.
namespace Microsoft.SmallBasic.Library.Internal {
    public static class SmallBasicApplication {
        public static void BeginProgram() {
        }

        // The program lives as long as its window.
        public static void EndProgram() => GraphicsWindow.Thread?.Join();
    }
}
