// Stand-in for Aspose.Email (paid, not usable): Aspose.Email.Storage.Pst, the members the
// project calls, with the real library's names and shapes. Folders and messages are read from
// the file through Debian's libpff (see Aspose.Email.Pff.cs); the storage stays open until disposed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Aspose.Email.Mapi;

namespace Aspose.Email.Storage.Pst
{
    public class PersonalStorage : IDisposable
    {
        private IntPtr file;

        private PersonalStorage(IntPtr file)
        {
            this.file = file;
        }

        /// <summary>Opens a PST or OST file for reading; throws when it is no such file.</summary>
        public static PersonalStorage FromFile(string path)
        {
            if (!File.Exists(path))
            {
                throw new FileNotFoundException("File not found", path);
            }
            IntPtr file = IntPtr.Zero;
            Pff.libpff_file_initialize(ref file, IntPtr.Zero);
            if (Pff.libpff_file_open(file, Encoding.UTF8.GetBytes(path + "\0"), 1, IntPtr.Zero) != 1)
            {
                Pff.libpff_file_free(ref file, IntPtr.Zero);
                throw new InvalidDataException("Not a valid PST/OST file: " + path);
            }
            return new PersonalStorage(file);
        }

        public FolderInfo RootFolder
        {
            get
            {
                IntPtr folder = IntPtr.Zero;
                if (Pff.libpff_file_get_root_folder(file, ref folder, IntPtr.Zero) != 1)
                {
                    throw new InvalidDataException("The storage has no root folder");
                }
                return new FolderInfo(folder);
            }
        }

        public void Dispose()
        {
            if (file != IntPtr.Zero)
            {
                Pff.libpff_file_close(file, IntPtr.Zero);
                Pff.libpff_file_free(ref file, IntPtr.Zero);
            }
        }
    }

    public class FolderInfoCollection : List<FolderInfo>
    {
    }

    public class FolderInfo
    {
        private readonly IntPtr item;

        internal FolderInfo(IntPtr item)
        {
            this.item = item;
        }

        public string DisplayName
        {
            get
            {
                IntPtr size;
                if (Pff.libpff_folder_get_utf8_name_size(item, out size, IntPtr.Zero) != 1) return "";
                var name = new byte[(long)size];
                return Pff.libpff_folder_get_utf8_name(item, name, size, IntPtr.Zero) == 1 ? Pff.Utf8(name) : "";
            }
        }

        /// <summary>PR_CONTAINER_CLASS, or null when the folder has none.</summary>
        public string ContainerClass
        {
            get { return Pff.String(item, 0x3613); }
        }

        public bool HasSubFolders
        {
            get
            {
                int count;
                return Pff.libpff_folder_get_number_of_sub_folders(item, out count, IntPtr.Zero) == 1 && count > 0;
            }
        }

        public FolderInfoCollection GetSubFolders()
        {
            var folders = new FolderInfoCollection();
            int count;
            if (Pff.libpff_folder_get_number_of_sub_folders(item, out count, IntPtr.Zero) == 1)
            {
                for (int i = 0; i < count; i++)
                {
                    IntPtr sub = IntPtr.Zero;
                    if (Pff.libpff_folder_get_sub_folder(item, i, ref sub, IntPtr.Zero) == 1)
                    {
                        folders.Add(new FolderInfo(sub));
                    }
                }
            }
            return folders;
        }

        public IEnumerable<MapiMessage> EnumerateMapiMessages()
        {
            int count;
            if (Pff.libpff_folder_get_number_of_sub_messages(item, out count, IntPtr.Zero) != 1) yield break;
            for (int i = 0; i < count; i++)
            {
                IntPtr message = IntPtr.Zero;
                if (Pff.libpff_folder_get_sub_message(item, i, ref message, IntPtr.Zero) == 1)
                {
                    yield return new MapiMessage(message);
                }
            }
        }
    }
}
