/*
 * Stand-in for Grid.dll, the native table control that FormGrid hosts (the real library is a
 * Windows DLL that cannot be had here). A plain native library, not a table editor: it keeps one
 * table's paths, size and content, and has no window, so the edit messages FormGrid sends to the
 * handle NewCtrl returns reach nothing. Save writes the table file (a "GRID width height" line,
 * then the content LoadFile read) and a white 24-bit bitmap of the set size; LoadFile reads the
 * table file back. Built by simpleledecs.csproj into libGrid.so, which Mono finds for "Grid.dll".
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

static char binPath[4096];
static char bmpPath[4096];
static int width = 1;
static int height = 1;
static char *content;
static int grid = 1;

/* FormGrid marshals its strings as UTF-16; file names need UTF-8. */
static void ToUtf8(const uint16_t *s, char *out, size_t size)
{
	size_t n = 0;
	for (; s != NULL && *s != 0 && n + 4 < size; s++)
	{
		uint32_t c = *s;
		if (c >= 0xD800 && c < 0xDC00 && s[1] >= 0xDC00 && s[1] < 0xE000)
		{
			c = 0x10000 + ((c - 0xD800) << 10) + (*++s - 0xDC00);
		}
		if (c < 0x80)
		{
			out[n++] = (char)c;
		}
		else if (c < 0x800)
		{
			out[n++] = (char)(0xC0 | c >> 6);
			out[n++] = (char)(0x80 | (c & 0x3F));
		}
		else if (c < 0x10000)
		{
			out[n++] = (char)(0xE0 | c >> 12);
			out[n++] = (char)(0x80 | (c >> 6 & 0x3F));
			out[n++] = (char)(0x80 | (c & 0x3F));
		}
		else
		{
			out[n++] = (char)(0xF0 | c >> 18);
			out[n++] = (char)(0x80 | (c >> 12 & 0x3F));
			out[n++] = (char)(0x80 | (c >> 6 & 0x3F));
			out[n++] = (char)(0x80 | (c & 0x3F));
		}
	}
	out[n] = 0;
}

/* The table has no window: the handle only tells FormGrid that the table exists. */
void *NewCtrl(void)
{
	return &grid;
}

void SetBinPath(const uint16_t *path)
{
	ToUtf8(path, binPath, sizeof binPath);
}

void SetBmpPath(const uint16_t *path)
{
	ToUtf8(path, bmpPath, sizeof bmpPath);
}

void SetSize(int w, int h)
{
	width = w > 0 ? w : 1;
	height = h > 0 ? h : 1;
}

/* Reads the table file: its size line, then its content, kept whole. */
void LoadFile(void)
{
	FILE *f = fopen(binPath, "rb");
	char line[64];
	char *body;
	long len;
	if (f == NULL)
	{
		return;
	}
	if (fgets(line, sizeof line, f) != NULL && sscanf(line, "GRID %d %d", &width, &height) == 2)
	{
		len = ftell(f);
		fseek(f, 0, SEEK_END);
		len = ftell(f) - len;
		fseek(f, -len, SEEK_END);
		body = calloc(1, len + 1);
		if (body != NULL && fread(body, 1, len, f) == (size_t)len)
		{
			free(content);
			content = body;
		}
		else
		{
			free(body);
		}
	}
	fclose(f);
}

static void Put32(unsigned char *p, uint32_t v)
{
	p[0] = (unsigned char)v;
	p[1] = (unsigned char)(v >> 8);
	p[2] = (unsigned char)(v >> 16);
	p[3] = (unsigned char)(v >> 24);
}

/* Writes the table file and the table's bitmap, white, at the set size. */
void Save(void)
{
	FILE *f = fopen(binPath, "wb");
	unsigned char head[54] = { 'B', 'M' };
	uint32_t stride = ((uint32_t)width * 3 + 3) & ~3u;
	unsigned char *row;
	int y;
	if (f != NULL)
	{
		fprintf(f, "GRID %d %d\n%s", width, height, content != NULL ? content : "");
		fclose(f);
	}
	f = fopen(bmpPath, "wb");
	row = malloc(stride);
	if (f == NULL || row == NULL)
	{
		if (f != NULL)
			fclose(f);
		free(row);
		return;
	}
	memset(row, 0xFF, stride);
	Put32(head + 2, 54 + stride * height);
	Put32(head + 10, 54);
	Put32(head + 14, 40);
	Put32(head + 18, width);
	Put32(head + 22, height);
	head[26] = 1;
	head[28] = 24;
	Put32(head + 34, stride * height);
	fwrite(head, 1, sizeof head, f);
	for (y = 0; y < height; y++)
	{
		fwrite(row, 1, stride, f);
	}
	fclose(f);
	free(row);
}
