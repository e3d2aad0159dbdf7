/*
 * Stand-in for the card reader's native library dcrf32.dll, built as libdcrf32.so so that
 * Mono finds it for DllImport("dcrf32.dll"). It has only the functions that M1CardHelper calls.
 *
 * There is no reader here: the card on the reader is a text file, at the path in the environment
 * variable DCRF32_CARD, else card.txt in the working directory. No file means no card. The file
 * holds the card's serial number and the text of its blocks, one a line:
 *
 *     snr=305419896
 *     4=100001
 *
 * dc_read gives a block's text (empty for a block never written); dc_write stores at most 16
 * characters into a block of the file.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

#define BLOCKS 64
#define BLOCK_CHARS 16

typedef struct {
    unsigned long long snr;
    char block[BLOCKS][BLOCK_CHARS + 1];
} card_t;

static const char *card_path(void)
{
    const char *path = getenv("DCRF32_CARD");
    return path != NULL && path[0] != '\0' ? path : "card.txt";
}

/* Reads the card on the reader; 0 when there is none. */
static int load_card(card_t *card)
{
    char line[256];
    FILE *f = fopen(card_path(), "r");
    memset(card, 0, sizeof(*card));
    if (f == NULL)
        return 0;
    while (fgets(line, sizeof(line), f) != NULL) {
        char *value = strchr(line, '=');
        int adr;
        if (value == NULL)
            continue;
        *value++ = '\0';
        value[strcspn(value, "\r\n")] = '\0';
        if (strcmp(line, "snr") == 0) {
            card->snr = strtoull(value, NULL, 10);
        } else {
            adr = atoi(line);
            if (adr >= 0 && adr < BLOCKS)
                strncpy(card->block[adr], value, BLOCK_CHARS);
        }
    }
    fclose(f);
    return card->snr != 0;
}

static int save_card(const card_t *card)
{
    int adr;
    FILE *f = fopen(card_path(), "w");
    if (f == NULL)
        return 0;
    fprintf(f, "snr=%llu\n", card->snr);
    for (adr = 0; adr < BLOCKS; adr++)
        if (card->block[adr][0] != '\0')
            fprintf(f, "%d=%s\n", adr, card->block[adr]);
    return fclose(f) == 0;
}

int dc_init(short port, int baud)
{
    (void)port;
    (void)baud;
    return 1;
}

short dc_exit(int icdev)
{
    (void)icdev;
    return 0;
}

short dc_reset(int icdev, unsigned int msec)
{
    (void)icdev;
    (void)msec;
    return 0;
}

short dc_beep(int icdev, unsigned int msec)
{
    (void)icdev;
    (void)msec;
    return 0;
}

/* Gives the serial number of the card on the reader, 0 without one. A poll takes a moment. */
short dc_card(int icdev, unsigned char mode, unsigned long long *snr)
{
    card_t card;
    (void)icdev;
    (void)mode;
    usleep(50 * 1000);
    *snr = load_card(&card) ? card.snr : 0;
    return *snr != 0 ? 0 : 1;
}

short dc_authentication(int icdev, int mode, int secnr)
{
    card_t card;
    (void)icdev;
    (void)mode;
    (void)secnr;
    return load_card(&card) ? 0 : 1;
}

short dc_read(int icdev, int adr, char *sdata)
{
    card_t card;
    (void)icdev;
    sdata[0] = '\0';
    if (!load_card(&card) || adr < 0 || adr >= BLOCKS)
        return 1;
    strcpy(sdata, card.block[adr]);
    return 0;
}

short dc_write(int icdev, int adr, const char *sdata)
{
    card_t card;
    (void)icdev;
    if (!load_card(&card) || adr < 0 || adr >= BLOCKS)
        return 1;
    memset(card.block[adr], 0, sizeof(card.block[adr]));
    strncpy(card.block[adr], sdata, BLOCK_CHARS);
    return save_card(&card) ? 0 : 1;
}
