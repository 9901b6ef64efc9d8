/*
 * Stand-in for matrix.dll, the dot-matrix label printer driver that frmPrintLabel calls
 * (PrintMatrixLine, GetPrinterList; the device and its driver are not available here).
 * It offers one stand-in printer and appends every printed line to a text file, so the
 * label text the program composed can be read: $MATRIX_PRINT_FILE, or matrix_print.txt
 * in the working directory. Built by build.sh into the program's folder as matrix.dll
 * (an ELF shared library under that name, which is what Mono's DllImport loads).
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define STANDIN_PRINTER "Epson (matrix.dll stand-in)"

/* Writes "name;" (each name ends with ';') into a new malloc'd string: Mono takes
 * the ref string back and frees it. Returns the number of printers. */
int GetPrinterList(char **printerList)
{
	const char *list = STANDIN_PRINTER ";";
	char *s = malloc(strlen(list) + 1);
	if (s == NULL)
		return 0;
	strcpy(s, list);
	*printerList = s;
	return 1;
}

/* Appends the line to the print file; 1 on success, 0 on failure. */
int PrintMatrixLine(const char *printerName, const char *content)
{
	const char *path = getenv("MATRIX_PRINT_FILE");
	FILE *f = fopen(path != NULL && *path != '\0' ? path : "matrix_print.txt", "a");
	if (f == NULL)
		return 0;
	fprintf(f, "%s\n", content != NULL ? content : "");
	fclose(f);
	return 1;
}
