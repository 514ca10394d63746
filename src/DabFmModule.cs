/*
 * Holds the radio front end's shared state in one static class: UI and dialog flags, window
 * handles, twelve BBE tone settings, the TSetup record, and the fonts, colors and images drawn
 * from it. SaveSetup writes the whole TSetup to Radio.ini in the application folder as one binary
 * record through the Visual Basic FileSystem calls. LoadSetup reads that record back into
 * SetupData and only then rebuilds the Font and Color fields from it, so those display values
 * follow whatever was last saved. The DllImport block declares the entry points imported from
 * keystonecomm.dll, and freqindex holds channel labels.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic;

namespace DabFmSa1
{
    /// <summary>
    /// Being static, every member is reached as DabFmModule.Name and shared by the whole program;
    /// field initializers run once, before first use, in the order they appear.
    /// </summary>
    internal static class DabFmModule
    {
        /// <summary>
        /// Typed sbyte like the mode parameters of the imports below, for example MotReset(sbyte
        /// mode), so they pass without a cast.
        /// </summary>
        public const sbyte MOT_HEADER_MODE = 0;
        public const sbyte MOT_DIRECTORY_MODE = 1;

        /// <summary>
        /// Cancel gets the implicit value 0, so default(Selected) and a zero int cast to Selected
        /// both read as Cancel.
        /// </summary>
        public enum Selected
        {
            Cancel,
            Option1, // == 1
            Option2, // == 2
            Option3 // == 3
        }

        /// <summary>
        /// Kept as int; an sbyte such as GetApplicationType's result widens implicitly when
        /// compared, so a returned -1 equals KSApplicationType_UNKNOWN.
        /// </summary>
        public const int KSApplicationType_SLS = 0;
        public const int KSApplicationType_EPG = 5;
        public const int KSApplicationType_UNKNOWN = -1;
        public static bool WasinEQMode = false;
        public static bool InConfigScreen = false;

        public static sbyte RadioCommand = -1;
        public static bool VolUpDn = false;
        public static bool Muted = false;
        public static bool WantCancelBut = false;
        public static bool MainLoading = true;

        public const byte BBEEQ = 12;
        public const byte HEADRM = 13;

        public static int Error_HWND = 0;
        public static int Select_HWND = 0;

        public static bool ErrorOpen = false;
        public static bool SelectOpen = false;
        public static int SelectResult = 0;
        public static string SelectedButtonText = ""; // the button pressed
        public static string ShowSelectHighlight = ""; // pressed button

        public static bool InfoCancellPressed = false;
        public static int Sel_Position = 0;
        public static int Sel_Button = 0;
        public static int Sel_LastButton = 0;
        public static bool SetupOpen = false;

        public static bool ReDrawRadio = true;

        public static bool RadioPortRunning = false;

        /// <summary>
        /// These twelve byte fields match SetBBEEQ's parameters one for one, by name, type and
        /// order, and being static fields they can be passed straight to GetBBEEQ's ref byte
        /// parameters.
        /// </summary>
        public static byte SetBBEOn;

        public static byte SetEQMode;

        public static byte SetBBELo;

        public static byte SetBBEHi;

        public static byte SetBBECFreq;

        public static byte SetBBEMachFreq;

        public static byte SetBBEMachGain;

        public static byte SetBBEMachQ;

        public static byte SetBBESurr;

        public static byte SetBBEMp;

        public static byte SetBBEHpF;

        public static byte SetBBEHiMode;

        /// <summary>
        /// sbyte, the same type SetHeadroom takes and GetHeadroom returns.
        /// </summary>
        public static sbyte SetHR;


        /// <summary>
        /// Holds the same twelve BBE bytes as the SetBBE fields plus headroom and an EQ flag; as a
        /// struct, assigning it copies every member, so changing a copied value does not change
        /// BBEData.
        /// </summary>
        public struct SteBBEData
        {
            public byte BBEOn;
            public byte EQMode;
            public byte BBELo;
            public byte BBEHi;
            public byte BBECFreq;
            public byte BBEMachFreq;
            public byte BBEMachGain;
            public byte BBEMachQ;
            public byte BBESurr;
            public byte BBEMp;
            public byte BBEHpF;
            public byte BBEHiMode;
            /// <summary>
            /// Wider than the sbyte SetHeadroom takes: passing it needs an explicit cast, which in
            /// an unchecked context keeps only the low eight bits, so 200 becomes -56.
            /// </summary>
            public int HeadRoom;
            public bool ISEQMode;
        }


        /// <summary>
        /// SaveSetup and LoadSetup move this struct to and from Radio.ini as raw fields in
        /// declaration order, so the order and types here are the file format: adding, removing,
        /// reordering or retyping a field makes an existing file read back into the wrong fields,
        /// while renaming one, such as putting a Spare field of the same type to use, leaves the
        /// layout unchanged.
        /// </summary>
        public struct TSetup
        {
            public int MainHeight;
            public int MainWidth;
            public byte MainScreenState;
            public int WinLeft;
            public int WinTop;
            public string ComPortRadio;
            public bool SmartMuteState;
            public int ScreenConstrain;
            public bool WasLastModeDAB;
            public int LastDabTotalStations;
            public int ScanStart;
            public bool AutoON;
            public int LastFMPresetPosition;
            public byte LastVolume;
            public long LastFMPlayed;
            public long LastDABPlayed;
            public int Screenstate;
            #region dab/fm Text Fonts and colours

            public bool Heading;
            public int LastDAB_1_to_5_Preset;
            public int ScanEND;
            public int FontSize;
            public string StatusInfoFontName;
            public string PresetFontName;
            public string PresetWideFontName;
            public string DABFMTextFontName;
            public string ProgramNameFontName;
            public string SigStrengthFontName;
            public string BigGeneralFontName;
            public string TimeFontName;
            public string ProgramTextFontName;
            public string font_8Name;
            public string font_9Name;
            public int StatusInfoSize;
            public int PresetSize;
            public int DABFMTextSize;
            public int ProgramNameSize;
            public int PresetWideSize;
            public int SigStrengthSize;
            public int TimeSize;
            public int ProgramTextSize;
            public int BigGeneralSize;
            public int Size_8;
            public FontStyle StatusInfoStyle;
            public FontStyle PresetStyle;
            public FontStyle PresetWideStyle;
            public FontStyle DABFMTextStyle;
            public FontStyle ProgramNameStyle;
            public FontStyle SigStrengthStyle;
            public FontStyle BigGeneralStyle;
            public FontStyle TimeStyle;
            public FontStyle ProgramTextStyle;
            public FontStyle fonStyle_8;
            public FontStyle fontStyle_9;
            public bool FreeSize;
            /// <summary>
            /// These strings are parsed by ColorTranslator.FromHtml in LoadSetup, which reads
            /// #RRGGBB hex such as #FF8000 (red 255, green 128, blue 0) or a known color name.
            /// </summary>
            public string StatusInfoColor;
            public string PresetColor;
            public string PresetWideColor;
            public string DABFMTextColor;
            public string ProgramNameColor;
            public string SigStrengthColor;
            public string BigGeneralColor;
            public string TimeColor;
            public string ProgramTextColor;
            public string font_8Color;
            public string font_9Color;
            public int SpareI3;
            public int SpareI4;
            public long SpareL1;
            public long SpareL2;
            public long SpareL3;
            public long SpareL4;
            public byte SpareB1;
            public byte SpareB2;
            public byte SpareB3;
            public byte SpareB4;
            public bool SpareTF2;
            public bool SpareTF3;
            public bool SpareTF4;
            public string ModulePID;
            public string SpareStr2;
            #endregion
        }


        public static System.Drawing.Image MuteImage;
        public static System.Drawing.Image MuteonImage;
        public static System.Drawing.Image VolupImage;
        public static System.Drawing.Image VoluponImage;
        public static System.Drawing.Image VolDnImage;
        public static System.Drawing.Image VolDnonImage;
        public static System.Drawing.Image BlankImage;
        public static System.Drawing.Image SelectedImage;

        /// <summary>
        /// Ends in a backslash so file and folder names can be appended directly, as with Radio.ini
        /// below.
        /// </summary>
        public static string AppPath = My.MyProject.Application.Info.DirectoryPath + "\\";
        /// <summary>
        /// Field initializers run in textual order, so AppPath must stay above this and SetupFile;
        /// moved below them it would still be null here, and the paths would lose their folder
        /// part.
        /// </summary>
        public static string RadioImagePath = AppPath + "Image\\Radio\\";

        /// <summary>
        /// Despite the .ini name this file holds the binary record FilePut writes, not text.
        /// </summary>
        private static string SetupFile = AppPath + "Radio.ini";

        // Fonts
        public static System.Drawing.Font StatusInfoFont;
        /// <summary>
        /// These start null; LoadSetup assigns each one only when SetupData gives it a name and a
        /// positive size.
        /// </summary>
        public static System.Drawing.Font PresetFont;
        public static System.Drawing.Font SigStrengthFont;
        public static System.Drawing.Font DABFMTextFont;
        public static System.Drawing.Font BigGeneralFont;
        public static System.Drawing.Font ProgramNameFont;
        public static System.Drawing.Font TimeFont;
        public static System.Drawing.Font ProgramTextFont;
        public static System.Drawing.Font PresetWideFont;

        // Color
        public static System.Drawing.Color StatusInfoColor;
        /// <summary>
        /// These start as Color.Empty, the struct default; unlike the fonts, LoadSetup overwrites
        /// all nine on every load that finds the file.
        /// </summary>
        public static System.Drawing.Color PresetColor;
        public static System.Drawing.Color SigStrengthColor;
        public static System.Drawing.Color DABFMTextColor;
        public static System.Drawing.Color BigGeneralColor;
        public static System.Drawing.Color ProgramNameColor;
        public static System.Drawing.Color TimeColor;
        public static System.Drawing.Color ProgramTextColor;
        public static System.Drawing.Color PresetWideColor;


        /// <summary>
        /// Struct-typed static fields: members can be changed in place, as in SetupData.FontSize =
        /// 10, but copying one to a local gives an independent copy whose changes SaveSetup never
        /// sees.
        /// </summary>
        public static SteBBEData BBEData;
        public static TSetup SetupData;

        /// <summary>
        /// Writes SetupData to SetupFile: the whole structure, field by field in declaration order.
        /// </summary>
        public static void SaveSetup()
        {
            // Opening in Binary mode does not truncate an existing file, so deleting first keeps
            // bytes of a longer earlier record from surviving past the new one; File.Delete does
            // nothing when the file is missing.
            File.Delete(SetupFile);
            // FreeFile returns a file number not in use; the finally block closes it even when
            // FilePut throws, releasing both the number and the file.
            int fileNumber = FileSystem.FreeFile();
            FileSystem.FileOpen(fileNumber, SetupFile, OpenMode.Binary, OpenAccess.Write);
            // The file is new, so the record starts at its first byte, the position LoadSetup
            // reads from after opening.
            try { FileSystem.FilePut(fileNumber, SetupData); }
            finally { FileSystem.FileClose(fileNumber); }
        }

        /// <summary>
        /// Reads SetupData back from SetupFile, then builds the Font and Color fields from it.
        /// Returns false, leaving everything as it is, when there is no SetupFile yet.
        /// </summary>
        public static bool LoadSetup()
        {
            // With no saved file, SetupData, fonts and colors keep their current values and the
            // caller gets false.
            if (!File.Exists(SetupFile))
                return false;
            // FileGet's structure overload takes ref ValueType, so the struct is boxed here; the
            // boxed copy tells FileGet which type to fill and is unboxed back afterwards.
            ValueType setup = SetupData;
            int fileNumber = FileSystem.FreeFile();
            FileSystem.FileOpen(fileNumber, SetupFile, OpenMode.Binary, OpenAccess.Read);
            // If FileGet throws, the finally still closes the file and the exception leaves before
            // SetupData is assigned, so a failed read changes nothing.
            try { FileSystem.FileGet(fileNumber, ref setup); }
            finally { FileSystem.FileClose(fileNumber); }
            // Unboxing copies the filled record into SetupData; only after this do the Font and
            // Color steps below see the loaded values.
            SetupData = (TSetup)setup;

            // Each call passes the current font so an element with no saved name or size keeps it:
            // name Arial with size 0 leaves StatusInfoFont as it was, while Arial, 12, Bold builds
            // a new 12-point bold font.
            StatusInfoFont = SetupFont(StatusInfoFont, SetupData.StatusInfoFontName, SetupData.StatusInfoSize, SetupData.StatusInfoStyle);
            PresetFont = SetupFont(PresetFont, SetupData.PresetFontName, SetupData.PresetSize, SetupData.PresetStyle);
            SigStrengthFont = SetupFont(SigStrengthFont, SetupData.SigStrengthFontName, SetupData.SigStrengthSize, SetupData.SigStrengthStyle);
            DABFMTextFont = SetupFont(DABFMTextFont, SetupData.DABFMTextFontName, SetupData.DABFMTextSize, SetupData.DABFMTextStyle);
            BigGeneralFont = SetupFont(BigGeneralFont, SetupData.BigGeneralFontName, SetupData.BigGeneralSize, SetupData.BigGeneralStyle);
            ProgramNameFont = SetupFont(ProgramNameFont, SetupData.ProgramNameFontName, SetupData.ProgramNameSize, SetupData.ProgramNameStyle);
            TimeFont = SetupFont(TimeFont, SetupData.TimeFontName, SetupData.TimeSize, SetupData.TimeStyle);
            ProgramTextFont = SetupFont(ProgramTextFont, SetupData.ProgramTextFontName, SetupData.ProgramTextSize, SetupData.ProgramTextStyle);
            PresetWideFont = SetupFont(PresetWideFont, SetupData.PresetWideFontName, SetupData.PresetWideSize, SetupData.PresetWideStyle);

            // Unlike the fonts these are converted without a check, so a string FromHtml cannot
            // parse throws here, after SetupData has already been replaced and with some colors
            // set and others not.
            StatusInfoColor = ColorTranslator.FromHtml(SetupData.StatusInfoColor);
            PresetColor = ColorTranslator.FromHtml(SetupData.PresetColor);
            SigStrengthColor = ColorTranslator.FromHtml(SetupData.SigStrengthColor);
            DABFMTextColor = ColorTranslator.FromHtml(SetupData.DABFMTextColor);
            BigGeneralColor = ColorTranslator.FromHtml(SetupData.BigGeneralColor);
            ProgramNameColor = ColorTranslator.FromHtml(SetupData.ProgramNameColor);
            TimeColor = ColorTranslator.FromHtml(SetupData.TimeColor);
            ProgramTextColor = ColorTranslator.FromHtml(SetupData.ProgramTextColor);
            PresetWideColor = ColorTranslator.FromHtml(SetupData.PresetWideColor);
            return true;
        }

        /// <summary>
        /// An element with no font name, or no size above zero, keeps the font it has.
        /// </summary>
        private static Font SetupFont(Font current, string name, int size, FontStyle style)
        {
            // The size check also keeps new Font from being given a non-positive em size, which
            // its constructor rejects with an ArgumentException.
            if (string.IsNullOrEmpty(name) || size <= 0)
                return current;
            return new Font(name, size, style);
        }

        #region "radio function calls"
        /// <summary>
        /// Every import below binds to keystonecomm.dll; ExactSpelling makes the runtime look up
        /// exactly the method name with no A or W suffix, and SetLastError lets
        /// Marshal.GetLastWin32Error read the native error code right after a call. A bool return
        /// is marshaled as a four-byte Win32 BOOL.
        /// </summary>
        [DllImport("keystonecomm.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        public static extern int CommVersion();

        /// <summary>
        /// VBByRefStr hands the native side a buffer holding port, ANSI-encoded here, and copies
        /// whatever it leaves there back into the string after the call.
        /// </summary>
        [DllImport("keystonecomm.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        public static extern bool OpenRadioPort([MarshalAs(UnmanagedType.VBByRefStr)] ref string port, bool usehardmute);

        [DllImport("keystonecomm.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        public static extern bool HardResetRadio();

        [DllImport("keystonecomm.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        public static extern bool CloseRadioPort();

        [DllImport("keystonecomm.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        public static extern bool PlayStream(sbyte mode, int channel);

        [DllImport("keystonecomm.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        public static extern bool StopStream();

        [DllImport("keystonecomm.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        public static extern bool SetVolume(sbyte volume);

        [DllImport("keystonecomm.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        public static extern bool IsSysReady();

        [DllImport("keystonecomm.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        public static extern sbyte VolumePlus();

        [DllImport("keystonecomm.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        public static extern sbyte VolumeMinus();

        [DllImport("keystonecomm.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        public static extern void VolumeMute();

        [DllImport("keystonecomm.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        public static extern sbyte GetVolume();

        [DllImport("keystonecomm.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        public static extern sbyte GetPlayMode();

        [DllImport("keystonecomm.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        public static extern sbyte GetPlayStatus();

        [DllImport("keystonecomm.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        public static extern int GetTotalProgram();

        [DllImport("keystonecomm.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        public static extern bool NextStream();

        [DllImport("keystonecomm.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        public static extern bool PrevStream();

        [DllImport("keystonecomm.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        public static extern int GetPlayIndex();

        /// <summary>
        /// Returns one value and writes a second through biterror, so the caller's int holds the
        /// new value after the call.
        /// </summary>
        [DllImport("keystonecomm.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        public static extern sbyte GetSignalStrength(ref int biterror);

        [DllImport("keystonecomm.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        public static extern sbyte GetProgramType(sbyte mode, int dabIndex);

        /// <summary>
        /// Unicode with VBByRefStr passes a UTF-16 buffer the length of the string given, so that
        /// length bounds the text copied back into programText.
        /// </summary>
        [DllImport("keystonecomm.dll", CharSet = CharSet.Unicode, ExactSpelling = true, SetLastError = true)]
        public static extern sbyte GetProgramText([MarshalAs(UnmanagedType.VBByRefStr)] ref string programText);

        [DllImport("keystonecomm.dll", CharSet = CharSet.Unicode, ExactSpelling = true, SetLastError = true)]
        public static extern bool GetProgramName(sbyte mode, int dabIndex, sbyte namemode, [MarshalAs(UnmanagedType.VBByRefStr)] ref string programName);

        /// <summary>
        /// CharSet only governs string marshaling, and with ExactSpelling set the name lookup is
        /// fixed anyway, so Unicode has no effect on these two integer-only calls.
        /// </summary>
        [DllImport("keystonecomm.dll", CharSet = CharSet.Unicode, ExactSpelling = true, SetLastError = true)]
        public static extern int GetPreset(sbyte mode, sbyte presetindex);

        [DllImport("keystonecomm.dll", CharSet = CharSet.Unicode, ExactSpelling = true, SetLastError = true)]
        public static extern bool SetPreset(sbyte mode, sbyte presetindex, int channel);

        /// <summary>
        /// Takes bytes, so start and end indices are limited to 0 to 255 and int values need an
        /// explicit cast.
        /// </summary>
        [DllImport("keystonecomm.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        public static extern bool DABAutoSearch(byte startindex, byte endindex);

        [DllImport("keystonecomm.dll", CharSet = CharSet.Unicode, ExactSpelling = true, SetLastError = true)]
        public static extern bool GetEnsembleName(int dabIndex, sbyte namemode, [MarshalAs(UnmanagedType.VBByRefStr)] ref string ensembleName);

        [DllImport("keystonecomm.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        public static extern short GetDataRate();

        [DllImport("keystonecomm.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        public static extern bool SetStereoMode(sbyte mode);

        [DllImport("keystonecomm.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        public static extern sbyte GetFrequency();

        [DllImport("keystonecomm.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        public static extern sbyte GetStereoMode();

        [DllImport("keystonecomm.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        public static extern sbyte GetStereo();

        [DllImport("keystonecomm.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        public static extern bool ClearDatabase();

        [DllImport("keystonecomm.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        public static extern bool SetBBEEQ(byte BBEOn, byte EQMode, byte BBELo, byte BBEHi, byte BBECFreq, byte BBEMachFreq, byte BBEMachGain, byte BBEMachQ, byte BBESurr, byte BBEMp, byte BBEHpF, byte BBEHiMode);

        /// <summary>
        /// Each ref byte passes the address of one byte-sized variable for the native call to fill,
        /// the counterpart of SetBBEEQ's by-value arguments.
        /// </summary>
        [DllImport("keystonecomm.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        public static extern bool GetBBEEQ(ref byte BBEOn, ref byte EQMode, ref byte BBELo, ref byte BBEHi, ref byte BBECFreq, ref byte BBEMachFreq, ref byte BBEMachGain, ref byte BBEMachQ, ref byte BBESurr, ref byte BBEMp, ref byte BBEHpF, ref byte BBEHiMode);

        [DllImport("keystonecomm.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        public static extern bool SetHeadroom(sbyte headroom);

        [DllImport("keystonecomm.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        public static extern sbyte GetHeadroom();

        // MOT Application
        [DllImport("keystonecomm.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        public static extern bool MotQuery();

        /// <summary>
        /// Returns nothing; its result arrives only through ImageFileName, whose UTF-16 buffer is
        /// copied back after the call.
        /// </summary>
        [DllImport("keystonecomm.dll", CharSet = CharSet.Unicode, ExactSpelling = true, SetLastError = true)]
        public static extern void GetImage([MarshalAs(UnmanagedType.VBByRefStr)] ref string ImageFileName);

        [DllImport("keystonecomm.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        public static extern sbyte GetApplicationType(int index);

        /// <summary>
        /// The mode is sbyte, the type of MOT_HEADER_MODE and MOT_DIRECTORY_MODE above.
        /// </summary>
        [DllImport("keystonecomm.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        public static extern void MotReset(sbyte mode);

        [DllImport("keystonecomm.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        public static extern sbyte GetDABSignalQuality();
        #endregion
        /// <summary>
        /// Holds 72 labels indexed from 0: 0 is 5A, 20 is 10A and 41 is CN 6A. The N labels sit
        /// inside their groups, such as 10N between 10A and 10B, so groups hold four, five or six
        /// entries and positions follow no fixed count per group. Any index outside 0 to 71 throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static string[] freqindex = new string[] {"5A", "5B", "5C", "5D", "6A", "6B", "6C", "6D", "7A", "7B", "7C", "7D"
                        , "8A", "8B", "8C", "8D", "9A", "9B", "9C", "9D", "10A", "10N", "10B", "10C", "10D"
                        , "11A", "11N", "11B", "11C", "11D", "12A", "12N", "12B", "12C", "12D"
                        , "13A", "13B", "13C", "13D", "13E", "13F"
                        , "CN 6A", "CN 6B", "CN 6C", "CN 6D", "CN 6N", "CN 7A", "CN 7B", "CN 7C", "CN 7D"
                        , "CN 8A", "CN 8B", "CN 8C", "CN 8D", "CN 8N", "CN 9A", "CN 9B", "CN 9C", "CN 9D"
                        , "CN 10A", "CN 10B", "CN 10C", "CN 10D", "CN 10N"
                        , "CN 11A", "CN 11B", "CN 11C", "CN 11D", "CN 12A", "CN 12B", "CN 12C", "CN 12D"};

        public static bool statRet;
    }
}
