// Stands in for UnityEngine.Texture, Texture2D, RenderTexture and Sprite: image assets without pixels.
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
    public class Texture : Object { }

    public class Texture2D : Texture
    {
        public Texture2D() { }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }

        public int width { get; private set; }
        public int height { get; private set; }

        // A PNG of the texture's size; its pixels are blank (transparent black), as no pixels are kept.
        public byte[] EncodeToPNG()
        {
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            var header = new byte[13];
            BigEndian(header, 0, width);
            BigEndian(header, 4, height);
            header[8] = 8;
            header[9] = 6;
            Chunk(png, "IHDR", header);
            var pixels = new MemoryStream();
            using (var z = new ZLibStream(pixels, CompressionLevel.Optimal, true)) z.Write(new byte[(width * 4 + 1) * height]);
            Chunk(png, "IDAT", pixels.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        // Takes the size from a PNG's header.
        public bool LoadImage(byte[] data)
        {
            // Any 24 bytes or more pass with no signature or format check, and only the size is
            // read; Unity decodes PNG or JPG pixels and returns false on data it can't read.
            if (data == null || data.Length < 24) return false;
            width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
            height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
            return true;
        }

        static void BigEndian(byte[] b, int at, int v)
        {
            for (int i = 0; i < 4; i++) b[at + i] = (byte)(v >> (24 - 8 * i));
        }

        static void Chunk(Stream png, string type, byte[] data)
        {
            var body = new byte[4 + data.Length];
            Encoding.ASCII.GetBytes(type).CopyTo(body, 0);
            data.CopyTo(body, 4);
            uint crc = 0xFFFFFFFF;
            foreach (byte x in body)
            {
                crc ^= x;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            var word = new byte[4];
            BigEndian(word, 0, data.Length);
            png.Write(word);
            png.Write(body);
            BigEndian(word, 0, (int)~crc);
            png.Write(word);
        }
    }

    public class RenderTexture : Texture { }

    public sealed class Sprite : Object
    {
        // The area of the texture in pixels.
        public Rect rect { get; internal set; }

        // In world units at 100 pixels a unit, around the centre.
        public Bounds bounds { get { return new Bounds(Vector3.zero, new Vector3(rect.width / 100f, rect.height / 100f, 0f)); } }

        /// <summary>
        /// Texture and pivot are ignored, so bounds stay centred; in Unity the pivot shifts them.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { rect = rect }; }
    }
}
