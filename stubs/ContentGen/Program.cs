// Stands in for the game's missing art. Writes a blank placeholder of the right type for every
// asset listed in assets.txt, as MonoGame DesktopGL .xnb files under <output folder>/Content/:
// flat single-coloured textures (the colour picked from the name), silent sound effects, a song
// over a silent .ogg, sprite fonts whose glyphs are boxes, and an empty effect list.
// Usage: ContentGen <output folder>
using System;
using System.IO;
using System.Text;

namespace ContentGen
{
    public static class Program
    {
        const string ContentNamespace = "Microsoft.Xna.Framework.Content.";

        public static int Main(string[] args)
        {
            string data = AppContext.BaseDirectory;
            string root = Path.GetFullPath(Path.Combine(args[0], "Content"));
            if (Directory.Exists(root))
                Directory.Delete(root, true);
            int count = 0;
            foreach (string raw in File.ReadAllLines(Path.Combine(data, "assets.txt")))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                    continue;
                string[] f = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                string path = Path.Combine(root, f[1].Replace('\\', '/')) + ".xnb";
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                switch (f[0])
                {
                    case "texture":
                        string[] size = f[2].Split('x');
                        WriteTexture(path, f[1], int.Parse(size[0]), int.Parse(size[1]));
                        break;
                    case "sound":
                        WriteSound(path);
                        break;
                    case "song":
                        File.Copy(Path.Combine(data, "silence.ogg"), Path.ChangeExtension(path, ".ogg"), true);
                        WriteSong(path, Path.GetFileName(Path.ChangeExtension(path, ".ogg")), int.Parse(f[2]));
                        break;
                    case "font":
                        WriteFont(path, int.Parse(f[2]));
                        break;
                    case "effectlist":
                        WriteEffectList(path);
                        break;
                    default:
                        throw new InvalidDataException("Unknown asset kind: " + line);
                }
                count++;
            }
            Console.WriteLine("ContentGen: " + count + " placeholder assets written to " + root);
            return 0;
        }

        /// <summary>
        /// An .xnb file: header, the list of reader type names, no shared resources, then the
        /// asset written by body (which starts with the 1-based index of its reader).
        /// </summary>
        static void WriteXnb(string path, string[] readers, Action<BinaryWriter> body)
        {
            var content = new MemoryStream();
            var w = new BinaryWriter(content, Encoding.UTF8);
            w.Write7BitEncodedInt(readers.Length);
            foreach (string reader in readers)
            {
                w.Write(ContentNamespace + reader);
                w.Write(0);
            }
            w.Write7BitEncodedInt(0);
            body(w);
            w.Flush();

            using (var file = new BinaryWriter(File.Create(path)))
            {
                file.Write(Encoding.ASCII.GetBytes("XNBd"));
                file.Write((byte)5);
                file.Write((byte)0);
                file.Write((int)(10 + content.Length));
                content.WriteTo(file.BaseStream);
            }
        }

        static void WriteTexture(string path, string name, int width, int height)
        {
            uint hash = 2166136261;
            foreach (char c in name)
                hash = (hash ^ c) * 16777619;
            byte[] pixel = HsvToRgb(hash % 360, 0.45f + (hash >> 9) % 35 / 100f, 0.55f + (hash >> 17) % 40 / 100f);
            byte[] row = new byte[width * 4];
            for (int i = 0; i < row.Length; i++)
                row[i] = pixel[i % 4];
            WriteXnb(path, new[] { "Texture2DReader" }, w =>
            {
                w.Write7BitEncodedInt(1);
                WriteTextureData(w, width, height, y => row);
            });
        }

        /// <summary>SurfaceFormat.Color, one mip level, rows of RGBA bytes.</summary>
        static void WriteTextureData(BinaryWriter w, int width, int height, Func<int, byte[]> row)
        {
            w.Write(0);
            w.Write(width);
            w.Write(height);
            w.Write(1);
            w.Write(width * height * 4);
            for (int y = 0; y < height; y++)
                w.Write(row(y));
        }

        static byte[] HsvToRgb(float hue, float s, float v)
        {
            float c = v * s;
            float x = c * (1 - Math.Abs(hue / 60 % 2 - 1));
            float m = v - c;
            float[] rgb = hue < 60 ? new[] { c, x, 0 } : hue < 120 ? new[] { x, c, 0 } : hue < 180 ? new[] { 0, c, x }
                : hue < 240 ? new[] { 0, x, c } : hue < 300 ? new[] { x, 0, c } : new[] { c, 0, x };
            return new[] { (byte)((rgb[0] + m) * 255), (byte)((rgb[1] + m) * 255), (byte)((rgb[2] + m) * 255), (byte)255 };
        }

        /// <summary>0.1 s of silence: 16-bit PCM, mono, 22050 Hz.</summary>
        static void WriteSound(string path)
        {
            const int rate = 22050, samples = 2205;
            WriteXnb(path, new[] { "SoundEffectReader" }, w =>
            {
                w.Write7BitEncodedInt(1);
                w.Write(18);                    // WAVEFORMATEX
                w.Write((short)1);              // PCM
                w.Write((short)1);              // channels
                w.Write(rate);
                w.Write(rate * 2);              // bytes per second
                w.Write((short)2);              // block align
                w.Write((short)16);             // bits per sample
                w.Write((short)0);
                w.Write(samples * 2);
                w.Write(new byte[samples * 2]);
                w.Write(0);                     // loop start
                w.Write(samples);               // loop length
                w.Write(samples * 1000 / rate); // duration in ms
            });
        }

        /// <summary>A song is the name of its audio file (relative to the .xnb) and its length.</summary>
        static void WriteSong(string path, string file, int durationMs)
        {
            WriteXnb(path, new[] { "SongReader", "Int32Reader" }, w =>
            {
                w.Write7BitEncodedInt(1);
                w.Write(file);
                w.Write7BitEncodedInt(2);
                w.Write(durationMs);
            });
        }

        /// <summary>
        /// A sprite font for printable ASCII where every glyph but the space is the same white
        /// box outline (white, so the text colour tints it). '?' stands for other characters.
        /// </summary>
        static void WriteFont(string path, int size)
        {
            int boxWidth = size * 11 / 20, boxHeight = size * 3 / 4, line = size * 5 / 4, top = size / 4;
            int thickness = Math.Max(1, size / 10);
            // The texture holds the box on the left and a blank cell (the space) on the right.
            byte[][] rows = new byte[boxHeight][];
            for (int y = 0; y < boxHeight; y++)
            {
                rows[y] = new byte[boxWidth * 2 * 4];
                for (int x = 0; x < boxWidth; x++)
                {
                    bool edge = y < thickness || y >= boxHeight - thickness || x < thickness || x >= boxWidth - thickness;
                    if (edge)
                        Array.Fill(rows[y], (byte)255, x * 4, 4);
                }
            }
            const char first = ' ', last = '~';
            int count = last - first + 1;
            WriteXnb(path, new[]
            {
                "SpriteFontReader",
                "Texture2DReader",
                "ListReader`1[[Microsoft.Xna.Framework.Rectangle, Microsoft.Xna.Framework]]",
                "RectangleReader",
                "ListReader`1[[System.Char, mscorlib]]",
                "CharReader",
                "ListReader`1[[Microsoft.Xna.Framework.Vector3, Microsoft.Xna.Framework]]",
                "Vector3Reader",
            }, w =>
            {
                w.Write7BitEncodedInt(1);
                w.Write7BitEncodedInt(2);
                WriteTextureData(w, boxWidth * 2, boxHeight, y => rows[y]);
                w.Write7BitEncodedInt(3);       // glyph bounds in the texture
                w.Write(count);
                for (char c = first; c <= last; c++)
                    WriteRectangle(w, c == ' ' ? boxWidth : 0, 0, boxWidth, boxHeight);
                w.Write7BitEncodedInt(3);       // cropping: where each glyph sits in its line
                w.Write(count);
                for (char c = first; c <= last; c++)
                    WriteRectangle(w, 0, top, boxWidth, boxHeight);
                w.Write7BitEncodedInt(5);       // characters
                w.Write(count);
                for (char c = first; c <= last; c++)
                    w.Write(c);
                w.Write(line);                  // line spacing
                w.Write(0f);                    // spacing
                w.Write7BitEncodedInt(7);       // kerning: left bearing, width, right bearing
                w.Write(count);
                for (char c = first; c <= last; c++)
                {
                    w.Write(1f);
                    w.Write((float)boxWidth);
                    w.Write(1f);
                }
                w.Write(true);                  // default character
                w.Write('?');
            });
        }

        static void WriteRectangle(BinaryWriter w, int x, int y, int width, int height)
        {
            w.Write(x);
            w.Write(y);
            w.Write(width);
            w.Write(height);
        }

        /// <summary>
        /// An AngryChef_Data.EffectList whose DefaultEffectList is empty, read by MonoGame's
        /// ReflectiveReader (the game never reads this copy; it uses Content/EffectData.xml).
        /// </summary>
        static void WriteEffectList(string path)
        {
            WriteXnb(path, new[]
            {
                "ReflectiveReader`1[[AngryChef_Data.EffectList, AngryChef]]",
                "ListReader`1[[AngryChef_Data.EffectData, AngryChef]]",
            }, w =>
            {
                w.Write7BitEncodedInt(1);
                w.Write7BitEncodedInt(2);       // DefaultEffectList
                w.Write(0);                     // no entries
            });
        }
    }
}
