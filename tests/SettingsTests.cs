/*
 * Checks that SaveSetup and LoadSetup round-trip the static SetupData through Radio.ini beside the
 * test assembly. LoadSetup also builds the font and colour objects from the saved fields. It
 * returns false and leaves SetupData as it was when the file is missing.
 */
using System.Drawing;
using System.IO;
using Xunit;
using static DabFmSa1.DabFmModule;

namespace DabFmSa1.Tests
{
    public class SettingsTests
    {
        /// <summary>
        /// The file is looked for in the folder of the test assembly.
        /// </summary>
        static readonly string RadioIni = Path.Combine(Path.GetDirectoryName(typeof(SettingsTests).Assembly.Location), "Radio.ini");

        [Fact]
        public void SavedSettingsLoadBackWithTheirFontsAndColours()
        {
            SetupData = new TSetup
            {
                ComPortRadio = "COM7",
                ProgramNameColor = "#1E90FF",
                ProgramNameFontName = "DejaVu Sans",
                ProgramNameSize = 14,
                ProgramNameStyle = FontStyle.Bold | FontStyle.Italic,
                LastFMPlayed = 98800,
                WasLastModeDAB = true,
            };
            SaveSetup();
            // A fresh TSetup ensures that whatever LoadSetup returns was read from the file and
            // not left over.
            SetupData = new TSetup();

            Assert.True(File.Exists(RadioIni));
            Assert.True(LoadSetup());
            Assert.Equal("COM7", SetupData.ComPortRadio);
            Assert.Equal(98800, SetupData.LastFMPlayed);
            Assert.True(SetupData.WasLastModeDAB);
            // ProgramNameFont and ProgramNameColor are built from the saved name, size, style and
            // "#RRGGBB" string, while TimeFont stays null because no time font was saved.
            Assert.Equal("DejaVu Sans", ProgramNameFont.Name);
            Assert.Equal(14, ProgramNameFont.Size);
            Assert.Equal(FontStyle.Bold | FontStyle.Italic, ProgramNameFont.Style);
            Assert.Equal(Color.FromArgb(0x1E, 0x90, 0xFF).ToArgb(), ProgramNameColor.ToArgb());
            Assert.Null(TimeFont);
        }

        [Fact]
        public void NoRadioIniLoadsNothing()
        {
            // File.Delete does not throw when the file is already gone; the port set afterwards
            // shows that a failed load changes nothing.
            File.Delete(RadioIni);
            SetupData.ComPortRadio = "COM3";
            Assert.False(LoadSetup());
            Assert.Equal("COM3", SetupData.ComPortRadio);
        }
    }
}
