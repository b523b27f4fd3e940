/*
 * Shows one selected Outlook item in the form's preview controls. A header object's number picks
 * an Aspose MAPI message, either from the current folder's list or from a fallback list. The code
 * fills the header text boxes, writes each attachment to the temp folder for the attachment list,
 * and writes the body to a temp file. Contacts, appointments and tasks also get a field summary
 * page, which sits beside the body in a two-frame page shown in the browser control. Helpers write
 * byte arrays and UTF-8 files and decode MIME encoded words and quoted-printable text. Toolbar and
 * menu handlers exit, open the save-options dialog for the current navigation tab, and launch
 * URLs. The temp files have fixed names, so each preview overwrites the last.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Globalization;
using System.Diagnostics;
using System.Text;
using System.IO;
using System.Net;
using System.Linq;

namespace vMailOutlookToGmailMigration
{
    public partial class vMailOutlookToGmailMigration : Form
    {
        /// <summary>
        /// Previews the message whose number is in tempobj; a null argument leaves every control
        /// untouched. Exceptions from the number parse, the list lookup, the body write or a cast
        /// to a contact, calendar or task item are caught at the bottom and shown in a message box.
        /// Controls already updated before the failure keep their new content.
        /// </summary>
        private void OSTPSTMailView(ExMailHeaderClass tempobj)
        {
            // The number goes through a string and back to an int, so szNo must print as a plain
            // decimal integer; otherwise int.Parse throws and the outer catch reports it.
            string SubscriberNo = "";
            if (tempobj != null)
            {
                SubscriberNo = tempobj.szNo.ToString();
                try
                {
                    // The parsed value is used directly as a list index, so it must be in range
                    // for whichever list is chosen below. An out-of-range value throws and is
                    // reported in the message box.
                    int index = int.Parse(SubscriberNo);
                    Aspose.Email.Mapi.MapiMessage TempMime = null;
                    // When the current folder has no message list of its own, the index is read
                    // from tempMessageList instead, so the number has to be valid for that list.
                    if (currentFolderInfo.MessageList == null)
                    {
                        // Fallback source, used only when currentFolderInfo.MessageList is null.
                        TempMime = tempMessageList[index];
                    }
                    else
                    {
                        TempMime = currentFolderInfo.MessageList[index];
                    }
                    // A null entry skips all display work, so the previously shown message stays
                    // on screen.
                    if(TempMime!=null)
                    {
                        // Each recipient adds "DisplayName<address>," with a trailing comma. For
                        // example, To recipients Ann/a@x and Bob/b@y give "Ann<a@x>,Bob<b@y>,".
                        string TempTostring = "";
                        string TempCCs = "";
                        string TempBCCs = "";
                        // The empty catch means a failure part-way through the recipient
                        // collection keeps the entries gathered so far, and the preview carries on
                        // with them.
                        try
                        {
                            foreach (Aspose.Email.Mapi.MapiRecipient item in TempMime.Recipients)
                            {
                                // The three checks are independent ifs, but a recipient has one
                                // type, so it lands in at most one of the strings.
                                if (item.RecipientType == Aspose.Email.Mapi.MapiRecipientType.MAPI_TO)
                                {
                                    TempTostring += item.DisplayName + "<" + item.EmailAddress + ">,";
                                }
                                if (item.RecipientType == Aspose.Email.Mapi.MapiRecipientType.MAPI_CC)
                                {
                                    TempCCs += item.DisplayName + "<" + item.EmailAddress + ">,";
                                }
                                if (item.RecipientType == Aspose.Email.Mapi.MapiRecipientType.MAPI_BCC)
                                {
                                    TempBCCs += item.DisplayName + "<" + item.EmailAddress + ">,";
                                }
                            }
                        }
                        catch
                        {
                        }
                        // From, Subject and Date come from the header object. To and Cc are built
                        // from the MAPI message's own recipient list.
                        textBoxszFrom.Text = tempobj.szFrom;
                        textBoxszSubject.Text = tempobj.szSubject;
                        textBoxszDate.Text = tempobj.szDate;
                        textBoxszTo.Text = TempTostring;
                        textBoxszCc.Text = TempCCs;
                        // The list is cleared before this message's attachments are added, so
                        // icons from the previous preview do not remain.
                        listView1.Items.Clear();
                        if (TempMime.Attachments.Count > 0)
                        {
                            // Each attachment has its own try, so one that fails to save or to get
                            // an icon is left out and the rest are still listed.
                            foreach (Aspose.Email.Mapi.MapiAttachment att in TempMime.Attachments)
                            {
                                try
                                {
                                    // Path.GetFileName drops any directory part of the stored name
                                    // before it is joined to the temp folder. Two attachments with
                                    // the same name write to the same file, and the later one
                                    // wins.
                                    string tempStr = Path.GetTempPath() + Path.GetFileName(att.FileName);
                                    // The bytes are written to disk because the icon manager below
                                    // is given a file path, not the data.
                                    ByteArrayToFile(tempStr, att.BinaryData);
                                    // The item text is the attachment's FileName as stored, while
                                    // the image comes from _iconListManager.AddFileIcon for the
                                    // saved temp file.
                                    listView1.Items.Add(att.FileName, _iconListManager.AddFileIcon(tempStr));
                                }
                                catch
                                {
                                }
                            }
                        }
                        // The body file always goes in the system temp folder under a fixed name,
                        // so each preview replaces the previous body file.
                        string mailTemp = Path.GetTempPath();
                        // HTML bodies are saved as temp.html and plain-text bodies as temp.txt, so
                        // the browser renders them by extension. Any other body type is converted
                        // with HTMLFromRtf and saved as temp.html.
                        if (TempMime.BodyType == Aspose.Email.Mapi.BodyContentType.Html)
                        {
                            mailTemp += "temp.html";
                            // File.WriteAllText with no encoding argument writes UTF-8 without a
                            // byte-order mark and overwrites any existing temp.html.
                            File.WriteAllText(mailTemp, TempMime.BodyHtml);
                        }
                        else if (TempMime.BodyType == Aspose.Email.Mapi.BodyContentType.PlainText)
                        {
                            mailTemp += "temp.txt";
                            File.WriteAllText(mailTemp, TempMime.Body);
                        }
                        else
                        {
                            mailTemp += "temp.html";
                            // Covers every body type that is neither Html nor PlainText, using the
                            // RTF body as the source.
                            File.WriteAllText(mailTemp, HTMLFromRtf(TempMime.BodyRtf));
                        }
                        // MessageClass is lowercased and searched by substring, so "IPM.Contact"
                        // matches here. The checks run in the order contact, appointment, task,
                        // and a class containing more than one of these words takes the first
                        // match. Any other class shows only the body file.
                        if (TempMime.MessageClass.ToLower().Contains("contact"))
                        {
                            string DataTemp = "";
                            Aspose.Email.Mapi.MapiContact contact = new Aspose.Email.Mapi.MapiContact();
                            // The MapiContact created on the line above is replaced at once by the
                            // cast. If ToMapiMessageItem returns something other than a
                            // MapiContact, an InvalidCastException reaches the outer catch.
                            contact = (Aspose.Email.Mapi.MapiContact)TempMime.ToMapiMessageItem();
                            // Each field below is appended only when it is non-empty, as a bold
                            // label, the HTML-encoded value and a <br>. For example, a DisplayName
                            // of "A & B" gives "<b>DisplayName : </b>A &amp; B<br>". Labels are
                            // fixed text, and the order is name, professional fields, web pages,
                            // spouse, addresses, e-mails, phones and faxes, initials, nickname.
                            string NameInfo_DisplayName = contact.NameInfo.DisplayName;
                            if (!string.IsNullOrEmpty(NameInfo_DisplayName))
                            {
                                // HtmlEncode stops characters such as < and & in contact data from
                                // being read as markup in the summary frame.
                                DataTemp += "<b>DisplayName : </b>" + WebUtility.HtmlEncode(NameInfo_DisplayName) + "<br>";
                            }
                            // Professional fields: company, department, manager, office,
                            // profession, title and assistant, in that order.
                            string ProfessionalInfo_CompanyName = contact.ProfessionalInfo.CompanyName;
                            if (!string.IsNullOrEmpty(ProfessionalInfo_CompanyName))
                            {
                                DataTemp += "<b>CompanyName : </b>" + WebUtility.HtmlEncode(ProfessionalInfo_CompanyName) + "<br>";
                            }
                            string ProfessionalInfo_DepartmentName = contact.ProfessionalInfo.DepartmentName;
                            if (!string.IsNullOrEmpty(ProfessionalInfo_DepartmentName))
                            {
                                DataTemp += "<b>DepartmentName : </b>" + WebUtility.HtmlEncode(ProfessionalInfo_DepartmentName) + "<br>";
                            }
                            string ProfessionalInfo_ManagerName = contact.ProfessionalInfo.ManagerName;
                            if (!string.IsNullOrEmpty(ProfessionalInfo_ManagerName))
                            {
                                DataTemp += "<b>ManagerName : </b>" + WebUtility.HtmlEncode(ProfessionalInfo_ManagerName) + "<br>";
                            }
                            string ProfessionalInfo_OfficeLocation = contact.ProfessionalInfo.OfficeLocation;
                            if (!string.IsNullOrEmpty(ProfessionalInfo_OfficeLocation))
                            {
                                DataTemp += "<b>OfficeLocation : </b>" + WebUtility.HtmlEncode(ProfessionalInfo_OfficeLocation) + "<br>";
                            }
                            string ProfessionalInfo_Profession = contact.ProfessionalInfo.Profession;
                            if (!string.IsNullOrEmpty(ProfessionalInfo_Profession))
                            {
                                DataTemp += "<b>Profession : </b>" + WebUtility.HtmlEncode(ProfessionalInfo_Profession) + "<br>";
                            }
                            string ProfessionalInfo_Title = contact.ProfessionalInfo.Title;
                            if (!string.IsNullOrEmpty(ProfessionalInfo_Title))
                            {
                                DataTemp += "<b>Title : </b>" + WebUtility.HtmlEncode(ProfessionalInfo_Title) + "<br>";
                            }
                            string ProfessionalInfo_Assistant = contact.ProfessionalInfo.Assistant;
                            if (!string.IsNullOrEmpty(ProfessionalInfo_Assistant))
                            {
                                DataTemp += "<b>Assistant : </b>" + WebUtility.HtmlEncode(ProfessionalInfo_Assistant) + "<br>";
                            }
                            // Both home pages are shown as encoded text, not as links.
                            string PersonalInfo_PersonalHomePage = contact.PersonalInfo.PersonalHomePage;
                            if (!string.IsNullOrEmpty(PersonalInfo_PersonalHomePage))
                            {
                                DataTemp += "<b>PersonalHomePage : </b>" + WebUtility.HtmlEncode(PersonalInfo_PersonalHomePage) + "<br>";
                            }
                            string PersonalInfo_BusinessHomePage = contact.PersonalInfo.BusinessHomePage;
                            if (!string.IsNullOrEmpty(PersonalInfo_BusinessHomePage))
                            {
                                DataTemp += "<b>BusinessHomePage : </b>" + WebUtility.HtmlEncode(PersonalInfo_BusinessHomePage) + "<br>";
                            }
                            string PersonalInfo_SpouseName = contact.PersonalInfo.SpouseName;
                            if (!string.IsNullOrEmpty(PersonalInfo_SpouseName))
                            {
                                DataTemp += "<b>SpouseName : </b>" + WebUtility.HtmlEncode(PersonalInfo_SpouseName) + "<br>";
                            }
                            // The three address blocks follow in the order home, work, other, and
                            // each lists Address, City, Country, CountryCode, PostalCode,
                            // PostOfficeBox, StateOrProvince and Street. Labels carry the block
                            // name as a prefix, such as "HomeAddress_City".
                            string PhysicalAddresses_HomeAddress_Address = contact.PhysicalAddresses.HomeAddress.Address;
                            if (!string.IsNullOrEmpty(PhysicalAddresses_HomeAddress_Address))
                            {
                                DataTemp += "<b>HomeAddress_Address : </b>" + WebUtility.HtmlEncode(PhysicalAddresses_HomeAddress_Address) + "<br>";
                            }
                            string PhysicalAddresses_HomeAddress_City = contact.PhysicalAddresses.HomeAddress.City;
                            if (!string.IsNullOrEmpty(PhysicalAddresses_HomeAddress_City))
                            {
                                DataTemp += "<b>HomeAddress_City : </b>" + WebUtility.HtmlEncode(PhysicalAddresses_HomeAddress_City) + "<br>";
                            }
                            string PhysicalAddresses_HomeAddress_Country = contact.PhysicalAddresses.HomeAddress.Country;
                            if (!string.IsNullOrEmpty(PhysicalAddresses_HomeAddress_Country))
                            {
                                DataTemp += "<b>HomeAddress_Country : </b>" + WebUtility.HtmlEncode(PhysicalAddresses_HomeAddress_Country) + "<br>";
                            }
                            string PhysicalAddresses_HomeAddress_CountryCode = contact.PhysicalAddresses.HomeAddress.CountryCode;
                            if (!string.IsNullOrEmpty(PhysicalAddresses_HomeAddress_CountryCode))
                            {
                                DataTemp += "<b>HomeAddress_CountryCode : </b>" + WebUtility.HtmlEncode(PhysicalAddresses_HomeAddress_CountryCode) + "<br>";
                            }
                            string PhysicalAddresses_HomeAddress_PostalCode = contact.PhysicalAddresses.HomeAddress.PostalCode;
                            if (!string.IsNullOrEmpty(PhysicalAddresses_HomeAddress_PostalCode))
                            {
                                DataTemp += "<b>HomeAddress_PostalCode : </b>" + WebUtility.HtmlEncode(PhysicalAddresses_HomeAddress_PostalCode) + "<br>";
                            }
                            string PhysicalAddresses_HomeAddress_PostOfficeBox = contact.PhysicalAddresses.HomeAddress.PostOfficeBox;
                            if (!string.IsNullOrEmpty(PhysicalAddresses_HomeAddress_PostOfficeBox))
                            {
                                DataTemp += "<b>HomeAddress_PostOfficeBox : </b>" + WebUtility.HtmlEncode(PhysicalAddresses_HomeAddress_PostOfficeBox) + "<br>";
                            }
                            string PhysicalAddresses_HomeAddress_StateOrProvince = contact.PhysicalAddresses.HomeAddress.StateOrProvince;
                            if (!string.IsNullOrEmpty(PhysicalAddresses_HomeAddress_StateOrProvince))
                            {
                                DataTemp += "<b>HomeAddress_StateOrProvince : </b>" + WebUtility.HtmlEncode(PhysicalAddresses_HomeAddress_StateOrProvince) + "<br>";
                            }
                            string PhysicalAddresses_HomeAddress_Street = contact.PhysicalAddresses.HomeAddress.Street;
                            if (!string.IsNullOrEmpty(PhysicalAddresses_HomeAddress_Street))
                            {
                                DataTemp += "<b>HomeAddress_Street : </b>" + WebUtility.HtmlEncode(PhysicalAddresses_HomeAddress_Street) + "<br>";
                            }
                            // Work address block, with the same eight subfields and skip-if-empty
                            // rule as the home block.
                            string PhysicalAddresses_WorkAddress_Address = contact.PhysicalAddresses.WorkAddress.Address;
                            if (!string.IsNullOrEmpty(PhysicalAddresses_WorkAddress_Address))
                            {
                                DataTemp += "<b>WorkAddress_Address : </b>" + WebUtility.HtmlEncode(PhysicalAddresses_WorkAddress_Address) + "<br>";
                            }
                            string PhysicalAddresses_WorkAddress_City = contact.PhysicalAddresses.WorkAddress.City;
                            if (!string.IsNullOrEmpty(PhysicalAddresses_WorkAddress_City))
                            {
                                DataTemp += "<b>WorkAddress_City : </b>" + WebUtility.HtmlEncode(PhysicalAddresses_WorkAddress_City) + "<br>";
                            }
                            string PhysicalAddresses_WorkAddress_Country = contact.PhysicalAddresses.WorkAddress.Country;
                            if (!string.IsNullOrEmpty(PhysicalAddresses_WorkAddress_Country))
                            {
                                DataTemp += "<b>WorkAddress_Country : </b>" + WebUtility.HtmlEncode(PhysicalAddresses_WorkAddress_Country) + "<br>";
                            }
                            string PhysicalAddresses_WorkAddress_CountryCode = contact.PhysicalAddresses.WorkAddress.CountryCode;
                            if (!string.IsNullOrEmpty(PhysicalAddresses_WorkAddress_CountryCode))
                            {
                                DataTemp += "<b>WorkAddress_CountryCode : </b>" + WebUtility.HtmlEncode(PhysicalAddresses_WorkAddress_CountryCode) + "<br>";
                            }
                            string PhysicalAddresses_WorkAddress_PostalCode = contact.PhysicalAddresses.WorkAddress.PostalCode;
                            if (!string.IsNullOrEmpty(PhysicalAddresses_WorkAddress_PostalCode))
                            {
                                DataTemp += "<b>WorkAddress_PostalCode : </b>" + WebUtility.HtmlEncode(PhysicalAddresses_WorkAddress_PostalCode) + "<br>";
                            }
                            string PhysicalAddresses_WorkAddress_PostOfficeBox = contact.PhysicalAddresses.WorkAddress.PostOfficeBox;
                            if (!string.IsNullOrEmpty(PhysicalAddresses_WorkAddress_PostOfficeBox))
                            {
                                DataTemp += "<b>WorkAddress_PostOfficeBox : </b>" + WebUtility.HtmlEncode(PhysicalAddresses_WorkAddress_PostOfficeBox) + "<br>";
                            }
                            string PhysicalAddresses_WorkAddress_StateOrProvince = contact.PhysicalAddresses.WorkAddress.StateOrProvince;
                            if (!string.IsNullOrEmpty(PhysicalAddresses_WorkAddress_StateOrProvince))
                            {
                                DataTemp += "<b>WorkAddress_StateOrProvince : </b>" + WebUtility.HtmlEncode(PhysicalAddresses_WorkAddress_StateOrProvince) + "<br>";
                            }
                            string PhysicalAddresses_WorkAddress_Street = contact.PhysicalAddresses.WorkAddress.Street;
                            if (!string.IsNullOrEmpty(PhysicalAddresses_WorkAddress_Street))
                            {
                                DataTemp += "<b>WorkAddress_Street : </b>" + WebUtility.HtmlEncode(PhysicalAddresses_WorkAddress_Street) + "<br>";
                            }
                            // Other address block, the last of the three, with the same subfields.
                            string PhysicalAddresses_OtherAddress_Address = contact.PhysicalAddresses.OtherAddress.Address;
                            if (!string.IsNullOrEmpty(PhysicalAddresses_OtherAddress_Address))
                            {
                                DataTemp += "<b>OtherAddress_Address : </b>" + WebUtility.HtmlEncode(PhysicalAddresses_OtherAddress_Address) + "<br>";
                            }
                            string PhysicalAddresses_OtherAddress_City = contact.PhysicalAddresses.OtherAddress.City;
                            if (!string.IsNullOrEmpty(PhysicalAddresses_OtherAddress_City))
                            {
                                DataTemp += "<b>OtherAddress_City : </b>" + WebUtility.HtmlEncode(PhysicalAddresses_OtherAddress_City) + "<br>";
                            }
                            string PhysicalAddresses_OtherAddress_Country = contact.PhysicalAddresses.OtherAddress.Country;
                            if (!string.IsNullOrEmpty(PhysicalAddresses_OtherAddress_Country))
                            {
                                DataTemp += "<b>OtherAddress_Country : </b>" + WebUtility.HtmlEncode(PhysicalAddresses_OtherAddress_Country) + "<br>";
                            }
                            string PhysicalAddresses_OtherAddress_CountryCode = contact.PhysicalAddresses.OtherAddress.CountryCode;
                            if (!string.IsNullOrEmpty(PhysicalAddresses_OtherAddress_CountryCode))
                            {
                                DataTemp += "<b>OtherAddress_CountryCode : </b>" + WebUtility.HtmlEncode(PhysicalAddresses_OtherAddress_CountryCode) + "<br>";
                            }
                            string PhysicalAddresses_OtherAddress_PostalCode = contact.PhysicalAddresses.OtherAddress.PostalCode;
                            if (!string.IsNullOrEmpty(PhysicalAddresses_OtherAddress_PostalCode))
                            {
                                DataTemp += "<b>OtherAddress_PostalCode : </b>" + WebUtility.HtmlEncode(PhysicalAddresses_OtherAddress_PostalCode) + "<br>";
                            }
                            string PhysicalAddresses_OtherAddress_PostOfficeBox = contact.PhysicalAddresses.OtherAddress.PostOfficeBox;
                            if (!string.IsNullOrEmpty(PhysicalAddresses_OtherAddress_PostOfficeBox))
                            {
                                DataTemp += "<b>OtherAddress_PostOfficeBox : </b>" + WebUtility.HtmlEncode(PhysicalAddresses_OtherAddress_PostOfficeBox) + "<br>";
                            }
                            string PhysicalAddresses_OtherAddress_StateOrProvince = contact.PhysicalAddresses.OtherAddress.StateOrProvince;
                            if (!string.IsNullOrEmpty(PhysicalAddresses_OtherAddress_StateOrProvince))
                            {
                                DataTemp += "<b>OtherAddress_StateOrProvince : </b>" + WebUtility.HtmlEncode(PhysicalAddresses_OtherAddress_StateOrProvince) + "<br>";
                            }
                            string PhysicalAddresses_OtherAddress_Street = contact.PhysicalAddresses.OtherAddress.Street;
                            if (!string.IsNullOrEmpty(PhysicalAddresses_OtherAddress_Street))
                            {
                                DataTemp += "<b>OtherAddress_Street : </b>" + WebUtility.HtmlEncode(PhysicalAddresses_OtherAddress_Street) + "<br>";
                            }
                            // E-mail slots 1 to 3 each give up to two lines, a display name and an
                            // address, and each line is skipped on its own when empty.
                            string ElectronicAddresses_Email1_DisplayName = contact.ElectronicAddresses.Email1.DisplayName;
                            if (!string.IsNullOrEmpty(ElectronicAddresses_Email1_DisplayName))
                            {
                                DataTemp += "<b>Email1_DisplayName : </b>" + WebUtility.HtmlEncode(ElectronicAddresses_Email1_DisplayName) + "<br>";
                            }
                            string ElectronicAddresses_Email1_EmailAddress = contact.ElectronicAddresses.Email1.EmailAddress;
                            if (!string.IsNullOrEmpty(ElectronicAddresses_Email1_EmailAddress))
                            {
                                DataTemp += "<b>Email1_EmailAddress : </b>" + WebUtility.HtmlEncode(ElectronicAddresses_Email1_EmailAddress) + "<br>";
                            }
                            string ElectronicAddresses_Email2_DisplayName = contact.ElectronicAddresses.Email2.DisplayName;
                            if (!string.IsNullOrEmpty(ElectronicAddresses_Email2_DisplayName))
                            {
                                DataTemp += "<b>Email2_DisplayName : </b>" + WebUtility.HtmlEncode(ElectronicAddresses_Email2_DisplayName) + "<br>";
                            }
                            string ElectronicAddresses_Email2_EmailAddress = contact.ElectronicAddresses.Email2.EmailAddress;
                            if (!string.IsNullOrEmpty(ElectronicAddresses_Email2_EmailAddress))
                            {
                                DataTemp += "<b>Email2_EmailAddress : </b>" + WebUtility.HtmlEncode(ElectronicAddresses_Email2_EmailAddress) + "<br>";
                            }
                            string ElectronicAddresses_Email3_DisplayName = contact.ElectronicAddresses.Email3.DisplayName;
                            if (!string.IsNullOrEmpty(ElectronicAddresses_Email3_DisplayName))
                            {
                                DataTemp += "<b>Email3_DisplayName : </b>" + WebUtility.HtmlEncode(ElectronicAddresses_Email3_DisplayName) + "<br>";
                            }
                            string ElectronicAddresses_Email3_EmailAddress = contact.ElectronicAddresses.Email3.EmailAddress;
                            if (!string.IsNullOrEmpty(ElectronicAddresses_Email3_EmailAddress))
                            {
                                DataTemp += "<b>Email3_EmailAddress : </b>" + WebUtility.HtmlEncode(ElectronicAddresses_Email3_EmailAddress) + "<br>";
                            }
                            // Telephone numbers come from contact.Telephones, with the home and
                            // business fax numbers from ElectronicAddresses placed among them
                            // after the callback number.
                            string Telephones_AssistantTelephoneNumber = contact.Telephones.AssistantTelephoneNumber;
                            if (!string.IsNullOrEmpty(Telephones_AssistantTelephoneNumber))
                            {
                                DataTemp += "<b>AssistantTelephoneNumber : </b>" + WebUtility.HtmlEncode(Telephones_AssistantTelephoneNumber) + "<br>";
                            }
                            string Telephones_Business2TelephoneNumber = contact.Telephones.Business2TelephoneNumber;
                            if (!string.IsNullOrEmpty(Telephones_Business2TelephoneNumber))
                            {
                                DataTemp += "<b>Business2TelephoneNumber : </b>" + WebUtility.HtmlEncode(Telephones_Business2TelephoneNumber) + "<br>";
                            }
                            string Telephones_BusinessTelephoneNumber = contact.Telephones.BusinessTelephoneNumber;
                            if (!string.IsNullOrEmpty(Telephones_BusinessTelephoneNumber))
                            {
                                DataTemp += "<b>BusinessTelephoneNumber : </b>" + WebUtility.HtmlEncode(Telephones_BusinessTelephoneNumber) + "<br>";
                            }
                            string Telephones_CallbackTelephoneNumber = contact.Telephones.CallbackTelephoneNumber;
                            if (!string.IsNullOrEmpty(Telephones_CallbackTelephoneNumber))
                            {
                                DataTemp += "<b>CallbackTelephoneNumber : </b>" + WebUtility.HtmlEncode(Telephones_CallbackTelephoneNumber) + "<br>";
                            }
                            // Fax numbers sit under ElectronicAddresses, not Telephones, although
                            // they appear in the phone part of the summary.
                            string ElectronicAddresses_HomeFax_FaxNumber = contact.ElectronicAddresses.HomeFax.FaxNumber;
                            if (!string.IsNullOrEmpty(ElectronicAddresses_HomeFax_FaxNumber))
                            {
                                DataTemp += "<b>HomeFax_FaxNumber : </b>" + WebUtility.HtmlEncode(ElectronicAddresses_HomeFax_FaxNumber) + "<br>";
                            }
                            string ElectronicAddresses_BusinessFax_FaxNumber = contact.ElectronicAddresses.BusinessFax.FaxNumber;
                            if (!string.IsNullOrEmpty(ElectronicAddresses_BusinessFax_FaxNumber))
                            {
                                DataTemp += "<b>BusinessFax_FaxNumber : </b>" + WebUtility.HtmlEncode(ElectronicAddresses_BusinessFax_FaxNumber) + "<br>";
                            }
                            string Telephones_CarTelephoneNumber = contact.Telephones.CarTelephoneNumber;
                            if (!string.IsNullOrEmpty(Telephones_CarTelephoneNumber))
                            {
                                DataTemp += "<b>CarTelephoneNumber : </b>" + WebUtility.HtmlEncode(Telephones_CarTelephoneNumber) + "<br>";
                            }
                            string Telephones_CompanyMainTelephoneNumber = contact.Telephones.CompanyMainTelephoneNumber;
                            if (!string.IsNullOrEmpty(Telephones_CompanyMainTelephoneNumber))
                            {
                                DataTemp += "<b>CompanyMainTelephoneNumber : </b>" + WebUtility.HtmlEncode(Telephones_CompanyMainTelephoneNumber) + "<br>";
                            }
                            string Telephones_Home2TelephoneNumber = contact.Telephones.Home2TelephoneNumber;
                            if (!string.IsNullOrEmpty(Telephones_Home2TelephoneNumber))
                            {
                                DataTemp += "<b>Home2TelephoneNumber : </b>" + WebUtility.HtmlEncode(Telephones_Home2TelephoneNumber) + "<br>";
                            }
                            string Telephones_HomeTelephoneNumber = contact.Telephones.HomeTelephoneNumber;
                            if (!string.IsNullOrEmpty(Telephones_HomeTelephoneNumber))
                            {
                                DataTemp += "<b>HomeTelephoneNumber : </b>" + WebUtility.HtmlEncode(Telephones_HomeTelephoneNumber) + "<br>";
                            }
                            string Telephones_IsdnNumber = contact.Telephones.IsdnNumber;
                            if (!string.IsNullOrEmpty(Telephones_IsdnNumber))
                            {
                                DataTemp += "<b>IsdnNumber : </b>" + WebUtility.HtmlEncode(Telephones_IsdnNumber) + "<br>";
                            }
                            string Telephones_MobileTelephoneNumber = contact.Telephones.MobileTelephoneNumber;
                            if (!string.IsNullOrEmpty(Telephones_MobileTelephoneNumber))
                            {
                                DataTemp += "<b>MobileTelephoneNumber : </b>" + WebUtility.HtmlEncode(Telephones_MobileTelephoneNumber) + "<br>";
                            }
                            string Telephones_OtherTelephoneNumber = contact.Telephones.OtherTelephoneNumber;
                            if (!string.IsNullOrEmpty(Telephones_OtherTelephoneNumber))
                            {
                                DataTemp += "<b>OtherTelephoneNumber : </b>" + WebUtility.HtmlEncode(Telephones_OtherTelephoneNumber) + "<br>";
                            }
                            string Telephones_PagerTelephoneNumber = contact.Telephones.PagerTelephoneNumber;
                            if (!string.IsNullOrEmpty(Telephones_PagerTelephoneNumber))
                            {
                                DataTemp += "<b>PagerTelephoneNumber : </b>" + WebUtility.HtmlEncode(Telephones_PagerTelephoneNumber) + "<br>";
                            }
                            string Telephones_PrimaryTelephoneNumber = contact.Telephones.PrimaryTelephoneNumber;
                            if (!string.IsNullOrEmpty(Telephones_PrimaryTelephoneNumber))
                            {
                                DataTemp += "<b>PrimaryTelephoneNumber : </b>" + WebUtility.HtmlEncode(Telephones_PrimaryTelephoneNumber) + "<br>";
                            }
                            string Telephones_RadioTelephoneNumber = contact.Telephones.RadioTelephoneNumber;
                            if (!string.IsNullOrEmpty(Telephones_RadioTelephoneNumber))
                            {
                                DataTemp += "<b>RadioTelephoneNumber : </b>" + WebUtility.HtmlEncode(Telephones_RadioTelephoneNumber) + "<br>";
                            }
                            string Telephones_TelexNumber = contact.Telephones.TelexNumber;
                            if (!string.IsNullOrEmpty(Telephones_TelexNumber))
                            {
                                DataTemp += "<b>TelexNumber : </b>" + WebUtility.HtmlEncode(Telephones_TelexNumber) + "<br>";
                            }
                            string Telephones_TtyTddPhoneNumber = contact.Telephones.TtyTddPhoneNumber;
                            if (!string.IsNullOrEmpty(Telephones_TtyTddPhoneNumber))
                            {
                                DataTemp += "<b>TtyTddPhoneNumber : </b>" + WebUtility.HtmlEncode(Telephones_TtyTddPhoneNumber) + "<br>";
                            }
                            // Initials and nickname come from NameInfo but are appended last,
                            // after all phone fields.
                            string NameInfo_Initials = contact.NameInfo.Initials;
                            if (!string.IsNullOrEmpty(NameInfo_Initials))
                            {
                                DataTemp += "<b>Initials : </b>" + WebUtility.HtmlEncode(NameInfo_Initials) + "<br>";
                            }
                            string NameInfo_Nickname = contact.NameInfo.Nickname;
                            if (!string.IsNullOrEmpty(NameInfo_Nickname))
                            {
                                DataTemp += "<b>Nickname : </b>" + WebUtility.HtmlEncode(NameInfo_Nickname) + "<br>";
                            }
                            // The summary is written to a fixed left.html under EDBTempPath. Any
                            // earlier copy is deleted first, so contact, appointment and task
                            // previews all share and replace this one file.
                            string Contactmail = EDBTempPath + "left.html";
                            if (File.Exists(Contactmail))
                            {
                                File.Delete(Contactmail);
                            }
                            // The StreamWriter is opened with Encoding.UTF8, so the file begins
                            // with a UTF-8 byte-order mark. The content is a bare fragment with no
                            // html or body element.
                            using (StreamWriter sw = new StreamWriter(Contactmail, false, Encoding.UTF8))
                            {
                                sw.Write(DataTemp);
                                sw.Close();
                            }
                            // url stays empty until the try block begins. The check below
                            // therefore needs both a set path and an existing file before it
                            // navigates.
                            string url = "";
                            // A two-column frameset puts the field summary in the left half and
                            // the body file in the right. Both frame sources are the local file
                            // paths exactly as built.
                            string strHtml = "<frameset cols=\"50%,*\">";
                            strHtml += "<frame src=\"" + Contactmail + "\">";
                            strHtml += "<frame src=\"" + mailTemp + "\">";
                            strHtml += "</frameset>";
                            // Failures while replacing main.html are swallowed here. The
                            // File.Exists check below then decides whether the browser is pointed
                            // at anything.
                            try
                            {
                                url = EDBTempPath + "main.html";
                                if (File.Exists(url))
                                {
                                    File.Delete(url);
                                }
                                using (StreamWriter sw = new StreamWriter(url, false, Encoding.UTF8))
                                {
                                    sw.Write(strHtml);
                                    sw.Close();
                                }
                            }
                            catch
                            {
                            }
                            // If the delete worked but the write failed, no main.html exists and
                            // the browser keeps its previous page. If the delete threw, the
                            // earlier main.html is still there and is loaded.
                            if (url != "" && File.Exists(url))
                            {
                                // Building a Uri from an absolute local path gives a file URI for
                                // the browser control.
                                webBrowser1.Url = new Uri(url);
                            }
                        }
                        else if (TempMime.MessageClass.ToLower().Contains("appointment"))
                        {
                            // Appointments use the same two-frame layout, with start date, end
                            // date, location and subject in the left frame.
                            string DataTemp = "";
                            Aspose.Email.Mapi.MapiCalendar calendar = new Aspose.Email.Mapi.MapiCalendar();
                            // The cast needs ToMapiMessageItem to return a MapiCalendar; any other
                            // type throws and is reported by the outer catch.
                            calendar = (Aspose.Email.Mapi.MapiCalendar)TempMime.ToMapiMessageItem();
                            DateTime StartDate = calendar.StartDate;
                            // DateTime is a value type, and its ToString uses the current culture
                            // and never returns null or empty. So the StartDate line, and the
                            // EndDate line below, are written for every appointment.
                            string Temp = StartDate.ToString();
                            if (!string.IsNullOrEmpty(Temp))
                            {
                                // Date text goes in without HtmlEncode. Culture date formats
                                // contain no markup characters.
                                DataTemp += "<b>StartDate : </b>" + Temp + "<br>";
                            }
                            DateTime EndDate = calendar.EndDate;
                            Temp = EndDate.ToString();
                            if (!string.IsNullOrEmpty(Temp))
                            {
                                DataTemp += "<b>EndDate : </b>" + Temp + "<br>";
                            }
                            // Location and Subject appear only when non-empty and are HTML-encoded
                            // like the contact fields.
                            if (calendar.Location != null)
                            {
                                Temp = calendar.Location;
                                if (!string.IsNullOrEmpty(Temp))
                                {
                                    DataTemp += "<b>Location : </b>" + WebUtility.HtmlEncode(Temp) + "<br>";
                                }
                            }
                            if (calendar.Subject != null)
                            {
                                Temp = calendar.Subject;
                                if (!string.IsNullOrEmpty(Temp))
                                {
                                    DataTemp += "<b>Subject : </b>" + WebUtility.HtmlEncode(Temp) + "<br>";
                                }
                            }
                            // This is the same left.html and main.html used by the contact and
                            // task branches, so the latest preview of any of these types replaces
                            // the others.
                            string Contactmail = EDBTempPath + "left.html";
                            if (File.Exists(Contactmail))
                            {
                                File.Delete(Contactmail);
                            }
                            using (StreamWriter sw = new StreamWriter(Contactmail, false, Encoding.UTF8))
                            {
                                sw.Write(DataTemp);
                                sw.Close();
                            }
                            // Same frameset build and guarded navigation as the contact branch,
                            // with the appointment summary on the left.
                            string url = "";
                            string strHtml = "<frameset cols=\"50%,*\">";
                            strHtml += "<frame src=\"" + Contactmail + "\">";
                            strHtml += "<frame src=\"" + mailTemp + "\">";
                            strHtml += "</frameset>";
                            try
                            {
                                url = EDBTempPath + "main.html";
                                if (File.Exists(url))
                                {
                                    File.Delete(url);
                                }
                                using (StreamWriter sw = new StreamWriter(url, false, Encoding.UTF8))
                                {
                                    sw.Write(strHtml);
                                    sw.Close();
                                }
                            }
                            catch
                            {
                            }
                            // Navigation happens only when main.html was written or survives from
                            // an earlier preview.
                            if (url != "" && File.Exists(url))
                            {
                                webBrowser1.Url = new Uri(url);
                            }
                        }
                        else if (TempMime.MessageClass.ToLower().Contains("task"))
                        {
                            // Tasks show start date, due date and subject, using the same layout
                            // as appointments.
                            string DataTemp = "";
                            Aspose.Email.Mapi.MapiTask oTask = new Aspose.Email.Mapi.MapiTask();
                            // The cast needs a MapiTask from ToMapiMessageItem; a mismatch throws
                            // into the outer catch.
                            oTask = (Aspose.Email.Mapi.MapiTask)TempMime.ToMapiMessageItem();
                            DateTime StartDate = oTask.StartDate;
                            // As with appointments, the date lines are always present because
                            // DateTime.ToString never yields an empty string.
                            string Temp = StartDate.ToString();
                            if (!string.IsNullOrEmpty(Temp))
                            {
                                DataTemp += "<b>StartDate : </b>" + Temp + "<br>";
                            }
                            DateTime DueDate = oTask.DueDate;
                            Temp = DueDate.ToString();
                            if (!string.IsNullOrEmpty(Temp))
                            {
                                DataTemp += "<b>DueDate : </b>" + Temp + "<br>";
                            }
                            if (oTask.Subject != null)
                            {
                                Temp = oTask.Subject;
                                if (!string.IsNullOrEmpty(Temp))
                                {
                                    DataTemp += "<b>Subject : </b>" + WebUtility.HtmlEncode(Temp) + "<br>";
                                }
                            }
                            // Reuses the shared left.html, replacing whatever contact or
                            // appointment summary it held.
                            string Contactmail = EDBTempPath + "left.html";
                            if (File.Exists(Contactmail))
                            {
                                File.Delete(Contactmail);
                            }
                            using (StreamWriter sw = new StreamWriter(Contactmail, false, Encoding.UTF8))
                            {
                                sw.Write(DataTemp);
                                sw.Close();
                            }
                            // Builds and loads main.html with the task summary beside the body
                            // file.
                            string url = "";
                            string strHtml = "<frameset cols=\"50%,*\">";
                            strHtml += "<frame src=\"" + Contactmail + "\">";
                            strHtml += "<frame src=\"" + mailTemp + "\">";
                            strHtml += "</frameset>";
                            try
                            {
                                url = EDBTempPath + "main.html";
                                if (File.Exists(url))
                                {
                                    File.Delete(url);
                                }
                                using (StreamWriter sw = new StreamWriter(url, false, Encoding.UTF8))
                                {
                                    sw.Write(strHtml);
                                    sw.Close();
                                }
                            }
                            catch
                            {
                            }
                            if (url != "" && File.Exists(url))
                            {
                                webBrowser1.Url = new Uri(url);
                            }
                        }
                        else if (mailTemp != "" && File.Exists(mailTemp))
                        {
                            webBrowser1.Url = new Uri(mailTemp);
                        }
                    } 
                }
                catch (Exception ex)
                {
                    // Only the exception text is shown. No other handling or logging happens here.
                    MessageBox.Show(ex.Message.ToString());
                }
            }
        }
        /// <summary>
        /// Writes the whole Mail_temp array to sAttFilePath. LoadEncodingPage(CodePageValue) picks
        /// the encoding given to the BinaryWriter. An empty or null path writes nothing, and every
        /// failure, including a null array, is swallowed without any result for the caller.
        /// </summary>
        private void FileBinaryWriter(string sAttFilePath, byte[] Mail_temp, string CodePageValue)
        {
            try
            {
                if (!String.IsNullOrEmpty(sAttFilePath))
                {
                    FileStream sw = null;
                    BinaryWriter bsw = null;
                    try
                    {
                        // FileMode.Create makes a new file or truncates an existing one.
                        // FileShare.Write lets other writers open the file while it is being
                        // written.
                        sw = File.Open(sAttFilePath, FileMode.Create, FileAccess.Write, FileShare.Write);
                        if (sw != null)
                        {
                            Encoding SaveEnc = LoadEncodingPage(CodePageValue);
                            bsw = new BinaryWriter(sw, SaveEnc);
                            if (bsw != null)
                            {
                                // Writes the array from offset 0 for its full length, in one call.
                                bsw.Write(Mail_temp, 0, Mail_temp.Length);
                                bsw.Close();
                            }
                            sw.Close();
                            sw.Dispose();
                        }
                    }
                    catch
                    {
                        // The catch closes whichever of the writer and the stream were already
                        // opened before the failure, so no handle is left open.
                        if (bsw != null)
                        {
                            bsw.Close();
                        }
                        if (sw != null)
                        {
                            sw.Close();
                            sw.Dispose();
                        }
                    }
                }

            }
            catch { }
        }
        /// <summary>
        /// Writes sFileData as UTF-8 bytes to sFilePath after trimming the path, replacing any
        /// existing file. It returns true only when the bytes were written and the stream closed.
        /// Empty data or an empty path returns false without touching the disk. A null argument
        /// throws inside the try and also returns false.
        /// </summary>
        private bool WriteUTF8file(string sFilePath, string sFileData)
        {
            BinaryWriter bw = null;
            FileStream FStrmDescrption = null;
            // Every branch, including the catch, assigns IsSuccess, which is why it needs no
            // starting value.
            bool IsSuccess;
            try
            {
                if (sFileData != "" && sFilePath != "")
                {
                    // FileMode.Create truncates an existing file, so a failed write after this
                    // point can leave an empty or partial file behind.
                    FStrmDescrption = new FileStream(sFilePath.Trim(), FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
                    if (FStrmDescrption != null)
                    {
                        // Encoding.UTF8.GetBytes emits no byte-order mark, so the file holds only
                        // the encoded text.
                        byte[] dsbytes = System.Text.Encoding.UTF8.GetBytes(sFileData);
                        bw = new BinaryWriter(FStrmDescrption);
                        if (bw != null)
                        {
                            // BinaryWriter.Write(byte[]) writes the raw bytes with no length
                            // prefix, unlike Write(string), which would add one.
                            bw.Write(dsbytes);
                            bw.Close();
                            FStrmDescrption.Close();
                            FStrmDescrption.Dispose();
                            IsSuccess = true;
                        }
                        else
                        {
                            FStrmDescrption.Close();
                            FStrmDescrption.Dispose();
                            IsSuccess = false;
                        }
                    }
                    else
                    {
                        IsSuccess = false;
                    }
                }
                else
                {
                    IsSuccess = false;
                }
            }
            catch
            {
                // Closes the writer and the stream if they were opened before the exception, then
                // reports failure.
                if (bw != null)
                {
                    bw.Close();
                }
                if (FStrmDescrption != null)
                {
                    FStrmDescrption.Close();
                    FStrmDescrption.Dispose();
                }
                IsSuccess = false;
            }
            return IsSuccess;
        }

        /// <summary>
        /// Application.Exit ends the message loops of all open forms, closing the application from
        /// the menu.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }
        /// <summary>
        /// The toolbar exit button does the same as the Exit menu item.
        /// </summary>
        private void toolStripButton5_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }
        private void toolStripButton4_Click(object sender, EventArgs e)
        {
        }

        private void circularProgressBar1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the modal save-options dialog for the loaded sources. It does nothing if treeView1
        /// has no nodes or sourceFileListData is empty. The dialog receives the temp path, pd,
        /// SoftwareAs, the source list, and a tree view and folder list chosen by the current
        /// navigation tab.
        /// </summary>
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            if (treeView1.Nodes.Count == 0)
            {
                return;
            }
            if (sourceFileListData.Count > 0)
            {
                SaveostpstOptions saveOptions = new SaveostpstOptions();
                saveOptions.StartPosition = FormStartPosition.CenterParent;
                saveOptions.tempPath = EDBTempPath;
                // treeView1 is set first, but every branch below assigns treeView again, so the
                // final value depends on CurrentNavBar.
                saveOptions.treeView = treeView1;
                saveOptions.pd = pd;
                saveOptions.SoftwareAs = SoftwareAs;
                saveOptions.sourceFileListData = sourceFileListData;
                // CurrentNavBar is compared case-sensitively against "Mail", "Contact",
                // "Calendar", "Task", "Notes" and "Journal". Any other value falls back to
                // treeView1 with this.FolderList.
                if (CurrentNavBar == "Mail")
                {
                    saveOptions.treeView = treeViewMails;
                    saveOptions.FolderList = FolderListMail;
                }
                else if (CurrentNavBar == "Contact")
                {
                    saveOptions.treeView = treeViewContact;
                    saveOptions.FolderList = FolderListContact;
                }
                else if (CurrentNavBar == "Calendar")
                {
                    saveOptions.treeView = treeViewCalendar;
                    saveOptions.FolderList = FolderListCalendar;
                }
                else if (CurrentNavBar == "Task")
                {
                    saveOptions.treeView = treeViewTask;
                    saveOptions.FolderList = FolderListTask;
                }
                else if (CurrentNavBar == "Notes")
                {
                    saveOptions.treeView = treeViewNotes;
                    saveOptions.FolderList = FolderListNotes;
                }
                else if (CurrentNavBar == "Journal")
                {
                    saveOptions.treeView = treeViewJournal;
                    saveOptions.FolderList = FolderListJournal;
                }
                else
                {
                    saveOptions.treeView = treeView1;
                    saveOptions.FolderList = this.FolderList;
                }
                saveOptions.FormClosed += (_, arg) =>
                {
                };
                // ShowDialog blocks until the user closes the options dialog.
                saveOptions.ShowDialog();
            }
        }
        private void toolStripOpen_Click(object sender, EventArgs e)
        {
            // The Open toolbar button reuses the Open menu handler, passing null for both sender
            // and event args.
            openToolStripMenuItem_Click(null, null);
        }

        private void progressBar1_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Decodes MIME encoded words of the form "=?charset?X?text?=" inside a header string and
        /// leaves other text as it is. Plain text collects in parsing, and encoded-word characters
        /// collect in encodedWord. Each complete word, including its "=?" and "?=", is passed to
        /// ParseEncodedWord, and the returned string is appended. A null input throws at
        /// input.Length.
        /// </summary>
        private static string Parse(string input)
        {
            StringBuilder result = new StringBuilder();
            StringBuilder encodedWord = new StringBuilder();
            StringBuilder parsing = new StringBuilder();

            // inEncodedWord is true between "=?" and the closing "?=". inParse becomes true after
            // the first word starts and stays true. skipQuestionEquals is updated only at '=' or
            // '?', and it decides whether '_' becomes a space.
            bool inEncodedWord = false;
            bool inParse = false;
            bool skipQuestionEquals = true;

            // Counts '?' marks in the current encoded word. Only the fourth or a later one, when
            // followed by '=', closes it. For example, "=?utf-8?Q?abc?=" has its '?' marks counted
            // 1, 2, 3 and 4, and the fourth closes the word.
            int questionCount = 0;

            int pos = 0;

            while (pos < input.Length)
            {
                char sign = input[pos];

                switch (sign)
                {
                    case '=':
                        // Check next character
                        char nextChar = (pos == input.Length - 1) ? ' ' : input[pos + 1];

                        // True unless this '=' opens "=?". It applies to the characters that
                        // follow until the next '=' or '?'.
                        skipQuestionEquals = (nextChar != '?');

                        // An "=?" outside a word starts a new one. The '=' itself is then appended
                        // to encodedWord by the block below, because inEncodedWord is already
                        // true.
                        if (!inEncodedWord && nextChar == '?')
                        {
                            // Put all non-encoded-word stuff to the parsed string
                            if (!inParse || (inParse && (parsing.ToString().Trim().Length > 0)))
                            {
                                // Text before the first word is always kept. Between two words,
                                // text is kept only if it is not all whitespace. So "=?a?Q?x?=
                                // =?a?Q?y?=" joins the two decoded parts with no space, while "
                                // and " between words survives.
                                result.Append(parsing.ToString());
                            }
                            parsing = new StringBuilder();

                            inParse = true;
                            inEncodedWord = true; // start of encoded word
                            questionCount = 0;
                        }
                        break;
                    case '?':
                        // Check if before was pos '=' then skipQuestionEquals = false; else skipQuestionEquals = true;
                        skipQuestionEquals = (pos < 1 || input[pos - 1] != '=');

                        if (inEncodedWord)
                        {
                            questionCount++;

                            // Check next character
                            nextChar = (pos == input.Length - 1) ? ' ' : input[pos + 1];
                            // A "?=" that comes before the fourth '?' does not end the word. For
                            // example, "=?x?=" stays open and is treated as encoded-word text.
                            if (questionCount > 3 && nextChar == '=')
                            {
                                inEncodedWord = false; // stop encoded word

                                encodedWord.Append(sign);
                                encodedWord.Append(nextChar);
                                result.Append(ParseEncodedWord(encodedWord.ToString()));
                                encodedWord = new StringBuilder();

                                // Skips the '?' and '=' already appended above and restarts the
                                // loop after the closing pair.
                                pos += 2;
                                continue;
                            }
                        }
                        break;
                }

                if (inEncodedWord)
                {
                    if (skipQuestionEquals)
                    {
                        // If using character '_' instead of '=20' encoding.
                        encodedWord.Append((('_' == sign) ? ' ' : sign)); // following mail readers use this encoding (Pegasus Mail), then we must support it
                    }
                    else
                    {
                        // Else put regular character '_'
                        encodedWord.Append((('_' == sign) ? sign : sign));
                    }

                    pos++;
                }
                else
                {
                    parsing.Append(sign);
                    pos++;
                }
            }

            // An encoded word still open at the end of input is appended undecoded, as collected.
            // Otherwise any trailing plain text is appended. The two are never both non-empty,
            // because parsing is reset when a word starts.
            result.Append(encodedWord.ToString());
            result.Append(parsing.ToString());
            return result.ToString();
        }

        /// <summary>
        /// Decodes the whole input from position 0 and keeps every "?=" pair in the output.
        /// </summary>
        private static string ParseQuotedPrintable(Encoding enc, string input)
        {
            return ParseQuotedPrintable(enc, input, 0, false /*false means not to skip the question mark*/);
        }

        /// <summary>
        /// Decodes quoted-printable text from startPos onward and turns the resulting bytes into a
        /// string with enc. Decoding works in place on the byte buffer. writePos never passes pos,
        /// because each step writes at most one byte while pos moves forward by at least one, so
        /// unread input is never overwritten.
        /// </summary>
        private static string ParseQuotedPrintable(Encoding enc, string input, int startPos, bool skipQuestionEquals)
        {
            // Encoding.ASCII turns any non-ASCII character into a '?' byte, so input is expected
            // to be pure ASCII quoted-printable text.
            byte[] buffer = Encoding.ASCII.GetBytes(input);

            int pos = startPos;
            int writePos = pos;

            while (pos < buffer.Length)
            {
                byte sign = buffer[pos];
                char[] c = new char[2];

                switch (sign)
                {
                    // An '=' followed by at least two more bytes is either a soft line break or a
                    // hex escape. An '=' among the last two bytes is copied literally, so a
                    // trailing "=" or "=4" stays as text.
                    case (byte)'=':
                        // If is not at end of data
                        if (pos < buffer.Length - 2)
                        {
                            // Check does next character is line break
                            int count_matches = 0;
                            // Counts CR or LF among the two bytes after '='. For "=\r\n" the count
                            // is 2, and the break is dropped by moving pos forward 3.
                            for (int i = 0; i < 2; i++)
                            {
                                char c1 = (char)(buffer[pos + i + 1]);
                                if ('\r' == c1 || '\n' == c1)
                                {
                                    count_matches++;
                                }
                            }

                            // If line break
                            if (count_matches > 0)
                            {
                                // Skip it
                                pos += 1 + count_matches;
                            }
                            else
                            {
                                try
                                {
                                    c[0] = (char)(buffer[pos + 1]);
                                    c[1] = (char)(buffer[pos + 2]);

                                    // Parses the two bytes after '=' as hex. For example, "=3D"
                                    // gives 0x3D, and "=C3=A9" decoded with UTF-8 gives "é".
                                    byte b = Convert.ToByte(new string(c, 0, 2), (int)16);

                                    buffer[writePos] = b;
                                    writePos++;
                                    pos += 3;
                                }
                                catch (Exception)
                                {
                                    // Invalid hex such as "=ZZ" throws. Only the '=' is skipped,
                                    // and the two characters after it are copied as ordinary text
                                    // on later passes.
                                    pos++;
                                }
                            }
                        }
                        else
                        {
                            buffer[writePos] = buffer[pos];
                            writePos++;
                            pos++;
                        }
                        break;
                    case (byte)'?':
                        // When skipQuestionEquals is set, a "?=" pair is removed from the output.
                        // Any other '?' is copied.
                        if (skipQuestionEquals && buffer[pos + 1] == (byte)'=')
                        {
                            pos += 2;
                        }
                        else
                        {
                            buffer[writePos] = buffer[pos];
                            writePos++;
                            pos++;
                        }
                        break;
                    default:
                        buffer[writePos] = buffer[pos];
                        writePos++;
                        pos++;
                        break;
                }
            }

            string s = string.Empty;
            // Only the bytes written from startPos onward form the result. Anything before
            // startPos is not returned, and no output gives string.Empty.
            int count = (writePos - startPos);
            if (count > 0)
            {
                s = enc.GetString(buffer, startPos, count);
            }

            return s;
        }

        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            // Opens the pd_support_url value with Process.Start.
            Process.Start(pd.pd_support_url);
        }

        private void orderNowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the pd_buyurl value with Process.Start.
            Process.Start(pd.pd_buyurl);
        }
    }
}
