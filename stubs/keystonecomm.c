/*
 * Stand-in for keystonecomm.dll, the driver of the DAB/FM radio module on a serial port.
 *
 * Not the real driver: a plain simulation of one receiver, so that DabFmModule's bindings run on a
 * machine with no radio module. Its "air" is the table below. Every call answers from the state
 * that the calls before it left. Built by src/DabFmSa1.csproj as libkeystonecomm.so off Windows.
 *
 * C# bool travels as a 4-byte int, sbyte as signed char, byte as unsigned char. Strings come as
 * 8-bit buffers pre-sized by the caller; a string written here stops at the buffer's own length
 * and at NAME_LEN, TEXT_LEN or FILE_LEN chars, whichever comes first.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define NAME_LEN 16      /* programme and ensemble names */
#define TEXT_LEN 128     /* programme text */
#define FILE_LEN 260     /* picture file names */
#define CHANNELS 72      /* entries in DabFmModule.freqindex */
#define FM_LOW 87500
#define FM_HIGH 108000
#define MODE_DAB 0
#define MODE_FM 1
#define VOLUME_MAX 16
#define PRESETS 10
#define APPLICATION_SLS 0
#define APPLICATION_UNKNOWN -1

struct service {
    unsigned char channel;  /* index into freqindex */
    const char *ensemble;
    const char *name;
    signed char pty;
    const char *text;
    short rate;             /* kbit/s */
    signed char strength;
    int biterror;
    int slideshow;
};

static const struct service air[] = {
    { 29, "Stub Mux North", "North News", 1, "Headlines on the hour", 80, 71, 4, 1 },
    { 29, "Stub Mux North", "North Classic", 14, "Now playing: a string quartet", 160, 71, 4, 1 },
    { 29, "Stub Mux North", "North Talk", 9, "Phone-in until noon", 64, 71, 4, 0 },
    { 32, "Stub Mux South", "South Pop", 10, "The chart countdown", 128, 48, 30, 1 },
    { 32, "Stub Mux South", "South Jazz", 16, "Late night jazz", 112, 48, 30, 1 },
    { 32, "Stub Mux South", "South Sport", 4, "Live commentary", 96, 48, 30, 1 },
};
#define AIR_COUNT ((int)(sizeof air / sizeof air[0]))

static int port_open, playing, play_mode = -1, play_index, fm_khz = FM_LOW, slide;
static int volume = 8, muted, stereo_mode, total;
static int list[AIR_COUNT];          /* the station list: indexes into air */
static int preset[2][PRESETS];       /* channel + 1, so that 0 is an unset preset */
static unsigned char bbe[12];
static signed char headroom;

static void put_string(char *buffer, const char *value, size_t max)
{
    size_t room, n;
    if (!buffer)
        return;
    room = strlen(buffer);
    n = strlen(value);
    if (n > max)
        n = max;
    if (n > room)
        n = room;
    memcpy(buffer, value, n);
    buffer[n] = '\0';
}

/* The DAB service playing, or NULL. */
static const struct service *current(void)
{
    return port_open && playing && play_mode == MODE_DAB ? &air[list[play_index]] : NULL;
}

static int fm_playing(void)
{
    return port_open && playing && play_mode == MODE_FM;
}

/* Starts what play_mode, play_index and fm_khz name; a new DAB service brings a new slide. */
static int tune(void)
{
    playing = 1;
    slide = current() && current()->slideshow;
    return 1;
}

static void put32(unsigned char *p, unsigned v)
{
    p[0] = v; p[1] = v >> 8; p[2] = v >> 16; p[3] = v >> 24;
}

/* A small blank (white) 24-bit BMP. */
static int write_blank_bmp(const char *path)
{
    enum { W = 32, H = 24, ROW = W * 3 };
    unsigned char head[54] = { 'B', 'M' }, row[ROW];
    FILE *f;
    int y;
    put32(head + 2, sizeof head + ROW * H);
    put32(head + 10, sizeof head);
    put32(head + 14, 40);
    put32(head + 18, W);
    put32(head + 22, H);
    head[26] = 1;
    head[28] = 24;
    put32(head + 34, ROW * H);
    memset(row, 0xFF, sizeof row);
    if (!(f = fopen(path, "wb")))
        return 0;
    fwrite(head, 1, sizeof head, f);
    for (y = 0; y < H; y++)
        fwrite(row, 1, sizeof row, f);
    return fclose(f) == 0;
}

int CommVersion(void) { return port_open ? 100 : -1; }

int OpenRadioPort(char *port, int usehardmute)
{
    (void)usehardmute;
    if (!port || !*port)
        return 0;
    port_open = 1;
    return 1;
}

int HardResetRadio(void)
{
    if (!port_open)
        return 0;
    playing = slide = muted = stereo_mode = 0;
    play_mode = -1;
    return 1;
}

int CloseRadioPort(void)
{
    port_open = playing = 0;
    return 1;
}

int IsSysReady(void) { return port_open; }

int PlayStream(signed char mode, int channel)
{
    if (!port_open)
        return 0;
    if (mode == MODE_DAB && channel >= 0 && channel < total)
        play_index = channel;
    else if (mode == MODE_FM && channel >= FM_LOW && channel <= FM_HIGH)
        fm_khz = channel;
    else
        return 0;
    play_mode = mode;
    return tune();
}

int StopStream(void)
{
    if (!port_open)
        return 0;
    playing = 0;
    return 1;
}

static int step(int by)
{
    if (!port_open || play_mode < 0 || (play_mode == MODE_DAB && total == 0))
        return 0;
    if (play_mode == MODE_DAB)
        play_index = (play_index + by + total) % total;
    else {
        fm_khz += by * 100;
        fm_khz = fm_khz > FM_HIGH ? FM_LOW : fm_khz < FM_LOW ? FM_HIGH : fm_khz;
    }
    return tune();
}

int NextStream(void) { return step(1); }
int PrevStream(void) { return step(-1); }

int GetPlayIndex(void)
{
    if (!port_open || play_mode < 0)
        return -1;
    return play_mode == MODE_DAB ? play_index : fm_khz;
}

signed char GetPlayMode(void) { return port_open ? play_mode : -1; }
signed char GetPlayStatus(void) { return port_open ? playing : -1; }

int ClearDatabase(void)
{
    if (!port_open)
        return 0;
    if (play_mode == MODE_DAB)
        playing = slide = 0;
    total = 0;
    return 1;
}

int DABAutoSearch(unsigned char startindex, unsigned char endindex)
{
    int i, j;
    if (!port_open || startindex > endindex || endindex >= CHANNELS)
        return 0;
    for (i = 0; i < AIR_COUNT; i++) {
        if (air[i].channel < startindex || air[i].channel > endindex)
            continue;
        for (j = 0; j < total && list[j] != i; j++)
            ;
        if (j == total)
            list[total++] = i;
    }
    return 1;
}

int GetTotalProgram(void) { return port_open ? total : -1; }

static const struct service *listed(int index)
{
    return port_open && index >= 0 && index < total ? &air[list[index]] : NULL;
}

int GetProgramName(signed char mode, int dabIndex, signed char namemode, char *programName)
{
    char fm_name[NAME_LEN + 1];
    (void)namemode;
    if (mode == MODE_DAB && listed(dabIndex)) {
        put_string(programName, listed(dabIndex)->name, NAME_LEN);
        return 1;
    }
    if (mode != MODE_FM || !fm_playing())
        return 0;
    snprintf(fm_name, sizeof fm_name, "FM %d.%d", fm_khz / 1000, fm_khz % 1000 / 100);
    put_string(programName, fm_name, NAME_LEN);
    return 1;
}

int GetEnsembleName(int dabIndex, signed char namemode, char *ensembleName)
{
    (void)namemode;
    if (!listed(dabIndex))
        return 0;
    put_string(ensembleName, listed(dabIndex)->ensemble, NAME_LEN);
    return 1;
}

signed char GetProgramType(signed char mode, int dabIndex)
{
    if (mode == MODE_DAB && listed(dabIndex))
        return listed(dabIndex)->pty;
    return mode == MODE_FM && fm_playing() ? 0 : -1;
}

signed char GetProgramText(char *programText)
{
    char fm_text[TEXT_LEN + 1];
    if (current())
        put_string(programText, current()->text, TEXT_LEN);
    else if (fm_playing()) {
        snprintf(fm_text, sizeof fm_text, "%d.%d MHz", fm_khz / 1000, fm_khz % 1000 / 100);
        put_string(programText, fm_text, TEXT_LEN);
    } else
        return -1;
    return 0;
}

short GetDataRate(void)
{
    return current() ? current()->rate : fm_playing() ? 0 : -1;
}

signed char GetSignalStrength(int *biterror)
{
    int error, strength;
    if (current()) {
        error = current()->biterror;
        strength = current()->strength;
    } else if (fm_playing()) {
        error = 0;
        strength = 30 + fm_khz / 100 % 50;
    } else
        return -1;
    if (biterror)
        *biterror = error;
    return strength;
}

signed char GetDABSignalQuality(void)
{
    return current() ? 100 - current()->biterror : -1;
}

signed char GetFrequency(void) { return current() ? current()->channel : -1; }

int SetStereoMode(signed char mode)
{
    if (!port_open || mode < 0 || mode > 1)
        return 0;
    stereo_mode = mode;
    return 1;
}

signed char GetStereoMode(void) { return port_open ? stereo_mode : -1; }

/* 1 stereo, 0 mono: DAB services are stereo, FM is mono while stereo mode 1 forces it. */
signed char GetStereo(void)
{
    return current() ? 1 : fm_playing() ? stereo_mode == 0 : -1;
}

int SetVolume(signed char v)
{
    if (!port_open || v < 0 || v > VOLUME_MAX)
        return 0;
    volume = v;
    return 1;
}

signed char VolumePlus(void)
{
    if (!port_open)
        return -1;
    if (volume < VOLUME_MAX)
        volume++;
    return volume;
}

signed char VolumeMinus(void)
{
    if (!port_open)
        return -1;
    if (volume > 0)
        volume--;
    return volume;
}

void VolumeMute(void)
{
    if (port_open)
        muted = !muted;
}

/* 0 while muted. */
signed char GetVolume(void) { return port_open ? (muted ? 0 : volume) : -1; }

int SetPreset(signed char mode, signed char presetindex, int channel)
{
    if (!port_open || mode < 0 || mode > 1 || presetindex < 0 || presetindex >= PRESETS)
        return 0;
    preset[(int)mode][(int)presetindex] = channel + 1;
    return 1;
}

int GetPreset(signed char mode, signed char presetindex)
{
    if (!port_open || mode < 0 || mode > 1 || presetindex < 0 || presetindex >= PRESETS)
        return -1;
    return preset[(int)mode][(int)presetindex] - 1;
}

int SetBBEEQ(unsigned char BBEOn, unsigned char EQMode, unsigned char BBELo, unsigned char BBEHi,
             unsigned char BBECFreq, unsigned char BBEMachFreq, unsigned char BBEMachGain,
             unsigned char BBEMachQ, unsigned char BBESurr, unsigned char BBEMp, unsigned char BBEHpF,
             unsigned char BBEHiMode)
{
    unsigned char set[12] = { BBEOn, EQMode, BBELo, BBEHi, BBECFreq, BBEMachFreq, BBEMachGain,
                              BBEMachQ, BBESurr, BBEMp, BBEHpF, BBEHiMode };
    if (!port_open)
        return 0;
    memcpy(bbe, set, sizeof bbe);
    return 1;
}

int GetBBEEQ(unsigned char *BBEOn, unsigned char *EQMode, unsigned char *BBELo, unsigned char *BBEHi,
             unsigned char *BBECFreq, unsigned char *BBEMachFreq, unsigned char *BBEMachGain,
             unsigned char *BBEMachQ, unsigned char *BBESurr, unsigned char *BBEMp,
             unsigned char *BBEHpF, unsigned char *BBEHiMode)
{
    unsigned char *get[12] = { BBEOn, EQMode, BBELo, BBEHi, BBECFreq, BBEMachFreq, BBEMachGain,
                               BBEMachQ, BBESurr, BBEMp, BBEHpF, BBEHiMode };
    int i;
    if (!port_open)
        return 0;
    for (i = 0; i < 12; i++)
        *get[i] = bbe[i];
    return 1;
}

int SetHeadroom(signed char value)
{
    if (!port_open)
        return 0;
    headroom = value;
    return 1;
}

signed char GetHeadroom(void) { return port_open ? headroom : 0; }

int MotQuery(void) { return current() && slide; }

signed char GetApplicationType(int index)
{
    return listed(index) && listed(index)->slideshow ? APPLICATION_SLS : APPLICATION_UNKNOWN;
}

/* Writes the slide of the service playing to the temporary folder and fills in its full name. */
void GetImage(char *ImageFileName)
{
    char path[FILE_LEN + 1];
    const char *folder = getenv("TMPDIR");
    if (!MotQuery())
        return;
    snprintf(path, sizeof path, "%s/keystonecomm_slide.bmp", folder && *folder ? folder : "/tmp");
    if (write_blank_bmp(path))
        put_string(ImageFileName, path, FILE_LEN);
}

/* Forgets the slide, in header and directory mode alike, until a new service brings one. */
void MotReset(signed char mode)
{
    (void)mode;
    slide = 0;
}
