// Stands in for the runtime library that the program calls: the handler type of its events.
namespace Microsoft.SmallBasic.Library {
    public delegate void SmallBasicCallback();
}
