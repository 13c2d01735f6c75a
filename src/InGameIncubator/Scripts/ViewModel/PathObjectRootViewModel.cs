namespace RenleDor.AEX {
    public partial class PathObjectRootViewModel {
    }
}
