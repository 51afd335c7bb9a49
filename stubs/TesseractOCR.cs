// Stand-in for TesseractOCR, which is not served here: it runs Debian's tesseract program on the image.
// Debian's tesseract brings its own language data, so the data path handed in is not used, and each run
// ends with its process, so there is nothing to release on Dispose.
using System.Diagnostics;

namespace TesseractOCR.Enums
{
    public enum Language { English }
    public enum EngineMode { Default }
}

namespace TesseractOCR.Pix
{
    public class Image : System.IDisposable
    {
        internal string Path;

        public static Image LoadFromFile(string path)
        {
            return new Image { Path = path };
        }

        public void Dispose()
        {
        }
    }
}

namespace TesseractOCR
{
    public class Page : System.IDisposable
    {
        public string Text { get; internal set; }

        public void Dispose()
        {
        }
    }

    public class Engine : System.IDisposable
    {
        public Engine(string dataPath, Enums.Language language, Enums.EngineMode engineMode, object configFiles, object initialOptions, bool setOnlyNonDebugVariables, object logger)
        {
        }

        public Page Process(Pix.Image image)
        {
            var start = new ProcessStartInfo("tesseract", "\"" + image.Path + "\" stdout -l eng") { RedirectStandardOutput = true, UseShellExecute = false };
            using (var tesseract = System.Diagnostics.Process.Start(start))
            {
                var text = tesseract.StandardOutput.ReadToEnd();
                tesseract.WaitForExit();
                return new Page { Text = text };
            }
        }

        public void Dispose()
        {
        }
    }
}
