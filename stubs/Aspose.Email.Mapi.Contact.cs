// Stand-in for Aspose.Email (paid, not usable): MapiContact and its property sets, the members
// the project reads, with the real library's names. Each value is the contact's MAPI property
// (by tag, or by LID for the named Email1..3 and address properties), read through libpff.
using System;

namespace Aspose.Email.Mapi
{
    public class MapiContact : IMapiMessageItem
    {
        public MapiContact() : this(id => null)
        {
        }

        internal MapiContact(Func<uint, string> p)
        {
            Subject = p(0x0037);
            NameInfo = new MapiContactNamePropertySet { DisplayName = p(0x3001), Initials = p(0x3A0A), Nickname = p(0x3A4F) };
            ProfessionalInfo = new MapiContactProfessionalPropertySet
            {
                CompanyName = p(0x3A16), DepartmentName = p(0x3A18), ManagerName = p(0x3A4E), OfficeLocation = p(0x3A19),
                Profession = p(0x3A46), Title = p(0x3A17), Assistant = p(0x3A30)
            };
            PersonalInfo = new MapiContactPersonalInfoPropertySet { PersonalHomePage = p(0x3A50), BusinessHomePage = p(0x3A51), SpouseName = p(0x3A48) };
            PhysicalAddresses = new MapiContactPhysicalAddressPropertySet
            {
                HomeAddress = new MapiContactPhysicalAddress(p, 0x801A, 0x3A59, 0x3A5A, 0x80DA, 0x3A5B, 0x3A5E, 0x3A5C, 0x3A5D),
                WorkAddress = new MapiContactPhysicalAddress(p, 0x801B, 0x3A27, 0x3A26, 0x80DB, 0x3A2A, 0x3A2B, 0x3A28, 0x3A29),
                OtherAddress = new MapiContactPhysicalAddress(p, 0x801C, 0x3A5F, 0x3A60, 0x80DC, 0x3A61, 0x3A64, 0x3A62, 0x3A63)
            };
            ElectronicAddresses = new MapiContactElectronicAddressPropertySet
            {
                Email1 = new MapiContactElectronicAddress { DisplayName = p(0x8080), EmailAddress = p(0x8083) },
                Email2 = new MapiContactElectronicAddress { DisplayName = p(0x8090), EmailAddress = p(0x8093) },
                Email3 = new MapiContactElectronicAddress { DisplayName = p(0x80A0), EmailAddress = p(0x80A3) },
                HomeFax = new MapiContactElectronicAddress { FaxNumber = p(0x3A25) },
                BusinessFax = new MapiContactElectronicAddress { FaxNumber = p(0x3A24) }
            };
            Telephones = new MapiContactTelephonePropertySet
            {
                AssistantTelephoneNumber = p(0x3A2E), Business2TelephoneNumber = p(0x3A1B), BusinessTelephoneNumber = p(0x3A08),
                CallbackTelephoneNumber = p(0x3A02), CarTelephoneNumber = p(0x3A1E), CompanyMainTelephoneNumber = p(0x3A57),
                Home2TelephoneNumber = p(0x3A2F), HomeTelephoneNumber = p(0x3A09), IsdnNumber = p(0x3A2D),
                MobileTelephoneNumber = p(0x3A1C), OtherTelephoneNumber = p(0x3A1F), PagerTelephoneNumber = p(0x3A21),
                PrimaryTelephoneNumber = p(0x3A1A), RadioTelephoneNumber = p(0x3A1D), TelexNumber = p(0x3A2C), TtyTddPhoneNumber = p(0x3A4B)
            };
        }

        public string Subject { get; set; }
        public MapiContactNamePropertySet NameInfo { get; set; }
        public MapiContactProfessionalPropertySet ProfessionalInfo { get; set; }
        public MapiContactPersonalInfoPropertySet PersonalInfo { get; set; }
        public MapiContactPhysicalAddressPropertySet PhysicalAddresses { get; set; }
        public MapiContactElectronicAddressPropertySet ElectronicAddresses { get; set; }
        public MapiContactTelephonePropertySet Telephones { get; set; }
    }

    public class MapiContactNamePropertySet
    {
        public string DisplayName { get; set; }
        public string Initials { get; set; }
        public string Nickname { get; set; }
    }

    public class MapiContactProfessionalPropertySet
    {
        public string CompanyName { get; set; }
        public string DepartmentName { get; set; }
        public string ManagerName { get; set; }
        public string OfficeLocation { get; set; }
        public string Profession { get; set; }
        public string Title { get; set; }
        public string Assistant { get; set; }
    }

    public class MapiContactPersonalInfoPropertySet
    {
        public string PersonalHomePage { get; set; }
        public string BusinessHomePage { get; set; }
        public string SpouseName { get; set; }
    }

    public class MapiContactPhysicalAddressPropertySet
    {
        public MapiContactPhysicalAddress HomeAddress { get; set; }
        public MapiContactPhysicalAddress WorkAddress { get; set; }
        public MapiContactPhysicalAddress OtherAddress { get; set; }
    }

    public class MapiContactPhysicalAddress
    {
        internal MapiContactPhysicalAddress(Func<uint, string> p, uint address, uint city, uint country, uint countryCode,
            uint postalCode, uint postOfficeBox, uint stateOrProvince, uint street)
        {
            Address = p(address); City = p(city); Country = p(country); CountryCode = p(countryCode);
            PostalCode = p(postalCode); PostOfficeBox = p(postOfficeBox); StateOrProvince = p(stateOrProvince); Street = p(street);
        }

        public string Address { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        public string CountryCode { get; set; }
        public string PostalCode { get; set; }
        public string PostOfficeBox { get; set; }
        public string StateOrProvince { get; set; }
        public string Street { get; set; }
    }

    public class MapiContactElectronicAddressPropertySet
    {
        public MapiContactElectronicAddress Email1 { get; set; }
        public MapiContactElectronicAddress Email2 { get; set; }
        public MapiContactElectronicAddress Email3 { get; set; }
        public MapiContactElectronicAddress HomeFax { get; set; }
        public MapiContactElectronicAddress BusinessFax { get; set; }
    }

    public class MapiContactElectronicAddress
    {
        public string DisplayName { get; set; }
        public string EmailAddress { get; set; }
        public string FaxNumber { get; set; }
    }

    public class MapiContactTelephonePropertySet
    {
        public string AssistantTelephoneNumber { get; set; }
        public string Business2TelephoneNumber { get; set; }
        public string BusinessTelephoneNumber { get; set; }
        public string CallbackTelephoneNumber { get; set; }
        public string CarTelephoneNumber { get; set; }
        public string CompanyMainTelephoneNumber { get; set; }
        public string Home2TelephoneNumber { get; set; }
        public string HomeTelephoneNumber { get; set; }
        public string IsdnNumber { get; set; }
        public string MobileTelephoneNumber { get; set; }
        public string OtherTelephoneNumber { get; set; }
        public string PagerTelephoneNumber { get; set; }
        public string PrimaryTelephoneNumber { get; set; }
        public string RadioTelephoneNumber { get; set; }
        public string TelexNumber { get; set; }
        public string TtyTddPhoneNumber { get; set; }
    }
}
