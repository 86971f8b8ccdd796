/* Stand-in for Windows' msi.dll: the MsiInterop functions that BrandingTool calls, over
 * Debian's libmsi. Built as stubs/lib/libmsi.dll.so, which Mono finds for [DllImport("msi.dll")]
 * when LD_LIBRARY_PATH holds stubs/lib.
 * Handles are small numbers, as on Windows, not memory; a table maps each handle to its object,
 * and other values find none. */
#include <libmsi.h>
#include <string.h>

typedef guint32 UINT;
typedef gunichar2 WCHAR;
typedef struct Handle Handle;

static GHashTable *handles;

static Handle *new_handle(gpointer obj)
{
    static guint last;
    Handle *h = GUINT_TO_POINTER(++last);
    if (!handles) handles = g_hash_table_new(NULL, NULL);
    g_hash_table_insert(handles, h, obj);
    return h;
}

static gpointer object_of(Handle *h, GType type)
{
    gpointer obj = handles && h ? g_hash_table_lookup(handles, h) : NULL;
    return obj && G_TYPE_CHECK_INSTANCE_TYPE(obj, type) ? obj : NULL;
}

static UINT error_code(GError *error)
{
    static const UINT codes[] = { 0, 5, 6, 8, 13, 14, 87, 110, 120, 234, 1168, 1246, 1608, 1615,
                                  1616, 1627, 1628, 1629, 1804 };
    UINT rc = 1627;
    if (error && error->domain == LIBMSI_RESULT_ERROR && error->code >= 0
        && error->code < (int)G_N_ELEMENTS(codes))
        rc = codes[error->code];
    g_clear_error(&error);
    return rc;
}

static gchar *utf8(const WCHAR *s) { return s ? g_utf16_to_utf8(s, -1, NULL, NULL, NULL) : NULL; }

UINT MsiOpenDatabaseW(const WCHAR *path, const WCHAR *persist, Handle **db)
{
    static const guint flags[] = { LIBMSI_DB_FLAGS_READONLY, LIBMSI_DB_FLAGS_TRANSACT, 0,
                                   LIBMSI_DB_FLAGS_CREATE | LIBMSI_DB_FLAGS_TRANSACT,
                                   LIBMSI_DB_FLAGS_CREATE };
    GError *error = NULL;
    gsize mode = (gsize)persist;
    gchar *file = utf8(path);
    LibmsiDatabase *d;
    if (mode >= G_N_ELEMENTS(flags)) { g_free(file); return 87; }
    d = libmsi_database_new(file, flags[mode], NULL, &error);
    g_free(file);
    if (!d) return error_code(error);
    *db = new_handle(d);
    return 0;
}

UINT MsiDatabaseOpenViewW(Handle *db, const WCHAR *sql, Handle **view)
{
    LibmsiDatabase *d = object_of(db, LIBMSI_TYPE_DATABASE);
    GError *error = NULL;
    gchar *query = utf8(sql);
    LibmsiQuery *q;
    if (!d) { g_free(query); return 6; }
    q = libmsi_query_new(d, query, &error);
    g_free(query);
    if (!q) return error_code(error);
    *view = new_handle(q);
    return 0;
}

UINT MsiViewExecute(Handle *view, Handle *record)
{
    LibmsiQuery *q = object_of(view, LIBMSI_TYPE_QUERY);
    GError *error = NULL;
    if (!q) return 6;
    return libmsi_query_execute(q, record ? object_of(record, LIBMSI_TYPE_RECORD) : NULL, &error)
        ? 0 : error_code(error);
}

UINT MsiViewFetch(Handle *view, Handle **record)
{
    LibmsiQuery *q = object_of(view, LIBMSI_TYPE_QUERY);
    GError *error = NULL;
    LibmsiRecord *r;
    if (!q) return 6;
    r = libmsi_query_fetch(q, &error);
    if (!r) return error ? error_code(error) : 259;
    *record = new_handle(r);
    return 0;
}

UINT MsiViewClose(Handle *view)
{
    LibmsiQuery *q = object_of(view, LIBMSI_TYPE_QUERY);
    GError *error = NULL;
    if (!q) return 6;
    return libmsi_query_close(q, &error) ? 0 : error_code(error);
}

UINT MsiDatabaseCommit(Handle *db)
{
    LibmsiDatabase *d = object_of(db, LIBMSI_TYPE_DATABASE);
    GError *error = NULL;
    if (!d) return 6;
    return libmsi_database_commit(d, &error) ? 0 : error_code(error);
}

UINT MsiCloseHandle(Handle *h)
{
    gpointer obj = object_of(h, G_TYPE_OBJECT);
    if (!obj) return 6;
    g_object_unref(obj);
    g_hash_table_remove(handles, h);
    return 0;
}

Handle *MsiCreateRecord(UINT count) { return new_handle(libmsi_record_new(count)); }

int MsiRecordGetInteger(Handle *record, UINT field)
{
    LibmsiRecord *r = object_of(record, LIBMSI_TYPE_RECORD);
    return r ? libmsi_record_get_int(r, field) : (int)LIBMSI_NULL_INT;
}

UINT MsiRecordSetInteger(Handle *record, UINT field, int value)
{
    LibmsiRecord *r = object_of(record, LIBMSI_TYPE_RECORD);
    if (!r) return 6;
    return libmsi_record_set_int(r, field, value) ? 0 : 87;
}

UINT MsiRecordGetStringW(Handle *record, UINT field, WCHAR *buffer, UINT *size)
{
    LibmsiRecord *r = object_of(record, LIBMSI_TYPE_RECORD);
    gchar *s;
    glong len = 0;
    WCHAR *w;
    UINT rc = 0;
    if (!r) return 6;
    s = libmsi_record_get_string(r, field);
    w = g_utf8_to_utf16(s ? s : "", -1, NULL, &len, NULL);
    g_free(s);
    if (buffer && *size > 0) {
        glong n = (UINT)len >= *size ? (glong)*size - 1 : len;
        if (n < len) rc = 234;
        memcpy(buffer, w, n * sizeof(WCHAR));
        buffer[n] = 0;
    }
    *size = (UINT)len;
    g_free(w);
    return rc;
}

UINT MsiRecordSetStringW(Handle *record, UINT field, const WCHAR *value)
{
    LibmsiRecord *r = object_of(record, LIBMSI_TYPE_RECORD);
    gchar *s = utf8(value);
    gboolean ok = r && libmsi_record_set_string(r, field, s);
    g_free(s);
    return r ? (ok ? 0 : 87) : 6;
}

UINT MsiRecordSetStreamW(Handle *record, UINT field, const WCHAR *path)
{
    LibmsiRecord *r = object_of(record, LIBMSI_TYPE_RECORD);
    gchar *file = utf8(path);
    gboolean ok = r && libmsi_record_load_stream(r, field, file);
    g_free(file);
    return r ? (ok ? 0 : 110) : 6;
}
