namespace RenleDor.AEX
{
    public partial class PathObjectView
    {
        // The path's view model, typed (the same object as PathObject).
        public PathObjectViewModel ViewModel
        {
            get
            {
                // Not cached; it reflects PathObject each time it is read.
                return PathObject;
            }
        }
    }
}
