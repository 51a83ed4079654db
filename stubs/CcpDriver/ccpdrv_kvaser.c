/*
 * Stand-in for the CAN/CCP driver Kvaser\ccpdrv_kvaser.dll that MfcCanCcpChannel calls through
 * DllImport. The real driver talks to CAN slaves over a Kvaser interface; this one keeps each
 * slave's symbols, values and fault codes in memory so the channel code runs without hardware.
 * Built with the machine's cc by CcpDriver.targets into the output folder as
 * "Kvaser\ccpdrv_kvaser.dll.so", the first file name the .NET runtime probes for that DllImport
 * on Linux. The ccpstub_* functions are for tests only: they define symbols and faults and
 * simulate a lost connection.
 */
#include <stdio.h>
#include <string.h>
#include <strings.h>
#include <stdlib.h>

#define MAX_SLAVES 16
#define MAX_SYMBOLS 1024
#define MAX_FAULTS 32
#define TEXT_SIZE 64

/* result codes the channel knows */
#define RESULT_OK 1
#define SYMBOL_NOT_FOUND -5
#define COMMUNICATION_LOST -22
#define NO_SLAVE -1
#define FILE_ERROR -3

typedef struct { char name[TEXT_SIZE]; char value[TEXT_SIZE]; } symbol_t;
typedef struct { int code, hard, soft, tftdc; } fault_t;
typedef struct {
    int exists;
    unsigned int tx, rx;
    unsigned short station;
    int symbolCount;
    symbol_t symbols[MAX_SYMBOLS];
    int faultCount, faultCursor;
    fault_t faults[MAX_FAULTS];
} slave_t;

static slave_t slaves[MAX_SLAVES];
static int activeSlave = -1;
static int communicationLost = 0;

static slave_t *slave(int id) { return (id >= 0 && id < MAX_SLAVES) ? &slaves[id] : NULL; }

static symbol_t *findSymbol(slave_t *s, const char *name)
{
    int i;
    for (i = 0; s && name && i < s->symbolCount; i++)
        if (strcmp(s->symbols[i].name, name) == 0) return &s->symbols[i];
    return NULL;
}

static int defineSymbol(int slaveId, const char *name, const char *value)
{
    slave_t *s = slave(slaveId);
    symbol_t *sym;
    if (!s || !name) return NO_SLAVE;
    sym = findSymbol(s, name);
    if (!sym) {
        if (s->symbolCount >= MAX_SYMBOLS) return NO_SLAVE;
        sym = &s->symbols[s->symbolCount++];
        snprintf(sym->name, TEXT_SIZE, "%s", name);
    }
    snprintf(sym->value, TEXT_SIZE, "%s", value);
    return RESULT_OK;
}

/* Strings reach .NET as UTF-8 on Linux; each byte is written as the Latin-1 character of that
   code so the channel reads back the same character codes as from an ANSI string on Windows. */
static char *putLatin1(char *out, unsigned char b)
{
    if (b < 0x80) { *out++ = (char)b; }
    else { *out++ = (char)(0xC0 | (b >> 6)); *out++ = (char)(0x80 | (b & 0x3F)); }
    return out;
}

/* ---- driver functions imported by MfcCanCcpChannel ---- */

int initOnline(char baud, char driver, char channel) { return communicationLost ? COMMUNICATION_LOST : RESULT_OK; }

int initSlave(int slaveId, unsigned int tx, unsigned int rx, unsigned short stationAddress,
              char baud, char driver, char channel)
{
    slave_t *s = slave(slaveId);
    if (!s) return NO_SLAVE;
    s->exists = 1; s->tx = tx; s->rx = rx; s->station = stationAddress;
    return RESULT_OK;
}

int setActiveSlave(int slaveId)
{
    slave_t *s = slave(slaveId);
    if (communicationLost) return COMMUNICATION_LOST;
    if (!s || !s->exists) return NO_SLAVE;
    activeSlave = slaveId;
    return RESULT_OK;
}

int isActiveSlave(int slaveId) { return activeSlave == slaveId; }

int hasSlave(int slaveId) { slave_t *s = slave(slaveId); return s && s->exists; }

void setCanId(unsigned int tx, unsigned int rx, unsigned short stationAddress)
{
    slave_t *s = slave(activeSlave);
    if (s) { s->tx = tx; s->rx = rx; s->station = stationAddress; }
}

char isCurrentCanId(unsigned int tx, unsigned int rx, unsigned short stationAddress)
{
    slave_t *s = slave(activeSlave);
    return s && s->tx == tx && s->rx == rx && s->station == stationAddress;
}

int getSWInfo(char *swInfo) { strcpy(swInfo, "CCPSTUB SW 1.0"); return (int)strlen(swInfo); }

int getFpgaInfo(char *fpgaInfo) { strcpy(fpgaInfo, "CCPSTUB FPGA 1.0"); return (int)strlen(fpgaInfo); }

/* The path comes as Latin-1 bytes without a terminator; it ends at a NUL or after ".a2l", and
   its Windows separators are read as this system's. Every MEASUREMENT and CHARACTERISTIC the
   file begins is defined on the slave with value 0. */
int loadA2LFiles(int slaveId, const unsigned char *path)
{
    char fileName[1024], line[1024], kind[64], name[TEXT_SIZE];
    int i;
    FILE *f;
    for (i = 0; i < (int)sizeof(fileName) - 1 && path[i]; i++) {
        fileName[i] = (char)path[i];
        if (i >= 3 && strncasecmp(&fileName[i - 3], ".a2l", 4) == 0) { i++; break; }
    }
    fileName[i] = 0;
    for (i = 0; fileName[i]; i++) if (fileName[i] == '\\') fileName[i] = '/';
    if (!slave(slaveId)) return NO_SLAVE;
    f = fopen(fileName, "r");
    if (!f) return FILE_ERROR;
    while (fgets(line, sizeof(line), f)) {
        if (sscanf(line, " /begin %63s %63s", kind, name) == 2 &&
            (strcmp(kind, "MEASUREMENT") == 0 || strcmp(kind, "CHARACTERISTIC") == 0) &&
            !findSymbol(slave(slaveId), name))
            defineSymbol(slaveId, name, "0");
    }
    fclose(f);
    return RESULT_OK;
}

int downloadApp(const char *fileName, char baud, char driver, char channel, const char *deviceId,
                int flashVersion, int coldStart, int targetDeviceType)
{
    FILE *f;
    if (communicationLost) return COMMUNICATION_LOST;
    f = fopen(fileName, "rb");
    if (!f) return FILE_ERROR;
    fclose(f);
    return RESULT_OK;
}

/* One fault per call (result 6); after the last one the end marker 0xFFFF, then from the start. */
int readFaultCodes(char *dtc, char *hard, char *soft, char *tftdc)
{
    slave_t *s = slave(activeSlave);
    char *p = dtc;
    if (communicationLost || !s || s->faultCursor >= s->faultCount) {
        p = putLatin1(putLatin1(p, 0xFF), 0xFF); *p = 0;
        strcpy(hard, "0"); strcpy(soft, "0"); strcpy(tftdc, "0");
        if (s) s->faultCursor = 0;
        return communicationLost ? COMMUNICATION_LOST : 6;
    }
    fault_t *fc = &s->faults[s->faultCursor++];
    p = putLatin1(putLatin1(p, (unsigned char)(fc->code & 0xFF)), (unsigned char)((fc->code >> 8) & 0xFF));
    *p = 0;
    sprintf(hard, "%d", fc->hard); sprintf(soft, "%d", fc->soft); sprintf(tftdc, "%d", fc->tftdc);
    return 6;
}

int readSymbolAsString(const char *path, char *val, int floatValue)
{
    symbol_t *sym;
    if (communicationLost) return COMMUNICATION_LOST;
    if (!hasSlave(activeSlave)) return NO_SLAVE;
    sym = findSymbol(slave(activeSlave), path);
    if (!sym) return SYMBOL_NOT_FOUND;
    strcpy(val, sym->value);
    return (int)strlen(val);
}

int writeSymbolAsString(const char *path, const char *val, int offset)
{
    if (communicationLost) return COMMUNICATION_LOST;
    if (!hasSlave(activeSlave)) return NO_SLAVE;
    if (!findSymbol(slave(activeSlave), path)) return SYMBOL_NOT_FOUND;
    return defineSymbol(activeSlave, path, val);
}

int clearFaults(void)
{
    slave_t *s = slave(activeSlave);
    if (communicationLost || !s) return 0;
    s->faultCount = s->faultCursor = 0;
    return 1;
}

int checkIfSymbolExist(const char *name)
{
    if (communicationLost) return COMMUNICATION_LOST;
    return findSymbol(slave(activeSlave), name) ? RESULT_OK : SYMBOL_NOT_FOUND;
}

int checkOnline(int slaveId)
{
    if (communicationLost) return COMMUNICATION_LOST;
    return hasSlave(slaveId) ? RESULT_OK : NO_SLAVE;
}

void stopCom(void)
{
    int i;
    for (i = 0; i < MAX_SLAVES; i++) slaves[i].exists = 0;
    activeSlave = -1;
}

/* ---- test control ---- */

void ccpstub_reset(void) { memset(slaves, 0, sizeof(slaves)); activeSlave = -1; communicationLost = 0; }

int ccpstub_setSymbol(int slaveId, const char *name, const char *value) { return defineSymbol(slaveId, name, value); }

void ccpstub_setCommunicationLost(int lost) { communicationLost = lost; }

int ccpstub_addFault(int slaveId, int code, int hard, int soft, int tftdc)
{
    slave_t *s = slave(slaveId);
    if (!s || s->faultCount >= MAX_FAULTS) return NO_SLAVE;
    s->faults[s->faultCount].code = code; s->faults[s->faultCount].hard = hard;
    s->faults[s->faultCount].soft = soft; s->faults[s->faultCount].tftdc = tftdc;
    s->faultCount++;
    return RESULT_OK;
}
