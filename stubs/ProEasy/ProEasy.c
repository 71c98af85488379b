/*
 * Stand-in for ProEasy.dll, the API of the device-communication server that
 * DalmeVik.Config/ProEasy/ProEasyAPI.cs calls; that server does not exist on these
 * machines. Built into libProEasy.so. It serves an NPX project read from the plain-text file
 * named by the environment variable PROEASY_NPX (see sample.npx for the format), computes the
 * data sizes and device addresses the real API gives, and keeps its own table of error messages.
 * Structs follow ProEasyDefinition.cs; every call returns 0 for success.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdint.h>
#include <ctype.h>
#include <arpa/inet.h>

#define ERR_NODE_INFO	(-1062206947)	/* TERRCODE_PSIF_NOT_FIND_NODE_INFO */
#define ERR_NO_NODE	(-1062206894)	/* TERRCODE_NAMEPARSER_NODE_NOTHING */
#define ERR_NO_MACHINE	(-1062206893)	/* TERRCODE_NAMEPARSER_MACHINE_NOTING */
#define ERR_BAD_DEVICE	(-1062206891)	/* TERRCODE_NAMEPARSER_BAD_DEVICE */
#define CONFIGERR_BIAS	((int)0xC0B00751)	/* ConfigErrorCodes.cs */
#define KIND_GROUP	0x8000
#define KIND_SHEET	0x9000

typedef struct { char MachineName[66]; char ProtoclDriverDLLName[66]; } NPX_MachineInformation;
typedef struct {
	char NPXFilePath[522]; char Title[512];
	uint8_t Major, Minor, Provisional;
	uint32_t CompileTime, NPJBuildNumber, NodeCount, GlobalConstCount;
} NPX_NPXInformation;
typedef struct { uint32_t IPAdr; uint16_t LocalNumber; uint8_t NodeType; char NodeName[66]; int32_t MachineCount; } NPX_NodeInformation;
typedef struct { char ProtoclDriverName[514]; } NPX_ProtoclDriverInformation;
typedef struct {
	uint16_t AppKind, DataCount; uint32_t SizeOf;
	char SymbolName[65]; char pad1[3]; char DeviceAddress[257]; char pad2[3];
} NPX_SymbolInformation;
typedef struct { char SymbolSheetName[66]; uint8_t SheetKind; } NPX_SymbolSheetInformation;

_Static_assert(sizeof(NPX_NPXInformation) == 1056, "layout");
_Static_assert(sizeof(NPX_NodeInformation) == 80, "layout");
_Static_assert(sizeof(NPX_SymbolInformation) == 336, "layout");
_Static_assert(sizeof(NPX_SymbolSheetInformation) == 67, "layout");

/* The project: nodes, their machines, the machines' sheets and symbols (full dotted names). */
typedef struct { char name[66]; uint8_t type; uint16_t local; uint32_t ip; } Node;
typedef struct { int node; char name[66], dll[66], driver[514]; } Machine;
typedef struct { int machine; char name[66]; uint8_t kind; } Sheet;
typedef struct { int machine; char name[256]; uint16_t kind, count; char dev[257]; char *comment; } Symbol;

static NPX_NPXInformation npx;
static Node nodes[64];
static Machine machines[256];
static Sheet sheets[256];
static Symbol symbols[1024];
static int nodeCount, machineCount, sheetCount, symbolCount, loaded, apiVersion = 5000;

/* Per app kind: bits of one item and the most items one device access can carry. */
static const struct { uint16_t kind, bits; int max; } kinds[] = {
	{1, 1, 4096}, {2, 16, 256}, {3, 16, 256}, {4, 16, 256}, {5, 16, 256},
	{6, 32, 128}, {7, 32, 128}, {8, 32, 128}, {9, 32, 128}, {10, 32, 128},
	{11, 64, 64}, {12, 16, 256}, {KIND_GROUP, 0, 1},
};

static const struct { int code; const char *text; } messages[] = {
	{CONFIGERR_BIAS + 0, "The node type does not match."},
	{CONFIGERR_BIAS + 1, "The node could not be found."},
	{CONFIGERR_BIAS + 2, "The machine could not be found."},
	{CONFIGERR_BIAS + 3, "The symbol sheet could not be found."},
	{CONFIGERR_BIAS + 4, "The symbol could not be found."},
	{CONFIGERR_BIAS + 5, "The device address does not match."},
	{CONFIGERR_BIAS + 6, "The device address is not valid."},
	{CONFIGERR_BIAS + 7, "The tag name does not match."},
	{CONFIGERR_BIAS + 8, "The tag data type does not match."},
	{CONFIGERR_BIAS + 9, "The tag data count does not match."},
	{CONFIGERR_BIAS + 10, "The data count is outside the supported range."},
	{CONFIGERR_BIAS + 11, "Another tag has the same name."},
	{CONFIGERR_BIAS + 12, "This NPX file version does not support OPC data access."},
	{CONFIGERR_BIAS + 13, "The number of tags exceeds the limit of the OPC server."},
	{CONFIGERR_BIAS + 14, "The total size of all tags exceeds the limit of the OPC server."},
	{CONFIGERR_BIAS + 32, "{0}The value '{1}' is not valid."},
	{CONFIGERR_BIAS + 33, "{0}The value '{1}' is not one of the allowed values."},
	{CONFIGERR_BIAS + 34, "{0}The value '{1}' is not numeric."},
	{CONFIGERR_BIAS + 35, "{0}The value must be from {1} to {2}."},
	{CONFIGERR_BIAS + 36, "{0}The length must be from {1} to {2}."},
	{CONFIGERR_BIAS + 37, "{0}These characters are not allowed: {1}"},
	{CONFIGERR_BIAS + 38, "{0}The value '{1}' is not a valid real number."},
	{CONFIGERR_BIAS + 39, "{0}The value '{1}' has too many decimal places."},
	{CONFIGERR_BIAS + 40, "{0}The value must be at least {1} and less than {2}."},
	{CONFIGERR_BIAS + 41, "{0}The value must be greater than {1} and at most {2}."},
	{CONFIGERR_BIAS + 48, "The number of tags exceeds the most the OPC server supports."},
	{CONFIGERR_BIAS + 49, "The total size of all tags exceeds the most the OPC server supports."},
	{CONFIGERR_BIAS + 50, "The parameter is not valid."},
	{CONFIGERR_BIAS + 51, "An item with this name already exists."},
	{CONFIGERR_BIAS + 52, "A group array node is included."},
	{CONFIGERR_BIAS + 53, "The type of the imported item does not match the type of the item where it is inserted."},
	{CONFIGERR_BIAS + 54, "The OPC server is not registered."},
	{CONFIGERR_BIAS + 55, "Connecting to the OPC server failed."},
	{CONFIGERR_BIAS + 56, "The OPC server did not accept the shutdown request."},
	{CONFIGERR_BIAS + 57, "The file could not be found."},
	{CONFIGERR_BIAS + 58, "An I/O error occurred."},
	{CONFIGERR_BIAS + 59, "A security error occurred."},
	{CONFIGERR_BIAS + 60, "The file could not be accessed for lack of permission."},
	{CONFIGERR_BIAS + 61, "The XML schema validation failed."},
	{CONFIGERR_BIAS + 62, "The XML document is not valid."},
	{CONFIGERR_BIAS + 63, "Nothing is written to the file because there are no OPC TagLink values."},
	{CONFIGERR_BIAS + 64, "The OPC TagLink file could not be opened."},
	{CONFIGERR_BIAS + 65, "The same scan cycle is registered twice for one node."},
	{CONFIGERR_BIAS + 79, "An unknown error occurred."},
	{ERR_NODE_INFO, "The node is not in the NPX project."},
	{ERR_NO_NODE, "The name holds no known node."},
	{ERR_NO_MACHINE, "The name holds no known machine."},
	{ERR_BAD_DEVICE, "The symbol or device address is not valid."},
};

static void copy(char *to, size_t size, const char *from)
{
	snprintf(to, size, "%s", from ? from : "");
}

static int findNode(const char *name)
{
	for (int i = 0; i < nodeCount; i++)
		if (!strcmp(nodes[i].name, name))
			return i;
	return -1;
}

/* The machine of a node index by name, or -1. */
static int machineOf(int node, const char *name)
{
	for (int i = 0; i < machineCount; i++)
		if (machines[i].node == node && !strcmp(machines[i].name, name))
			return i;
	return -1;
}

/* Reads the project named by PROEASY_NPX once; later calls answer from memory until EasyInit. */
static int load(void)
{
	const char *path = getenv("PROEASY_NPX");
	FILE *file;
	char line[2048];
	if (loaded)
		return 0;
	if (!path || !(file = fopen(path, "r")))
		return CONFIGERR_BIAS + 57;
	while (fgets(line, sizeof line, file)) {
		char *f[9] = {0}, *rest = line;
		int n = 0, i;
		line[strcspn(line, "\r\n")] = 0;
		while (rest && n < 9)
			f[n++] = strsep(&rest, "|");
		if (!strcmp(f[0], "npx") && n >= 8) {
			copy(npx.NPXFilePath, 522, f[1]);
			copy(npx.Title, 512, f[2]);
			npx.Major = atoi(f[3]);
			npx.Minor = atoi(f[4]);
			npx.Provisional = atoi(f[5]);
			npx.NPJBuildNumber = strtoul(f[6], NULL, 10);
			npx.CompileTime = strtoul(f[7], NULL, 10);
		} else if (!strcmp(f[0], "node") && n >= 5 && nodeCount < 64) {
			Node *d = &nodes[nodeCount++];
			copy(d->name, 66, f[1]);
			d->type = atoi(f[2]);
			d->local = atoi(f[3]);
			d->ip = inet_addr(f[4]);
		} else if (!strcmp(f[0], "machine") && n >= 5 && machineCount < 256) {
			if ((i = findNode(f[1])) < 0)
				continue;
			Machine *m = &machines[machineCount++];
			m->node = i;
			copy(m->name, 66, f[2]);
			copy(m->dll, 66, f[3]);
			copy(m->driver, 514, f[4]);
		} else if ((!strcmp(f[0], "sheet") || !strcmp(f[0], "symbol")) && n >= 5) {
			if ((i = machineOf(findNode(f[1]), f[2])) < 0)
				continue;
			if (f[0][1] == 'h' && sheetCount < 256) {
				sheets[sheetCount].machine = i;
				copy(sheets[sheetCount].name, 66, f[3]);
				sheets[sheetCount].kind = atoi(f[4]);
				if (sheets[sheetCount++].kind == 2)
					npx.GlobalConstCount++;
			} else if (f[0][1] == 'y' && n >= 7 && symbolCount < 1024) {
				Symbol *s = &symbols[symbolCount++];
				s->machine = i;
				copy(s->name, 256, f[3]);
				s->kind = atoi(f[4]);
				s->count = atoi(f[5]);
				copy(s->dev, 257, f[6]);
				s->comment = n > 7 ? strdup(f[7]) : NULL;
			}
		}
	}
	fclose(file);
	npx.NodeCount = nodeCount;
	loaded = 1;
	return 0;
}

/* Loads the project and finds a node by name; returns a negative error code, missing when the node is unknown. */
static int loadNode(const char *name, int missing)
{
	int n = load();
	if (n)
		return n;
	return (n = findNode(name)) < 0 ? missing : n;
}

/* Finds the machine of a node and machine name; returns a negative error code when either is unknown. */
static int findMachine(const char *node, const char *machine, int noNode)
{
	int n = loadNode(node, noNode);
	if (n < 0)
		return n;
	return (n = machineOf(n, machine)) < 0 ? ERR_NO_MACHINE : n;
}

/* Splits "node.machine" as the name parser does. */
static int parseNodeMachine(const char *nodeMachine)
{
	char node[256];
	const char *dot = strchr(nodeMachine, '.');
	if (!dot)
		return findNode(nodeMachine) < 0 ? ERR_NO_NODE : ERR_NO_MACHINE;
	snprintf(node, sizeof node, "%.*s", (int)(dot - nodeMachine), nodeMachine);
	return findMachine(node, dot + 1, ERR_NO_NODE);
}

/* The symbol of a machine by full name: a symbol index, or -1 - sheet index for a sheet, or 0x7fffffff. */
static int findSymbol(int machine, const char *name)
{
	int i;
	for (i = 0; i < symbolCount; i++)
		if (symbols[i].machine == machine && !strcmp(symbols[i].name, name))
			return i;
	for (i = 0; i < sheetCount; i++)
		if (sheets[i].machine == machine && !strcmp(sheets[i].name, name))
			return -1 - i;
	return 0x7fffffff;
}

static int isMember(const Symbol *s, int machine, const char *parent)
{
	size_t len = strlen(parent);
	return s->machine == machine && !strncmp(s->name, parent, len) && s->name[len] == '.' && !strchr(s->name + len + 1, '.');
}

static int kindIndex(uint16_t kind)
{
	for (int i = 0; i < (int)(sizeof kinds / sizeof kinds[0]); i++)
		if (kinds[i].kind == kind)
			return i;
	return -1;
}

int EasySizeofBinData(uint16_t appKind, uint16_t count)
{
	int k = kindIndex(appKind);
	return k < 0 ? 0 : (count * kinds[k].bits + 15) / 16 * 2;
}

int EasyGetDeviceAccessMaxFormAppkind(uint16_t appKind)
{
	int k = kindIndex(appKind);
	return k < 0 ? 0 : kinds[k].max;
}

/* Bytes of a symbol; a group or sheet holds the sum of its members for each of its items. */
static uint32_t symbolSize(int machine, const char *name, uint16_t kind, uint16_t count)
{
	uint32_t sum = 0;
	if (kind != KIND_GROUP && kind != KIND_SHEET)
		return EasySizeofBinData(kind, count);
	for (int i = 0; i < symbolCount; i++)
		if (isMember(&symbols[i], machine, name))
			sum += symbolSize(machine, symbols[i].name, symbols[i].kind, symbols[i].count);
	return sum * (count ? count : 1);
}

static void fillSymbol(NPX_SymbolInformation *info, int machine, int s)
{
	const char *name = s >= 0 ? symbols[s].name : sheets[-1 - s].name, *dot = strrchr(name, '.');
	memset(info, 0, sizeof *info);
	info->AppKind = s >= 0 ? symbols[s].kind : KIND_SHEET;
	info->DataCount = s >= 0 ? symbols[s].count : 1;
	info->SizeOf = symbolSize(machine, name, info->AppKind, info->DataCount);
	copy(info->SymbolName, 65, dot ? dot + 1 : name);
	copy(info->DeviceAddress, 257, s >= 0 ? symbols[s].dev : "");
}

/* Reads the project file anew, as a new session of the server would. */
int EasyInit(void)
{
	while (symbolCount)
		free(symbols[--symbolCount].comment);
	nodeCount = machineCount = sheetCount = loaded = 0;
	memset(&npx, 0, sizeof npx);
	return load();
}

int EasyTermServer(void)
{
	return 0;
}

int EasyLoadErrorMessageExW(int code, uint16_t *message)
{
	char text[1024];
	int i, known = 0;
	snprintf(text, sizeof text, "Error %d (0x%08X).", code, (unsigned)code);
	for (i = 0; i < (int)(sizeof messages / sizeof messages[0]); i++)
		if (messages[i].code == code) {
			copy(text, sizeof text, messages[i].text);
			known = 1;
		}
	for (i = 0; text[i]; i++)
		message[i] = (unsigned char)text[i];
	message[i] = 0;
	return known;
}

int NPX_GetNPXInfo(NPX_NPXInformation *info)
{
	int r = load();
	if (!r)
		*info = npx;
	return r;
}

int EasyGetAPICompatibilityVersion(void)
{
	return apiVersion;
}

int EasySetAPICompatibilityVersion(int version)
{
	apiVersion = version;
	return 0;
}

static void fillNode(NPX_NodeInformation *info, int n)
{
	memset(info, 0, sizeof *info);
	info->IPAdr = nodes[n].ip;
	info->LocalNumber = nodes[n].local;
	info->NodeType = nodes[n].type;
	copy(info->NodeName, 66, nodes[n].name);
	for (int i = 0; i < machineCount; i++)
		info->MachineCount += machines[i].node == n;
}

int NPX_GetNodeInfoFromIndex(uint32_t index, int max, NPX_NodeInformation *infos, int *got)
{
	int r = load();
	*got = 0;
	for (uint32_t i = index; !r && i < (uint32_t)nodeCount && *got < max; i++)
		fillNode(&infos[(*got)++], i);
	return r;
}

int NPX_GetNodeInfoFromNodeName(const char *name, NPX_NodeInformation *info)
{
	int n = loadNode(name, ERR_NODE_INFO);
	if (n < 0)
		return n;
	fillNode(info, n);
	return 0;
}

static void fillMachine(NPX_MachineInformation *info, int m)
{
	memset(info, 0, sizeof *info);
	copy(info->MachineName, 66, machines[m].name);
	copy(info->ProtoclDriverDLLName, 66, machines[m].dll);
}

int NPX_GetMachineInfoFromIndex(const char *node, uint32_t index, int max, NPX_MachineInformation *infos, int *got)
{
	int n = loadNode(node, ERR_NODE_INFO), seen = 0;
	*got = 0;
	if (n < 0)
		return n;
	for (int i = 0; i < machineCount && *got < max; i++)
		if (machines[i].node == n && seen++ >= (int)index)
			fillMachine(&infos[(*got)++], i);
	return 0;
}

int NPX_GetMachineInfoFromMachineName(const char *node, const char *machine, NPX_MachineInformation *info)
{
	int m = findMachine(node, machine, ERR_NODE_INFO);
	if (m < 0)
		return m;
	fillMachine(info, m);
	return 0;
}

int NPX_GetSymbolSheetInfo(const char *node, const char *machine, int type, uint32_t index, int max, NPX_SymbolSheetInformation *infos, int *got)
{
	int m = findMachine(node, machine, ERR_NODE_INFO), seen = 0;
	*got = 0;
	if (m < 0)
		return m;
	for (int i = 0; i < sheetCount && *got < max; i++)
		if (sheets[i].machine == m && (sheets[i].kind & type) && seen++ >= (int)index) {
			copy(infos[*got].SymbolSheetName, 66, sheets[i].name);
			infos[(*got)++].SheetKind = sheets[i].kind;
		}
	return 0;
}

int NPX_GetCountOfSymbolSheet(const char *node, const char *machine, int type, int *count)
{
	int m = findMachine(node, machine, ERR_NODE_INFO);
	*count = 0;
	if (m < 0)
		return m;
	for (int i = 0; i < sheetCount; i++)
		*count += sheets[i].machine == m && (sheets[i].kind & type);
	return 0;
}

int NPX_GetProtoclDriverInfo(const char *node, const char *machine, NPX_ProtoclDriverInformation *info)
{
	int m = findMachine(node, machine, ERR_NODE_INFO);
	if (m < 0)
		return m;
	copy(info->ProtoclDriverName, 514, machines[m].driver);
	return 0;
}

int GetCountOfSymbolMember(const char *nodeMachine, const char *name, int *count)
{
	int m = parseNodeMachine(nodeMachine);
	*count = 0;
	if (m < 0)
		return m;
	if (findSymbol(m, name) == 0x7fffffff)
		return ERR_BAD_DEVICE;
	for (int i = 0; i < symbolCount; i++)
		*count += isMember(&symbols[i], m, name);
	return 0;
}

/* Record 0 is the symbol itself, then its direct members, up to max records. */
int NPX_GetSymbolInformationWithComment(const char *nodeMachine, const char *name, int max, char *sheet, NPX_SymbolInformation *infos, int *got, char **comments)
{
	int m = parseNodeMachine(nodeMachine), s;
	*got = 0;
	if (m < 0)
		return m;
	if ((s = findSymbol(m, name)) == 0x7fffffff)
		return ERR_BAD_DEVICE;
	snprintf(sheet, 66, "%.*s", (int)strcspn(name, "."), name);
	for (int i = -1; i < symbolCount && *got < max; i++)
		if (i < 0 || isMember(&symbols[i], m, name)) {
			int k = i < 0 ? s : i;
			if (comments)
				comments[*got] = k >= 0 ? symbols[k].comment : NULL;
			fillSymbol(&infos[(*got)++], m, k);
		}
	return 0;
}

int GetSymbolInformation(const char *nodeMachine, const char *name, int max, char *sheet, NPX_SymbolInformation *infos, int *got)
{
	return NPX_GetSymbolInformationWithComment(nodeMachine, name, max, sheet, infos, got, NULL);
}

int SizeOfSymbol(const char *nodeMachine, const char *name, int *size)
{
	NPX_SymbolInformation info;
	char sheet[66];
	int got, r = NPX_GetSymbolInformationWithComment(nodeMachine, name, 1, sheet, &info, &got, NULL);
	*size = r ? 0 : (int)info.SizeOf;
	return r;
}

/*
 * The device address of a symbol (or of a device address given as such: letters, then digits),
 * moved on by offset items; the digits keep their width. The app kind does not change it.
 */
int ChgSymbolToDevName(const char *nodeMachine, const char *name, char *device, uint16_t offset, uint16_t appKind)
{
	int m = parseNodeMachine(nodeMachine), s, letters = 0, digits;
	const char *address = name;
	char prefix[16];
	if (m < 0)
		return m;
	if ((s = findSymbol(m, name)) >= 0 && s != 0x7fffffff && symbols[s].dev[0])
		address = symbols[s].dev;
	while (isalpha((unsigned char)address[letters]) && letters < 15)
		prefix[letters] = toupper((unsigned char)address[letters]), letters++;
	prefix[letters] = 0;
	digits = strspn(address + letters, "0123456789");
	if (!letters || !digits || digits > 9 || address[letters + digits])
		return ERR_BAD_DEVICE;
	snprintf(device, 257, "%s%0*lu", prefix, digits, strtoul(address + letters, NULL, 10) + offset);
	return 0;
}
