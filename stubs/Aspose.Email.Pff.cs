// Stand-in for Aspose.Email (paid, not usable): the part that reads PST/OST files. It hands the
// work to Debian's libpff (libpff.so.1) and reads MAPI properties by tag; named properties are
// looked up by their LID, which libpff resolves through the file's name-to-id map.
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Aspose.Email
{
    internal static class Pff
    {
        // A handle that libpff returns is passed by ref and must be IntPtr.Zero on the call:
        // libpff refuses to overwrite a value that is already set.
        private const string Lib = "libpff.so.1";
        private const byte MatchAnyValueType = 0x01;

        [DllImport(Lib)] internal static extern int libpff_file_initialize(ref IntPtr file, IntPtr error);
        [DllImport(Lib)] internal static extern int libpff_file_open(IntPtr file, byte[] filename, int accessFlags, IntPtr error);
        [DllImport(Lib)] internal static extern int libpff_file_close(IntPtr file, IntPtr error);
        [DllImport(Lib)] internal static extern int libpff_file_free(ref IntPtr file, IntPtr error);
        [DllImport(Lib)] internal static extern int libpff_file_get_root_folder(IntPtr file, ref IntPtr folder, IntPtr error);
        [DllImport(Lib)] internal static extern int libpff_folder_get_number_of_sub_folders(IntPtr folder, out int count, IntPtr error);
        [DllImport(Lib)] internal static extern int libpff_folder_get_sub_folder(IntPtr folder, int index, ref IntPtr subFolder, IntPtr error);
        [DllImport(Lib)] internal static extern int libpff_folder_get_utf8_name_size(IntPtr folder, out IntPtr size, IntPtr error);
        [DllImport(Lib)] internal static extern int libpff_folder_get_utf8_name(IntPtr folder, byte[] name, IntPtr size, IntPtr error);
        [DllImport(Lib)] internal static extern int libpff_folder_get_number_of_sub_messages(IntPtr folder, out int count, IntPtr error);
        [DllImport(Lib)] internal static extern int libpff_folder_get_sub_message(IntPtr folder, int index, ref IntPtr message, IntPtr error);
        [DllImport(Lib)] internal static extern int libpff_item_get_number_of_record_sets(IntPtr item, out int count, IntPtr error);
        [DllImport(Lib)] private static extern int libpff_item_get_record_set_by_index(IntPtr item, int index, ref IntPtr recordSet, IntPtr error);
        [DllImport(Lib)] private static extern int libpff_record_set_free(ref IntPtr recordSet, IntPtr error);
        [DllImport(Lib)] private static extern int libpff_record_set_get_entry_by_type(IntPtr recordSet, uint entryType, uint valueType, ref IntPtr entry, byte flags, IntPtr error);
        [DllImport(Lib)] private static extern int libpff_record_entry_free(ref IntPtr entry, IntPtr error);
        [DllImport(Lib)] private static extern int libpff_record_entry_get_data_size(IntPtr entry, out IntPtr size, IntPtr error);
        [DllImport(Lib)] private static extern int libpff_record_entry_get_data(IntPtr entry, byte[] data, IntPtr size, IntPtr error);
        [DllImport(Lib)] private static extern int libpff_record_entry_get_data_as_utf8_string_size(IntPtr entry, out IntPtr size, IntPtr error);
        [DllImport(Lib)] private static extern int libpff_record_entry_get_data_as_utf8_string(IntPtr entry, byte[] text, IntPtr size, IntPtr error);
        [DllImport(Lib)] private static extern int libpff_record_entry_get_data_as_filetime(IntPtr entry, out long filetime, IntPtr error);
        [DllImport(Lib)] private static extern int libpff_record_entry_get_data_as_32bit_integer(IntPtr entry, out int value, IntPtr error);
        [DllImport(Lib)] internal static extern int libpff_message_get_recipients(IntPtr message, ref IntPtr recipients, IntPtr error);
        [DllImport(Lib)] internal static extern int libpff_message_get_number_of_attachments(IntPtr message, out int count, IntPtr error);
        [DllImport(Lib)] internal static extern int libpff_message_get_attachment(IntPtr message, int index, ref IntPtr attachment, IntPtr error);
        [DllImport(Lib)] internal static extern int libpff_message_get_rtf_body_size(IntPtr message, out IntPtr size, IntPtr error);
        [DllImport(Lib)] internal static extern int libpff_message_get_rtf_body(IntPtr message, byte[] body, IntPtr size, IntPtr error);
        [DllImport(Lib)] internal static extern int libpff_attachment_get_data_size(IntPtr attachment, out long size, IntPtr error);
        [DllImport(Lib)] internal static extern IntPtr libpff_attachment_data_read_buffer(IntPtr attachment, byte[] buffer, IntPtr size, IntPtr error);

        internal static string Utf8(byte[] text)
        {
            int length = Array.IndexOf(text, (byte)0);
            return Encoding.UTF8.GetString(text, 0, length < 0 ? text.Length : length);
        }

        /// <summary>Reads one property of an item's record set; null when the item lacks it.</summary>
        private static T Read<T>(IntPtr item, int set, uint id, Func<IntPtr, T> read) where T : class
        {
            IntPtr recordSet = IntPtr.Zero, entry = IntPtr.Zero;
            if (libpff_item_get_record_set_by_index(item, set, ref recordSet, IntPtr.Zero) != 1) return null;
            try
            {
                if (libpff_record_set_get_entry_by_type(recordSet, id, 0, ref entry, MatchAnyValueType, IntPtr.Zero) != 1) return null;
                try { return read(entry); }
                finally { libpff_record_entry_free(ref entry, IntPtr.Zero); }
            }
            finally { libpff_record_set_free(ref recordSet, IntPtr.Zero); }
        }

        internal static string String(IntPtr item, uint id, int set = 0)
        {
            return Read(item, set, id, entry =>
            {
                IntPtr size;
                if (libpff_record_entry_get_data_as_utf8_string_size(entry, out size, IntPtr.Zero) != 1) return null;
                var text = new byte[(long)size];
                return libpff_record_entry_get_data_as_utf8_string(entry, text, size, IntPtr.Zero) == 1 ? Utf8(text) : null;
            });
        }

        internal static byte[] Binary(IntPtr item, uint id, int set = 0)
        {
            return Read(item, set, id, entry =>
            {
                IntPtr size;
                if (libpff_record_entry_get_data_size(entry, out size, IntPtr.Zero) != 1) return null;
                var data = new byte[(long)size];
                return libpff_record_entry_get_data(entry, data, size, IntPtr.Zero) == 1 ? data : null;
            });
        }

        internal static DateTime Time(IntPtr item, uint id)
        {
            object time = Read(item, 0, id, entry =>
            {
                long filetime;
                return libpff_record_entry_get_data_as_filetime(entry, out filetime, IntPtr.Zero) == 1 ? (object)DateTime.FromFileTimeUtc(filetime) : null;
            });
            return time == null ? DateTime.MinValue : (DateTime)time;
        }

        internal static int? Integer(IntPtr item, uint id, int set = 0)
        {
            return (int?)Read(item, set, id, entry =>
            {
                int value;
                return libpff_record_entry_get_data_as_32bit_integer(entry, out value, IntPtr.Zero) == 1 ? (object)value : null;
            });
        }
    }
}
