/*
 * Stores one file inside a larger stream and extracts it again. The static Path serves as the
 * source for PackFile and holds the result of UnPackFile, so the two methods share state. Each
 * record is an 8-byte Int64 length in BitConverter's machine byte order, followed by the raw file
 * bytes. PackFile needs Path set beforehand; UnPackFile replaces Path with a new temporary file.
 * Both need streams whose Position can be read, and both throw InvalidOperationException on any
 * size or position mismatch.
 */
namespace LEDEntity
{
    using LEDTools;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Configuration;
    using System.IO;
    using System.IO.Ports;
    using System.Net.Sockets;
    using System.Runtime.InteropServices;

    public static class PackFileHelper
    {
        private static string path;
        public static string Path
        {
            get { return path; }
            set { path = value; }
        }

        public static void PackFile(Stream destStream)
        {
            using (var sourceStream = new FileStream(Path, FileMode.Open))
            {
                var file = new FileInfo(Path);
                // Empty files are rejected, so every record carries at least one data byte;
                // UnPackFile demands the same.
                if (file.Length == 0) throw new InvalidOperationException("File Size 0byte");

                var lengthBytes = BitConverter.GetBytes(file.Length);
                if (lengthBytes.Length != 8) throw new InvalidOperationException("FileLength Not Equal 8");
                var length = BitConverter.ToInt64(lengthBytes, 0);
                var originalPosition = destStream.Position;
                if (length != file.Length) throw new InvalidOperationException("FileLength Not Match");

                // Writes 8 bytes: 8 array elements times Marshal.SizeOf of a byte, which is 1.
                destStream.Write(lengthBytes, 0, lengthBytes.Length * Marshal.SizeOf(lengthBytes[0]));
                if (originalPosition + 8 != destStream.Position) throw new InvalidOperationException("Stream Error");

                StreamExt.CopyTo(sourceStream, destStream);
                // Confirms that exactly the prefix plus the whole file ended up in destStream.
                if (originalPosition + 8 + file.Length != destStream.Position) throw new InvalidOperationException("Stream Error");
            }
        }

        public static void UnPackFile(Stream sourceStream)
        {
            Path = Tools.GetTempFileFullPath(Tools.GenerateNewFileName());
            var originalPosition = sourceStream.Position;
            long length;
            byte[] byteArray;
            using (FileStream destStream = new FileStream(Path, FileMode.Create))
            {
                var lengthBytes = new byte[8];
                // A single Read may return fewer than 8 bytes; the position check that follows
                // then throws.
                sourceStream.Read(lengthBytes, 0, lengthBytes.Length);
                if (originalPosition + 8 != sourceStream.Position) throw new InvalidOperationException("Stream Error");

                length = BitConverter.ToInt64(lengthBytes, 0);
                if (length == 0) throw new InvalidOperationException("UnPackFile Size equal 0");
                // The upper bound lets the length serve as the array size and the int count below.
                // On seekable streams the length must also fit in the bytes that remain.
                if (length < 0 || length > int.MaxValue) throw new InvalidOperationException("Stream Error");
                if (sourceStream.CanSeek && length > sourceStream.Length - sourceStream.Position) throw new InvalidOperationException("Stream Error");

                byteArray = new byte[length];
                sourceStream.Read(byteArray, 0, (int)length);
                if (originalPosition + 8 + length != sourceStream.Position) throw new InvalidOperationException("Stream Error");

                destStream.Write(byteArray, 0, byteArray.Length);
            }

            if (!File.Exists(Path)) throw new InvalidOperationException("File Not Exist");
            var file = new FileInfo(Path);
            // Checks that the temporary file on disk has the length announced in the prefix.
            if (file.Length != length) throw new InvalidOperationException("FileSize Not Match");
        }

    }
}
