// Stand-in for Aspose.Email (paid, not usable): Aspose.Email.Mapi, the members the project
// calls, with the real library's names and shapes. Values are read from the PST through Debian's
// libpff (see Aspose.Email.Pff.cs): MAPI properties by tag, named properties by LID.
using System;
using System.Collections.Generic;
using System.Text;

namespace Aspose.Email.Mapi
{
    public enum BodyContentType { PlainText, Html, Rtf }

    public enum MapiRecipientType { MAPI_ORIG = 0, MAPI_TO = 1, MAPI_CC = 2, MAPI_BCC = 3 }

    public interface IMapiMessageItem
    {
        string Subject { get; }
    }

    public class MapiRecipient
    {
        public string DisplayName { get; set; }
        public string EmailAddress { get; set; }
        public MapiRecipientType RecipientType { get; set; }
    }

    public class MapiRecipientCollection : List<MapiRecipient>
    {
    }

    public class MapiAttachment
    {
        public string FileName { get; set; }
        public byte[] BinaryData { get; set; }
    }

    public class MapiAttachmentCollection : List<MapiAttachment>
    {
    }

    public class MapiMessage : IMapiMessageItem
    {
        private readonly IntPtr item;
        private MapiRecipientCollection recipients;
        private MapiAttachmentCollection attachments;

        /// <summary>
        /// In this stub a message can only be built from a libpff item handle, which the stub's PST
        /// reading supplies; the public MapiMessage constructors and MapiMessage.Load that
        /// Aspose.Email offers do not exist here.
        /// </summary>
        internal MapiMessage(IntPtr item)
        {
            this.item = item;
        }

        private string Text(uint id) { return Pff.String(item, id); }

        public string Subject { get { return Text(0x0037); } }
        public string SenderName { get { return Text(0x0C1A) ?? Text(0x0042); } }
        public string SenderEmailAddress { get { return Text(0x0C1F) ?? Text(0x0065); } }
        public DateTime DeliveryTime { get { return Pff.Time(item, 0x0E06); } }
        public string MessageClass { get { return Text(0x001A) ?? "IPM.Note"; } }
        public string Body { get { return Text(0x1000); } }

        public string BodyHtml
        {
            get
            {
                byte[] html = Pff.Binary(item, 0x1013);
                if (html == null) return null;
                int? codepage = Pff.Integer(item, 0x3FDE);
                return Encoding.GetEncoding(codepage ?? 65001).GetString(html).TrimEnd('\0');
            }
        }

        /// <summary>The RTF body, decompressed from PR_RTF_COMPRESSED; null when there is none.</summary>
        public string BodyRtf
        {
            get
            {
                IntPtr size;
                if (Pff.libpff_message_get_rtf_body_size(item, out size, IntPtr.Zero) != 1) return null;
                var rtf = new byte[(long)size];
                return Pff.libpff_message_get_rtf_body(item, rtf, size, IntPtr.Zero) == 1 ? Pff.Utf8(rtf) : null;
            }
        }

        /// <summary>From PR_NATIVE_BODY_INFO; without it, the first body the message holds.</summary>
        public BodyContentType BodyType
        {
            get
            {
                switch (Pff.Integer(item, 0x1016))
                {
                    case 1: return BodyContentType.PlainText;
                    case 2: return BodyContentType.Rtf;
                    case 3: return BodyContentType.Html;
                }
                if (Pff.Binary(item, 0x1013) != null) return BodyContentType.Html;
                if (Body == null && BodyRtf != null) return BodyContentType.Rtf;
                return BodyContentType.PlainText;
            }
        }

        public MapiRecipientCollection Recipients
        {
            get { return recipients ?? (recipients = ReadRecipients()); }
        }

        public MapiAttachmentCollection Attachments
        {
            get { return attachments ?? (attachments = ReadAttachments()); }
        }

        /// <summary>Reads the recipient table once; the collection is kept with the message.</summary>
        private MapiRecipientCollection ReadRecipients()
        {
            var recipients = new MapiRecipientCollection();
            IntPtr table = IntPtr.Zero;
            int count;
            if (Pff.libpff_message_get_recipients(item, ref table, IntPtr.Zero) == 1
                && Pff.libpff_item_get_number_of_record_sets(table, out count, IntPtr.Zero) == 1)
            {
                for (int i = 0; i < count; i++)
                {
                    recipients.Add(new MapiRecipient
                    {
                        DisplayName = Pff.String(table, 0x3001, i),
                        EmailAddress = Pff.String(table, 0x39FE, i) ?? Pff.String(table, 0x3003, i),
                        RecipientType = (MapiRecipientType)(Pff.Integer(table, 0x0C15, i) ?? 1)
                    });
                }
            }
            return recipients;
        }

        /// <summary>Reads every attachment and its data once; the collection is kept with the message.</summary>
        private MapiAttachmentCollection ReadAttachments()
        {
            var attachments = new MapiAttachmentCollection();
            int count;
            if (Pff.libpff_message_get_number_of_attachments(item, out count, IntPtr.Zero) != 1) return attachments;
            for (int i = 0; i < count; i++)
            {
                IntPtr attachment = IntPtr.Zero;
                if (Pff.libpff_message_get_attachment(item, i, ref attachment, IntPtr.Zero) != 1) continue;
                byte[] data = null;
                long size;
                if (Pff.libpff_attachment_get_data_size(attachment, out size, IntPtr.Zero) == 1)
                {
                    data = new byte[size];
                    Pff.libpff_attachment_data_read_buffer(attachment, data, (IntPtr)size, IntPtr.Zero);
                }
                attachments.Add(new MapiAttachment
                {
                    FileName = Pff.String(attachment, 0x3707) ?? Pff.String(attachment, 0x3704),
                    BinaryData = data
                });
            }
            return attachments;
        }

        /// <summary>The contact, appointment or task this message holds; other messages stay as they are.</summary>
        public IMapiMessageItem ToMapiMessageItem()
        {
            // Only contacts, appointments and tasks are converted in this stub, matched by a
            // substring of the lower-cased message class. Any other class, such as a note, journal
            // entry or distribution list, comes back as the message itself, whereas Aspose.Email
            // also returns its own MapiNote, MapiJournal and MapiDistributionList items for those
            // classes.
            string messageClass = MessageClass.ToLower();
            Func<uint, string> text = Text;
            if (messageClass.Contains("contact")) return new MapiContact(text);
            if (messageClass.Contains("appointment"))
            {
                return new MapiCalendar { Subject = Subject, Location = Text(0x8208), StartDate = Pff.Time(item, 0x820D), EndDate = Pff.Time(item, 0x820E) };
            }
            if (messageClass.Contains("task"))
            {
                return new MapiTask { Subject = Subject, StartDate = Pff.Time(item, 0x8104), DueDate = Pff.Time(item, 0x8105) };
            }
            return this;
        }
    }

    public class MapiCalendar : IMapiMessageItem
    {
        public string Subject { get; set; }
        public string Location { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
    }

    public class MapiTask : IMapiMessageItem
    {
        public string Subject { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime DueDate { get; set; }
    }
}
