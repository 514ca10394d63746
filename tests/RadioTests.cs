/*
 * Tests the receiver calls, each starting from an open port, a hard reset and an empty service
 * list. Dispose closes the port again after every test. Tests that need services call ScanAll
 * first. They check the edges: out-of-range indices and bounds are refused, stepping wraps, volume
 * is clamped, presets are kept per band, and equaliser bytes survive a round trip. They also
 * follow a slide from found to gone.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Xunit;
using static DabFmSa1.DabFmModule;

namespace DabFmSa1.Tests
{
    /// <summary>
    /// The radio jobs, against the keystonecomm stand-in. It keeps one receiver's state, so these
    /// tests run one after another (xunit.runner.json); each starts on an open, reset port.
    /// </summary>
    public class RadioTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each Fact, so this setup runs before every test.
        /// </summary>
        public RadioTests()
        {
            string port = "COM1";
            Assert.True(OpenRadioPort(ref port, false));
            Assert.True(HardResetRadio());
            Assert.True(ClearDatabase());
        }

        /// <summary>
        /// Closing after each test lets the next constructor open the port again.
        /// </summary>
        public void Dispose() => CloseRadioPort();

        /// <summary>
        /// Scans from the first channel index to the last index of freqindex.
        /// </summary>
        static void ScanAll() => Assert.True(DABAutoSearch(0, (byte)(freqindex.Length - 1)));

        [Fact]
        public void EmptyPortIsRefusedAndAClosedPortAnswersNothing()
        {
            Assert.True(IsSysReady());
            Assert.True(CommVersion() > 0);
            CloseRadioPort();
            string empty = "";
            // Once the port is closed, an empty name is refused, so nothing reopens it and the
            // calls below answer false and -1.
            Assert.False(OpenRadioPort(ref empty, false));
            Assert.False(IsSysReady());
            Assert.Equal(-1, GetVolume());
        }

        [Fact]
        public void ScanOfOneChannelFindsThatChannelsServices()
        {
            ScanAll();
            int all = GetTotalProgram();
            // The last service of a full scan fixes the channel to rescan alone.
            Assert.True(PlayStream(0, all - 1));
            sbyte channel = GetFrequency();
            string label = freqindex[channel];
            Assert.True(ClearDatabase());
            Assert.Equal(0, GetTotalProgram());

            Assert.True(DABAutoSearch((byte)channel, (byte)channel));
            int found = GetTotalProgram();
            // At least one service is found, and fewer than the full scan, so the full scan must
            // have covered services on other channels.
            Assert.InRange(found, 1, all - 1);
            var ensembles = new HashSet<string>();
            for (int i = 0; i < found; i++)
            {
                string name = new string(' ', 16), ensemble = new string(' ', 16);
                Assert.True(GetProgramName(0, i, 0, ref name));
                Assert.True(GetEnsembleName(i, 0, ref ensemble));
                Assert.NotEmpty(name.Split('\0')[0]);
                Assert.True(GetProgramType(0, i) >= 0);
                ensembles.Add(ensemble.Split('\0')[0]);
                Assert.True(PlayStream(0, i));
                Assert.Equal(label, freqindex[GetFrequency()]);
            }
            // Every service on one channel reports the same ensemble name.
            Assert.Single(ensembles);
            string past = new string(' ', 16);
            // An index equal to the count is one past the end and is refused.
            Assert.False(GetProgramName(0, found, 0, ref past));
            // A start above the end is refused, and so is an end equal to freqindex.Length, one
            // past the table.
            Assert.False(DABAutoSearch((byte)channel, (byte)(channel - 1)));
            Assert.False(DABAutoSearch(0, (byte)freqindex.Length));
        }

        [Fact]
        public void PlayStepsThroughTheListAndTheFmBand()
        {
            ScanAll();
            int last = GetTotalProgram() - 1;
            Assert.True(PlayStream(0, last));
            Assert.Equal(0, GetPlayMode());
            Assert.Equal(1, GetPlayStatus());
            // From the last index, NextStream wraps to 0 and PrevStream wraps back to the last.
            Assert.True(NextStream());
            Assert.Equal(0, GetPlayIndex());
            Assert.True(PrevStream());
            Assert.Equal(last, GetPlayIndex());
            Assert.False(PlayStream(0, last + 1));

            Assert.True(PlayStream(1, 98800));
            Assert.Equal(1, GetPlayMode());
            // In FM, GetPlayIndex reports kHz and NextStream steps 100 kHz, so 98800 becomes
            // 98900.
            Assert.True(NextStream());
            Assert.Equal(98900, GetPlayIndex());
            // A frequency outside the band and a band of 2 are both refused; StopStream then
            // leaves play status 0.
            Assert.False(PlayStream(1, 80000));
            Assert.False(PlayStream(2, 0));
            Assert.True(StopStream());
            Assert.Equal(0, GetPlayStatus());
        }

        [Fact]
        public void NowPlayingAnswersForTheServiceAndTheStereoMode()
        {
            ScanAll();
            Assert.True(PlayStream(0, 0));
            string text = new string(' ', 128);
            // GetProgramText returns 0 when it fills the buffer.
            Assert.Equal(0, GetProgramText(ref text));
            Assert.NotEmpty(text.Split('\0')[0]);
            Assert.True(GetDataRate() > 0);
            // Starting at -1 proves that GetSignalStrength wrote the bit error through the ref.
            int biterror = -1;
            Assert.InRange(GetSignalStrength(ref biterror), 0, 100);
            Assert.InRange(biterror, 0, 100);
            Assert.InRange(GetDABSignalQuality(), 0, 100);

            Assert.True(PlayStream(1, 98800));
            string name = new string(' ', 16);
            Assert.True(GetProgramName(1, 0, 0, ref name));
            Assert.Contains("98.8", name);
            Assert.True(SetStereoMode(1));
            Assert.Equal(1, GetStereoMode());
            Assert.Equal(0, GetStereo());
            Assert.True(SetStereoMode(0));
            Assert.Equal(1, GetStereo());
        }

        [Fact]
        public void VolumeStepsWithinRangeAndMuteToggles()
        {
            // 15 plus one gives 16, and a second plus stays at 16, so 16 is the ceiling;
            // VolumeMinus then gives 15, which mute and unmute restore.
            Assert.True(SetVolume(15));
            Assert.Equal(16, VolumePlus());
            Assert.Equal(16, VolumePlus());
            Assert.False(SetVolume(17));
            Assert.Equal(15, VolumeMinus());
            VolumeMute();
            Assert.Equal(0, GetVolume());
            VolumeMute();
            Assert.Equal(15, GetVolume());
        }

        [Fact]
        public void PresetsAreKeptPerBand()
        {
            // An unset slot reads -1, and slot 1 holds a separate value for each band.
            Assert.Equal(-1, GetPreset(0, 2));
            Assert.True(SetPreset(0, 1, 3));
            Assert.True(SetPreset(1, 1, 98800));
            Assert.Equal(3, GetPreset(0, 1));
            Assert.Equal(98800, GetPreset(1, 1));
        }

        [Fact]
        public void EqualiserBytesComeBackInTheirPlaces()
        {
            // Twelve distinct values show any field that comes back in the wrong place, and
            // zeroing the fields first proves the values come from GetBBEEQ.
            Assert.True(SetBBEEQ(1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12));
            SetBBEOn = SetEQMode = SetBBELo = SetBBEHi = SetBBECFreq = SetBBEMachFreq = 0;
            SetBBEMachGain = SetBBEMachQ = SetBBESurr = SetBBEMp = SetBBEHpF = SetBBEHiMode = 0;
            Assert.True(GetBBEEQ(ref SetBBEOn, ref SetEQMode, ref SetBBELo, ref SetBBEHi, ref SetBBECFreq, ref SetBBEMachFreq, ref SetBBEMachGain, ref SetBBEMachQ, ref SetBBESurr, ref SetBBEMp, ref SetBBEHpF, ref SetBBEHiMode));
            Assert.Equal(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 },
                new[] { SetBBEOn, SetEQMode, SetBBELo, SetBBEHi, SetBBECFreq, SetBBEMachFreq, SetBBEMachGain, SetBBEMachQ, SetBBESurr, SetBBEMp, SetBBEHpF, SetBBEHiMode });
            Assert.True(SetHeadroom(-6));
            Assert.Equal(-6, GetHeadroom());
        }

        [Fact]
        public void SlideIsFoundOpenedAndGoneAfterReset()
        {
            ScanAll();
            int withSlides = -1, without = -1;
            // Keeps the last index of each kind, one with slides and one without.
            for (int i = 0; i < GetTotalProgram(); i++)
                if (GetApplicationType(i) == KSApplicationType_SLS) withSlides = i; else without = i;
            Assert.Equal(KSApplicationType_UNKNOWN, GetApplicationType(without));

            Assert.True(PlayStream(0, withSlides));
            Assert.True(MotQuery());
            string file = new string(' ', 260);
            GetImage(ref file);
            using (Image slide = Image.FromFile(file.Split('\0')[0]))
                Assert.True(slide.Width > 0);
            // After MotReset no slide is reported, and playing a service without slides keeps it
            // that way.
            MotReset(MOT_HEADER_MODE);
            Assert.False(MotQuery());
            Assert.True(PlayStream(0, without));
            Assert.False(MotQuery());
        }
    }
}
