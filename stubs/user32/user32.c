/*
 * Stand-in for Windows' keyboard input (user32.dll), so the gamepad runs where there is none.
 * Built into libuser32.so and found through LD_LIBRARY_PATH, it answers only the calls the program
 * makes: MapVirtualKey gives the set-1 scan code of a US keyboard for each key the program maps,
 * ToUnicodeEx the character that key types, GetKeyboardState an all-up keyboard, and SendInput
 * writes one line per keyboard record ("down scan 0x2C", "up vk 0x5B", an extended key's scan
 * code with its 0xE0 prefix: "down scan 0xE048") to the file named by USER32_INPUT_LOG, or to
 * standard error, instead of pressing the key.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define EXPORT __attribute__((visibility("default")))

#define VK_SHIFT 0x10
#define KEYEVENTF_EXTENDEDKEY 0x0001
#define KEYEVENTF_KEYUP 0x0002
#define KEYEVENTF_SCANCODE 0x0008
#define INPUT_KEYBOARD 1

typedef struct {
    uint16_t wVk;
    uint16_t wScan;
    uint32_t dwFlags;
    uint32_t time;
    uintptr_t dwExtraInfo;
} KEYBDINPUT;

typedef struct {
    int32_t dx;
    int32_t dy;
    uint32_t mouseData;
    uint32_t dwFlags;
    uint32_t time;
    uintptr_t dwExtraInfo;
} MOUSEINPUT;

typedef struct {
    uint32_t type;
    union {
        MOUSEINPUT mi;
        KEYBDINPUT ki;
    } u;
} INPUT;

/* virtual key, set-1 scan code, character, character with shift (0: types nothing) */
static const struct { uint8_t vk, sc; char ch, shifted; } KEYS[] = {
    {'A', 0x1E, 'a', 'A'}, {'B', 0x30, 'b', 'B'}, {'C', 0x2E, 'c', 'C'}, {'D', 0x20, 'd', 'D'},
    {'E', 0x12, 'e', 'E'}, {'F', 0x21, 'f', 'F'}, {'G', 0x22, 'g', 'G'}, {'H', 0x23, 'h', 'H'},
    {'I', 0x17, 'i', 'I'}, {'J', 0x24, 'j', 'J'}, {'K', 0x25, 'k', 'K'}, {'L', 0x26, 'l', 'L'},
    {'M', 0x32, 'm', 'M'}, {'N', 0x31, 'n', 'N'}, {'O', 0x18, 'o', 'O'}, {'P', 0x19, 'p', 'P'},
    {'Q', 0x10, 'q', 'Q'}, {'R', 0x13, 'r', 'R'}, {'S', 0x1F, 's', 'S'}, {'T', 0x14, 't', 'T'},
    {'U', 0x16, 'u', 'U'}, {'V', 0x2F, 'v', 'V'}, {'W', 0x11, 'w', 'W'}, {'X', 0x2D, 'x', 'X'},
    {'Y', 0x15, 'y', 'Y'}, {'Z', 0x2C, 'z', 'Z'},
    {'1', 0x02, '1', '!'}, {'2', 0x03, '2', '@'}, {'3', 0x04, '3', '#'}, {'4', 0x05, '4', '$'},
    {'5', 0x06, '5', '%'}, {'6', 0x07, '6', '^'}, {'7', 0x08, '7', '&'}, {'8', 0x09, '8', '*'},
    {'9', 0x0A, '9', '('}, {'0', 0x0B, '0', ')'},
    {0x0D, 0x1C, '\r', '\r'}, {0x20, 0x39, ' ', ' '}, {0x1B, 0x01, 0x1B, 0x1B},
    {0x08, 0x0E, 0x08, 0x08}, {0x09, 0x0F, '\t', '\t'},
    {0x10, 0x2A, 0, 0}, {0x11, 0x1D, 0, 0}, {0x12, 0x38, 0, 0}, {0x14, 0x3A, 0, 0},
    {0x5B, 0x5B, 0, 0}, {0x5C, 0x5C, 0, 0}, {0x5D, 0x5D, 0, 0},
    {0x24, 0x47, 0, 0}, {0x23, 0x4F, 0, 0}, {0x21, 0x49, 0, 0}, {0x22, 0x51, 0, 0},
    {0x2D, 0x52, 0, 0}, {0x2E, 0x53, 0, 0}, {0x2C, 0x54, 0, 0},
    {0x26, 0x48, 0, 0}, {0x28, 0x50, 0, 0}, {0x25, 0x4B, 0, 0}, {0x27, 0x4D, 0, 0},
    {0x60, 0x52, '0', '0'}, {0x61, 0x4F, '1', '1'}, {0x62, 0x50, '2', '2'}, {0x63, 0x51, '3', '3'},
    {0x64, 0x4B, '4', '4'}, {0x65, 0x4C, '5', '5'}, {0x66, 0x4D, '6', '6'}, {0x67, 0x47, '7', '7'},
    {0x68, 0x48, '8', '8'}, {0x69, 0x49, '9', '9'}, {0x90, 0x45, 0, 0},
    {0x6A, 0x37, '*', '*'}, {0x6B, 0x4E, '+', '+'}, {0x6D, 0x4A, '-', '-'}, {0x6E, 0x53, '.', '.'},
    {0x6F, 0x35, '/', '/'},
    {0xBA, 0x27, ';', ':'}, {0xBB, 0x0D, '=', '+'}, {0xBC, 0x33, ',', '<'}, {0xBD, 0x0C, '-', '_'},
    {0xBE, 0x34, '.', '>'}, {0xBF, 0x35, '/', '?'}, {0xC0, 0x29, '`', '~'}, {0xDB, 0x1A, '[', '{'},
    {0xDD, 0x1B, ']', '}'}, {0xE2, 0x56, '\\', '|'}, {0xDE, 0x28, '\'', '"'},
    {0x70, 0x3B, 0, 0}, {0x71, 0x3C, 0, 0}, {0x72, 0x3D, 0, 0}, {0x73, 0x3E, 0, 0},
    {0x74, 0x3F, 0, 0}, {0x75, 0x40, 0, 0}, {0x76, 0x41, 0, 0}, {0x77, 0x42, 0, 0},
    {0x78, 0x43, 0, 0}, {0x79, 0x44, 0, 0}, {0x7A, 0x57, 0, 0}, {0x7B, 0x58, 0, 0},
};

static int find(unsigned vk)
{
    for (size_t i = 0; i < sizeof(KEYS) / sizeof(KEYS[0]); i++)
        if (KEYS[i].vk == vk) return (int)i;
    return -1;
}

/* map type 0 (MAPVK_VK_TO_VSC) only; 0 means no translation */
EXPORT unsigned MapVirtualKey(unsigned code, unsigned mapType)
{
    int i = find(code);
    return (mapType == 0 && i >= 0) ? KEYS[i].sc : 0;
}

EXPORT unsigned MapVirtualKeyA(unsigned code, unsigned mapType)
{
    return MapVirtualKey(code, mapType);
}

EXPORT int GetKeyboardState(uint8_t *state)
{
    memset(state, 0, 256);
    return 1;
}

/* the US English layout's handle */
EXPORT void *GetKeyboardLayout(unsigned thread)
{
    (void)thread;
    return (void *)(uintptr_t)0x04090409;
}

EXPORT int ToUnicodeEx(unsigned vk, unsigned scan, const uint8_t *state, uint16_t *buff, int cch,
                       unsigned flags, void *layout)
{
    (void)scan; (void)flags; (void)layout;
    int i = find(vk);
    char c = i < 0 ? 0 : (state[VK_SHIFT] & 0x80) ? KEYS[i].shifted : KEYS[i].ch;
    if (c == 0 || cch < 1) return 0;
    buff[0] = (uint16_t)c;
    if (cch > 1) buff[1] = 0;
    return 1;
}

EXPORT unsigned SendInput(unsigned count, const INPUT *inputs, int size)
{
    const char *path = getenv("USER32_INPUT_LOG");
    FILE *out = path ? fopen(path, "a") : stderr;
    if (out == NULL) return 0;
    for (unsigned n = 0; n < count; n++) {
        const INPUT *in = (const INPUT *)((const char *)inputs + (size_t)n * size);
        if (in->type != INPUT_KEYBOARD) continue;
        const KEYBDINPUT *k = &in->u.ki;
        if (k->dwFlags & KEYEVENTF_SCANCODE)
            fprintf(out, "%s scan 0x%02X\n", (k->dwFlags & KEYEVENTF_KEYUP) ? "up" : "down",
                    (k->dwFlags & KEYEVENTF_EXTENDEDKEY) ? 0xE000u | k->wScan : k->wScan);
        else
            fprintf(out, "%s vk 0x%02X\n", (k->dwFlags & KEYEVENTF_KEYUP) ? "up" : "down", k->wVk);
    }
    if (out != stderr) fclose(out);
    return count;
}
