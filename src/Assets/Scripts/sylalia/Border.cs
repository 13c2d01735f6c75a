namespace sylalia
{
    // The fixed margins of a nine-sliced sprite, in the sprite's pixels.
    public class Border
    {
        public float Left;
        public float Bottom;
        public float Right;
        public float Top;
    }
}
