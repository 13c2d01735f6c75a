// Stands in for the public JContainer.GetItem(int) of the Json.NET build the game was made with (Json.NET keeps it internal).
namespace Newtonsoft.Json.Linq
{
    public static class JContainerItems
    {
        public static JToken GetItem(this JArray array, int index)
        {
            return array[index];
        }
    }
}
