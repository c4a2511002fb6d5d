/* Stands in for Simple MAPI's MAPI32.DLL (MAPISendMail), the Windows mail client's hook: there is
   no mail client here, so each message is written to an outbox folder (environment variable
   MAPI_OUTBOX, default "outbox" under the working folder) as a folder of its own holding
   message.txt (recipients, subject, body) and a copy of each attachment. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>
#include <sys/stat.h>

#define SUCCESS_SUCCESS 0
#define MAPI_E_FAILURE 2
#define MAPI_E_ATTACHMENT_NOT_FOUND 11

/* Laid out as MAPI declares them (ULONG is 32 bits). */
typedef struct { unsigned int reserved, recipClass; char *name, *address; unsigned int eIDSize; void *entryID; } MapiRecipDesc;
typedef struct { unsigned int reserved, flags; int position; char *path, *name; void *type; } MapiFileDesc;
typedef struct
{
    unsigned int reserved;
    char *subject, *noteText, *messageType, *dateReceived, *conversationID;
    unsigned int flags;
    MapiRecipDesc *originator;
    unsigned int recipCount;
    MapiRecipDesc *recips;
    unsigned int fileCount;
    MapiFileDesc *files;
} MapiMessage;

static int copy_file(const char *from, const char *to)
{
    char buf[8192];
    size_t n;
    FILE *in = fopen(from, "rb"), *out;
    if (in == NULL)
        return MAPI_E_ATTACHMENT_NOT_FOUND;
    out = fopen(to, "wb");
    if (out == NULL)
    {
        fclose(in);
        return MAPI_E_FAILURE;
    }
    while ((n = fread(buf, 1, sizeof buf, in)) > 0)
        fwrite(buf, 1, n, out);
    fclose(in);
    return fclose(out) == 0 ? SUCCESS_SUCCESS : MAPI_E_FAILURE;
}

/* Writes the message to a new folder <outbox>/<time>-<pid>-<n>; the session, window, flags and
   reserved arguments are not used. */
unsigned int MAPISendMail(void *session, void *uiParam, MapiMessage *message, unsigned int flags, unsigned int reserved)
{
    static const char *classes[] = { "From", "To", "Cc", "Bcc" };
    static int sent = 0;
    const char *outbox = getenv("MAPI_OUTBOX");
    char folder[4096], path[4096];
    unsigned int i;
    int result = SUCCESS_SUCCESS;
    FILE *f;

    if (outbox == NULL || *outbox == '\0')
        outbox = "outbox";
    mkdir(outbox, 0777);
    snprintf(folder, sizeof folder, "%s/%ld-%d-%d", outbox, (long)time(NULL), (int)getpid(), ++sent);
    if (mkdir(folder, 0777) != 0)
        return MAPI_E_FAILURE;

    snprintf(path, sizeof path, "%s/message.txt", folder);
    f = fopen(path, "w");
    if (f == NULL)
        return MAPI_E_FAILURE;
    for (i = 0; i < message->recipCount; i++)
    {
        MapiRecipDesc *r = &message->recips[i];
        const char *address = r->address != NULL ? r->address : r->name;
        if (address != NULL && strncmp(address, "SMTP:", 5) == 0)
            address += 5;
        fprintf(f, "%s: %s\n", classes[r->recipClass < 4 ? r->recipClass : 1], address != NULL ? address : "");
    }
    fprintf(f, "Subject: %s\n", message->subject != NULL ? message->subject : "");
    for (i = 0; i < message->fileCount; i++)
    {
        MapiFileDesc *a = &message->files[i];
        const char *name = a->name;
        if (name == NULL || *name == '\0')
            name = strrchr(a->path, '/') != NULL ? strrchr(a->path, '/') + 1 : a->path;
        fprintf(f, "Attachment: %s\n", name);
        snprintf(path, sizeof path, "%s/%s", folder, name);
        if (result == SUCCESS_SUCCESS)
            result = copy_file(a->path, path);
    }
    fprintf(f, "\n%s\n", message->noteText != NULL ? message->noteText : "");
    if (fclose(f) != 0 && result == SUCCESS_SUCCESS)
        result = MAPI_E_FAILURE;
    return result;
}
