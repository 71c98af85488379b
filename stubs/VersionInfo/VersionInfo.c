/*
 * Stand-in for VersionInfo.dll, the version dialog DLL that DalmeVik.Config.Tool/AboutDialog.cs
 * calls (ShowVersionDlg); that DLL does not exist on these machines. Built into libVersionInfo.so.
 * In place of the dialog it prints the install GUID, bitmap path and locale it was given on
 * standard output. The strings come as UTF-16 (CharSet.Unicode) and are printed as UTF-8.
 */
#include <stdio.h>
#include <stdint.h>

static void put(const uint16_t *s)
{
	for (; s && *s; s++) {
		uint32_t c = *s;
		if (c >= 0xD800 && c < 0xDC00 && s[1] >= 0xDC00 && s[1] < 0xE000)
			c = 0x10000 + ((c - 0xD800) << 10) + (*++s - 0xDC00);
		if (c < 0x80)
			putchar(c);
		else if (c < 0x800)
			printf("%c%c", 0xC0 | c >> 6, 0x80 | (c & 0x3F));
		else if (c < 0x10000)
			printf("%c%c%c", 0xE0 | c >> 12, 0x80 | (c >> 6 & 0x3F), 0x80 | (c & 0x3F));
		else
			printf("%c%c%c%c", 0xF0 | c >> 18, 0x80 | (c >> 12 & 0x3F), 0x80 | (c >> 6 & 0x3F), 0x80 | (c & 0x3F));
	}
}

void ShowVersionDlg(const uint16_t *guid, const uint16_t *bmpFile, int locale)
{
	printf("VersionInfo: GUID ");
	put(guid);
	printf(", bitmap ");
	put(bmpFile);
	printf(", locale %d\n", locale);
	fflush(stdout);
}
