/* Stand-in for the host Studio's native StudioToolkit.dll, which can't be had outside the host.
   Studio's current UI language is read from the environment variable STUDIO_LANGUAGE, which
   stands in for Studio's language option (for example de-DE); it is empty when that is unset. */
#include <stdint.h>
#include <stdlib.h>

/* Copies the language name into buffer as UTF-16, at most length - 1 characters and a
   terminating zero, and returns buffer. Culture names are ASCII, so each byte is one character. */
uint16_t *UNGetCurrentLanguage(uint16_t *buffer, int length)
{
    const char *language = getenv("STUDIO_LANGUAGE");
    int i = 0;

    if (buffer == NULL || length <= 0)
    {
        return buffer;
    }
    while (language != NULL && language[i] != '\0' && i < length - 1)
    {
        buffer[i] = (unsigned char)language[i];
        i++;
    }
    buffer[i] = 0;
    return buffer;
}
