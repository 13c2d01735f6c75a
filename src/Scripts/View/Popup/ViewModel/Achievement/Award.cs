/*
 * A plain data pair: a string key with an integer value.
 */
namespace RenleDor.AEX
{
    public class Award
    {
        public string key;

        public int value;
    }
}
