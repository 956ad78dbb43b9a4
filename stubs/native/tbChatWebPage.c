/* Stand-in for the outside voice converters tbChatWebPage.temp (Aud2Wav) and, built with -DSILK,
 * tbChatWebPageEx.temp (SilkToWav). The voice formats are not decoded: the output is a PCM WAV
 * file, 16-bit mono at 24000 Hz, whose samples are the input file's bytes. Returns 0 on success
 * and non-zero when the input can't be read or the output can't be written. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

static void put32(unsigned char *p, unsigned int v)
{
    p[0] = v; p[1] = v >> 8; p[2] = v >> 16; p[3] = v >> 24;
}

static int write_wav(const char *inFile, const char *outFile)
{
    FILE *in = fopen(inFile, "rb");
    if (!in) return 1;
    fseek(in, 0, SEEK_END);
    long size = ftell(in);
    fseek(in, 0, SEEK_SET);
    unsigned int dataSize = (unsigned int)size & ~1u;
    unsigned char *data = malloc(size > 0 ? size : 1);
    if (!data || fread(data, 1, size, in) != (size_t)size) { fclose(in); free(data); return 2; }
    fclose(in);

    unsigned char h[44];
    memcpy(h, "RIFF", 4); put32(h + 4, 36 + dataSize);
    memcpy(h + 8, "WAVEfmt ", 8); put32(h + 16, 16);
    h[20] = 1; h[21] = 0;                 /* PCM */
    h[22] = 1; h[23] = 0;                 /* mono */
    put32(h + 24, 24000); put32(h + 28, 48000);
    h[32] = 2; h[33] = 0; h[34] = 16; h[35] = 0;
    memcpy(h + 36, "data", 4); put32(h + 40, dataSize);

    FILE *out = fopen(outFile, "wb");
    int ok = out && fwrite(h, 1, 44, out) == 44 && fwrite(data, 1, dataSize, out) == dataSize;
    if (out && fclose(out) != 0) ok = 0;
    free(data);
    return ok ? 0 : 3;
}

#ifdef SILK
int SilkToWav(const char *silkFile, const char *wavFile)
{
    return write_wav(silkFile, wavFile);
}
#else
int Aud2Wav(const char *audFile, const char *wavFile, const char *key)
{
    if (key == 0 || key[0] == '\0') return 4;
    return write_wav(audFile, wavFile);
}
#endif
