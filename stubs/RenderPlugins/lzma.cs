// Stand-in for the LZMA plug-in (native, Asset Store): compresses for real with Deflate; the header holds the original length.
using System;
using System.IO;
using System.IO.Compression;

public static class lzma
{
    public static bool compressBuffer(byte[] inBuffer, ref byte[] outBuffer, bool makeHeader = true)
    {
        using (var output = new MemoryStream())
        {
            if (makeHeader) output.Write(BitConverter.GetBytes((long)inBuffer.Length), 0, 8);
            // The body is a Deflate stream, not LZMA data. Only this stub's decompressBuffer can
            // read it, and it cannot read the native plug-in's output.
            using (var deflate = new DeflateStream(output, CompressionLevel.Optimal, true)) deflate.Write(inBuffer, 0, inBuffer.Length);
            outBuffer = output.ToArray();
        }
        return true;
    }

    // Without a header, customLength (when above 0) is the length of the output.
    public static bool decompressBuffer(byte[] inBuffer, ref byte[] outBuffer, bool useHeader, int customLength)
    {
        int start = 0;
        long length = -1;
        if (useHeader)
        {
            if (inBuffer.Length < 8) return false;
            length = BitConverter.ToInt64(inBuffer, 0);
            start = 8;
        }
        else if (customLength > 0) length = customLength;

        try
        {
            using (var input = new MemoryStream(inBuffer, start, inBuffer.Length - start))
            using (var deflate = new DeflateStream(input, CompressionMode.Decompress))
            using (var output = new MemoryStream())
            {
                deflate.CopyTo(output);
                byte[] result = output.ToArray();
                if (useHeader && result.Length != length) return false;
                if (!useHeader && length >= 0) Array.Resize(ref result, (int)length);
                outBuffer = result;
            }
        }
        catch (InvalidDataException) { return false; }
        return true;
    }
}
