/*
 * Stand-in for OCR.dll, the Windows OCR engine that MainForm and DPXXForm declare with
 * DllImport("OCR.dll") and that is not here. Built as a plain shared library next to
 * Client.exe under a name Mono finds for "OCR.dll".
 *   INIT: the engine starts: reports success (1), loads nothing.
 *   OCR:  recognises nothing: an empty text in the caller's buffer, 0 characters.
 */
#include <stddef.h>

int INIT(const char *dir, int gpuid, int rpc)
{
    (void)dir; (void)gpuid; (void)rpc;
    return 1;
}

int OCR(const unsigned char *image, int length, char *result)
{
    (void)image; (void)length;
    if (result != NULL) result[0] = '\0';
    return 0;
}
