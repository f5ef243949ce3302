// Part of the stand-in for the camera library CameraLibrary: writes its recordings as plain AVI
// files, one stream of uncompressed 8-bit grey frames, without an index.
using System.IO;
using System.Text;

namespace CameraLibrary
{
    internal class AviWriter
    {
        private readonly BinaryWriter m_Writer;
        private readonly int m_Width;
        private readonly int m_Height;
        private readonly int m_RowSize;
        private int m_Frames;
        private long m_MoviStart;

        public AviWriter(string path, int width, int height, int framesPerSecond)
        {
            m_Width = width;
            m_Height = height;
            m_RowSize = (width + 3) & ~3;
            m_Writer = new BinaryWriter(new FileStream(path, FileMode.Create), Encoding.ASCII);
            int frameSize = m_RowSize * height;

            Chars("RIFF"); m_Writer.Write(0); Chars("AVI ");
            Chars("LIST"); m_Writer.Write(4 + 64 + 12 + 64 + 8 + 40 + 1024); Chars("hdrl");
            Chars("avih"); m_Writer.Write(56);
            m_Writer.Write(1000000 / framesPerSecond); m_Writer.Write(frameSize * framesPerSecond);
            m_Writer.Write(0); m_Writer.Write(0);           // padding, flags
            m_Writer.Write(0); m_Writer.Write(0);           // total frames, set by Close; initial frames
            m_Writer.Write(1); m_Writer.Write(frameSize);   // streams, suggested buffer size
            m_Writer.Write(width); m_Writer.Write(height);
            m_Writer.Write(new byte[16]);
            Chars("LIST"); m_Writer.Write(4 + 64 + 8 + 40 + 1024); Chars("strl");
            Chars("strh"); m_Writer.Write(56);
            Chars("vids"); Chars("DIB ");
            m_Writer.Write(0); m_Writer.Write(0);           // flags, priority and language
            m_Writer.Write(0);                              // initial frames
            m_Writer.Write(1); m_Writer.Write(framesPerSecond);
            m_Writer.Write(0); m_Writer.Write(0);           // start, length set by Close
            m_Writer.Write(frameSize); m_Writer.Write(-1); m_Writer.Write(0);
            m_Writer.Write((short)0); m_Writer.Write((short)0); m_Writer.Write((short)width); m_Writer.Write((short)height);
            Chars("strf"); m_Writer.Write(40 + 1024);
            m_Writer.Write(40); m_Writer.Write(width); m_Writer.Write(height);
            m_Writer.Write((short)1); m_Writer.Write((short)8);
            m_Writer.Write(0); m_Writer.Write(frameSize);   // uncompressed
            m_Writer.Write(0); m_Writer.Write(0); m_Writer.Write(256); m_Writer.Write(0);
            for (int i = 0; i < 256; i++)
            {
                m_Writer.Write(new byte[] { (byte)i, (byte)i, (byte)i, 0 });
            }
            Chars("LIST"); m_Writer.Write(0); Chars("movi");
            m_MoviStart = m_Writer.BaseStream.Position - 4;
        }

        /// <summary>
        /// Appends one frame given row after row from the top; AVI stores its rows from the bottom.
        /// </summary>
        public void AddFrame(byte[] pixels)
        {
            Chars("00db"); m_Writer.Write(m_RowSize * m_Height);
            byte[] padding = new byte[m_RowSize - m_Width];
            for (int y = m_Height - 1; y >= 0; y--)
            {
                m_Writer.Write(pixels, y * m_Width, m_Width);
                m_Writer.Write(padding);
            }
            m_Frames++;
        }

        /// <summary>
        /// Writes the sizes and the frame count into the headers and closes the file.
        /// </summary>
        public void Close()
        {
            long end = m_Writer.BaseStream.Position;
            Patch(4, (int)(end - 8));
            Patch(48, m_Frames);
            Patch(140, m_Frames);
            Patch(m_MoviStart - 4, (int)(end - m_MoviStart));
            m_Writer.Close();
        }

        private void Patch(long position, int value)
        {
            m_Writer.Seek((int)position, SeekOrigin.Begin);
            m_Writer.Write(value);
        }

        private void Chars(string fourCC)
        {
            m_Writer.Write(Encoding.ASCII.GetBytes(fourCC));
        }
    }
}
