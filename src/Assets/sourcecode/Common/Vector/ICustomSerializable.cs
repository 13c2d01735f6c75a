namespace sylalia
{
    // A level gizmo that writes itself to, and rebuilds itself from, the CustomSerialData string of the level design data.
    public interface ICustomSerializable
    {
        string DoSerialize();

        void Apply(string data);
    }
}
