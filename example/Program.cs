/*
 * Walks a console run through the radio calls in the order the screens use them. It loads the
 * saved settings, opens the port, waits for the receiver, scans the DAB range and lists the
 * services found. It then plays one DAB service and reads its status, and works the volume, a
 * preset, the equaliser, the headroom and the slideshow. After that it tunes an FM frequency and
 * sets the stereo mode, and writes the last service, frequency, volume and mode back through
 * SaveSetup. SetupData is the shared state: LoadSetup fills it and SaveSetup writes it out. Every
 * receiver call needs the port open, so the port is closed only at the end or on an early return.
 */
using System;
using System.Drawing;
using System.Threading;
using static DabFmSa1.DabFmModule;

namespace DabFmSa1.Example
{
    /// <summary>
    /// The module's one short example: DabFmExample [PORT [PROGRAM [FMKHZ]]] drives each job the way
    /// the program's screens would, one line a step. Radio.ini keeps the port, programme, frequency
    /// and volume for the next run.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Arguments are, in order, the port, a DAB list index and an FM frequency in kHz; any
        /// argument left out falls back to the loaded settings or to a default.
        /// </summary>
        private static int Main(string[] args)
        {
            Console.WriteLine("LoadSetup: Radio.ini " + (LoadSetup() ? "found" : "not found"));
            // The port given on the command line replaces the loaded one, so it is also the port
            // that SaveSetup stores at the end.
            if (args.Length > 0)
                SetupData.ComPortRadio = args[0];

            // A null port from the settings becomes an empty string, which the tests show
            // OpenRadioPort refuses; it is passed by ref, so the message prints whatever value the
            // call leaves in it.
            string port = SetupData.ComPortRadio ?? "";
            if (!OpenRadioPort(ref port, false))
            {
                Console.WriteLine("OpenRadioPort: port \"" + port + "\" refused; give a PORT");
                return 1;
            }
            Console.WriteLine("OpenRadioPort " + port + ": open, CommVersion " + CommVersion() + ", HardResetRadio " + HardResetRadio());
            // Polls at most 50 times, 100 ms apart, so about five seconds; the run goes on either
            // way and the next line reports the result.
            for (int wait = 0; !IsSysReady() && wait < 50; wait++)
                Thread.Sleep(100);
            Console.WriteLine("IsSysReady: " + IsSysReady());

            // A ScanEND of zero is taken to mean the whole table, up to the last index of
            // freqindex.
            if (SetupData.ScanEND == 0)
                SetupData.ScanEND = freqindex.Length - 1;
            // Clearing first leaves the list holding only what this search finds; both scan bounds
            // are cast to byte, so they must lie within 0..255.
            Console.WriteLine("ClearDatabase: " + ClearDatabase());
            Console.WriteLine("DABAutoSearch " + freqindex[SetupData.ScanStart] + ".." + freqindex[SetupData.ScanEND] + ": " + DABAutoSearch((byte)SetupData.ScanStart, (byte)SetupData.ScanEND));
            int total = GetTotalProgram();
            Console.WriteLine("GetTotalProgram: " + total);
            for (int i = 0; i < total; i++)
            {
                // The buffers are pre-filled so the call has room to write into them;
                // Split('\0')[0] keeps the text before the first NUL, or the whole string if there
                // is none.
                string name = new string(' ', 16), ensemble = new string(' ', 16);
                GetProgramName(0, i, 0, ref name);
                GetEnsembleName(i, 0, ref ensemble);
                Console.WriteLine("  " + i + ": " + name.Split('\0')[0] + ", " + ensemble.Split('\0')[0] + ", type " + GetProgramType(0, i));
            }

            // int.Parse throws on a non-numeric argument before anything is played; without an
            // argument, the last saved DAB index is used.
            int program = args.Length > 1 ? int.Parse(args[1]) : (int)SetupData.LastDABPlayed;
            // A first argument of 0 plays an index into the scanned list, and 1 plays an FM
            // frequency in kHz; a refusal closes the port before returning 1.
            if (!PlayStream(0, program))
            {
                Console.WriteLine("PlayStream DAB " + program + ": refused, the list holds " + total);
                CloseRadioPort();
                return 1;
            }
            string playing = new string(' ', 16), text = new string(' ', 128);
            GetProgramName(0, program, 0, ref playing);
            GetProgramText(ref text);
            int biterror = 0;
            // GetFrequency gives the channel index, which is looked up in freqindex to print its
            // label.
            Console.WriteLine("PlayStream DAB " + program + ": " + playing.Split('\0')[0] + " on " + freqindex[GetFrequency()]);
            Console.WriteLine("GetSignalStrength: " + GetSignalStrength(ref biterror) + ", bit error " + biterror + ", GetDABSignalQuality: " + GetDABSignalQuality());
            Console.WriteLine("GetDataRate: " + GetDataRate() + " kbit/s, GetProgramText: " + text.Split('\0')[0]);
            Console.WriteLine("GetPlayMode: " + GetPlayMode() + ", GetPlayStatus: " + GetPlayStatus());
            // The tests show that NextStream from the last service wraps to 0 and PrevStream from
            // 0 wraps back, so this pair ends on the starting index.
            Console.WriteLine("NextStream: " + NextStream() + ", GetPlayIndex: " + GetPlayIndex());
            Console.WriteLine("PrevStream: " + PrevStream() + ", GetPlayIndex: " + GetPlayIndex());

            // A saved volume of 0 falls back to 8; the tests show 16 is the top, since
            // SetVolume(17) is refused.
            sbyte volume = SetupData.LastVolume > 0 ? (sbyte)SetupData.LastVolume : (sbyte)8;
            Console.WriteLine("SetVolume " + volume + ": " + SetVolume(volume) + ", GetVolume: " + GetVolume());
            Console.WriteLine("VolumePlus: " + VolumePlus() + ", GetVolume: " + GetVolume());
            Console.WriteLine("VolumeMinus: " + VolumeMinus() + ", GetVolume: " + GetVolume());
            // VolumeMute toggles, so the first call drops the level to 0 and the second brings
            // back the previous level; the volume saved later is therefore the unmuted one.
            VolumeMute();
            Console.WriteLine("VolumeMute: GetVolume " + GetVolume());
            VolumeMute();
            Console.WriteLine("VolumeMute: GetVolume " + GetVolume());

            Console.WriteLine("SetPreset DAB 1 = " + program + ": " + SetPreset(0, 1, program) + ", GetPreset: " + GetPreset(0, 1));

            // The twelve Set* module fields go to SetBBEEQ, are read back by ref into the same
            // fields, and are then copied into BBEData, so BBEData holds what the receiver
            // reports.
            SetBBEOn = 1;
            SetHR = -2;
            Console.WriteLine("SetBBEEQ: " + SetBBEEQ(SetBBEOn, SetEQMode, SetBBELo, SetBBEHi, SetBBECFreq, SetBBEMachFreq, SetBBEMachGain, SetBBEMachQ, SetBBESurr, SetBBEMp, SetBBEHpF, SetBBEHiMode));
            Console.WriteLine("GetBBEEQ: " + GetBBEEQ(ref SetBBEOn, ref SetEQMode, ref SetBBELo, ref SetBBEHi, ref SetBBECFreq, ref SetBBEMachFreq, ref SetBBEMachGain, ref SetBBEMachQ, ref SetBBESurr, ref SetBBEMp, ref SetBBEHpF, ref SetBBEHiMode));
            BBEData.BBEOn = SetBBEOn;
            BBEData.EQMode = SetEQMode;
            BBEData.BBELo = SetBBELo;
            BBEData.BBEHi = SetBBEHi;
            BBEData.BBECFreq = SetBBECFreq;
            BBEData.BBEMachFreq = SetBBEMachFreq;
            BBEData.BBEMachGain = SetBBEMachGain;
            BBEData.BBEMachQ = SetBBEMachQ;
            BBEData.BBESurr = SetBBESurr;
            BBEData.BBEMp = SetBBEMp;
            BBEData.BBEHpF = SetBBEHpF;
            BBEData.BBEHiMode = SetBBEHiMode;
            // Headroom is set to -2, then read back into BBEData.HeadRoom rather than copied from
            // SetHR.
            Console.WriteLine("SetHeadroom " + SetHR + ": " + SetHeadroom(SetHR));
            BBEData.HeadRoom = GetHeadroom();
            Console.WriteLine("BBEData: BBEOn " + BBEData.BBEOn + ", EQMode " + BBEData.EQMode + ", HeadRoom " + BBEData.HeadRoom);

            Console.WriteLine("MotQuery: " + MotQuery());
            sbyte application = GetApplicationType(program);
            Console.WriteLine("GetApplicationType: " + (application == KSApplicationType_SLS ? "SLS" : application == KSApplicationType_EPG ? "EPG" : "unknown"));
            // A slide is fetched only when MotQuery reports one; the 260-character buffer receives
            // a file path, and Image.FromFile throws if that file cannot be opened.
            if (MotQuery())
            {
                string image = new string(' ', 260);
                GetImage(ref image);
                using (Image slide = Image.FromFile(image.Split('\0')[0]))
                    Console.WriteLine("GetImage: " + image.Split('\0')[0] + ", " + slide.Width + "x" + slide.Height);
            }
            // The tests show that MotQuery reads false after MotReset with MOT_HEADER_MODE.
            MotReset(MOT_HEADER_MODE);
            Console.WriteLine("MotReset: MotQuery " + MotQuery());

            // The frequency comes from the third argument, then the last saved FM frequency, then
            // 98800 kHz.
            int khz = args.Length > 2 ? int.Parse(args[2]) : SetupData.LastFMPlayed > 0 ? (int)SetupData.LastFMPlayed : 98800;
            // A refused FM frequency does not end the run; fm decides below whether the frequency
            // is saved.
            bool fm = PlayStream(1, khz);
            string station = new string(' ', 16);
            // For FM the index argument is 0; the tests show the name carries the frequency, for
            // example "98.8" for 98800.
            GetProgramName(1, 0, 0, ref station);
            Console.WriteLine("PlayStream FM " + khz + " kHz: " + fm + ", GetProgramName: " + station.Split('\0')[0]);
            // The tests show GetStereo reads 0 after SetStereoMode(1) and 1 after
            // SetStereoMode(0).
            Console.WriteLine("SetStereoMode 1: " + SetStereoMode(1) + ", GetStereoMode: " + GetStereoMode() + ", GetStereo: " + GetStereo());

            Console.WriteLine("StopStream: " + StopStream());
            // The settings are gathered while the port is still open, because GetVolume answers -1
            // on a closed port.
            SetupData.LastDABPlayed = program;
            if (fm)
                SetupData.LastFMPlayed = khz;
            SetupData.LastVolume = (byte)GetVolume();
            // A play mode of 0 means DAB.
            SetupData.WasLastModeDAB = GetPlayMode() == 0;
            SaveSetup();
            Console.WriteLine("SaveSetup: port " + SetupData.ComPortRadio + ", DAB " + program + ", FM " + SetupData.LastFMPlayed + ", volume " + SetupData.LastVolume);
            Console.WriteLine("CloseRadioPort: " + CloseRadioPort());
            return 0;
        }
    }
}
